/*
 * Carries the data of one WorkflowItem: an instance Guid, a record id, a creator id, three
 * timestamps, a status, two integers LeftValue and RightValue, its WorkflowTemplate and a list of
 * TaskInfo entries. The RecordId and Status setters enforce maximum lengths, and the task list is
 * created on first read. CompareTo orders items by whichever property the static SortExpression
 * names, in the static SortDirection, both shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
	public class WorkflowItem : IComparable
	{
		protected int _id;
		protected Guid _instanceId;
		protected string _recordId;
		protected int _createdBy;
		protected DateTime _createdOn;
		protected DateTime _completedOn;
		protected DateTime _terminatedOn;
		protected string _status;
		protected int _leftValue;
		protected int _rightValue;
		protected WorkflowTemplate _workflowTemplate;
		protected IList _workflowTaskInfos;

	
		
		public WorkflowItem()
		{

		}
		
		
		
		/// <summary>
		/// Id is left at 0 and the task list stays null until the WorkflowTaskInfos getter creates
		/// it.
		/// </summary>
		public WorkflowItem(Guid instanceId, string recordId, int createdBy, DateTime createdOn, DateTime completedOn, DateTime terminatedOn, string status, int leftValue, int rightValue, WorkflowTemplate workflowTemplate)
		{
			this._instanceId = instanceId;
			this._recordId = recordId;
			this._createdBy = createdBy;
			this._createdOn = createdOn;
			this._completedOn = completedOn;
			this._terminatedOn = terminatedOn;
			this._status = status;
			this._leftValue = leftValue;
			this._rightValue = rightValue;
			this._workflowTemplate = workflowTemplate;
		}
		

	
	
   		public int Id
   		{
   			get{ return _id; }
   			set{ _id=value; }
   		}
   	
		public Guid InstanceId
   		{
			get {return this._instanceId;}
   			set{ _instanceId=value; }
   		}
   	
		public string RecordId
   		{
			get {return this._recordId;}
   			set
   			{
   				// Null passes this check. A value longer than 20 characters throws
   				// ArgumentOutOfRangeException before the field changes, so the old id is kept.
   				if (value!= null && value.Length > 20)
					throw new ArgumentOutOfRangeException("Invalid value for RecordId", value, value.ToString());
				_recordId=value; 
			}
   		}
   	
		public int CreatedBy
   		{
			get {return this._createdBy;}
   			set{ _createdBy=value; }
   		}
   	
		public DateTime CreatedOn
   		{
			get {return this._createdOn;}
   			set{ _createdOn=value; }
   		}
   	
		public DateTime CompletedOn
   		{
			get {return this._completedOn;}
   			set{ _completedOn=value; }
   		}
   	
		public DateTime TerminatedOn
   		{
			get {return this._terminatedOn;}
   			set{ _terminatedOn=value; }
   		}
   	
		public string Status
   		{
			get {return this._status;}
   			set
   			{
   				// Same rule as RecordId with a limit of 10: a 10-character string is accepted,
   				// while an 11-character one throws and the old status is kept.
   				if (value!= null && value.Length > 10)
					throw new ArgumentOutOfRangeException("Invalid value for Status", value, value.ToString());
				_status=value; 
			}
   		}
   	
		public int LeftValue
   		{
			get {return this._leftValue;}
   			set{ _leftValue=value; }
   		}
   	
		public int RightValue
   		{
			get {return this._rightValue;}
   			set{ _rightValue=value; }
   		}
   	
		public WorkflowTemplate WorkflowTemplate
		{
			get {
				return this._workflowTemplate;
			}
			set {
				this._workflowTemplate = value;
			}
		}
				
		public IList WorkflowTaskInfos
		{
			get
			{ 
				// The first read creates an empty List<TaskInfo> and stores it, so callers can add
				// to the returned IList without a null check. Assigning null through the setter is
				// undone by the next read.
				if (_workflowTaskInfos == null)
				{
					_workflowTaskInfos = new List<TaskInfo>();
				}
				return _workflowTaskInfos;
			}
			set{ _workflowTaskInfos=value; }
		}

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
		
		public int CompareTo(object obj)
		{
			// Null or any argument that is not a WorkflowItem throws instead of being ordered.
			if (!(obj is WorkflowItem))
			    throw new InvalidCastException("This object is not of type WorkflowItem");
			int compareVal = 0;
			
			// Names are matched case-sensitively. An unlisted name, or null, falls to the default
			// branch and compares by Id.
			switch (SortExpression)
			{
				case "Id":
				default:
							compareVal = this.Id.CompareTo(((WorkflowItem)obj).Id);
							break;
				case "RecordId":
							compareVal = this.RecordId.CompareTo(((WorkflowItem)obj).RecordId);
							break;
				case "CreatedBy":
							compareVal = this.CreatedBy.CompareTo(((WorkflowItem)obj).CreatedBy);
							break;
				case "CreatedOn":
							compareVal = this.CreatedOn.CompareTo(((WorkflowItem)obj).CreatedOn);
							break;
				case "CompletedOn":
							compareVal = this.CompletedOn.CompareTo(((WorkflowItem)obj).CompletedOn);
							break;
				case "TerminatedOn":
							compareVal = this.TerminatedOn.CompareTo(((WorkflowItem)obj).TerminatedOn);
							break;
				case "Status":
							compareVal = this.Status.CompareTo(((WorkflowItem)obj).Status);
							break;
				case "LeftValue":
							compareVal = this.LeftValue.CompareTo(((WorkflowItem)obj).LeftValue);
							break;
				case "RightValue":
							compareVal = this.RightValue.CompareTo(((WorkflowItem)obj).RightValue);
							break;
				case "WorkflowTemplate":
							compareVal = this.WorkflowTemplate.CompareTo(((WorkflowItem)obj).WorkflowTemplate);
							break;
			}
			// Descending negates the result. An item with an earlier CreatedOn gives a negative
			// value ascending and a positive one descending, so the newer item sorts first.
			if (SortDirection == SortDirection.Descending) compareVal *= -1;
			return compareVal;
		}
	}
}
