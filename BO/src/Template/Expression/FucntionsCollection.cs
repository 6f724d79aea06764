/*
 * Holds the expression editor's functions and system variables as pipe-separated text lines and
 * parses them into structFunction values on every call. The category list is built from that
 * parsed list.
 */
using System.Collections.Generic;

namespace BO.Template.Expression
{
    /// <summary>
    /// 表达式中可用的函数和系统变量
    /// </summary>
    public class FucntionsCollection
    {
        //分类|名称|结果类型|说明；参数<>内为 数值、字符串、日期 或 字段（任意类型）
        private static readonly string[] m_arrFunctions =
        {
            "数学函数|Abs(<数值>)|Decimal|取数值的绝对值",
            "数学函数|Round(<数值>,<位数>)|Decimal|按指定的小数位数四舍五入",
            "字符串函数|Left(<字符串>,<长度>)|String|取字符串左边指定长度的部分",
            "字符串函数|Right(<字符串>,<长度>)|String|取字符串右边指定长度的部分",
            "字符串函数|Len(<字符串>)|Int32|取字符串的长度",
            "字符串函数|Trim(<字符串>)|String|去掉字符串两端的空格",
            "日期函数|Year(<日期>)|Int32|取日期的年份",
            "日期函数|Month(<日期>)|Int32|取日期的月份",
            "日期函数|Day(<日期>)|Int32|取日期是当月的第几天",
            "聚合函数|Sum(<数值>)|Decimal|求和",
            "聚合函数|Avg(<数值>)|Decimal|求平均值",
            "聚合函数|Max(<字段>)|Object|求最大值",
            "聚合函数|Min(<字段>)|Object|求最小值",
            "聚合函数|Count(<字段>)|Int32|计数",
            "系统变量|当前日期|DateTime|今天的日期",
            "系统变量|当前用户|String|当前登录的用户"
        };

        /// <summary>
        /// 所有函数和系统变量
        /// </summary>
        public static IList<structFunction> getAllFunctionsList()
        {
            // Each call builds a new list, so a caller may change it without affecting later
            // calls.
            IList<structFunction> alFunctions = new List<structFunction>();
            foreach (string strLine in m_arrFunctions)
            {
                // Every table line must have four '|'-separated parts in the order category, name,
                // result type, description. Commas inside a name such as Round(<数值>,<位数>) stay in
                // the name, because only '|' splits.
                string[] arrPart = strLine.Split('|');
                structFunction oFunction = new structFunction();
                oFunction.Type = arrPart[0];
                oFunction.Name = arrPart[1];
                oFunction.ResultType = arrPart[2];
                oFunction.Description = arrPart[3];
                alFunctions.Add(oFunction);
            }
            return alFunctions;
        }

        /// <summary>
        /// 所有分类，按出现的顺序
        /// </summary>
        public static IList<string> getAllFunctionType()
        {
            IList<string> alTypes = new List<string>();
            foreach (structFunction oFunction in getAllFunctionsList())
            {
                // Each category is kept once, at its first appearance. With the table as shown
                // this gives five categories, in table order.
                if (!alTypes.Contains(oFunction.Type)) alTypes.Add(oFunction.Type);
            }
            return alTypes;
        }
    }
}
