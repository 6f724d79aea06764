/*
 * Holds the DataSource, DtDesignAcl and UserJob entities, whose setters cap string lengths and
 * whose CompareTo orders two instances by the field named in a per-class static SortExpression,
 * negated when the static SortDirection is Descending. It also holds small helper classes that
 * save, update or delete RTSheet, Role and RptDirectory objects through NHibernate. Each helper
 * method takes the shared session from MyNHibernateUtil.getCurrentSession, begins a transaction,
 * does one operation and commits. In finally it hands the session to closeSession, so the next
 * call gets a freshly opened session. Exceptions are caught and thrown again to the caller. The
 * sort settings are static, so changing them affects every later sort of that class.
 */
using System;
using System.Web.UI.WebControls;
using DAL.Util;
namespace DAL.Entity
{
    /// <summary>
    /// Database entity for DataSource
    /// </summary>
    public class DataSource : IComparable
    {
        #region Load & Save Methods

        /// <summary>
        /// Empty constructor used by Persistent Broker for crating DataSource instance. Can also be called by developer.
        /// </summary>
        public DataSource()
        {
        }

        /// <summary>
        /// This constructor is used by developer to create DataSource instance
        /// </summary>
        public DataSource(string dbDSName, string dbdatasrc, string dbDSType, string dbcatalog, string dbuid, string dbpwd, int dbport)
        {
            // The arguments go straight into the fields, so the length limits that the property
            // setters enforce are not checked here, and Id keeps its default 0.
            _dbDSName = dbDSName;
            _dbdatasrc = dbdatasrc;
            _dbDSType = dbDSType;
            _dbcatalog = dbcatalog;
            _dbuid = dbuid;
            _dbpwd = dbpwd;
            _dbport = dbport;
        }
        #endregion

        #region Private Instance Variables
        /// <summary>
        /// Record key; CompareTo also falls back to it when SortExpression names no known field.
        /// </summary>
        protected int _id;

        protected string _dbDSName;

        protected string _dbdatasrc;

        protected string _dbDSType;

        protected string _dbcatalog;

        protected string _dbuid;

        protected string _dbpwd;

        protected int _dbport;

        #endregion

        #region Public Properties
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string DbDSName
        {
            get { return _dbDSName; }
            set
            {
                // Null is accepted; only a non-null string longer than 50 characters throws, and
                // the old value stays. For example, a 51-character name throws
                // ArgumentOutOfRangeException.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DbDSName", value, value.ToString());

                _dbDSName = value;
            }
        }

        public string Dbdatasrc
        {
            get { return _dbdatasrc; }
            set
            {
                // Same rule with a 256-character limit; Dbuid and Dbpwd also use 256, DbDSType
                // uses 20 and Dbcatalog uses 500.
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbdatasrc", value, value.ToString());

                _dbdatasrc = value;
            }
        }

        public string DbDSType
        {
            get { return _dbDSType; }
            set
            {
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for DbDSType", value, value.ToString());

                _dbDSType = value;
            }
        }

        public string Dbcatalog
        {
            get { return _dbcatalog; }
            set
            {
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbcatalog", value, value.ToString());

                _dbcatalog = value;
            }
        }

        public string Dbuid
        {
            get { return _dbuid; }
            set
            {
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbuid", value, value.ToString());

                _dbuid = value;
            }
        }

        public string Dbpwd
        {
            get { return _dbpwd; }
            set
            {
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbpwd", value, value.ToString());

                _dbpwd = value;
            }
        }

        /// <summary>
        /// Any int is stored, including 0 and negative values; there is no range check.
        /// </summary>
        public int Dbport
        {
            get { return _dbport; }
            set { _dbport = value; }
        }
        #endregion

        #region IComparable	Members

        /// <summary>
        /// Static, so one setting is shared by every DataSource instance; set it before sorting,
        /// because CompareTo reads it on every comparison.
        /// </summary>
        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;

        public static string SortExpression
        {
            get { return _sortExpression; }
            set { _sortExpression = value; }
        }

        public static SortDirection SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }

        /// <summary>
        /// Sorting routines such as ArrayList.Sort call this; the is test is false for null, so a
        /// null obj also throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is DataSource))
                throw new InvalidCastException("This object is not of type DataSource");
            int compareTo;

            // The match is case-sensitive; any unlisted value, such as "dbport", falls to the
            // default Id comparison.
            switch (SortExpression)
            {
                case "Id":
                    compareTo = this.Id.CompareTo(((DataSource)obj).Id);
                    break;
                case "DbDSName":
                    // String.CompareTo is culture-sensitive, so these string fields order by the
                    // current culture's rules rather than by character codes.
                    compareTo = this.DbDSName.CompareTo(((DataSource)obj).DbDSName);
                    break;
                case "Dbdatasrc":
                    compareTo = this.Dbdatasrc.CompareTo(((DataSource)obj).Dbdatasrc);
                    break;
                case "DbDSType":
                    compareTo = this.DbDSType.CompareTo(((DataSource)obj).DbDSType);
                    break;
                case "Dbcatalog":
                    compareTo = this.Dbcatalog.CompareTo(((DataSource)obj).Dbcatalog);
                    break;
                case "Dbuid":
                    // A null Dbuid on this side gives -1 even when the other side is also null; a
                    // non-null Dbuid against a null one gives 1, because String.CompareTo orders
                    // null first.
                    compareTo = (null == this.Dbuid) ? -1 : this.Dbuid.CompareTo(((DataSource)obj).Dbuid);
                    break;
                case "Dbpwd":
                    compareTo = (null == this.Dbpwd) ? -1 : this.Dbpwd.CompareTo(((DataSource)obj).Dbpwd);
                    break;
                case "Dbport":
                    compareTo = this.Dbport.CompareTo(((DataSource)obj).Dbport);
                    break;
                default:
                    compareTo = this.Id.CompareTo(((DataSource)obj).Id);
                    break;
            }
            // Descending negates the result: Dbport 1433 against 1521 gives -1, which is returned
            // as 1.
            if (SortDirection == SortDirection.Descending)
                compareTo *= -1;
            return compareTo;
        }
        #endregion
    }

    /// <summary>
    /// Links a DataTables object to a User with a short DbAuthType, holding both as object
    /// references rather than ids.
    /// </summary>
    public class DtDesignAcl : IComparable
    {
        #region Load & Save Methods

        /// <summary>
        /// Empty constructor used by Persistent Broker for crating DtDesignAcl instance. Can also be called by developer.
        /// </summary>
        public DtDesignAcl()
        {
        }

        /// <summary>
        /// This constructor is used by developer to create DtDesignAcl instance
        /// </summary>
        public DtDesignAcl(DataTables dbDataTables, User dbUser, short dbAuthType)
        {
            _dbUser = dbUser;
            _dbDataTables = dbDataTables;
            _dbAuthType = dbAuthType;
        }
        #endregion

        #region Private Instance Variables
        protected int _id;
        protected DataTables _dbDataTables;
        protected User _dbUser;
        protected short _dbAuthType;

        #endregion

        #region Public Properties
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public DataTables datatables
        {
            get { return _dbDataTables; }
            set { _dbDataTables = value; }
        }

        public User users
        {
            get { return _dbUser; }
            set { _dbUser = value; }
        }

        public short DbAuthType
        {
            get { return _dbAuthType; }
            set { _dbAuthType = value; }
        }
        #endregion

        #region IComparable	Members

        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;

        public static string SortExpression
        {
            get { return _sortExpression; }
            set { _sortExpression = value; }
        }

        public static SortDirection SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }

        /// <summary>
        /// Only "Id" and "DbAuthType" are sortable; every other SortExpression, including
        /// "datatables" and "users", orders by Id. Its static settings are separate from those of
        /// DataSource.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is DtDesignAcl))
                throw new InvalidCastException("This object is not of type DtDesignAcl");
            int compareTo;

            switch (SortExpression)
            {
                case "Id":
                    compareTo = Id.CompareTo(((DtDesignAcl)obj).Id);
                    break;
                case "DbAuthType":
                    compareTo = DbAuthType.CompareTo(((DtDesignAcl)obj).DbAuthType);
                    break;
                default:
                    compareTo = Id.CompareTo(((DtDesignAcl)obj).Id);
                    break;
            }
            if (SortDirection == SortDirection.Descending)
                compareTo *= -1;
            return compareTo;
        }
        #endregion
    }

    /// <summary>
    /// Database references for TestRTSheet
    /// </summary>
    public class TestRTSheet
    {
        /// <summary>
        /// Holds the session from the latest call. This is MyNHibernateUtil's shared static
        /// session, so closing it here closes it for every holder until getCurrentSession opens
        /// another.
        /// </summary>
        private NHibernate.ISession session;
        /// <summary>
        /// This method will add RTSheet record. This method is called by Demo Persistent Broker client.
        /// </summary>
        public void add(DAL.Entity.RTSheet rts)
        {

            try
            {
                // getCurrentSession reuses the shared session or opens a new one if it is null or
                // closed; the finally block closes it again, so each call works in a fresh
                // session.
                session = MyNHibernateUtil.getCurrentSession();
                NHibernate.ITransaction FromDBTransaction = session.BeginTransaction();
                // Save schedules the insert of rts, and Commit flushes it to the database.
                session.Save(rts);
                FromDBTransaction.Commit();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // closeSession skips a session that is already closed, so a session closed
                // elsewhere does not make this throw.
                MyNHibernateUtil.closeSession(session);
            }
        }

        /// <summary>
        ///  This method will delete record RTSheet given some criteria. This method is called by Demo Persistent Broker client.
        /// </summary>
        /// <param name="id">int</param>
        public void delete(int id)
        {
            try
            {
                DAL.Entity.RTSheet delRTSheet = new DAL.Entity.RTSheet();
                session = MyNHibernateUtil.getCurrentSession();
                NHibernate.ITransaction FromDBTransaction = session.BeginTransaction();

                // Get loads the RTSheet with this id, returning null when no row matches.
                delRTSheet = (DAL.Entity.RTSheet)session.Get(typeof(DAL.Entity.RTSheet), id); 
                session.Delete(delRTSheet);
                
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

        /// <summary>
        /// This method will update record RTSheet. This method is called by Demo Persistent Broker client.
        /// </summary>
        public void updata(int id,string SheetName)
        {
            try
            {

                DAL.Entity.RTSheet updataRTS = new DAL.Entity.RTSheet();
                session = MyNHibernateUtil.getCurrentSession();
                NHibernate.ITransaction FromDBTransaction = session.BeginTransaction();

                // Only DbSheetName changes; other columns keep the values just loaded. A missing
                // id makes Get return null, so the next line throws NullReferenceException before
                // anything is written, and the catch rethrows it.
                updataRTS = (DAL.Entity.RTSheet)session.Get(typeof(DAL.Entity.RTSheet), id);
                updataRTS.DbSheetName = SheetName;

                session.Update(updataRTS);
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


    /// <summary>
    /// Database references for TestRole
    /// </summary>
    public class TestRole
    {
        /// <summary>
        /// Same shared-session pattern as TestRTSheet: each method takes the session, commits one
        /// transaction and closes it in finally.
        /// </summary>
        private NHibernate.ISession session;
        /// <summary>
        /// This method will add Role record. This method is called by Demo Persistent Broker client.
        /// </summary>
        public void add(DAL.Entity.Role r)
        {

            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                NHibernate.ITransaction FromDBTransaction = session.BeginTransaction();
                session.Save(r);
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

        /// <summary>
        /// Update attaches a detached Role r, and Commit writes its mapped columns. r.DbroleName is
        /// evaluated for the return before the finally block closes the session.
        /// </summary>
        public string update(DAL.Entity.Role r)
        {
            try
            {

                
                session = MyNHibernateUtil.getCurrentSession();
                NHibernate.ITransaction FromDBTransaction = session.BeginTransaction();

                
                session.Update(r);

                FromDBTransaction.Commit();

                return r.DbroleName;
                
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
         
        /// <summary>
        ///  This method will delete record Role given some criteria. This method is called by Demo Persistent Broker client.
        /// </summary>
        /// <param name="id">int</param>
        public void delete(int id)
        {
            try
            {
                DAL.Entity.Role delRole = new DAL.Entity.Role();
                session = MyNHibernateUtil.getCurrentSession();
                NHibernate.ITransaction FromDBTransaction = session.BeginTransaction();
                // The left join fetch loads the role's Users collection in the same query, so that
                // collection is initialized before Delete runs.
                NHibernate.IQuery query = 
                session.CreateQuery("select  role from Role role left join fetch role.Users where role.Id= :id");
                query.SetInt32("id", id);

                // UniqueResult returns null when no role has this id.
                delRole = (DAL.Entity.Role)query.UniqueResult();



                session.Delete(delRole);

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

    /// <summary>
    /// Database entity for UserJob
    /// </summary>
    public class UserJob : IComparable
    {
        #region Load & Save Methods

        /// <summary>
        /// Empty constructor used by Persistent Broker for crating UserJob instance. Can also be called by developer.
        /// </summary>
        public UserJob()
        {
        }

        /// <summary>
        /// This constructor is used by developer to create UserJob instance
        /// </summary>
        public UserJob(int dbjobId, int dbUserId)
        {
            // Both ids are stored as plain ints, not object references, and nothing checks that
            // they match existing rows.
            _dbjobId = dbjobId;
            _dbUserId = dbUserId;
        }
        #endregion

        #region Private Instance Variables
        protected int _id;

        protected int _dbjobId;

        protected int _dbUserId;

        #endregion

        #region Public Properties
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int DbjobId
        {
            get { return _dbjobId; }
            set { _dbjobId = value; }
        }

        public int DbUserId
        {
            get { return _dbUserId; }
            set { _dbUserId = value; }
        }
        #endregion

        #region IComparable	Members

        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;

        public static string SortExpression
        {
            get { return _sortExpression; }
            set { _sortExpression = value; }
        }

        public static SortDirection SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }

        /// <summary>
        /// Sortable by "Id", "DbjobId" or "DbUserId"; anything else orders by Id. All three are
        /// ints, so there is no null case.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is UserJob))
                throw new InvalidCastException("This object is not of type UserJob");
            int compareTo;

            switch (SortExpression)
            {
                case "Id":
                    compareTo = this.Id.CompareTo(((UserJob)obj).Id);
                    break;
                case "DbjobId":
                    compareTo = this.DbjobId.CompareTo(((UserJob)obj).DbjobId);
                    break;
                case "DbUserId":
                    compareTo = this.DbUserId.CompareTo(((UserJob)obj).DbUserId);
                    break;
                default:
                    compareTo = this.Id.CompareTo(((UserJob)obj).Id);
                    break;
            }
            if (SortDirection == SortDirection.Descending)
                compareTo *= -1;
            return compareTo;
        }
        #endregion
    }

    /// <summary>
    /// Saves an RptDirectory with the same take-session, commit, close-in-finally sequence as
    /// TestRTSheet.add.
    /// </summary>
    public class TestRptDirectory
    {
        private NHibernate.ISession session;

        
        /// <summary>
        /// This method will add ReportsTest record. This method is called by Demo Persistent Broker client.
        /// </summary>
        public void add(DAL.Entity.RptDirectory rd)
        {

            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                NHibernate.ITransaction FromDBTransaction = session.BeginTransaction();
                session.Save(rd);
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
