using System;

namespace BO.Template.Expression
{
    /// <summary>
    /// 表达式编辑器中的一个函数或系统变量
    /// </summary>
    [Serializable]
    public struct structFunction
    {
        /// <summary>
        /// 名称，函数的参数写在&lt;&gt;内，如 Left(&lt;字符串&gt;,&lt;长度&gt;)
        /// </summary>
        public string Name;
        /// <summary>
        /// 分类，如 数学函数、系统变量
        /// </summary>
        public string Type;
        /// <summary>
        /// 结果的C#类型名
        /// </summary>
        public string ResultType;
        public string Description;
    }
}
