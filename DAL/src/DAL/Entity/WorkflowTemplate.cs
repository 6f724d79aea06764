/*
 * Holds one workflow template (its name, markup and layout bytes, validation flag, creator,
 * creation time and first activity id) along with child lists of activity tasks and workflow jobs.
 * Both child lists are created empty the first time they are read. AddActivityTask and
 * RemoveActivityTask keep each task's WorkflowTemplate back-reference in step with the list.
 * CompareTo reads the static SortExpression and SortDirection, which are shared by every instance.
 * Set them before calling a sort, because changing them affects all later comparisons.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using Utilities;

namespace DAL.Entity
{
    /// <summary>
    /// Class WorkflowTemplate
    /// </summary>
    public class WorkflowTemplate : IComparable
    {
        /// <summary>
        /// Key value, at most 20 characters when set through Id; the full-field constructor leaves
        /// it null.
        /// </summary>
        protected string _id;
        protected string _workflowName;
        protected byte[] _workflowMarkup;
        protected byte[] _workflowLayout;
        protected bool _isValidated;
        protected int _createdBy;
        protected DateTime _createdOn;
        protected Guid _firstActivityGuid;
        protected IList _activityTasks;
        protected IList _workflowJobs;

        /// <summary>
        /// Default constructor
        /// </summary>
        public WorkflowTemplate()
        {
        }

        /// <summary>
        /// Constructor with all non-key fields
        /// </summary>
        public WorkflowTemplate(string workflowName, byte[] workflowMarkup, byte[] workflowLayout, bool isValidated, int createdBy, DateTime createdOn, Guid firstActivityGuid)
        {
            // Id is not assigned here, so a template built this way has a null key until Id is
            // set.
            _workflowName = workflowName;
            _workflowMarkup = workflowMarkup;
            _workflowLayout = workflowLayout;
            _isValidated = isValidated;
            _createdBy = createdBy;
            _createdOn = createdOn;
            _firstActivityGuid = firstActivityGuid;
        }

        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Null is accepted, and so is a string of exactly 20 characters; a 21-character
                // string throws before the field changes.
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for Id", value, value.ToString());
                _id = value;
            }
        }

        public string WorkflowName
        {
            get
            {
                return _workflowName;
            }
            set
            {
                _workflowName = value;
            }
        }

        public byte[] WorkflowMarkup
        {
            get
            {
                return _workflowMarkup;
            }
            set
            {
                _workflowMarkup = value;
            }
        }

        public byte[] WorkflowLayout
        {
            get
            {
                return _workflowLayout;
            }
            set
            {
                _workflowLayout = value;
            }
        }

        public bool IsValidated
        {
            get
            {
                return _isValidated;
            }
            set
            {
                _isValidated = value;
            }
        }

        public int CreatedBy
        {
            get
            {
                return _createdBy;
            }
            set
            {
                _createdBy = value;
            }
        }

        public DateTime CreatedOn
        {
            get
            {
                return _createdOn;
            }
            set
            {
                _createdOn = value;
            }
        }

        public Guid FirstActivityGuid
        {
            get
            {
                return _firstActivityGuid;
            }
            set
            {
                _firstActivityGuid = value;
            }
        }

        public IList ActivityTasks
        {
            get
            {
                // The list is created on demand, so this getter never returns null: assigning null
                // through the setter just makes the next read start a fresh empty List. The setter
                // accepts any IList, so the stored list need not be a List of ActivityTask.
                if (_activityTasks == null)
                {
                    _activityTasks = new List<ActivityTask>();
                }
                return _activityTasks;
            }
            set
            {
                _activityTasks = value;
            }
        }

        public IList WorkflowJobs
        {
            get
            {
                if (_workflowJobs == null)
                {
                    // Same lazy creation as ActivityTasks: a null field becomes a new empty List
                    // of WorkflowJob on the next read.
                    _workflowJobs = new List<WorkflowJob>();
                }
                return _workflowJobs;
            }
            set
            {
                _workflowJobs = value;
            }
        }

        public void AddActivityTask(ActivityTask task)
        {
            // The back-reference is set before the task is added, so the task already points at
            // this template once it is in the list.
            task.WorkflowTemplate = this;
            ActivityTasks.Add(task);
        }

        public void RemoveActivityTask(ActivityTask task)
        {
            ActivityTasks.Remove(task);
            // The back-reference is cleared even when the task was not in the list, because
            // IList.Remove does nothing for an absent item.
            task.WorkflowTemplate = null;
        }

#region Sorting
        /// <summary>
        /// Sort expressions for CompareTo
        /// </summary>
        protected static string _sortExpression = "Id";
        /// <summary>
        /// Sort directions for CompareTo comparisons
        /// </summary>
        protected static SortDirection _sortDirection = SortDirection.Ascending;
        /// <summary>
        /// Specifies what fields to sort on when calls are made to CompareTo
        /// </summary>
        public static string SortExpression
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
        /// <summary>
        /// Specifies the direction of the sort (ascending/descending)
        /// </summary>
        public static SortDirection SortDirection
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
        /// Compares this object for sorting: compares primary keys, or fields specified in SortExpression
        /// </summary>
        /// <param name="obj">Object to compare against.</param>
        /// <returns>Returns an integer which indicates whether this object is greater, 
        /// less than, or equal to the comparison object (negative == less than, 0 == equals, positive == greater than).</returns>
        public int CompareTo(object obj)
        {
            // A null argument fails this type test too, so it also gets InvalidCastException.
            if (!(obj is WorkflowTemplate))
                throw new InvalidCastException("This object is not of type WorkflowTemplate");

          int cmpValue;
            // For custom sorting, use the SortExpression to specify secondary values to sort by
            switch (SortExpression)
            {
              // Any SortExpression not listed here, including IsValidated and FirstActivityGuid,
              // falls through to the default and sorts by Id.
              case ("Id"):
                cmpValue = Id.CompareTo(((WorkflowTemplate)obj).Id);
                break;
              case ("WorkflowName"):
                // string.Compare ranks a null name before any non-null name, and two null names as
                // equal.
                cmpValue = string.Compare(WorkflowName, ((WorkflowTemplate)obj).WorkflowName);
                break;
              case ("WorkflowMarkup"):
                // When this template's markup is null, the result is -1 whatever the other side
                // holds, so null markup sorts first in ascending order.
                cmpValue = (WorkflowMarkup == null) ? -1 : ArrayCompare(WorkflowMarkup, ((WorkflowTemplate)obj).WorkflowMarkup);
                break;
              case ("WorkflowLayout"):
                cmpValue = (WorkflowLayout == null) ? -1 : ArrayCompare(WorkflowLayout, ((WorkflowTemplate)obj).WorkflowLayout);
                break;
              case ("CreatedBy"):
                // The int is copied to a local and compared with Int32.CompareTo, so the result is
                // -1, 0 or 1.
                Int32 CreatedBy_ = CreatedBy;
                cmpValue = CreatedBy_.CompareTo(((WorkflowTemplate)obj).CreatedBy);
                break;
              case ("CreatedOn"):
                cmpValue = CreatedOn.CompareTo(((WorkflowTemplate)obj).CreatedOn);
                break;
             default:
                cmpValue = Id.CompareTo(((WorkflowTemplate)obj).Id);
                break;
            }
            // If ascending/desecnding, specify the sort direction
            if (SortDirection == SortDirection.Descending)
                cmpValue *= -1;
            // In descending order the sign is flipped. For example, a value that compares as 1
            // ascending is returned as -1, and 0 stays 0.
            return cmpValue;
        }

        /// <summary>
        /// Compares two byte arrays one position at a time, and the first unequal byte decides the
        /// result. If one array is a prefix of the other, the shorter array sorts first. For
        /// example, {1,2} against {1,2,3} matches for two bytes and then returns 2.CompareTo(3) =
        /// -1. For {1,5} against {1,3,9}, position 1 gives 5 against 3, which is a positive result.
        /// </summary>
        public int ArrayCompare(byte[] left, byte[] right)
        {
            // Only the overlapping positions are compared, which keeps the loop inside both
            // arrays.
            int shortest = (left.Length <= right.Length) ? left.Length : right.Length;
            for (int i = 0; i < shortest; i++)
            {
                int cmpValue = left[i].CompareTo(right[i]);
                if (cmpValue != 0)
                    return cmpValue;
            }
            // Reached only when every overlapping byte matches, so arrays of the same length and
            // content return 0.
            return left.Length.CompareTo(right.Length);
        }


        #endregion

    }
}
