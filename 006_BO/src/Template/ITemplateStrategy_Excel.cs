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
    }
}
