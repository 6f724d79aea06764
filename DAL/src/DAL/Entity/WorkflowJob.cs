/*
 * WorkflowJob entity linking one Department, one Role and one WorkflowTemplate under an int Id.
 * Sorting follows the same static SortExpression and SortDirection pattern as the other entities,
 * but CompareTo knows only the Id key.
 */
using System;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
    public class WorkflowJob: IComparable
    {
        #region Fields

        protected int _id;    
        protected Department _department;
        protected Role _role;
        protected WorkflowTemplate _workflowTemplate;

        #endregion
        #region Constructors

        /// <summary>
        /// Leaves all three references null and Id at 0, so they must be assigned before use.
        /// </summary>
        public WorkflowJob()
        {
        }
        public WorkflowJob(Department department, Role role, WorkflowTemplate workflowTemplate)
        {
            _department = department;
            _role = role;
            _workflowTemplate = workflowTemplate;
        }

        #endregion
        #region Public Properties
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public Department Department
        {
            get { return _department; }
            set { _department = value; }
        }
        public Role Role
        {
            get { return _role; }
            set { _role = value; }
        }
        public WorkflowTemplate WorkflowTemplate
        {
            get { return _workflowTemplate; }
            set { _workflowTemplate = value; }
        }
        #endregion

        #region For Sorting

        /// <summary>
        /// Shared by every WorkflowJob; whatever value is set here, the sort is by Id because
        /// CompareTo has no other case.
        /// </summary>
        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;

        public static string SortExpression
        {
            get { return WorkflowJob._sortExpression; }
            set { WorkflowJob._sortExpression = value; }
        }

        public static SortDirection SortDirection
        {
            get { return WorkflowJob._sortDirection; }
            set { WorkflowJob._sortDirection = value; }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares Ids numerically and negates the result for descending order: Ids 3 and 7 give a
        /// negative result ascending and a positive one descending. Department, Role and template
        /// never affect the order, and a non-WorkflowJob argument throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is WorkflowJob))
                throw new InvalidCastException("This object is not of type WorkflowJob");

            int result;
            switch (WorkflowJob.SortExpression)
            {
                case "Id":
                    result = this.Id.CompareTo(((WorkflowJob)obj).Id);
                    break;
                default:
                    goto case "Id";
            }

            if (WorkflowJob.SortDirection == SortDirection.Descending)
                result = result * -1;

            return result;
        }

        #endregion
    }
}
