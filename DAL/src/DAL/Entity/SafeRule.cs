/*
 * Holds a rule made of integer and short settings, a character-set string capped at 20 characters
 * and an Id, and lets collections of rules be sorted through IComparable. Sorting is driven by two
 * static members, SortExpression and SortDirection, which are shared by every SafeRule. Callers
 * set them before sorting, and the choice stays in effect for all later comparisons until it is
 * changed. CompareTo compares the property named by SortExpression, falls back to Id for unknown
 * names, and negates the result for descending order.
 */
using System;


namespace DAL.Entity
{
	public class SafeRule : System.IComparable
	{
		#region Constructors
		public SafeRule(){}
        /// <summary>
        /// Assigns every settings field but not Id, which stays 0 until set. The character set goes
        /// straight into the field, so the 20-character check in the DbcharSet setter is not
        /// applied here.
        /// </summary>
        public SafeRule(int dbminLen, int dbmaxDay, String dbcharSet, short dbcycle, short dblockExp, short dblockErr, short dberrTimes, short dbawa, int dbsleepNn, short dbawm)
		{
			_dbminLen = dbminLen;
			_dbmaxDay = dbmaxDay;
			_dbcharSet = dbcharSet;
			_dbcycle = dbcycle;
			_dblockExp = dblockExp;
			_dblockErr = dblockErr;
			_dberrTimes = dberrTimes;
			_dbawa = dbawa;
			_dbsleepNn = dbsleepNn;
			_dbawm = dbawm;
		}


		#endregion Constructors

        #region Properties

        protected int _id;
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        protected int _dbminLen;
        public int DbminLen
        {
			get
			{
				return _dbminLen;
			}
			set
			{
				_dbminLen = value;
			}
		}
        protected int _dbmaxDay;
        public int DbmaxDay
        {
			get
			{
				return _dbmaxDay;
			}
			set
			{
				_dbmaxDay = value;
			}
		}
        protected string _dbcharSet;
        public string DbcharSet
        {
			get
			{
				return _dbcharSet;
			}
			set
			{
				// A null value is accepted. A string of 21 or more characters throws
				// ArgumentOutOfRangeException and the previous value is kept.
				if( value != null && value.Length > 20)
					throw new System.ArgumentOutOfRangeException("Invalid value for DbcharSet", value, value.ToString());
					
				_dbcharSet = value;
			}
		}
        protected short _dbcycle;
        public short Dbcycle
        {
			get
			{
				return _dbcycle;
			}
			set
			{
				_dbcycle = value;
			}
		}
        protected short _dblockExp;
        public short DblockExp
        {
			get
			{
				return _dblockExp;
			}
			set
			{
				_dblockExp = value;
			}
		}
        protected short _dblockErr;
        public short DblockErr
        {
			get
			{
				return _dblockErr;
			}
			set
			{
				_dblockErr = value;
			}
		}
        protected short _dberrTimes;
        public short DberrTimes
        {
			get
			{
				return _dberrTimes;
			}
			set
			{
				_dberrTimes = value;
			}
		}
        protected short _dbawa;
        public short Dbawa
        {
			get
			{
				return _dbawa;
			}
			set
			{
				_dbawa = value;
			}
		}
        protected int _dbsleepNn;
        public int DbsleepNn
        {
			get
			{
				return _dbsleepNn;
			}
			set
			{
				_dbsleepNn = value;
			}
		}
        protected short _dbawm;
        public short Dbawm
        {
			get
			{
				return _dbawm;
			}
			set
			{
				_dbawm = value;
			}


		}

        #endregion Properties


        #region Comparable
        /// <summary>
        /// With these defaults, a sort orders rules by Id ascending until a caller changes the
        /// static settings.
        /// </summary>
        protected static System.String _sortExpression = "Id";
        protected static System.Web.UI.WebControls.SortDirection _sortDirection = System.Web.UI.WebControls.SortDirection.Ascending;

        public static System.String SortExpression
        {
            get
            {
                return _sortExpression;
            }
            set
            {
                _sortExpression = value;
            }
        }

        public static System.Web.UI.WebControls.SortDirection SortDirection
        {
            get
            {
                return _sortDirection;
            }
            set
            {
                _sortDirection = value;
            }
        }

        /// <summary>
        ///  This method is used to sort the SafeRule collections
        /// </summary>
        public int CompareTo(object obj)
        {
            // Because the type is checked first, a null argument or any non-SafeRule throws
            // InvalidCastException instead of being compared.
            if (!(obj is SafeRule))
                throw new System.InvalidCastException("This object is not of type SafeRule");

            int ret;

            // Names are matched exactly and case-sensitively, so a value such as "id" falls
            // through to the default branch and sorts by Id.
            switch (SortExpression)
            {
                case "Id":
                    ret = Id.CompareTo(((SafeRule)obj).Id);
                    break;
                case "DbminLen":
                    ret = DbminLen.CompareTo(((SafeRule)obj).DbminLen);
                    break;
                case "DbmaxDay":
                    ret = DbmaxDay.CompareTo(((SafeRule)obj).DbmaxDay);
                    break;
                case "DbcharSet":
                    // When this rule's DbcharSet is null the result is -1 whatever the other
                    // holds. A non-null value compared with a null one gives a positive result
                    // from String.CompareTo.
                    ret = DbcharSet != null ? DbcharSet.CompareTo(((SafeRule)obj).DbcharSet) : -1;
                    break;
                case "Dbcycle":
                    ret = Dbcycle.CompareTo(((SafeRule)obj).Dbcycle);
                    break;
                case "DblockExp":
                    ret = DblockExp.CompareTo(((SafeRule)obj).DblockExp);
                    break;
                case "DblockErr":
                    ret = DblockErr.CompareTo(((SafeRule)obj).DblockErr);
                    break;
                case "DberrTimes":
                    ret = DberrTimes.CompareTo(((SafeRule)obj).DberrTimes);
                    break;
                case "Dbawa":
                    ret = Dbawa.CompareTo(((SafeRule)obj).Dbawa);
                    break;
                case "DbsleepNn":
                    ret = DbsleepNn.CompareTo(((SafeRule)obj).DbsleepNn);
                    break;
                case "Dbawm":
                    ret = Dbawm.CompareTo(((SafeRule)obj).Dbawm);
                    break;
                default:
                    ret = Id.CompareTo(((SafeRule)obj).Id);
                    break;

            }


            // Negation reverses the order. Comparing Id 3 with Id 5 gives a negative result
            // ascending and a positive one descending, while equal values stay 0.
            if (SortDirection == System.Web.UI.WebControls.SortDirection.Descending)
                ret = ret * -1;

            return ret;
        }

        #endregion
    }
}
