/*
 * Holds one fill or write-back expression: its text, what to do with its result, the destination
 * field and a sort direction; ExcelDataCalculator stores these parts in a Rule and reads them
 * back. Static tables map the operation and sort enums to display names by integer value. The
 * reverse lookups map unknown names to value 0.
 */
using System;

namespace BO.Template
{
    /// <summary>
    /// 公式的一个填充表达式：表达式的结果按操作填入目的字段
    /// </summary>
    [Serializable]
    public class ExcelDataCalculatorFillerExpression
    {
        //操作和排序的显示名，按枚举值排列
        private static readonly string[] m_arrOperationNames = { "填入值", "构造下拉选项", "按值匹配" };
        /// <summary>
        /// Indexed by enumSortedOrder's integer value, with the empty name at index 0.
        /// </summary>
        private static readonly string[] m_arrOrderNames = { "", "升序", "降序" };

        private string m_strSourceExpress;
        private enumCalculateOperation m_eCalculateOperation = enumCalculateOperation.Assign;
        private ExcelDefItemDBinfo m_oDestField;
        private enumSortedOrder m_eDisplayOrder = enumSortedOrder.None;

        /// <summary>
        /// 表达式
        /// </summary>
        public string SourceExpress
        {
            get { return m_strSourceExpress; }
            set { m_strSourceExpress = value; }
        }

        public enumCalculateOperation CalculateOperation
        {
            get { return m_eCalculateOperation; }
            set { m_eCalculateOperation = value; }
        }

        /// <summary>
        /// 目的字段，字段不存在时为null
        /// </summary>
        public ExcelDefItemDBinfo DestField
        {
            get { return m_oDestField; }
            set { m_oDestField = value; }
        }

        /// <summary>
        /// 结果的排序
        /// </summary>
        public enumSortedOrder DisplayOrder
        {
            get { return m_eDisplayOrder; }
            set { m_eDisplayOrder = value; }
        }

        /// <summary>
        /// 操作的显示名："填入值"、"构造下拉选项"、"按值匹配"
        /// </summary>
        public string CalculateOperationName()
        {
            // A value outside the table throws IndexOutOfRangeException.
            return m_arrOperationNames[(int)m_eCalculateOperation];
        }

        /// <summary>
        /// 由显示名得到操作，不认识的为填入值
        /// </summary>
        public static enumCalculateOperation CalculateOperationName(string strName)
        {
            // IndexOf gives -1 for an unknown name, and Math.Max raises it to 0, which is Assign.
            return (enumCalculateOperation)Math.Max(0, Array.IndexOf(m_arrOperationNames, strName));
        }

        /// <summary>
        /// 排序的显示名："升序"、"降序"，不排序为""
        /// </summary>
        public string DisplayOrderName()
        {
            return m_arrOrderNames[(int)m_eDisplayOrder];
        }

        /// <summary>
        /// 由显示名得到排序，不认识的为不排序
        /// </summary>
        public static enumSortedOrder DisplayOrderName(string strName)
        {
            // The same fallback applies: -1 becomes 0, and the name "" also maps to 0.
            return (enumSortedOrder)Math.Max(0, Array.IndexOf(m_arrOrderNames, strName));
        }
    }
}
