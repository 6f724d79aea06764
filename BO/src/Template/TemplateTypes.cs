/*
 * Enumerations and serializable structs that describe an Excel report template: how a definition
 * item extends and sorts, which neighbouring cell names a field, the statistics method and period,
 * the template kind, a field's data type, and the protection and print settings. Several enums
 * hold integer values that their comments say are written to database columns, so the numbers are
 * part of the stored format and must not be renumbered. Aliases such as normal, none and
 * slUnSorted share the value of an existing member, so they compare equal to it.
 */
using System;

namespace BO.Template
{
    /// <summary>
    /// 定义项的扩展方式（存入RTFS.DbheadMark）
    /// </summary>
    public enum enumExtendStyle
    {
        NoExtend = 0,
        Down = 1,
        Right = 2,
        /// <summary>
        /// Value 3 is numerically Down | Right (1 | 2), whereas combo is 4 and is not a bit
        /// combination of the other members.
        /// </summary>
        RightAndDown = 3,
        /// <summary>
        /// 交叉表：不扩展
        /// </summary>
        normal = NoExtend,
        /// <summary>
        /// 交叉表：可向下或向右扩展
        /// </summary>
        combo = 4
    }

    /// <summary>
    /// 字段名的命名方式：取定义区域哪一侧单元格的内容
    /// </summary>
    public enum enumNameStyle
    {
        /// <summary>
        /// The members after nsNull take consecutive values, so nsUp is 1 and nsUserDefine is 5;
        /// inserting a member would shift every later stored value.
        /// </summary>
        nsNull = 0,
        nsUp,
        nsDown,
        nsLeft,
        nsRight,
        nsUserDefine
    }

    /// <summary>
    /// 定义项的排序方式（存入RTFS.DbOrdType）
    /// </summary>
    public enum enumSortedOrder
    {
        None = 0,
        Ascend = 1,
        Descend = 2,
        /// <summary>
        /// Both aliases equal None (0), so a stored 0 reads back as one value, and a switch cannot
        /// list None and these aliases as separate cases.
        /// </summary>
        none = None,
        slUnSorted = None
    }

    /// <summary>
    /// 统计方法：自然月或会计月（存入Report.DbCycleType）
    /// </summary>
    public enum enumStatMethod
    {
        ENUM_STAT_METHOD_NATURE = 0,
        ENUM_STAT_METHOD_ACCOUNG = 1
    }

    /// <summary>
    /// 统计周期，与模板属性界面中周期列表的顺序一致（存入Report.DbRepCycle）
    /// </summary>
    public enum enumStatPeriod
    {
        /// <summary>
        /// Each value equals the position in the period list; for example, ENUM_STAT_PERIOD_QUARTER
        /// is the fourth entry, at index 3.
        /// </summary>
        ENUM_STAT_PERIOD_OFFTEN = 0,
        ENUM_STAT_PERIOD_YEAR = 1,
        ENUM_STAT_PERIOD_HALFYEAR = 2,
        ENUM_STAT_PERIOD_QUARTER = 3,
        ENUM_STAT_PERIOD_MONTH = 4
    }

    /// <summary>
    /// 模板类型，值即Report.DbRepType：1单据/卡片，2台帐，3统计报表
    /// </summary>
    public enum enumTemplateType
    {
        ENUM_TEMPLATE_TYPE_UNIT = 1,
        ENUM_TEMPLATE_TYPE_STAT = 2,
        ENUM_TEMPLATE_TYPE_LEDGER = 3
    }

    /// <summary>
    /// 字段的数据类型，取自数据域（DataDomain）
    /// </summary>
    [Serializable]
    public struct structDataFieldType
    {
        /// <summary>
        /// 数据字典中字段的ID（dataFields.db_fldId），尚未登记时为0
        /// </summary>
        public int ID;
        /// <summary>
        /// 数据域名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 基础类型：1数字，2文字，3日期，6图形，7附件
        /// </summary>
        public short BaseType;
        /// <summary>
        /// 数据库中的列类型，如nvarchar(20)、datetime
        /// </summary>
        public string InnerType;
    }

    /// <summary>
    /// Excel保护与保存设置，各项为真表示受保护（界面中勾选表示可修改，取反存放）
    /// </summary>
    [Serializable]
    public struct structExcelSetting
    {
        public bool ExcelCalculatorResultProtected;
        public bool ExcelFormulasProtected;
        public string ExcelPassword;
        public bool IsProtected;
        public bool RangeSelectedAble;
        public bool RangeTitleProtected;
        public bool SaveData;
        public bool SaveXLSFile;
        public bool ShowConfirmDialog;
    }

    /// <summary>
    /// 打印设置（Report的打印字段）
    /// </summary>
    [Serializable]
    public struct structExcelTemplatePrintSetting
    {
        public bool UserDefinedForIEPrinting;
        public string Header;
        public string Footer;
        public decimal lSpace;
        public decimal rSpace;
        public decimal tSpace;
        public decimal bSpace;
        /// <summary>
        /// true为纵向
        /// </summary>
        public bool PrintDerector;
    }

    /// <summary>
    /// 模板的类型、周期和分类
    /// </summary>
    [Serializable]
    public struct structTemplateType
    {
        public enumTemplateType TemplateType;
        public enumStatPeriod StatPeriod;
        public enumStatMethod StatMethod;
        public bool QueryTypeOnly;
        /// <summary>
        /// 模板分类的全名（RptDirectory.DbfullName）
        /// </summary>
        public string TemplateDirectory;
    }
}
