/*
 * Checks a formula's syntax and operand types without evaluating it. Tokenize splits the text into
 * parallel token and kind lists. A recursive-descent parser then walks them with the shared cursor
 * m_iPos, each level returning the static type of its subexpression. ValidateExpression resets
 * this state on every call and turns any ApplicationException into the returned message.
 * DataBaseFields must be filled before validating, because field names are recognised only from
 * its keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace BO.Template.Expression
{
    /// <summary>
    /// 表达式验证：数据项（DataBaseFields）、数字、'字符串'、运算符、括号和FucntionsCollection的函数，
    /// 检查写法和类型
    /// </summary>
    public class ExpressionValidater
    {
        //值的类型
        private enum enType { Any, Number, String, Date, Bool }

        /// <summary>
        /// Indexed by the enType value, so its order must match the enum.
        /// </summary>
        private static readonly string[] m_arrTypeNames = { "任意", "数值", "字符串", "日期", "逻辑" };

        //运算符，长的在短的前面
        private static readonly string[] m_arrOperators = { "不满足", "并且", "或者", "形如", "属于", "介于",
            ">=", "<=", "<>", "=", ">", "<", "+", "-", "*", "/", "^", "(", ")", "," };

        /// <summary>
        /// Operators that ParseCompare treats as a single binary comparison, including "形如".
        /// </summary>
        private static readonly string[] m_arrCompare = { "=", ">", ">=", "<", "<=", "<>", "形如" };

        //数据项名称 -> C#类型名
        private Hashtable m_htDataBaseFields = new Hashtable();

        //单词及其种类：f数据项 n数字 s字符串 c函数 o运算符
        private List<string> m_alTokens;
        /// <summary>
        /// Parallel to m_alTokens; each entry is the kind of the token at the same index.
        /// </summary>
        private List<char> m_alKinds;
        /// <summary>
        /// Index of the next unconsumed token during parsing.
        /// </summary>
        private int m_iPos;

        /// <summary>
        /// 可用的数据项：名称（如"本报表.Sheet1:金额"、"表.字段"）-> C#类型名
        /// </summary>
        public Hashtable DataBaseFields
        {
            // Callers add names and types here. Tokenize matches names exactly (ordinal), not
            // case-insensitively.
            get { return m_htDataBaseFields; }
        }

        /// <summary>
        /// 验证表达式，strReturnType为要求的结果类型（C#类型名、"Bool"，空为不限）；通过时返回""，否则返回错误信息
        /// </summary>
        public string ValidateExpression(string strExpression, string strReturnType)
        {
            try
            {
                Tokenize(strExpression);
                m_iPos = 0;
                // Parsing starts at the lowest-precedence level, so the whole expression is one
                // "或者" chain.
                enType tResult = ParseOr();
                // Leftover tokens mean the parse stopped early. In "a b", ParseOr consumes a and
                // stops at b, which gives the missing-operator message.
                if (m_iPos < m_alTokens.Count)
                {
                    if (m_alTokens[m_iPos] == ")") throw new ApplicationException("括号不匹配！");
                    throw new ApplicationException("“" + m_alTokens[m_iPos] + "”前缺少运算符！");
                }
                // An empty or unrecognised return type maps to Any, which accepts any result.
                Check(tResult, getType(strReturnType));
                return "";
            }
            catch (ApplicationException ex)
            {
                return ex.Message;
            }
        }

        #region 分词
        private void Tokenize(string strExpression)
        {
            m_alTokens = new List<string>();
            m_alKinds = new List<char>();
            int i = 0;
            while (i < strExpression.Length)
            {
                char c = strExpression[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }
                // Kind defaults to field, because a field-name match is tried first.
                char cKind = 'f';
                string strToken = null;
                //数据项名称可含任意字符，取最长的
                foreach (string strField in m_htDataBaseFields.Keys)
                {
                    if (strExpression.Length - i >= strField.Length
                        && string.CompareOrdinal(strExpression, i, strField, 0, strField.Length) == 0
                        && (strToken == null || strField.Length > strToken.Length))
                        strToken = strField;
                }
                if (strToken == null && (c == '\'' || c == '"'))
                {
                    // A string runs to the next quote of the same kind, with no escaping, and the
                    // token keeps both quotes.
                    int j = strExpression.IndexOf(c, i + 1);
                    if (j < 0) throw new ApplicationException("字符串缺少结束引号！");
                    strToken = strExpression.Substring(i, j - i + 1);
                    cKind = 's';
                }
                else if (strToken == null && char.IsDigit(c))
                {
                    int j = i;
                    while (j < strExpression.Length && (char.IsDigit(strExpression[j]) || strExpression[j] == '.')) j++;
                    strToken = strExpression.Substring(i, j - i);
                    cKind = 'n';
                    double d;
                    if (!double.TryParse(strToken, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        throw new ApplicationException("错误的数字：" + strToken);
                }
                else if (strToken == null)
                {
                    // Array.Find returns the first operator in array order, which is why longer
                    // operators are listed first.
                    strToken = Array.Find(m_arrOperators, o => string.CompareOrdinal(strExpression, i, o, 0, o.Length) == 0);
                    cKind = 'o';
                    if (strToken == null)
                    {
                        int j = i;
                        while (j < strExpression.Length && (char.IsLetterOrDigit(strExpression[j]) || "_.:".IndexOf(strExpression[j]) >= 0)) j++;
                        // Math.Max ensures at least one character is consumed. An unknown symbol
                        // such as "@" becomes a one-character token and is rejected by FunctionOf.
                        strToken = strExpression.Substring(i, Math.Max(j - i, 1));
                        cKind = 'c';
                        if (FunctionOf(strToken) == null) throw new ApplicationException("未知的数据项或函数：" + strToken);
                    }
                }
                m_alTokens.Add(strToken);
                m_alKinds.Add(cKind);
                i += strToken.Length;
            }
        }

        /// <summary>
        /// 按名称（不分大小写）找函数，系统变量不算
        /// </summary>
        private static structFunction? FunctionOf(string strName)
        {
            foreach (structFunction oFunction in FucntionsCollection.getAllFunctionsList())
            {
                // Function names are stored with their signature, so a match needs the name
                // followed by "(". The first match wins.
                if (oFunction.Name.StartsWith(strName + "(", StringComparison.OrdinalIgnoreCase)) return oFunction;
            }
            return null;
        }
        #endregion

        #region 语法（从低到高：或者、并且、不满足、比较、加减、乘除、乘方、负号）
        private bool Accept(string strOp)
        {
            // Only operator-kind tokens match, so a quoted "'('" is never taken for a parenthesis.
            if (m_iPos < m_alTokens.Count && m_alKinds[m_iPos] == 'o' && m_alTokens[m_iPos] == strOp)
            {
                m_iPos++;
                return true;
            }
            return false;
        }

        private void Expect(string strOp)
        {
            if (!Accept(strOp)) throw new ApplicationException(strOp == ")" ? "括号不匹配！" : "缺少“" + strOp + "”！");
        }

        private enType ParseOr()
        {
            enType t = ParseAnd();
            while (Accept("或者")) t = Logic(t, ParseAnd());
            return t;
        }

        private enType ParseAnd()
        {
            enType t = ParseNot();
            while (Accept("并且")) t = Logic(t, ParseNot());
            return t;
        }

        private enType ParseNot()
        {
            // Recursion allows repeated negation, and the operand must be Bool.
            if (Accept("不满足")) return Logic(enType.Bool, ParseNot());
            return ParseCompare();
        }

        private enType ParseCompare()
        {
            enType t = ParseAdd();
            // At most one comparison is consumed. In "a = b = c" the second "=" is left over and
            // reported as a missing operator.
            if (m_iPos < m_alTokens.Count && m_alKinds[m_iPos] == 'o' && Array.IndexOf(m_arrCompare, m_alTokens[m_iPos]) >= 0)
            {
                m_iPos++;
                Comparable(t, ParseAdd());
            }
            else if (Accept("属于"))
            {
                //x 属于 (a, b, ...)
                Expect("(");
                // Each list element must be comparable with the left operand, and at least one
                // element is required.
                do Comparable(t, ParseAdd()); while (Accept(","));
                Expect(")");
            }
            else if (Accept("介于"))
            {
                //x 介于 a 并且 b
                Comparable(t, ParseAdd());
                // The bounds are parsed at ParseAdd level, so this "并且" is consumed as the
                // separator and not as a logical and.
                Expect("并且");
                Comparable(t, ParseAdd());
            }
            else return t;
            // Any comparison form yields Bool.
            return enType.Bool;
        }

        private enType ParseAdd()
        {
            enType t = ParseMul();
            while (true)
            {
                bool bAdd = Accept("+");
                if (!bAdd && !Accept("-")) return t;
                enType t2 = ParseMul();
                // "+" with a string on either side is concatenation and gives String. "-" with a
                // string falls through to Arithmetic and fails.
                if (bAdd && (t == enType.String || t2 == enType.String)) t = enType.String;
                //日期加减天数得日期，日期相减得天数
                else if (t == enType.Date && t2 != enType.Date) Check(t2, enType.Number);
                else if (t == enType.Date && !bAdd) t = enType.Number;
                else t = Arithmetic(t, t2);
            }
        }

        private enType ParseMul()
        {
            enType t = ParsePower();
            while (Accept("*") || Accept("/")) t = Arithmetic(t, ParsePower());
            return t;
        }

        private enType ParsePower()
        {
            enType t = ParseUnary();
            while (Accept("^")) t = Arithmetic(t, ParseUnary());
            return t;
        }

        private enType ParseUnary()
        {
            // Unary minus recurses, so "--x" is valid, and the operand must be Number.
            if (Accept("-")) return Arithmetic(enType.Number, ParseUnary());
            if (m_iPos >= m_alTokens.Count) throw new ApplicationException("表达式不完整！");
            string strToken = m_alTokens[m_iPos];
            // The token is consumed before its kind is inspected, so the "(" case and the error
            // below refer to the consumed token.
            switch (m_alKinds[m_iPos++])
            {
                case 'f':
                    // The field's registered type name is mapped by getType, and an unknown name
                    // gives Any.
                    return getType((string)m_htDataBaseFields[strToken]);
                case 'n':
                    return enType.Number;
                case 's':
                    return enType.String;
                case 'c':
                    return ParseFunction(strToken);
            }
            // Operator tokens fall out of the switch, and only "(" may start an operand.
            if (strToken == "(")
            {
                enType t = ParseOr();
                Expect(")");
                return t;
            }
            // Any other operator in operand position, such as "*" or ")", is reported as
            // misplaced.
            throw new ApplicationException("“" + strToken + "”的位置不对！");
        }

        /// <summary>
        /// 函数调用：参数个数和类型按函数名称中的&lt;参数&gt;
        /// </summary>
        private enType ParseFunction(string strName)
        {
            // Value cannot be null here, because Tokenize creates a 'c' token only after
            // FunctionOf finds the name.
            structFunction oFunction = FunctionOf(strName).Value;
            Expect("(");
            // The argument placeholders are the text between the first "(" and the final
            // character. "F(<字符串>,<日期>)" yields "<字符串>" and "<日期>".
            string strArgs = oFunction.Name.Substring(oFunction.Name.IndexOf('(') + 1);
            string[] arrArgs = strArgs.Substring(0, strArgs.Length - 1).Split(',');
            for (int k = 0; k < arrArgs.Length; k++)
            {
                // "<字符串>" requires String, "<日期>" requires Date, "<字段>" accepts Any, and every
                // other placeholder requires Number.
                enType tWanted = arrArgs[k] == "<字符串>" ? enType.String : arrArgs[k] == "<日期>" ? enType.Date
                    : arrArgs[k] == "<字段>" ? enType.Any : enType.Number;
                // Each argument is a full expression. Parsing stops at "," or ")" because neither
                // is consumed below ParseOr.
                Check(ParseOr(), tWanted);
                if (!Accept(k < arrArgs.Length - 1 ? "," : ")"))
                    throw new ApplicationException(m_iPos < m_alTokens.Count ? "函数" + strName + "的参数个数不对！" : "括号不匹配！");
            }
            // The function's declared result type is mapped in the same way as field types.
            return getType(oFunction.ResultType);
        }
        #endregion

        #region 类型
        /// <summary>
        /// C#类型名（或数据库类型名）对应的值类型，不认识的为任意
        /// </summary>
        private static enType getType(string strType)
        {
            // Null becomes the empty string, which gives Any. Tests run in order: "datetime" gives
            // Date, "nvarchar" gives String, and "decimal" and "int32" give Number.
            string s = (strType ?? "").ToLower();
            if (s == "bool" || s == "boolean" || s == "bit") return enType.Bool;
            if (s.Contains("date") || s.Contains("time")) return enType.Date;
            if (s.Contains("char") || s.Contains("text") || s.Contains("string")) return enType.String;
            foreach (string strNumber in new string[] { "int", "dec", "double", "single", "float", "num", "money", "real" })
            {
                if (s.Contains(strNumber)) return enType.Number;
            }
            return enType.Any;
        }

        /// <summary>
        /// 要求tWanted时tGot可用：相同、有一方任意，或要求字符串（都可转成字符串）
        /// </summary>
        private static void Check(enType tGot, enType tWanted)
        {
            // A String requirement accepts every type, and Any on either side always passes.
            // Requiring Number but getting Date throws.
            if (tGot != tWanted && tGot != enType.Any && tWanted != enType.Any && tWanted != enType.String)
                throw new ApplicationException("类型不匹配：需要" + m_arrTypeNames[(int)tWanted] + "，却是" + m_arrTypeNames[(int)tGot] + "！");
        }

        private static enType Logic(enType t1, enType t2)
        {
            // Both operands are checked even when the first fails, and the result is always Bool.
            Check(t1, enType.Bool);
            Check(t2, enType.Bool);
            return enType.Bool;
        }

        private static enType Arithmetic(enType t1, enType t2)
        {
            // Both operands must be Number, and the result is always Number.
            Check(t1, enType.Number);
            Check(t2, enType.Number);
            return enType.Number;
        }

        //字符串可与任何值比较（如 日期 > '2008-01-01'）
        private static void Comparable(enType t1, enType t2)
        {
            // The right side must fit the left side's type unless it is String. Date > 5 fails
            // because Check(Number, Date) throws, while a String or Any left side accepts any
            // right side.
            if (t2 != enType.String) Check(t2, t1);
        }
        #endregion
    }
}
