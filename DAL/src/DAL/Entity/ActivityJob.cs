/*
 * An entity that links one ActivityTask, one Department and one Role under an integer Id, and can
 * be sorted through IComparable. The sort settings are static, so changing SortExpression or
 * SortDirection changes how every ActivityJob in the process compares.
 */
using System;
using System.Web.UI.WebControls;
namespace DAL.Entity
{
    public class ActivityJob : IComparable
    {
        public ActivityJob()
        {
        }
        /// <summary>
        /// Id is not set here and stays 0 until assigned.
        /// </summary>
        public ActivityJob(ActivityTask activityTask, Department department, Role role)
        {
            this._activityTask = activityTask;
            this._department = department;
            this._role = role;

        }
        /// <summary>
        /// ActTaskDeptId
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        protected int _id;

        /// <summary>
        /// ActivityTask
        /// </summary>
        public ActivityTask ActivityTask
        {
            get { return _activityTask; }
            set { _activityTask = value; }
        }
        protected ActivityTask _activityTask;

        /// <summary>
        /// Department
        /// </summary>
        public Department Department
        {
            get { return _department; }
            set { _department = value; }
        }
        protected Department _department;

        /// <summary>
        /// Role
        /// </summary>
        public Role Role
        {
            get { return _role; }
            set { _role = value; }
        }
        protected Role _role;

        /// <summary>
        /// Static, so the setting is shared by every instance and every caller. A value other than
        /// "Id" still sorts by Id.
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
        /// <summary>
        /// Only Id is compared. With ids 3 and 5 the result is -1 ascending and 1 descending,
        /// because Descending flips the sign. A null or an object of another type throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is ActivityJob))
                throw new System.InvalidCastException("This object is not of type ActivityJob");

            int cr;
            switch (SortExpression)
            {
                case "Id":
                    cr = this.Id.CompareTo(((ActivityJob)obj).Id);
                    break;
                default:
                    cr = this.Id.CompareTo(((ActivityJob)obj).Id);
                    break;
            }

            if (SortDirection == SortDirection.Descending)
                cr *= -1;

            return cr;
        }
    }
}
