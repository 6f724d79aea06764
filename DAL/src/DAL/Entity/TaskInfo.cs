using System;
using System.Web.UI.WebControls;
using DAL.Util;
using DAL.Entity;

namespace DAL.Entity
{
	/// <summary>
	/// A class representation of the TASK_INFO database object.
	/// </summary>
	public class TaskInfo: IComparable
	{
		#region Private Members
		protected int _id;
		protected System.Guid _taskGuid;
		/// <summary>
		/// After the default constructor, DateTime fields hold DateTime.MinValue and int fields
		/// hold 0.
		/// </summary>
		protected System.DateTime _createdOn;
		protected int _reservedBy;
		protected System.DateTime _reservedOn;
		protected System.DateTime _completedOn;
		protected int _completedBy;
		protected string _taskStatus;
		protected string _excelTemplateId;
		protected ActivityTask _activityTask;
		protected WorkflowItem _workflow;
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public TaskInfo()
		{
		}
		
		/// <summary>
		/// Full constructor
		/// </summary>
		public TaskInfo( System.Guid taskGuid, 
						 System.DateTime createdOn, 
						 int reservedBy, 
						 System.DateTime reservedOn, 
						 System.DateTime completedOn, 
						 int completedBy, 
						 string taskStatus, 
						 string excelTemplateId, 
						 ActivityTask activityTask, 
						 WorkflowItem workflow)
		{
			// Id is not a parameter and stays 0. TaskStatus and ExcelTemplateId go straight to
			// fields, so their setter length limits are not applied here.
			this._taskGuid = taskGuid;
			this._createdOn = createdOn;
			this._reservedBy = reservedBy;
			this._reservedOn = reservedOn;
			this._completedOn = completedOn;
			this._completedBy = completedBy;
			this._taskStatus = taskStatus;
			this._excelTemplateId = excelTemplateId;
			this._activityTask = activityTask;
			this._workflow = workflow;
		}
		#endregion
		
		#region Public Properties

		/// <summary>
		/// 任务ID
		/// </summary>
		public int Id
		{
			get{ return _id; }
			set{ _id = value; }
		}

		/// <summary>
		/// 任务流水号
		/// </summary>
		public System.Guid TaskGuid
		{
			get{ return _taskGuid; }
			set{ _taskGuid = value; }
		}

		/// <summary>
		/// 创建时间
		/// </summary>
		public System.DateTime CreatedOn
		{
			get{ return _createdOn; }
			set{ _createdOn = value; }
		}

		/// <summary>
		/// 添加人ID
		/// </summary>
		public int ReservedBy
		{
			get{ return _reservedBy; }
			set{ _reservedBy = value; }
		}

		/// <summary>
		/// 接受时间
		/// </summary>
		public System.DateTime ReservedOn
		{
			get{ return _reservedOn; }
			set{ _reservedOn = value; }
		}

		/// <summary>
		/// 完成时间
		/// </summary>
		public System.DateTime CompletedOn
		{
			get{ return _completedOn; }
			set{ _completedOn = value; }
		}

		/// <summary>
		/// 完成人ID
		/// </summary>
		public int CompletedBy
		{
			get{ return _completedBy; }
			set{ _completedBy = value; }
		}

		/// <summary>
		/// 任务状态
		/// </summary>
		public string TaskStatus
		{
			get{ return _taskStatus; }
			set {
				// Status text is limited to 10 characters; null passes.
				if( value != null && value.Length > 10)
					throw new ArgumentOutOfRangeException("Invalid value for TaskStatus", value, value.ToString());
				_taskStatus = value;
			}
		}

		/// <summary>
		/// 用于填报的EXCEL文档ID
		/// </summary>
		public string ExcelTemplateId
		{
			get{ return _excelTemplateId; }
			set {
				// The template id is limited to 20 characters; null passes.
				if( value != null && value.Length > 20)
					throw new ArgumentOutOfRangeException("Invalid value for ExcelTemplateId", value, value.ToString());
				_excelTemplateId = value;
			}
		}

		/// <summary>
		/// 任务
		/// </summary>
		public ActivityTask ActivityTask
		{
			get{ return _activityTask; }
			set{ _activityTask = value; }
		}

		/// <summary>
		/// 工作流状态
		/// </summary>
		public WorkflowItem Workflow
		{
			get{ return _workflow; }
			set{ _workflow = value; }
		}
		#endregion
		#region Sortable Members

		/// <summary>
		/// Expression used to sort the items
		/// </summary>
		protected static string _sortExpression = "Id";

		/// <summary>
		/// Sort expression of items
		/// </summary>
		public static string SortExpression
		{
			// Static: one sort field per process for all TaskInfo lists.
			get { return TaskInfo._sortExpression; }
			set { TaskInfo._sortExpression = value; }
		}

		/// <summary>
		/// Direction of the sorting
		/// </summary>
		protected static SortDirection _sortDirection = SortDirection.Ascending;

		/// <summary>
		/// Direction of the sorting
		/// </summary>
		public static SortDirection SortDirection
		{
			get { return TaskInfo._sortDirection; }
			set { TaskInfo._sortDirection = value; }
		}

		/// <summary>
		/// Compares two TaskInfo objects to figure out which one should
		/// appear first in a sorted list.
		/// </summary>
		/// <param name="obj">Other TaskInfo to compare to</param>
		/// <returns>-1,0,1 to indicate sorting order</returns>
		public int CompareTo(object obj)
		{
			// Ensure that the object being compared to is
			// also a TaskInfo and throw an exception if not
			if(!(obj is TaskInfo))
				throw new InvalidCastException("This object is not of type TaskInfo");

			// Compare the two TaskInfo objects based on the sort
			// field and direction specified
			int returnValue = 0;
			
			// TaskGuid, ActivityTask and Workflow have no case, so those names fall to the default
			// and order by Id.
			switch(SortExpression)
			{
				case "Id":
					returnValue = Id.CompareTo(((TaskInfo)obj).Id);
					break;
				case "CreatedOn":
					returnValue = CreatedOn.CompareTo(((TaskInfo)obj).CreatedOn);
					break;
				case "ReservedBy":
					returnValue = ReservedBy.CompareTo(((TaskInfo)obj).ReservedBy);
					break;
				case "ReservedOn":
					returnValue = ReservedOn.CompareTo(((TaskInfo)obj).ReservedOn);
					break;
				case "CompletedOn":
					returnValue = CompletedOn.CompareTo(((TaskInfo)obj).CompletedOn);
					break;
				case "CompletedBy":
					returnValue = CompletedBy.CompareTo(((TaskInfo)obj).CompletedBy);
					break;
				case "TaskStatus":
					// With no null check, a null TaskStatus or ExcelTemplateId on this side throws
					// NullReferenceException. A null on the other side compares as less than any
					// string.
					returnValue = TaskStatus.CompareTo(((TaskInfo)obj).TaskStatus);
					break;
				case "ExcelTemplateId":
					returnValue = ExcelTemplateId.CompareTo(((TaskInfo)obj).ExcelTemplateId);
					break;
				default:
					returnValue = Id.CompareTo(((TaskInfo)obj).Id);
					break;
			}
			// reverse the return value when the direction is Descending
			if(SortDirection == SortDirection.Descending)
				returnValue = returnValue * -1;
			return returnValue;
		}
		#endregion
	}
}
