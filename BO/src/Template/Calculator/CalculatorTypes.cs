using System;

namespace BO.Template
{
    /// <summary>
    /// 公式的种类（存入Rule.DbruleType）
    /// </summary>
    public enum enumCalculateType
    {
        /// <summary>
        /// 数据检索：从来源表取数填入模板
        /// </summary>
        Retrive = 0,
        /// <summary>
        /// 回写：把模板的数据写回数据表
        /// </summary>
        Rewrite = 1
    }

    /// <summary>
    /// 公式执行的时机，名称见ExcelDataCalculator.CalculateTriggerName
    /// </summary>
    public enum enumCalculateTrigger
    {
        Condition = 0,
        FirstFilling = 1,
        ModifyFilling = 2,
        FillingAgain = 3,
        Manual = 4,
        OpenTemplateFile = 5,
        SaveTemplateFile = 6
    }

    /// <summary>
    /// 填充表达式的操作，名称见ExcelDataCalculatorFillerExpression.CalculateOperationName
    /// </summary>
    public enum enumCalculateOperation
    {
        /// <summary>
        /// 填入值
        /// </summary>
        Assign = 0,
        /// <summary>
        /// 构造下拉选项
        /// </summary>
        BuildList = 1,
        /// <summary>
        /// 按值匹配
        /// </summary>
        Match = 2
    }

    /// <summary>
    /// 表间关联：左表.左字段 Op 右表.右字段，Op为 =、*=（左连接）或 =*（右连接）
    /// </summary>
    [Serializable]
    public struct structJoinExpression
    {
        public string LeftTable;
        public string LeftField;
        public string Op;
        public string RightTable;
        public string RightField;
    }
}
