/*
 * Holds an Id, a Report reference, a Job reference and several short and int fields. Instances are
 * ordered by CompareTo, using a key and direction kept in static properties shared by every
 * RepACL. The empty constructor creates fresh Report and Job objects, while the full constructor
 * takes both from the caller. No setter validates its value. CompareTo sorts only on the numeric
 * fields, never on report or job.
 */
namespace DAL.Entity
{
    using System;
    using System.Web.UI.WebControls; // SortDirection

    /// <summary>
    /// Generated CSharp implementation of class : RepACL.
    /// </summary>
    [Serializable]
    public class RepACL : IComparable
    {
        #region Private Instance Variables
        protected int _id;
        protected Report _report;
        protected short _dbauthType;
        protected int _dbUserId;
        protected Job _job;
        protected int _dbjobId;
        protected short _dbr1 ;
        protected short _dbc;
        protected short _dbu;
        protected short _dbd;
        #endregion

        #region Constructor

        /// <summary>
        /// Empty Constructor used by Persistence
        /// </summary>
        public RepACL()
        {
            // Fresh Report and Job instances make both references non-null immediately after
            // construction, before persistence or a caller fills them.
            Report report= new Report();
            _report = report;
            Job job = new Job();
            _job = job;
        }	//end of constructor

        /// <summary>
        /// Full Constructor 
        /// </summary>
        public RepACL(
                Report report, Job job, short dbauthType, int dbUserId,
                short dbr1, short dbc, short dbu, short dbd)
        {
            // References are stored as given, including null. Id and _dbjobId are not parameters
            // and remain 0.
            _job = job;
            _report = report;
            _dbauthType = dbauthType;
            _dbUserId = dbUserId;
            _dbr1 = dbr1;
            _dbc = dbc;
            _dbu = dbu;
            _dbd = dbd;
        }	//end of constructor
        #endregion
        #region Public Properties
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public Report report
        {
            get { return _report; }
            set { _report = value; }
        }

        public Job job
        {
            get { return _job; }
            set { _job = value; }
        }

        public System.Int16 DbauthType
        {
            get { return _dbauthType; }
            set { _dbauthType = value; }
        }

        public System.Int32 DbUserId
        {
            get { return _dbUserId; }
            set { _dbUserId = value; }
        }

        public System.Int16 Dbr1
        {
            get { return _dbr1; }
            set { _dbr1 = value; }
        }

        public System.Int16 Dbc
        {
            get { return _dbc; }
            set { _dbc = value; }
        }

        public System.Int16 Dbu
        {
            get { return _dbu; }
            set { _dbu = value; }
        }

        public System.Int16 Dbd
        {
            get { return _dbd; }
            set { _dbd = value; }
        }

         /// <summary>
        /// Sort Expression
        /// </summary>
        /// <value></value>
        public static string SortExpression
        {
            // Static, so a value set here applies to comparisons of every RepACL instance until
            // changed.
            get { return _sortExpression; } set { _sortExpression = value; }
        }


        /// <summary>
        /// Sort Direction
        /// </summary>
        /// <value></value>
        public static SortDirection SortDirection
        {
            get { return _sortDirection; } set { _sortDirection = value; }
        }


        /// <summary>
        /// Total order comparison used for sorting
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(Object obj)
        {
            // A null obj also fails this test, so comparing against null throws
            // InvalidCastException.
            if (!(obj is RepACL))
                throw new InvalidCastException("This object is not of type RepACL");

            int result;
            // Seven keys are recognised: Id, DbauthType, DbUserId, Dbr1, Dbc, Dbu and Dbd. Any
            // other text, including one naming report or job, goes to the default branch and
            // compares by Id.
            switch (SortExpression)
            {
                case "Id":
                    result = this.Id.CompareTo(((RepACL)obj).Id);
                    break;
                case "DbauthType":
                    result = this.DbauthType.CompareTo(((RepACL)obj).DbauthType);
                    break;
                case "DbUserId":
                    result = this.DbUserId.CompareTo(((RepACL)obj).DbUserId);
                    break;
                case "Dbr1":
                    result = this.Dbr1.CompareTo(((RepACL)obj).Dbr1);
                    break;
                case "Dbc":
                    result = this.Dbc.CompareTo(((RepACL)obj).Dbc);
                    break;
                case "Dbu":
                    result = this.Dbu.CompareTo(((RepACL)obj).Dbu);
                    break;
                case "Dbd":
                    result = this.Dbd.CompareTo(((RepACL)obj).Dbd);
                    break;
                default:
                    result = this.Id.CompareTo(((RepACL)obj).Id);
                    break;
            } //end switch 

            // Applied to whichever key was used. For example, Dbc 1 against 2 gives a negative
            // result, made positive under Descending so 2 sorts first.
            if (SortDirection == SortDirection.Descending)
                result *= -1; //invert 

            return result;
        }
        /// <summary>
        /// Declared after the members that use it. Static initializers still run before any static
        /// member is accessed, so Ascending is in effect from the first comparison.
        /// </summary>
        protected static SortDirection _sortDirection = SortDirection.Ascending;

        /// <summary>
        /// "Id" is the initial key, and it matches the default branch of the switch.
        /// </summary>
        protected static string _sortExpression = "Id";
        #endregion
    }
}
