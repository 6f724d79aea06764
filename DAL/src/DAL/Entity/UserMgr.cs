/*
 * Holds a User reference with a short flag and two integer ids, and makes lists of these objects
 * sortable through IComparable. CompareTo reads the static SortExpression and SortDirection, which
 * every instance shares. A caller therefore sets both before sorting a list, and that setting
 * stays in force for later sorts until it is changed.
 */
using System;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
    public class UserMgr:IComparable
    {
        protected int _id;
        protected User _user;
        protected short _dbflag;
        protected int _dbmgrId;
        protected int _dbjobId;

        public UserMgr()
        {

        }

        public UserMgr(User user)
        {
            this._user = user;
        }

        /// <summary>
        /// Id is not set here; it stays 0 until it is assigned through the Id property.
        /// </summary>
        public UserMgr(User user, short dbflag, int dbmgrId, int dbjobId)
        {
            this._user = user;
            this._dbflag = dbflag;
            this._dbmgrId = dbmgrId;
            this._dbjobId = dbjobId;
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public User user
        {
            get { return _user; }
            set { _user = value; }
        }
        public short Dbflag
        {
            get { return _dbflag; }
            set { _dbflag = value; }
        }
        public int DbmgrId
        {
            get { return _dbmgrId; }
            set { _dbmgrId = value; }
        }
        public int DbjobId
        {
            get { return _dbjobId; }
            set { _dbjobId = value; }
        }

        /// <summary>
        /// The switch in CompareTo sends any unrecognised name, or null, to its default branch,
        /// which compares by Id, the same as this starting value.
        /// </summary>
        protected static string _sortExpression = "Id";

        public static string SortExpression
        {
            get { return _sortExpression; }
            set { _sortExpression = value; }
        }

        protected static SortDirection _sortDirection = SortDirection.Ascending;

        public static SortDirection SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }
        #region IComparable 成员
        public int CompareTo(object obj)
        {
            // Any argument that is not a UserMgr, including null, throws rather than being
            // ordered.
            if (!(obj is UserMgr))
                throw new InvalidCastException("This object is not of type UserMgr");
            int compareVal = 0;

            switch (SortExpression)
            {
                case "Id":
                default:
                    compareVal = this.Id.CompareTo(((UserMgr)obj).Id);
                    break;
                case "Dbflag":
                    compareVal = this.Dbflag.CompareTo(((UserMgr)obj).Dbflag);
                    break;
                case "DbmgrId":
                    compareVal =Convert.ToInt32(this.DbmgrId).CompareTo(((UserMgr)obj).DbmgrId);
                    break;
                case "DbjobId":
                    compareVal =Convert.ToInt32( this.DbjobId).CompareTo(((UserMgr)obj).DbjobId);
                    break;
            }
            // Descending only negates the ascending result. For example, Ids 3 and 7 give -1
            // ascending and 1 descending, so 7 sorts first.
            if (SortDirection == SortDirection.Descending) compareVal *= -1;
            return compareVal;
        }

        #endregion

        private void setUser(User user)
        {
            this.setUser(user);
        }

    }
    
}
