using System;
using NHibernate;
using DAL.Util;

namespace DAL.Entity
{
	/// <summary>
	/// DataTables Entity
	/// </summary>
    [Serializable]
	public class DataTables : System.IComparable
	{

        /// <summary>
        /// The short fields DbifView, DbifReadOnly and DbifCanMap are set to 0 or 1 by the tests;
        /// their values are not checked in this class.
        /// </summary>
        public DataTables()
        {
        }

        /// <summary>
        /// This constructor does not set Id, Creuser or Datasr.
        /// </summary>
        public DataTables(DateTime dbCreDate, string dbDTName, string dbrealName, string dbschem, string dbcatalog, string dbrefName, string dbrefNameBak, short dbifView, short dbifReadOnly, short dbifCanMap)
        {
            _dbCreDate = dbCreDate;
            _dbDTName = dbDTName;
            _dbrealName = dbrealName;
            _dbschem = dbschem;
            _dbcatalog = dbcatalog;
            _dbrefName = dbrefName;
            _dbrefNameBak = dbrefNameBak;
            _dbifView = dbifView;
            _dbifReadOnly = dbifReadOnly;
            _dbifCanMap = dbifCanMap;
        }


		#region Private Instance Variables
		protected int _id;
        protected User _creuser;
        protected DateTime _dbCreDate;
        protected string _dbDTName;
        protected string _dbrealName;
        protected DataSource _datasr;
        protected string _dbschem;
        protected string _dbcatalog;
        protected string _dbrefName;
        protected string _dbrefNameBak;
        protected short _dbifView;
        protected short _dbifReadOnly;
        protected short _dbifCanMap;
        #endregion

		#region Public Properties

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public User Creuser
        {
            get { return _creuser; }
            set { _creuser = value; }
        }

        public DateTime DbCreDate
        {
            get { return _dbCreDate; }
            set { _dbCreDate = value; }
        }

        public string DbDTName
        {
            get { return _dbDTName; }
            set
            {
                // Most names are limited to 50 characters, while DbrefNameBak allows 200. Null
                // passes every check.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DbDTName", value, value.ToString());

                _dbDTName = value;
            }
        }

        public string DbrealName
        {
            get { return _dbrealName; }
            set
            {
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DbrealName", value, value.ToString());

                _dbrealName = value;
            }
        }

        public DataSource Datasr
        {
            get { return _datasr; }
            set { _datasr = value; }
        }

        public string Dbschem
        {
            get { return _dbschem; }
            set
            {
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbschem", value, value.ToString());

                _dbschem = value;
            }
        }

        public string Dbcatalog
        {
            get { return _dbcatalog; }
            set
            {
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbcatalog", value, value.ToString());

                _dbcatalog = value;
            }
        }

        public string DbrefName
        {
            get { return _dbrefName; }
            set
            {
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DbrefName", value, value.ToString());

                _dbrefName = value;
            }
        }

        public string DbrefNameBak
        {
            get { return _dbrefNameBak; }
            set
            {
                if (value != null && value.Length > 200)
                    throw new ArgumentOutOfRangeException("Invalid value for DbrefNameBak", value, value.ToString());

                _dbrefNameBak = value;
            }
        }

        public short DbifView
        {
            get { return _dbifView; }
            set { _dbifView = value; }
        }

        public short DbifReadOnly
        {
            get { return _dbifReadOnly; }
            set { _dbifReadOnly = value; }
        }

        public short DbifCanMap
        {
            get { return _dbifCanMap; }
            set { _dbifCanMap = value; }
        }
        #endregion

		#region IComparable	Members

		/// <summary>
		/// The sort settings are static and shared by every DataTables comparison in the process.
		/// </summary>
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
			if (!(obj is DataTables))
				throw new System.InvalidCastException("This object is not of type Contact");
			int compareTo;

			switch(SortExpression)
			{
				case "Id":
						compareTo = (Int32)this.Id.CompareTo(((DataTables)obj).Id);
						break;
                case "DbCreDate":
                        // DateTime.CompareTo compares ticks only and ignores Kind.
                        compareTo = this.DbCreDate.CompareTo(((DataTables)obj).DbCreDate);
						break;
                case "DbDTName":
                        // These string cases have no null guard, so a null on this side throws
                        // NullReferenceException. Only DbrefNameBak yields -1 for null.
                        compareTo = this.DbDTName.CompareTo(((DataTables)obj).DbDTName);
						break;
                case "DbrealName":
                        compareTo = this.DbrealName.CompareTo(((DataTables)obj).DbrealName);
						break;
                case "Dbschem":
                        compareTo = this.Dbschem.CompareTo(((DataTables)obj).Dbschem);
						break;
                case "Dbcatalog":
                        compareTo = this.Dbcatalog.CompareTo(((DataTables)obj).Dbcatalog);
						break;
                case "DbrefName":
                        compareTo = this.DbrefName.CompareTo(((DataTables)obj).DbrefName);
						break;
                case "DbrefNameBak":
                        compareTo = (null==this.DbrefNameBak)? -1 : this.DbrefNameBak.CompareTo(((DataTables)obj).DbrefNameBak);
						break;
                case "DbifView":
                        // Int16.CompareTo returns the difference, so 1 against 0 gives 1 and 0
                        // against 1 gives -1.
                        compareTo = (Int32)this.DbifView.CompareTo(((DataTables)obj).DbifView);
						break;
                case "DbifReadOnly":
                        compareTo = (Int32)this.DbifReadOnly.CompareTo(((DataTables)obj).DbifReadOnly);
						break;
                case "DbifCanMap":
                        compareTo = (Int32)this.DbifCanMap.CompareTo(((DataTables)obj).DbifCanMap);
						break;
				default:
						compareTo = (Int32)this.Id.CompareTo(((DataTables)obj).Id);
						break;
			}
			if(SortDirection == System.Web.UI.WebControls.SortDirection.Ascending)
				compareTo *= -1;
			return compareTo;
		}
		#endregion
	}

    /// <summary>
    /// Saves one DataTables row. The session is closed in finally whether or not the commit
    /// succeeded.
    /// </summary>
    public class TestDateTables
    {
        private ISession session;

        public void add(DataTables dt)
        {

            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction FromDBTransaction = session.BeginTransaction();
                session.Save(dt);
                FromDBTransaction.Commit();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                MyNHibernateUtil.closeSession(session);
            }
        }
    }
}
