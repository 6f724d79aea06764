/*
 * Models report directories: each RptDirectory has a class name, a full name, a path and a
 * DbSuperClass reference to another RptDirectory, so directories can form a chain. Setters allow
 * null and cap Dbclass at 50 characters and DbfullName and Dbpath at 1500. CompareTo orders
 * directories by the field named in the static SortExpression and negates the result for a
 * Descending static SortDirection. ReportsTest saves, deletes and looks up Report objects through
 * MyNHibernateUtil's shared session, committing one transaction per call and closing the session
 * in finally.
 */
using System;
using System.Web.UI.WebControls;
using DAL.Util;
namespace DAL.Entity
{
    /// <summary>
    /// Database entity for RptDirectory
    /// </summary>
    [Serializable]
    public class RptDirectory : IComparable
    {
        #region Load & Save Methods

        /// <summary>
        /// Empty constructor used by Persistent Broker for crating RptDirectory instance. Can also be called by developer.
        /// </summary>
        public RptDirectory()
        {
        }

        /// <summary>
        /// This constructor is used by developer to create RptDirectory instance
        /// </summary>
        public RptDirectory(string dbclass, RptDirectory dbsuperClass, string dbfullName, string dbpath)
        {
            // dbsuperClass is stored as given, so null makes a directory with no DbSuperClass; the
            // setters' length checks are not applied here.
            _dbclass = dbclass;
            _dbsuperClass = dbsuperClass;
            _dbfullName = dbfullName;
            _dbpath = dbpath;
        }
        #endregion

        #region Private Instance Variables
        protected int _id;

        protected string _dbclass;

        protected RptDirectory _dbsuperClass;

        protected string _dbfullName;

        protected string _dbpath;

        #endregion

        #region Public Properties
        public int Id
        {
            get { return _id; }
            set { this._id = value; }
        }

        public string Dbclass
        {
            get { return _dbclass; }
            set
            {
                // A 51-character Dbclass throws ArgumentOutOfRangeException; null is accepted.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbsuper" +
                        "Class", value, value.ToString());

                _dbclass = value;
            }
        }

        public RptDirectory DbSuperClass
        {
            get { return _dbsuperClass; }
            set { _dbsuperClass = value; }
        }

        public string DbfullName
        {
            get { return _dbfullName; }
            set
            {
                // DbfullName and Dbpath share the 1500-character limit.
                if (value != null && value.Length > 1500)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbfull" +
                        "Name", value, value.ToString());

                _dbfullName = value;
            }
        }

        public string Dbpath
        {
            get { return _dbpath; }
            set
            {
                if (value != null && value.Length > 1500)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbpath",
                        value, value.ToString());

                _dbpath = value;
            }
        }
        #endregion

        #region IComparable	Members

        /// <summary>
        /// Shared by every RptDirectory instance and read on each comparison, including the nested
        /// comparisons that the DbSuperClass case makes.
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

        public int CompareTo(object obj)
        {
            if (!(obj is RptDirectory))
                throw new InvalidCastException("This object is not of type RptDirectory");
            int compareTo;

            switch (SortExpression)
            {
                case "Id":
                    compareTo = Id.CompareTo(((RptDirectory)obj).Id);
                    break;
                case "Dbclass":
                    // A null Dbclass on this side gives -1; a non-null value against a null one
                    // gives 1.
                    compareTo = (null == Dbclass) ? -1 : Dbclass.CompareTo(((RptDirectory)obj).Dbclass);
                    break;
                case "DbSuperClass":
                    // This calls the parent's CompareTo under the same static SortExpression, so
                    // it walks up both parent chains. If obj's parent is null, the result is 1.
                    compareTo = (null == DbSuperClass) ? -1 : (null == ((RptDirectory)obj).DbSuperClass) ? 1 : DbSuperClass.CompareTo(((RptDirectory)obj).DbSuperClass);
                    break;
                case "DbfullName":
                    compareTo = (null == DbfullName) ? -1 : DbfullName.CompareTo(((RptDirectory)obj).DbfullName);
                    break;
                case "Dbpath":
                    compareTo = (null == Dbpath) ? -1 : Dbpath.CompareTo(((RptDirectory)obj).Dbpath);
                    break;
                default:
                    // Any other expression, including a misspelled one, sorts by Id.
                    compareTo = Id.CompareTo(((RptDirectory)obj).Id);
                    break;
            }
            if (SortDirection == SortDirection.Descending)
                compareTo *= -1;
            return compareTo;
        }
        #endregion
    }

    /// <summary>
    /// Database references for ReportsTest
    /// </summary>
    public class ReportsTest
    {

        /// <summary>
        /// Holds the session from the latest call; this is MyNHibernateUtil's shared session,
        /// closed again in each finally block.
        /// </summary>
        private NHibernate.ISession session;


        /// <summary>
        /// This method will add ReportsTest record. This method is called by Demo Persistent Broker client.
        /// </summary>
        public void add(DAL.Entity.Report report)
        {

            try
            {
                // getCurrentSession opens a new session when the shared one is null or closed,
                // which is the case after any earlier method here has finished.
                session = MyNHibernateUtil.getCurrentSession();
                NHibernate.ITransaction FromDBTransaction = session.BeginTransaction();
                session.Save(report);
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
        ///  This method will delete record ReportsTest given some criteria. This method is called by Demo Persistent Broker client.
        /// </summary>
        public void delete(int id)
        {
            try
            {
                DAL.Entity.Report tempReport = new DAL.Entity.Report(); ;
                session = MyNHibernateUtil.getCurrentSession();
                NHibernate.ITransaction FromDBTransaction = session.BeginTransaction();

                // Get returns null when no Report has this id.
                tempReport = (DAL.Entity.Report)session.Get(typeof(DAL.Entity.Report), id);

                session.Delete(tempReport);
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
        /// Looks up a Report by id inside a committed transaction and returns its DbRepName, or
        /// null when no report has that id.
        /// </summary>
        public string find(int id)
        {
            DAL.Entity.Report re = new DAL.Entity.Report();
            try
            {
                
                session = MyNHibernateUtil.getCurrentSession();
                NHibernate.ITransaction FromDBTransaction = session.BeginTransaction();

                re = (DAL.Entity.Report)session.Get(typeof(DAL.Entity.Report), id);
                FromDBTransaction.Commit();
                
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                MyNHibernateUtil.closeSession(session);
            }
            // re was loaded before the session closed; the null check covers the missing-id case
            // from Get.
            return re == null ? null : re.DbRepName;

        }
    }
}
