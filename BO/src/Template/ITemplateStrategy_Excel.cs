using System.Collections;
using System.Collections.Generic;
using DAL.Entity;

namespace BO.Template
{
    /// <summary>
    /// 在Excel中处理一个模板：设计模板或用模板填报数据
    /// </summary>
    public interface ITemplateStrategy_Excel
    {
        /// <summary>
        /// 正在处理的模板
        /// </summary>
        ExcelTemplate getCurrentExcelTemplate();

        /// <summary>
        /// 模板所在的Excel窗口
        /// </summary>
        ExcelAppWrapper getExcelAppWrapper();

        /// <summary>
        /// 处理界面发来的事件（如Event_CreateDefItem），返回是否成功
        /// </summary>
        bool HandleEvent(string strEventName, object oEvent);

        /// <summary>
        /// 按当前的定义项重新标示Excel中的定义区域
        /// </summary>
        void HighLightOrNotDefItem();

        /// <summary>
        /// 填报模式下当前的填报记录，尚未保存时为null
        /// </summary>
        RepCas getCurrentTemplateData();

        /// <summary>
        /// 保存填报的数据，返回填报记录
        /// </summary>
        RepCas SaveTemplateData();

        /// <summary>
        /// Excel中填写的数据：数据表名 -> 行号 -> (字段名 -> 值)
        /// </summary>
        IDictionary<string, SortedList<int, Hashtable>> ReadTemplateData();

        /// <summary>
        /// 把值写入单元格
        /// </summary>
        void SetCellValue(ExcelPositionInfo oPosition, object oValue);

        /// <summary>
        /// 执行模板的一个公式
        /// </summary>
        void ExecuteCalculator(ExcelDataCalculator oCalculator);

        /// <summary>
        /// 关闭Excel窗口
        /// </summary>
        void CloseTemplate();
    }
}
