using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DAL.Entity;

namespace BO.Template
{
    /// <summary>
    /// 模板的公式：数据检索（来源表、表间关联、筛选条件、填充表达式）或回写（目的表、筛选条件、回写表达式），
    /// 在指定的时机执行；存为一条DAL.Entity.Rule
    /// </summary>
    [Serializable]
    public class ExcelDataCalculator
    {
        //执行时机的显示名，按枚举值排列（前五个与检索公式窗口的选项相同）
        private static readonly string[] m_arrTriggerNames = { "筛选条件改变自动执行", "打开后自动执行(初始填报)",
            "打开后自动执行（修改或办理）", "打开后自动执行(查看)", "手动执行", "打开报表时", "保存报表时" };

        //Rule中列表的写法：各项以\x1E分隔，一项的各部分以\x1F分隔（表达式中可以有换行）
        private const char ItemSeparator = '\x1E';
        private const char PartSeparator = '\x1F';

        private string m_strCalculatorName;
        private string m_strCalculatorDesc;
        private enumCalculateType m_eCalculateType = enumCalculateType.Retrive;
        private IList<TemplateDataTable> m_ilSourceTableList = new List<TemplateDataTable>();
        private IList<structJoinExpression> m_ilJoinExpressionList = new List<structJoinExpression>();
        private IList<ExcelDataCalculatorFillerExpression> m_ilCalculateExpressionList = new List<ExcelDataCalculatorFillerExpression>();
        private IList<enumCalculateTrigger> m_ilCalculateTriggerList = new List<enumCalculateTrigger>();
        private string m_strFilterString;
        private TemplateDataTable m_oDestDataTable;
        private int m_iShowResultNumber;
        private bool m_bIsDistinctShow;
        private bool m_bAppHide;
        private int m_iExcutedOrder;

        public ExcelDataCalculator(string strName)
        {
            m_strCalculatorName = strName;
        }

        #region 属性
        public string CalculatorName
        {
            get { return m_strCalculatorName; }
            set { m_strCalculatorName = value; }
        }

        /// <summary>
        /// 公式的描述（检索公式为RTF）
        /// </summary>
        public string CalculatorDesc
        {
            get { return m_strCalculatorDesc; }
            set { m_strCalculatorDesc = value; }
        }

        public enumCalculateType CalculateType
        {
            get { return m_eCalculateType; }
            set { m_eCalculateType = value; }
        }

        /// <summary>
        /// 检索的来源数据表
        /// </summary>
        public IList<TemplateDataTable> SourceTableList
        {
            get { return m_ilSourceTableList; }
        }

        /// <summary>
        /// 来源表之间的关联
        /// </summary>
        public IList<structJoinExpression> JoinExpressionList
        {
            get { return m_ilJoinExpressionList; }
        }

        /// <summary>
        /// 填充（回写）表达式
        /// </summary>
        public IList<ExcelDataCalculatorFillerExpression> CalculateExpressionList
        {
            get { return m_ilCalculateExpressionList; }
        }

        /// <summary>
        /// 执行的时机
        /// </summary>
        public IList<enumCalculateTrigger> CalculateTriggerList
        {
            get { return m_ilCalculateTriggerList; }
        }

        /// <summary>
        /// 筛选条件表达式
        /// </summary>
        public string FilterString
        {
            get { return m_strFilterString; }
            set { m_strFilterString = value; }
        }

        /// <summary>
        /// 回写的目的数据表
        /// </summary>
        public TemplateDataTable DestDataTable
        {
            get { return m_oDestDataTable; }
            set { m_oDestDataTable = value; }
        }

        /// <summary>
        /// 只显示前几条结果，0为全部
        /// </summary>
        public int ShowResultNumber
        {
            get { return m_iShowResultNumber; }
            set { m_iShowResultNumber = value; }
        }

        /// <summary>
        /// 重复数据只显示一次
        /// </summary>
        public bool IsDistinctShow
        {
            get { return m_bIsDistinctShow; }
            set { m_bIsDistinctShow = value; }
        }

        /// <summary>
        /// 手工应用时隐藏公式内容
        /// </summary>
        public bool AppHide
        {
            get { return m_bAppHide; }
            set { m_bAppHide = value; }
        }

        /// <summary>
        /// 在模板的公式中执行的顺序
        /// </summary>
        public int ExcutedOrder
        {
            get { return m_iExcutedOrder; }
            set { m_iExcutedOrder = value; }
        }
        #endregion

        /// <summary>
        /// 执行时机的显示名
        /// </summary>
        public static string CalculateTriggerName(enumCalculateTrigger eTrigger)
        {
            return m_arrTriggerNames[(int)eTrigger];
        }

        /// <summary>
        /// 由显示名得到执行时机
        /// </summary>
        public static enumCalculateTrigger CalculateTriggerValue(string strName)
        {
            return (enumCalculateTrigger)Array.IndexOf(m_arrTriggerNames, strName);
        }

        /// <summary>
        /// 独立的副本（连同表、字段和表达式）
        /// </summary>
        public ExcelDataCalculator Clone()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, this);
                ms.Position = 0;
                return (ExcelDataCalculator)bf.Deserialize(ms);
            }
        }

        #region 存取Rule
        /// <summary>
        /// 生成存放本公式的Rule，Id为 模板ID.执行顺序
        /// </summary>
        internal Rule ToRule(string strTemplateID)
        {
            Rule oRule = new Rule();
            oRule.Id = strTemplateID + "." + m_iExcutedOrder;
            oRule.DbRtId = strTemplateID;
            oRule.DbRuleName = m_strCalculatorName;
            oRule.DbRuleDesc = m_strCalculatorDesc;
            oRule.DbruleType = (short)m_eCalculateType;
            oRule.DbRuleSpec = m_oDestDataTable == null ? null : m_oDestDataTable.DataTableName;
            oRule.DbSDTs = Encode(m_ilSourceTableList, t => new string[] { t.DataTableName });
            oRule.DbJoinCond = Encode(m_ilJoinExpressionList, j => new string[] { j.LeftTable, j.LeftField, j.Op, j.RightTable, j.RightField });
            oRule.DbFilterCond = m_strFilterString;
            oRule.DbFillManner = Encode(m_ilCalculateExpressionList, e => new string[] { e.SourceExpress, ((int)e.CalculateOperation).ToString(),
                e.DestField == null ? "" : e.DestField.DataTableName, e.DestField == null ? "" : e.DestField.DataFieldName, ((int)e.DisplayOrder).ToString() });
            oRule.DbInputVars = Encode(m_ilCalculateTriggerList, t => new string[] { ((int)t).ToString() });
            oRule.DbAppOrder = (short)m_iExcutedOrder;
            oRule.DbtopN = (short)m_iShowResultNumber;
            oRule.DbisDistinct = m_bIsDistinctShow ? 1 : 0;
            oRule.DbappHide = (short)(m_bAppHide ? 1 : 0);
            return oRule;
        }

        /// <summary>
        /// 由Rule还原公式，表和字段按名称在模板的数据表中找，找不到时从数据字典读取
        /// </summary>
        internal static ExcelDataCalculator FromRule(Rule oRule, ExcelTemplate oTemplate)
        {
            IList<TemplateDataTable> ilTemplateTables = oTemplate.GetTemplateTables();
            ExcelDataCalculator oCalculator = new ExcelDataCalculator(oRule.DbRuleName);
            oCalculator.m_strCalculatorDesc = oRule.DbRuleDesc;
            oCalculator.m_eCalculateType = (enumCalculateType)oRule.DbruleType;
            oCalculator.m_oDestDataTable = FindTable(oRule.DbRuleSpec, ilTemplateTables);
            foreach (string[] arrPart in Decode(oRule.DbSDTs))
            {
                TemplateDataTable oTable = FindTable(arrPart[0], ilTemplateTables);
                if (oTable != null) oCalculator.m_ilSourceTableList.Add(oTable);
            }
            foreach (string[] arrPart in Decode(oRule.DbJoinCond))
            {
                structJoinExpression oJoin = new structJoinExpression();
                oJoin.LeftTable = arrPart[0];
                oJoin.LeftField = arrPart[1];
                oJoin.Op = arrPart[2];
                oJoin.RightTable = arrPart[3];
                oJoin.RightField = arrPart[4];
                oCalculator.m_ilJoinExpressionList.Add(oJoin);
            }
            oCalculator.m_strFilterString = oRule.DbFilterCond;
            foreach (string[] arrPart in Decode(oRule.DbFillManner))
            {
                ExcelDataCalculatorFillerExpression oExpress = new ExcelDataCalculatorFillerExpression();
                oExpress.SourceExpress = arrPart[0];
                oExpress.CalculateOperation = (enumCalculateOperation)int.Parse(arrPart[1]);
                TemplateDataTable oTable = FindTable(arrPart[2], ilTemplateTables);
                if (oTable != null)
                {
                    foreach (ExcelDefItemDBinfo dbinfo in oTable.DataFieldList)
                    {
                        if (dbinfo.DataFieldName == arrPart[3]) oExpress.DestField = dbinfo;
                    }
                }
                oExpress.DisplayOrder = (enumSortedOrder)int.Parse(arrPart[4]);
                oCalculator.m_ilCalculateExpressionList.Add(oExpress);
            }
            foreach (string[] arrPart in Decode(oRule.DbInputVars))
            {
                oCalculator.m_ilCalculateTriggerList.Add((enumCalculateTrigger)int.Parse(arrPart[0]));
            }
            oCalculator.m_iExcutedOrder = oRule.DbAppOrder;
            oCalculator.m_iShowResultNumber = oRule.DbtopN;
            oCalculator.m_bIsDistinctShow = oRule.DbisDistinct == 1;
            oCalculator.m_bAppHide = oRule.DbappHide == 1;
            return oCalculator;
        }

        private static string Encode<T>(IList<T> ilItems, Func<T, string[]> fParts)
        {
            List<string> alItems = new List<string>();
            foreach (T item in ilItems)
            {
                alItems.Add(string.Join(PartSeparator.ToString(), fParts(item)));
            }
            return string.Join(ItemSeparator.ToString(), alItems);
        }

        private static IList<string[]> Decode(string strText)
        {
            List<string[]> alItems = new List<string[]>();
            if (!string.IsNullOrEmpty(strText))
            {
                foreach (string strItem in strText.Split(ItemSeparator))
                {
                    alItems.Add(strItem.Split(PartSeparator));
                }
            }
            return alItems;
        }

        /// <summary>
        /// 按名称找数据表：先在模板的数据表中找，再从数据字典读取；都没有时为null
        /// </summary>
        private static TemplateDataTable FindTable(string strName, IList<TemplateDataTable> ilTemplateTables)
        {
            if (string.IsNullOrEmpty(strName)) return null;
            foreach (TemplateDataTable oTable in ilTemplateTables)
            {
                if (oTable.DataTableName == strName) return oTable;
            }
            return TemplateMan.getInstance().LoadTemplateDataTable(strName);
        }
        #endregion
    }
}
