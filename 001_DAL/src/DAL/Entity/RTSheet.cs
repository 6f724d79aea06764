using System;
using NHibernate;
using DAL.Util;
using DAL.Entity;
using DAL;

namespace DAL.Entity
{
	/// <summary>
	/// RTSheet Entity
	/// </summary>
    [Serializable]
	public class RTSheet : System.IComparable
	{

        public RTSheet()
        {
        }

        /// <summary>
        /// This constructor leaves Id at 0.
        /// </summary>
        public RTSheet(Table dbTable, short dbisExplan, string dbSheetName, int dbSIndex)
        {
            _dbTable = dbTable;
            _dbisExplan = dbisExplan;
            _dbSheetName = dbSheetName;
            _dbSIndex = dbSIndex;
        }



		#region Private Instance Variables
		protected int _id;
        protected Table _dbTable;
        protected short _dbisExplan;
        protected string _dbSheetName;
        protected int _dbSIndex;
		#endregion

		#region Public Properties
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Holds a Table object reference rather than a table id.
        /// </summary>
        public Table Table_
        {
            get { return _dbTable; }
            set { _dbTable = value; }
        }

        public short DbisExplan
        {
            get { return _dbisExplan; }
            set { _dbisExplan = value; }
        }

        public string DbSheetName
        {
            get { return _dbSheetName; }
            set
            {
                // Sheet names are limited to 20 characters. Null passes.
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for DbSheetName", value, value.ToString());

                _dbSheetName = value;
            }
        }

        public int DbSIndex
        {
            get { return _dbSIndex; }
            set { _dbSIndex = value; }
        }
        #endregion

		#region IComparable	Members

		protected static string _sortExpression = "Id";
		protected static System.Web.UI.WebControls.SortDirection _sortDirection = System.Web.UI.WebControls.SortDirection.Ascending;

		public static string SortExpression
		{
			get { return _sortExpression; }
			set { _sortExpression = value; }
		}

		public static System.Web.UI.WebControls.SortDirection SortDirection
		{
			get { return _sortDirection; }
			set { _sortDirection = value; }
		}

		public int CompareTo(object obj)
		{
			if (!(obj is RTSheet))
				throw new System.InvalidCastException("This object is not of type RTSheet");
			int compareTo;

			// Only Id, DbisExplan, DbSheetName and DbSIndex are sortable; Table_ and unknown names
			// fall back to Id. A null DbSheetName on this side throws NullReferenceException.
			switch(SortExpression)
			{
				case "Id":
						compareTo = (Int32)this.Id.CompareTo(((RTSheet)obj).Id);
						break;
                case "DbisExplan":
                        // Int16.CompareTo returns the difference of the two flags, not just their
                        // sign.
                        compareTo = (Int32)this.DbisExplan.CompareTo(((RTSheet)obj).DbisExplan);
						break;
                case "DbSheetName":
                        compareTo = this.DbSheetName.CompareTo(((RTSheet)obj).DbSheetName);
						break;
                case "DbSIndex":
                        compareTo = (Int32)this.DbSIndex.CompareTo(((RTSheet)obj).DbSIndex);
						break;
				default:
						compareTo = (Int32)this.Id.CompareTo(((RTSheet)obj).Id);
						break;
			}
			if(SortDirection == System.Web.UI.WebControls.SortDirection.Ascending)
				compareTo *= -1;
			return compareTo;
		}
		#endregion
	}
}
