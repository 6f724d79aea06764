/*
 * Holds a serializable field definition with key, foreign-key, filter and sort settings, linked to
 * a DataTables and a FillStd object, and sortable through IComparable. The static SortExpression
 * and SortDirection are shared by all StdFld instances and pick the compared property and the
 * order for every CompareTo call. Unknown property names fall back to Id, and descending order
 * negates the comparison result.
 */
using System;


namespace DAL.Entity
{
	[Serializable]
	public class StdFld : System.IComparable
	{
		#region Constructors
		/// <summary>
		/// The parameterless constructor creates a new DataTables, so DataTables is non-null while
		/// fillStd stays null.
		/// </summary>
		public StdFld(){
            DataTables d=new DataTables();
           _dataTable = d;

        }
        /// <summary>
        /// Only FillStd is set here. DataTables stays null, unlike with the parameterless
        /// constructor.
        /// </summary>
        public StdFld(FillStd fillstd) {
            _fillStd = fillstd;
        }
        /// <summary>
        /// Fields are assigned directly, so the 1000-character limit in the Dbfilter setter is not
        /// applied. Id is left at 0.
        /// </summary>
        public StdFld(int dbFldId, int dbkeyFld, String dbfkFld, String dbfilter, int dbsortFld, DataTables dataTables, FillStd fillStd)
		{
			_dbFldId = dbFldId;
			_dbkeyFld = dbkeyFld;
			_dbfkFld = dbfkFld;
			_dbfilter = dbfilter;
			_dbsortFld = dbsortFld;
			_dataTable = dataTables;
			_fillStd = fillStd;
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
        protected DataTables _dataTable;
        public DataTables DataTables
        {
            get
            {
                return _dataTable;
            }
            set
            {
                _dataTable = value;
            }
        }
        protected FillStd _fillStd;
        public FillStd fillStd
        {
            get
            {
                return _fillStd;
            }
            set
            {
                _fillStd = value;
            }
        }
        protected int _dbFldId;
        public int DbFldId
        {
			get
			{
				return _dbFldId;
			}
			set
			{
				_dbFldId = value;
			}
		}
        protected int _dbkeyFld;
        public int DbkeyFld
        {
			get
			{
				return _dbkeyFld;
			}
			set
			{
				_dbkeyFld = value;
			}
		}
        protected string _dbfkFld;
        public string DbfkFld
        {
			get
			{
				return _dbfkFld;
			}
			set
			{
				_dbfkFld = value;
			}
		}
        protected string _dbfilter;
        public string Dbfilter
        {
			get
			{
				return _dbfilter;
			}
			set
			{
				// Null is allowed. A filter longer than 1000 characters throws
				// ArgumentOutOfRangeException and the old value is kept.
				if( value != null && value.Length > 1000)
					throw new System.ArgumentOutOfRangeException("Invalid value for Dbfilter", value, value.ToString());
					
				_dbfilter = value;
			}
		}
        protected int _dbsortFld;
        public int DbsortFld
        {
			get
			{
				return _dbsortFld;
			}
			set
			{
				_dbsortFld = value;
			}


		}

        #endregion Properties


        #region Comparable
        /// <summary>
        /// Defaults sort by Id ascending, and a change affects every StdFld sort that follows.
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
        ///  This method is used to sort the StdFld collections
        /// </summary>
        public int CompareTo(object obj)
        {
            // A null argument or an object of another type throws InvalidCastException before any
            // comparison.
            if (!(obj is StdFld))
                throw new System.InvalidCastException("This object is not of type StdFld");

            int ret;

            switch (SortExpression)
            {
                case "Id":
                    ret = Id.CompareTo(((StdFld)obj).Id);
                    break;
                case "DbFldId":
                    ret = DbFldId.CompareTo(((StdFld)obj).DbFldId);
                    break;
                case "DbkeyFld":
                    ret = DbkeyFld.CompareTo(((StdFld)obj).DbkeyFld);
                    break;
                case "DbfkFld":
                    // String.Compare accepts null on either side: null sorts before any string and
                    // two nulls compare equal.
                    ret = String.Compare(DbfkFld, ((StdFld)obj).DbfkFld);
                    break;
                case "Dbfilter":
                    // Unlike DbfkFld, a null Dbfilter on this instance yields -1 regardless of the
                    // other value. A non-null filter against a null one gives a positive result.
                    ret = Dbfilter != null ? Dbfilter.CompareTo(((StdFld)obj).Dbfilter) : -1;
                    break;
                case "DbsortFld":
                    ret = DbsortFld.CompareTo(((StdFld)obj).DbsortFld);
                    break;
                default:
                    ret = Id.CompareTo(((StdFld)obj).Id);
                    break;

            }


            // Descending order flips the sign. For example, DbsortFld 2 against 7 becomes positive
            // instead of negative.
            if (SortDirection == System.Web.UI.WebControls.SortDirection.Descending)
                ret = ret * -1;

            return ret;
        }

        #endregion
    }
}
