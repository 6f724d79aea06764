/*
 * Holds one task's data for a workflow activity, along with its lists of jobs and users, and sorts
 * tasks by a field chosen at runtime. The TaskName and EnabledFields setters reject overlong
 * strings. The list getters create an empty list on first use. AddActivityJob and
 * RemoveActivityJob keep each job's back-reference to its task in step with the list. CompareTo
 * reads the static SortExpression and SortDirection, so these must be set before sorting and apply
 * to every comparison in the process.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
	/// <summary>
	///		Business Entity for ActivityTask.
	/// </summary>
	public class ActivityTask : IComparable
	{
		#region Private members
		//Declaire private members
		protected int _id;
		protected Guid _activityGuid;
		protected string _taskName;
		protected string _taskDescription;
		protected bool _isSponderCanAction;
		protected string _enabledFields;
		protected WorkflowTemplate _workflowTemplate;

		/// <summary>
		/// Left null until first read. The getters below then create an empty typed list, so
		/// callers never get null.
		/// </summary>
		protected IList _activityJobs;
		protected IList _activityUsers;
		#endregion

		#region Constructor
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ActivityTask()
		{

		}


		/// <summary>
		/// Constructor.
		/// </summary>
		public ActivityTask(
			Guid activityGuid, 
			string taskName, 
			string taskDescription, 
			bool isSponderCanAction, 
			string enabledFields, 
			WorkflowTemplate workflowTemplate)
		{
			_activityGuid = activityGuid;
			_taskName = taskName;
			_taskDescription = taskDescription;
			_isSponderCanAction = isSponderCanAction;
			_enabledFields = enabledFields;
			_workflowTemplate = workflowTemplate;
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Set/Get Property for Id.
		/// </summary>
		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Set/Get Property for ActivityGuid.
		/// </summary>
		public Guid ActivityGuid
		{
			get { return _activityGuid; }
			set { _activityGuid = value; }
		}

		/// <summary>
		/// Set/Get Property for TaskName.
		/// </summary>
		public string TaskName
		{
			get { return _taskName; }
			set 
			{ 
				// Null is allowed. Any non-null string over 50 characters throws before the field
				// changes, so the old value stays.
				if(value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("Invalid value for TaskName", value, value.ToString());
				_taskName = value; 
			}
		}

		/// <summary>
		/// Set/Get Property for TaskDescription.
		/// </summary>
		public string TaskDescription
		{
			get { return _taskDescription; }
			set { _taskDescription = value; }
		}

		/// <summary>
		/// Set/Get Property for IsSponderCanAction.
		/// </summary>
		public bool IsSponderCanAction
		{
			get { return _isSponderCanAction; }
			set { _isSponderCanAction = value; }
		}

		/// <summary>
		/// Set/Get Property for EnabledFields.
		/// </summary>
		public string EnabledFields
		{
			get { return _enabledFields; }
			set 
			{ 
				// The limit is 2^16 = 65536. A length of 65536 passes and 65537 throws.
				if(value != null && value.Length > Math.Pow(2,16))
					throw new ArgumentOutOfRangeException("Invalid value for EnabledFields", value, value.ToString());
				_enabledFields = value; 
			}
		}

		/// <summary>
		/// Set/Get Property for WorkflowTemplate.
		/// </summary>
		public WorkflowTemplate WorkflowTemplate
		{
			get { return _workflowTemplate; }
			set { _workflowTemplate = value; }
		}

		/// <summary>
		/// Set/Get Property for List of ActivityJob.
		/// </summary>
		public IList ActivityJobs
		{
			get 
			{
				// A null assigned through the setter is replaced here by a fresh empty list on the
				// next read.
				if (_activityJobs == null)
				{
					_activityJobs = new System.Collections.Generic.List<ActivityJob>();
				}	
				return _activityJobs;
			}
			set
			{
				_activityJobs = value;
			}
		}

		/// <summary>
		/// Set/Get Property for List of ActivityUser.
		/// </summary>
		public IList ActivityUsers
		{
			get 
			{
				if (_activityUsers == null)
				{
					_activityUsers = new System.Collections.Generic.List<ActivityUser>();
				}	
				return _activityUsers;
			}
			set
			{
				_activityUsers = value;
			}
		}

		#endregion

		#region Utility Methods for EntityList Management

		/// <summary>
		/// Utility method to Add an ActivityJob entity
		/// into List of ActivityJob.
		/// </summary>
		public void AddActivityJob(ActivityJob job)
		{
			// The back-reference is set before the add. A null job throws here, before the list is
			// touched.
			job.ActivityTask = this;
			ActivityJobs.Add(job);
		}

		/// <summary>
		/// Utility method to Remove an ActivityJob entity
		/// from List of ActivityJob.
		/// </summary>
		public void RemoveActivityJob(ActivityJob job)
		{
			ActivityJobs.Remove(job);
			// The link is cleared only after removal, so the job still points at this task while
			// it is being removed.
			job.ActivityTask = null;
		}

		#endregion

		#region IComparable interface implementation

		/// <summary>
		/// This is static, so it is shared by all instances. Changing it changes how every later
		/// sort of tasks orders them.
		/// </summary>
		protected static string _sortExpression = "Id";
		public static string SortExpression
		{
			get { return _sortExpression; }
			set { _sortExpression = value;}
		}

		protected static SortDirection _sortDirection = SortDirection.Ascending;
		public static SortDirection SortDirection
		{
			get { return _sortDirection; }
			set {_sortDirection = value;}
		}

		public int CompareTo(object obj)
		{
			// A null argument also fails this check and throws.
			if(!(obj is ActivityTask))
				throw new System.InvalidCastException("This object is not of type ActivityTask");

			int result;
			switch (SortExpression)
			{
				case "Id" :
					result = this.Id.CompareTo(((ActivityTask)obj).Id);
					break;
				case "ActivityGuid" :
					result = this.ActivityGuid.CompareTo(((ActivityTask)obj).ActivityGuid);
					break;
				case "TaskName" :
					// A null TaskName on this side always gives -1. If the other side is null and
					// this one is not, the string comparison gives 1.
					result = this.TaskName != null ? this.TaskName.CompareTo(((ActivityTask)obj).TaskName) : -1;
					break;
				case "TaskDescription" :
					result = this.TaskDescription != null ? this.TaskDescription.CompareTo(((ActivityTask)obj).TaskDescription) : -1;
					break;
				case "IsSponderCanAction" :
					result = this.IsSponderCanAction.CompareTo(((ActivityTask)obj).IsSponderCanAction);
					break;
				case "EnabledFields" :
					result = this.EnabledFields != null ? this.EnabledFields.CompareTo(((ActivityTask)obj).EnabledFields) : -1;
					break;
				// Unrecognised sort expressions fall back to ordering by Id.
				default :
					result = this.Id.CompareTo(((ActivityTask)obj).Id);
					break;
			}

			// Negation reverses the order. For Ids 3 and 5, the result of -1 becomes 1.
			if (SortDirection == SortDirection.Descending)
				result *= -1; 

			return result;

	
		}

		#endregion

	}
}
