/*
 * An entity for a job that holds a department id, a role id, a name and a list of users. The
 * string setters enforce length limits, and instances sort through IComparable by a property
 * chosen in static settings. The members are virtual, which NHibernate needs in order to build
 * lazy-loading proxies of a mapped class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
namespace DAL.Entity
{
    [Serializable]
    public class Job : IComparable
    {
        public Job()
        {
            // Starts with an empty list, so Users is not null right after default construction.
            List<User> d1 = new List<User>();
            this.Users = d1;
        }
        /// <summary>
        /// This constructor assigns the fields directly. The length checks in the DbDeptId and
        /// DbjobName setters are not applied to its arguments.
        /// </summary>
        public Job(IList users,
        string dbDeptId,
        int dbroleId,
        string dbjobName)
        {
            _users = users;
            _dbDeptId = dbDeptId;
            _dbroleId = dbroleId;
            _dbjobName = dbjobName;
        }

        /// <summary>
        /// Id
        /// </summary>       
        public virtual int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Users
        /// </summary>
        public virtual IList Users
        {
            get { return this._users; }
            set { _users = value; }

        }
        protected int _id;
        protected IList _users;
        /// <summary>
        /// DbDeptId
        /// </summary>       
        public virtual string DbDeptId
        {
            get { return _dbDeptId; }
            set
            {
                // Null is accepted. Only a value longer than 20 characters is rejected: 20
                // characters pass and 21 throw.
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for DbDeptId", value, value.ToString());

                _dbDeptId = value;
            }
        }
        protected string _dbDeptId;

        /// <summary>
        /// DbroleId
        /// </summary>       
        public virtual int DbroleId
        {
            get { return _dbroleId; }
            set { _dbroleId = value; }
        }
        protected int _dbroleId;

        /// <summary>
        /// DbjobName
        /// </summary>       
        public virtual string DbjobName
        {
            get { return _dbjobName; }
            set
            {
                // Same rule with a limit of 500 characters.
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbjobName", value, value.ToString());

                _dbjobName = value;
            }
        }
        protected string _dbjobName;

        /// <summary>
        /// Static, so one sort setting is shared by every Job. An unknown name falls back to
        /// sorting by Id.
        /// </summary>
        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;
        public static string SortExpression
        {
            get { return _sortExpression; }
            set { _sortExpression = value; }
        }

        /// <summary>
        /// The direction of sorting for GWO collections
        /// </summary>
        public static SortDirection SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }
        public int CompareTo(object obj)
        {
            if (!(obj is Job))
                throw new System.InvalidCastException("This object is not of type Job");

            int cr;
            switch (SortExpression)
            {
                case "Id":
                    cr = this.Id.CompareTo(((Job)obj).Id);
                    break;
                case "DbDeptId":
                    // string.Compare treats null as less than any string, so Jobs whose DbDeptId
                    // is null come first in ascending order.
                    cr = string.Compare(this.DbDeptId, ((Job)obj).DbDeptId);
                    break;
                case "DbroleId":
                    cr = this.DbroleId.CompareTo(((Job)obj).DbroleId);
                    break;
                case "DbjobName":
                    cr = string.Compare(this.DbjobName, ((Job)obj).DbjobName);
                    break;
                default:
                    cr = this.Id.CompareTo(((Job)obj).Id);
                    break;
            }

            // Descending flips the sign: DbroleId values 2 and 7 give -1 ascending and 1
            // descending.
            if (SortDirection == SortDirection.Descending)
                cr *= -1;

            return cr;
        }

    }

}
