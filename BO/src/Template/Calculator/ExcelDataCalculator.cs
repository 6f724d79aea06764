/*
 * Holds one template formula and both stores and runs it. ToRule flattens the settings into a Rule
 * and packs each list into a string with Encode. FromRule reverses this with Decode and resolves
 * table names through FindTable. Execute opens a session and dispatches on the type: Retrive
 * builds one select from the fill expressions, FromClause and the filter, then writes result
 * columns into the template's items; Rewrite issues one update per data row inside a transaction.
 * Both use ToSQL, which turns expression text into SQL and appends parameter values to a list
 * shared across one statement.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using DAL;
using DAL.Entity;
using ExcelStandIn;
using NHibernate;
using Utilities;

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

        //表达式中的运算符及其SQL写法
        private static readonly string[] m_arrOperators = { "不满足", "并且", "或者", "形如", "属于", "介于" };
        /// <summary>
        /// Parallel to m_arrOperators: the operator found at index n in an expression is replaced
        /// with the SQL text at index n, and each SQL form carries surrounding spaces so it cannot
        /// fuse with neighbouring text.
        /// </summary>
        private static readonly string[] m_arrSQLOperators = { " not ", " and ", " or ", " like ", " in ", " between " };

        //Rule中列表的写法：各项以\x1E分隔，一项的各部分以\x1F分隔（表达式中可以有换行）
        private const char ItemSeparator = '\x1E';
        /// <summary>
        /// Decode splits on these two characters and Encode adds no escaping, so a part containing
        /// either one would come back split.
        /// </summary>
        private const char PartSeparator = '\x1F';

        private string m_strCalculatorName;
        private string m_strCalculatorDesc;
        /// <summary>
        /// New formulas are data retrievals until CalculateType is set.
        /// </summary>
        private enumCalculateType m_eCalculateType = enumCalculateType.Retrive;
        private IList<TemplateDataTable> m_ilSourceTableList = new List<TemplateDataTable>();
        private IList<structJoinExpression> m_ilJoinExpressionList = new List<structJoinExpression>();
        private IList<ExcelDataCalculatorFillerExpression> m_ilCalculateExpressionList = new List<ExcelDataCalculatorFillerExpression>();
        private IList<enumCalculateTrigger> m_ilCalculateTriggerList = new List<enumCalculateTrigger>();
        private string m_strFilterString;
        /// <summary>
        /// Used only by Rewrite; ToRule stores null in DbRuleSpec when it is unset.
        /// </summary>
        private TemplateDataTable m_oDestDataTable;
        private int m_iShowResultNumber;
        private bool m_bIsDistinctShow;
        private bool m_bAppHide;
        /// <summary>
        /// Also the suffix of the Rule Id, so two formulas of one template with the same order get
        /// the same Id.
        /// </summary>
        private int m_iExcutedOrder;

        /// <summary>
        /// Only the name is set; all lists start empty and every flag and number is false or zero.
        /// </summary>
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
            // Indexes the name table by the enum's integer value; a value outside 0 to 6 throws
            // IndexOutOfRangeException.
            return m_arrTriggerNames[(int)eTrigger];
        }

        /// <summary>
        /// 由显示名得到执行时机
        /// </summary>
        public static enumCalculateTrigger CalculateTriggerValue(string strName)
        {
            // Needs an exact string match; a name not in the table yields -1 cast to the enum,
            // which is not a defined trigger.
            return (enumCalculateTrigger)Array.IndexOf(m_arrTriggerNames, strName);
        }

        /// <summary>
        /// 独立的副本（连同表、字段和表达式）
        /// </summary>
        public ExcelDataCalculator Clone()
        {
            // BinaryFormatter copies the whole object graph, so every type reachable from the
            // formula, tables and fields included, must be marked Serializable or Serialize
            // throws.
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
            // For template "12.3" and order 2 the Id is "12.3.2".
            oRule.Id = strTemplateID + "." + m_iExcutedOrder;
            oRule.DbRtId = strTemplateID;
            oRule.DbRuleName = m_strCalculatorName;
            oRule.DbRuleDesc = m_strCalculatorDesc;
            oRule.DbruleType = (short)m_eCalculateType;
            // DbRuleSpec holds only the destination table's name; FromRule looks the table up
            // again by that name.
            oRule.DbRuleSpec = m_oDestDataTable == null ? null : m_oDestDataTable.DataTableName;
            oRule.DbSDTs = Encode(m_ilSourceTableList, t => new string[] { t.DataTableName });
            oRule.DbJoinCond = Encode(m_ilJoinExpressionList, j => new string[] { j.LeftTable, j.LeftField, j.Op, j.RightTable, j.RightField });
            oRule.DbFilterCond = m_strFilterString;
            // Each expression is stored as five parts in this order, which FromRule reads by
            // position: expression, operation number, destination table, destination field, sort
            // number; a missing destination is written as two empty parts.
            oRule.DbFillManner = Encode(m_ilCalculateExpressionList, e => new string[] { e.SourceExpress, ((int)e.CalculateOperation).ToString(),
                e.DestField == null ? "" : e.DestField.DataTableName, e.DestField == null ? "" : e.DestField.DataFieldName, ((int)e.DisplayOrder).ToString() });
            // Triggers are stored as their integer values, one item each.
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
            // The template's tables are fetched once and reused for every name lookup below.
            IList<TemplateDataTable> ilTemplateTables = oTemplate.GetTemplateTables();
            ExcelDataCalculator oCalculator = new ExcelDataCalculator(oRule.DbRuleName);
            oCalculator.m_strCalculatorDesc = oRule.DbRuleDesc;
            oCalculator.m_eCalculateType = (enumCalculateType)oRule.DbruleType;
            oCalculator.m_oDestDataTable = FindTable(oRule.DbRuleSpec, ilTemplateTables);
            foreach (string[] arrPart in Decode(oRule.DbSDTs))
            {
                // A source table found neither in the template nor in the data dictionary is
                // dropped from the list.
                TemplateDataTable oTable = FindTable(arrPart[0], ilTemplateTables);
                if (oTable != null) oCalculator.m_ilSourceTableList.Add(oTable);
            }
            foreach (string[] arrPart in Decode(oRule.DbJoinCond))
            {
                structJoinExpression oJoin = new structJoinExpression();
                // Join parts are read by position, in the order ToRule writes them; an item with
                // fewer than five parts throws IndexOutOfRangeException.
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
                // int.Parse throws FormatException if a stored number is not numeric.
                oExpress.CalculateOperation = (enumCalculateOperation)int.Parse(arrPart[1]);
                TemplateDataTable oTable = FindTable(arrPart[2], ilTemplateTables);
                if (oTable != null)
                {
                    foreach (ExcelDefItemDBinfo dbinfo in oTable.DataFieldList)
                    {
                        // The field stays null when its table or name is not found; if names
                        // repeat, the last match is kept.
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
            // Only a stored 1 counts as true; any other value is false.
            oCalculator.m_bIsDistinctShow = oRule.DbisDistinct == 1;
            oCalculator.m_bAppHide = oRule.DbappHide == 1;
            return oCalculator;
        }

        /// <summary>
        /// Each item becomes its parts joined by PartSeparator, and the items are joined by
        /// ItemSeparator; an empty list gives "". For source tables A and B, DbSDTs becomes A,
        /// ItemSeparator, B.
        /// </summary>
        private static string Encode<T>(IList<T> ilItems, Func<T, string[]> fParts)
        {
            List<string> alItems = new List<string>();
            foreach (T item in ilItems)
            {
                alItems.Add(string.Join(PartSeparator.ToString(), fParts(item)));
            }
            return string.Join(ItemSeparator.ToString(), alItems);
        }

        /// <summary>
        /// Null or empty text yields no items, matching what Encode produces for an empty list;
        /// otherwise every item, even an empty one, is returned as an array of its parts.
        /// </summary>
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
            // Template tables take precedence over the data dictionary when both have the name;
            // the result is null only when LoadTemplateDataTable also returns null.
            if (string.IsNullOrEmpty(strName)) return null;
            foreach (TemplateDataTable oTable in ilTemplateTables)
            {
                if (oTable.DataTableName == strName) return oTable;
            }
            return TemplateMan.getInstance().LoadTemplateDataTable(strName);
        }
        #endregion

        #region 执行
        /// <summary>
        /// 表达式中本报表数据项的名称："本报表.工作表:字段"
        /// </summary>
        internal static string ItemName(ExcelTempDefItem oItem)
        {
            // For sheet S1 and field AMT the name is "本报表.S1:AMT"; ToSQL and Rewrite match
            // expression text against exactly this form.
            return "本报表." + oItem.ExcelPositionInfo.SheetName + ":" + oItem.DBinfo.DataFieldName;
        }

        /// <summary>
        /// 在模板的Excel窗口中执行：数据检索从来源表（按表间关联、筛选条件）取数，按填充表达式填入目的字段的定义项；
        /// 回写对模板数据的每一行，把表达式的值写入目的表中满足筛选条件的行
        /// </summary>
        internal void Execute(ExcelTemplate oTemplate, ExcelWindow oWindow)
        {
            // One session per execution, closed in finally even when the query or update throws.
            ISession session = ExcelTemplateData.OpenSession();
            try
            {
                if (m_eCalculateType == enumCalculateType.Retrive)
                    Retrive(oTemplate, oWindow, session);
                else
                    Rewrite(oTemplate, oWindow, session);
            }
            finally
            {
                session.Close();
            }
        }

        private void Retrive(ExcelTemplate oTemplate, ExcelWindow oWindow, ISession session)
        {
            List<object> alParams = new List<object>();
            List<string> alOrder = new List<string>();
            // DISTINCT is applied in SQL, so ShowResultNumber counts distinct rows.
            StringBuilder sb = new StringBuilder(m_bIsDistinctShow ? "select distinct " : "select ");
            for (int i = 0; i < m_ilCalculateExpressionList.Count; i++)
            {
                ExcelDataCalculatorFillerExpression oExpress = m_ilCalculateExpressionList[i];
                // Each expression becomes column c0, c1 and so on in list order. This lets order
                // by refer to the alias and lets the result loop below pick column i for
                // expression i; template items in the expressions take their row 0 value.
                sb.Append(i == 0 ? "" : ", ").Append(ToSQL(oExpress.SourceExpress, oTemplate, oWindow, 0, alParams)).Append(" as c").Append(i);
                if (oExpress.DisplayOrder != enumSortedOrder.None)
                    alOrder.Add("c" + i + (oExpress.DisplayOrder == enumSortedOrder.Ascend ? " asc" : " desc"));
            }
            List<string> alWhere = new List<string>();
            // FromClause runs first because it adds to alWhere the join conditions that the filter
            // is then and-ed with.
            sb.Append(" from ").Append(FromClause(alWhere));
            if (!string.IsNullOrEmpty(m_strFilterString))
                alWhere.Add("(" + ToSQL(m_strFilterString, oTemplate, oWindow, 0, alParams) + ")");
            if (alWhere.Count != 0)
                sb.Append(" where ").Append(string.Join(" and ", alWhere));
            // With two expressions X and Y, Y descending, tables A and B joined by "=" on A.id and
            // B.aid, and filter F, the text is "select X as c0, Y as c1 from A inner join B on
            // A.id = B.aid where (F) order by c1 desc".
            if (alOrder.Count != 0)
                sb.Append(" order by ").Append(string.Join(", ", alOrder));

            List<object[]> alRows = new List<object[]>();
            using (System.Data.IDataReader reader = ExcelTemplateData.CreateCommand(session, null, sb.ToString(), alParams).ExecuteReader())
            {
                // The limit is checked before Read, so with ShowResultNumber 5 at most five rows
                // are read; 0 reads all rows.
                while ((m_iShowResultNumber == 0 || alRows.Count < m_iShowResultNumber) && reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    alRows.Add(row);
                }
            }
            for (int i = 0; i < m_ilCalculateExpressionList.Count; i++)
            {
                ExcelDefItemDBinfo dest = m_ilCalculateExpressionList[i].DestField;
                // Only Assign expressions with a destination are written here; other operations
                // are skipped by this loop.
                if (dest == null || m_ilCalculateExpressionList[i].CalculateOperation != enumCalculateOperation.Assign)
                    continue;
                // Column i of every row, in row order, becomes the value list for the destination.
                List<object> alValues = alRows.ConvertAll(row => row[i]);
                IList<ExcelTempDefItem> ilTableItems = oTemplate.getDefItemListDataTable(dest.DataTableName);
                foreach (ExcelTempDefItem item in ilTableItems)
                {
                    // Every item of the destination table whose field name matches receives the
                    // whole list through SetItemValues, together with the table's other items.
                    if (item.DBinfo.DataFieldName.Equals(dest.DataFieldName))
                        ExcelTemplateData.SetItemValues(oWindow, item, ilTableItems, alValues);
                }
            }
        }

        /// <summary>
        /// 来源表及其关联：第一个表起，按关联逐个连接（*=左表、=*右表的行全保留），两边都已在的关联和没有关联的表
        /// 分别作为条件加入alWhere和交叉连接
        /// </summary>
        private string FromClause(List<string> alWhere)
        {
            List<string> alAdded = new List<string>();
            // The first source table starts the chain, so an empty source list throws
            // ArgumentOutOfRangeException.
            alAdded.Add(m_ilSourceTableList[0].DataTableName);
            StringBuilder sb = new StringBuilder(alAdded[0]);
            foreach (structJoinExpression join in m_ilJoinExpressionList)
            {
                // The ON condition always uses "=" whatever Op is; Op only chooses the join kind
                // below.
                string strCondition = join.LeftTable + "." + join.LeftField + " = " + join.RightTable + "." + join.RightField;
                // When neither table is present yet, the left one is cross joined first so the
                // join has something to attach to.
                if (!alAdded.Contains(join.LeftTable) && !alAdded.Contains(join.RightTable))
                {
                    sb.Append(" cross join ").Append(join.LeftTable);
                    alAdded.Add(join.LeftTable);
                }
                // Both tables already present: the condition cannot become an ON clause, so it
                // goes into WHERE.
                if (alAdded.Contains(join.LeftTable) && alAdded.Contains(join.RightTable))
                {
                    alWhere.Add(strCondition);
                    continue;
                }
                bool bNewIsLeft = !alAdded.Contains(join.LeftTable);
                string strNew = bNewIsLeft ? join.LeftTable : join.RightTable;
                // "=" gives an inner join. "*=" keeps all rows of its left table: if that table is
                // the new one it stands on the right of the SQL join, so a right join is used;
                // otherwise a left join keeps the existing side. "=*" mirrors this, so with A
                // present, A.x =* B.y joins B as a right join and keeps all B rows.
                string strKind = join.Op == "=" ? " inner" : (join.Op == "*=") == bNewIsLeft ? " right" : " left";
                sb.Append(strKind).Append(" join ").Append(strNew).Append(" on ").Append(strCondition);
                alAdded.Add(strNew);
            }
            // Source tables no join mentions are cross joined at the end; tables A, B, C with A.id
            // *= B.aid give "A left join B on A.id = B.aid cross join C".
            foreach (TemplateDataTable table in m_ilSourceTableList)
            {
                if (!alAdded.Contains(table.DataTableName))
                    sb.Append(" cross join ").Append(table.DataTableName);
            }
            return sb.ToString();
        }

        private void Rewrite(ExcelTemplate oTemplate, ExcelWindow oWindow, ISession session)
        {
            //表达式和筛选条件用到的数据项有几行就回写几次
            string strAll = m_strFilterString;
            foreach (ExcelDataCalculatorFillerExpression oExpress in m_ilCalculateExpressionList)
                strAll += oExpress.SourceExpress;
            // Starts at 1, so a formula that references no item still runs one update.
            int iRows = 1;
            foreach (ExcelTempDefItem item in oTemplate.DefItemList)
            {
                // If the expressions reference an item with 3 values and the filter one with 2,
                // three updates run; in the third the shorter item supplies null.
                if (strAll != null && strAll.Contains(ItemName(item)))
                    iRows = Math.Max(iRows, ExcelTemplateData.GetItemValues(oWindow, item, oTemplate.getDefItemListDataTable(item.DBinfo.DataTableName)).Count);
            }
            // All updates share one transaction: they commit together after the loop, and any
            // failure rolls all of them back and rethrows.
            ITransaction tran = session.BeginTransaction();
            try
            {
                for (int k = 0; k < iRows; k++)
                {
                    // Parameters are rebuilt for each row, so @p numbering restarts at 0 in each
                    // statement.
                    List<object> alParams = new List<object>();
                    StringBuilder sb = new StringBuilder("update " + m_oDestDataTable.DataTableName + " set ");
                    string strSeparator = "";
                    foreach (ExcelDataCalculatorFillerExpression oExpress in m_ilCalculateExpressionList)
                    {
                        // Expressions without a destination field contribute no assignment.
                        if (oExpress.DestField == null)
                            continue;
                        sb.Append(strSeparator).Append(oExpress.DestField.DataFieldName).Append(" = ").Append(ToSQL(oExpress.SourceExpress, oTemplate, oWindow, k, alParams));
                        strSeparator = ", ";
                    }
                    if (!string.IsNullOrEmpty(m_strFilterString))
                        sb.Append(" where ").Append(ToSQL(m_strFilterString, oTemplate, oWindow, k, alParams));
                    ExcelTemplateData.CreateCommand(session, tran, sb.ToString(), alParams).ExecuteNonQuery();
                }
                tran.Commit();
            }
            catch (Exception)
            {
                tran.Rollback();
                throw;
            }
        }

        /// <summary>
        /// 表达式译为SQL：表的字段、数字、函数和括号照写，运算符换成SQL的写法，本报表的数据项（取第iRow行的值）、
        /// 字符串和系统变量作为参数加入alParams
        /// </summary>
        private static string ToSQL(string strExpression, ExcelTemplate oTemplate, ExcelWindow oWindow, int iRow, List<object> alParams)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            // "A.x 并且 B.y = 'abc'" becomes "A.x  and  B.y = @p0", with "abc" appended to alParams.
            while (i < strExpression.Length)
            {
                // At each position the tests run in a fixed order: template item, current date or
                // user, operator, quoted string; otherwise one character is copied as is.
                string strRest = strExpression.Substring(i);
                ExcelTempDefItem oItem = null;
                foreach (ExcelTempDefItem item in oTemplate.DefItemList)
                {
                    // The longest matching item name wins, so text ending in ":AB" is not read as
                    // the item ":A" followed by B.
                    if (strRest.StartsWith(ItemName(item), StringComparison.Ordinal) && (oItem == null || ItemName(item).Length > ItemName(oItem).Length))
                        oItem = item;
                }
                int iOperator = Array.FindIndex(m_arrOperators, o => strRest.StartsWith(o, StringComparison.Ordinal));
                // iQuote is the index of the next quote of the same kind. An unterminated string
                // gives -1, and its opening quote is copied as a plain character; '' gives 1 and
                // an empty-string parameter.
                int iQuote = strRest[0] == '\'' || strRest[0] == '"' ? strRest.IndexOf(strRest[0], 1) : -1;
                if (oItem != null)
                {
                    List<object> alValues = ExcelTemplateData.GetItemValues(oWindow, oItem, oTemplate.getDefItemListDataTable(oItem.DBinfo.DataTableName));
                    // Parameter names follow the list length, so @p numbers stay unique across the
                    // several ToSQL calls that share one list.
                    sb.Append("@p").Append(alParams.Count);
                    // For a row past the item's last value, null is passed to ToFieldValue.
                    alParams.Add(ExcelTemplateData.ToFieldValue(oItem, iRow < alValues.Count ? alValues[iRow] : null));
                    i += ItemName(oItem).Length;
                }
                else if (strRest.StartsWith("当前日期") || strRest.StartsWith("当前用户"))
                {
                    sb.Append("@p").Append(alParams.Count);
                    // The third character tells the two words apart: '日' gives today's date at
                    // midnight; otherwise the current user's name is used.
                    alParams.Add(strRest[2] == '日' ? (object)DateTime.Today
                        : EntityUtilites.getInstance().getUserByID((int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID)).DbUserName);
                    // Both system words are four characters long.
                    i += 4;
                }
                else if (iOperator >= 0)
                {
                    sb.Append(m_arrSQLOperators[iOperator]);
                    i += m_arrOperators[iOperator].Length;
                }
                else if (iQuote > 0)
                {
                    sb.Append("@p").Append(alParams.Count);
                    alParams.Add(strRest.Substring(1, iQuote - 1));
                    // Skips the opening quote, the content and the closing quote.
                    i += iQuote + 1;
                }
                else
                    sb.Append(strExpression[i++]);
            }
            return sb.ToString();
        }
        #endregion
    }
}
