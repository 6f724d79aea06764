/*
 * Holds one identifier rule record: a name, a prefix, short codes for the date part, sequence
 * part, reuse and predefined flags and the minimum sequence, plus a table Id. The two string
 * setters enforce maximum lengths by throwing ArgumentOutOfRangeException, while the numeric
 * setters store any value. Instances sort through CompareTo, which reads the static SortExpression
 * and SortDirection shared by every IdRule. Callers therefore set those two before sorting a list,
 * and the choice then holds for all later comparisons until changed.
 */
namespace DAL.Entity {
    using System;
    using System.Web.UI.WebControls;

    /// <summary>
    /// 时间标识规则
    /// </summary>
    [Serializable]
    public class IdRule : IComparable
    {
        /// <summary>
        /// Leaves every field at its default: Id and the short codes are 0, and the name and prefix
        /// are null.
        /// </summary>
        public IdRule()
        {
        }

        /// <summary>
        /// Assigns the fields directly rather than through the setters, so the 20- and 10-character
        /// limits on the name and prefix are not checked here. Id is not a parameter and stays 0
        /// until set.
        /// </summary>
        public IdRule(string dbidName, string dbprefix, short dbymdStyle, short dbnoStyle, short dbreuseStyle, 
                      short dbPreDefined, short dbnws) : base()
        {
            _dbidName = dbidName;
            _dbprefix = dbprefix;
            _dbymdStyle = dbymdStyle;
            _dbnoStyle = dbnoStyle;
            _dbreuseStyle = dbreuseStyle;
            _dbPreDefined = dbPreDefined;
            _dbnws = dbnws;
        }

        /// <summary>
        /// "SysRule表中标识"
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// "标识名称"
        /// </summary>
        public string DbidName
        {
            get { return _dbidName; }
            set
            {
                // Null is accepted. Any string up to 20 characters is stored, and a 21-character
                // name throws before the field changes.
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbprefix", value, value.ToString());
                _dbidName = value;
            }
        }

        /// <summary>
        /// "标识前缀"
        /// </summary>
        public string Dbprefix
        {
            get { return _dbprefix; }
            set
            {
                // The prefix limit is 10 characters, so "ABCDEFGHIJ" is stored and "ABCDEFGHIJK"
                // throws, leaving the previous prefix in place.
                if (value != null && value.Length > 10)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbprefix", value, value.ToString());
                _dbprefix = value;
            }
        }

        /// <summary>
        /// "标识中年月日取用方式：0-不带；1-年；2-年月；3-年月日。"
        /// </summary>
        public short DbymdStyle
        {
            // The setter stores any short. The 0–3 meanings in the summary are not enforced here,
            // so a value such as 7 is kept as given.
            get { return _dbymdStyle; }
            set { _dbymdStyle = value; }
        }

        /// <summary>
        /// "标识中的序号取用方式：0-不带；1-年度内序列；2-月度内序列；3-日度内序列。"
        /// </summary>
        public short DbnoStyle
        {
            get { return _dbnoStyle; }
            set { _dbnoStyle = value; }
        }

        /// <summary>
        /// "标识中的序号是否可重用？"
        /// </summary>
        public short DbreuseStyle
        {
            get { return _dbreuseStyle; }
            set { _dbreuseStyle = value; }
        }

        /// <summary>
        /// "是否预定义，系统绑定的规则？"
        /// </summary>
        public short DbPreDefined
        {
            get { return _dbPreDefined; }
            set { _dbPreDefined = value; }
        }

        /// <summary>
        /// 对标识的最小序号使用。
        /// </summary>
        public short Dbnws
        {
            get { return _dbnws; }
            set { _dbnws = value; }
        }

        /// <summary>
        /// Sets the IdRule sort property using the internal SortExpression.
        /// </summary>
        public static string SortExpression
        {
            set
            {
                // Static, so assigning it changes the sort key for every IdRule comparison in the
                // process, not just one list.
                _sortExpression = value;
            }
            get
            {
                return _sortExpression;
            }
        }

        /// <summary>
        /// Sets the IdRule sort Direction property and toggles sort direction.
        /// </summary>
        public static SortDirection SortDirection
        {
            set
            {
                _sortDirection = value;
            }
            get
            {
                return _sortDirection;
            }
        }

        /// <summary>
        /// InterComparer sorts on SortExpression depending on type.
        /// </summary>
        public int CompareTo(object obj)
        {
            // A null argument also fails the type test and throws InvalidCastException.
            if (!(obj is IdRule))
                throw(new InvalidCastException("This object is not of type IdRule"));

            int result;
            // The match is exact and case-sensitive. "dbprefix", null, or a name with no case
            // here, such as "DbidName", all fall through to the Id comparison.
            switch (SortExpression)
            {
            case "Dbprefix":
                // string.Compare treats null as smaller than any string, so a rule with a null
                // prefix sorts before one with "A". "A" against "B" gives a negative result.
                result = string.Compare(Dbprefix, ((IdRule)obj).Dbprefix);
                break;
            case "DbymdStyle":
                // Numeric keys compare by value. A DbymdStyle of 1 against 3 gives a negative
                // result, and equal codes give 0, so their relative order is left to the sort
                // algorithm.
                result = DbymdStyle.CompareTo(((IdRule)obj).DbymdStyle);
                break;
            case "DbnoStyle":
                result = DbnoStyle.CompareTo(((IdRule)obj).DbnoStyle);
                break;
            case "DbreuseStyle":
                result = DbreuseStyle.CompareTo(((IdRule)obj).DbreuseStyle);
                break;
            case "DbPreDefined":
                result = DbPreDefined.CompareTo(((IdRule)obj).DbPreDefined);
                break;
            case "Dbnws":
                result = Dbnws.CompareTo(((IdRule)obj).Dbnws);
                break;
            case "Id":
            default:
                result = Id.CompareTo(((IdRule)obj).Id);
                break;
            }
            // Descending negates the result, and any other direction returns it unchanged. With the
            // defaults, the smaller Id comes first.
            if (SortDirection == SortDirection.Descending)
                result *= -1;
            return result;
        }
	    
        #region " private fields "
        
        protected int _id;
        protected string _dbidName;
        protected string _dbprefix;
        protected short _dbymdStyle;
        protected short _dbnoStyle;
        protected short _dbreuseStyle;
        protected short _dbPreDefined;
        protected short _dbnws;

        /// <summary>
        /// The starting sort is Id, Ascending. Both fields are static and shared by every instance.
        /// </summary>
        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;
        
        #endregion
        	
    }
}
