using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
	/// <summary>
	/// A class representation of the DATATABLE database object.
	/// </summary>
	[Serializable]
	public partial class DataTables :IComparable
	{
		#region Private Members
		protected int _id;
		protected IList _datefields;
		protected IList _dtDesignAcl;
		protected IList _rules;
		protected IList _stdfld;
		protected string _dbDTName;
		protected DateTime _dbCreDate;
		protected short _dbState;
		protected string _dbDSName;
		protected string _dbrealName;
		protected string _dbschem;
		protected string _dbcatalog;
		protected string _dbrefName;
		protected short _dbifView;
		protected string _dbrefNameBak;
		protected short _dbifReadOnly;
		protected short _dbifCanMap;
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public DataTables()
		{
			// Only DateFields and dtDesignAcls are created here; stdfld and the rules list stay
			// null until assigned.
			List<DataField> datefield = new List<DataField>();
			this._datefields = datefield;
			List<DtDesignAcl> dtDesignAcl = new List<DtDesignAcl>();
			this._dtDesignAcl = dtDesignAcl;
		}
		
		/// <summary>
		/// Full constructor
		/// </summary>
		public DataTables(
						IList datefields,
						IList dtDesignAcl, 
						string dbDTName, 
						DateTime dbCreDate, 
						short dbState, 
						string dbDSName, 
						string dbrealName, 
						string dbschem, 
						string dbcatalog, 
						string dbrefName, 
						short dbifView, 
						string dbrefNameBak, 
						short dbifReadOnly, 
						short dbifCanMap)
		{
			// Fields are assigned directly, bypassing the setter length limits. The lists are kept
			// as given, so addDataFields and addDtDesignAcl need non-null lists.
			this._datefields = datefields;
			this._dtDesignAcl = dtDesignAcl;
			this._dbDTName = dbDTName;
			this._dbCreDate = dbCreDate;
			this._dbState = dbState;
			this._dbDSName = dbDSName;
			this._dbrealName = dbrealName;
			this._dbschem = dbschem;
			this._dbcatalog = dbcatalog;
			this._dbrefName = dbrefName;
			this._dbifView = dbifView;
			this._dbrefNameBak = dbrefNameBak;
			this._dbifReadOnly = dbifReadOnly;
			this._dbifCanMap = dbifCanMap;
		}
		#endregion
		
		#region Public Properties

		/// <summary>
		/// 数据表ID
		/// </summary>
		public int Id
		{
			get{ return _id; }
			set{ _id = value; }
		}

		/// <summary>
		/// This class is used to represent a DataField Collection held in this class.
		/// </summary>
		public IList DateFields
		{
			get{ return this._datefields; }
			set{ this._datefields = value; }
		}

		/// <summary>
		/// This class is used to represent a DtDesignAcl Collection held in this class.
		/// </summary>
		public IList dtDesignAcls
		{
			get{ return this._dtDesignAcl; }
			set{ this._dtDesignAcl = value; }
		}

		/// <summary>
		/// Neither constructor sets this list, so it is null unless assigned.
		/// </summary>
		public IList stdfld
		{
			get { return this._stdfld; }
			set { this._stdfld = value; }
		}



		/// <summary>
		/// 数据表名称
		/// </summary>
		public string DbDTName
		{
			get{ return _dbDTName; }
			set {
				// Null passes; names longer than 200 characters throw ArgumentOutOfRangeException.
				if( value != null && value.Length > 200)
					throw new ArgumentOutOfRangeException("Invalid value for DbDTName", value, value.ToString());
				_dbDTName = value;
			}
		}

		/// <summary>
		/// 创建日期
		/// </summary>
		public DateTime DbCreDate
		{
			get{ return _dbCreDate; }
			set{ _dbCreDate = value; }
		}

		/// <summary>
		/// 该表的状态：值为0、1和2（0表示正常使用状态，1表示下线锁定状态，2表示正在上线）
		/// </summary>
		public short DbState
		{
			get{ return _dbState; }
			set{ _dbState = value; }
		}

		/// <summary>
		/// 数据库名称
		/// </summary>
		public string DbDSName
		{
			get{ return _dbDSName; }
			set {
				// The database name is limited to 50 characters; null passes.
				if( value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("Invalid value for DbDSName", value, value.ToString());
				_dbDSName = value;
			}
		}

		/// <summary>
		/// 真实表名
		/// </summary>
		public string DbrealName
		{
			get{ return _dbrealName; }
			set {
				if( value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for DbrealName", value, value.ToString());
				_dbrealName = value;
			}
		}

		/// <summary>
		/// 参照Schema
		/// </summary>
		public string Dbschem
		{
			get{ return _dbschem; }
			set {
				if( value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for Dbschem", value, value.ToString());
				_dbschem = value;
			}
		}

		/// <summary>
		/// 目录Catalog
		/// </summary>
		public string Dbcatalog
		{
			get{ return _dbcatalog; }
			set {
				// The catalog allows 500 characters, against 256 for the other name fields.
				if( value != null && value.Length > 500)
					throw new ArgumentOutOfRangeException("Invalid value for Dbcatalog", value, value.ToString());
				_dbcatalog = value;
			}
		}

		/// <summary>
		/// 参照引用名称
		/// </summary>
		public string DbrefName
		{
			get{ return _dbrefName; }
			set {
				if( value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for DbrefName", value, value.ToString());
				_dbrefName = value;
			}
		}

		/// <summary>
		/// 是否已添加至视图
		/// </summary>
		public short DbifView
		{
			get{ return _dbifView; }
			set{ _dbifView = value; }
		}

		/// <summary>
		/// 视图引用名
		/// </summary>
		public string DbrefNameBak
		{
			get{ return _dbrefNameBak; }
			set {
				if( value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for DbrefNameBak", value, value.ToString());
				_dbrefNameBak = value;
			}
		}

		/// <summary>
		/// 是否只读
		/// </summary>
		public short DbifReadOnly
		{
			get{ return _dbifReadOnly; }
			set{ _dbifReadOnly = value; }
		}

		/// <summary>
		/// 是否可被操作
		/// </summary>
		public short DbifCanMap
		{
			get{ return _dbifCanMap; }
			set{ _dbifCanMap = value; }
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
			// Static: shared by all DataTables instances, so changing it affects every later sort
			// of this type.
			get { return DataTables._sortExpression; }
			set { DataTables._sortExpression = value; }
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
			get { return DataTables._sortDirection; }
			set { DataTables._sortDirection = value; }
		}

		/// <summary>
		/// Compares two DataTables objects to figure out which one should
		/// appear first in a sorted list.
		/// </summary>
		/// <param name="obj">Other DataTables to compare to</param>
		/// <returns>-1,0,1 to indicate sorting order</returns>
		public int CompareTo(object obj)
		{
			// Ensure that the object being compared to is
			// also a DataTables and throw an exception if not
			if(!(obj is DataTables))
				throw new InvalidCastException("This object is not of type DataTable");

			// Compare the two DataTables objects based on the sort
			// field and direction specified
			int returnValue = 0;
			
			// Names with no case, such as "stdfld" or "DateFields", fall to the default and order
			// by Id.
			switch(SortExpression)
			{
				case "Id":
					returnValue = Id.CompareTo(((DataTables)obj).Id);
					break;
				case "DbDTName":
					// A null DbDTName or DbDSName on this side gives -1. DbrealName, Dbschem,
					// Dbcatalog, DbrefName and DbrefNameBak use String.Compare, which orders
					// null before any other value.
					returnValue = DbDTName ==null ? -1: DbDTName.CompareTo(((DataTables)obj).DbDTName);
					break;
				case "DbCreDate":
					// An unset DbCreDate is DateTime.MinValue, which compares lower than any real
					// date before the direction step.
					returnValue = DbCreDate.CompareTo(((DataTables)obj).DbCreDate);
					break;
				case "DbState":
					returnValue = DbState.CompareTo(((DataTables)obj).DbState);
					break;
				case "DbDSName":
					returnValue = DbDSName ==null ? -1: DbDSName.CompareTo(((DataTables)obj).DbDSName);
					break;
				case "DbrealName":
					returnValue = String.Compare(DbrealName, ((DataTables)obj).DbrealName);
					break;
				case "Dbschem":
					returnValue = String.Compare(Dbschem, ((DataTables)obj).Dbschem);
					break;
				case "Dbcatalog":
					returnValue = String.Compare(Dbcatalog, ((DataTables)obj).Dbcatalog);
					break;
				case "DbrefName":
					returnValue = String.Compare(DbrefName, ((DataTables)obj).DbrefName);
					break;
				case "DbifView":
					returnValue = DbifView.CompareTo(((DataTables)obj).DbifView);
					break;
				case "DbrefNameBak":
					returnValue = String.Compare(DbrefNameBak, ((DataTables)obj).DbrefNameBak);
					break;
				case "DbifReadOnly":
					returnValue = DbifReadOnly.CompareTo(((DataTables)obj).DbifReadOnly);
					break;
				case "DbifCanMap":
					returnValue = DbifCanMap.CompareTo(((DataTables)obj).DbifCanMap);
					break;
				default:
					returnValue = Id.CompareTo(((DataTables)obj).Id);
					break;
			}
			// reverse the return value when the direction is Descending
			if(SortDirection == SortDirection.Descending)
				returnValue = returnValue * -1;
			return returnValue;
		}
		#endregion

		//向关联的表里面添加数据
		public void addDataFields(DataField dataField)
		{
			// Adds to whatever list DateFields currently holds; if that is null, this throws
			// NullReferenceException.
			this.DateFields.Add(dataField);
		}

		//向关联的表里面添加数据
		public void addDtDesignAcl(DtDesignAcl dtDesignAcl)
		{
			this.dtDesignAcls.Add(dtDesignAcl);
		}

		//从关联的表里面移除数据
		public void removeDtDesignAcl(DtDesignAcl dtDesignAcl)
		{
			// IList.Remove does nothing when the item is not present; matching uses the element's
			// Equals.
			this.dtDesignAcls.Remove(dtDesignAcl);
		}
	}
}
