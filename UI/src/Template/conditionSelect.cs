namespace UI.Template
{
    /// <summary>
    /// cdlgCondition中的一条查询条件。是结构体：fillConditionList反复使用同一个变量加入列表，
    /// 每次加入的都是当时的一份拷贝
    /// </summary>
    public struct conditionSelect
    {
        /// <summary>
        /// 字段，"表.列"
        /// </summary>
        public string field;
        /// <summary>
        /// 比较符，如"介于"、"空值"
        /// </summary>
        public string contrastChar;
        public string value1;
        /// <summary>
        /// 只有"介于"使用
        /// </summary>
        public string value2;
    }
}
