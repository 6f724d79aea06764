using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using DAL.Util;
using DAL.Entity;


namespace DAL.Entity
{
	/// <summary>
	/// A class representation of the FillStd database object.
	/// </summary>
	[Serializable]
	public class FillStd : IComparable
	{
		#region Private Members
		protected int _id;
		protected string _stdName;
		protected IList _rtfss;
		protected StdFld _stdfld;
		protected short _dbValidType;
		protected short _dbRefType;
		protected string _dbRefTable;
		protected string _dbRefField;
		protected short _dbPreDefined;
		protected string _dbexpr;
		protected short _dbmultiSelect;
		protected short _dbleafOnly;
		protected short _dbsortType;
		protected short _dbmia;
		protected string _dbAName;
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public FillStd()
		{
			
			// Starts with an empty RTFS list and a StdFld built from this instance, so RTFSS and
			// stdFld are never null on a default-constructed object.
			List<RTFS> fillStd = new List<RTFS>();
			this._rtfss = fillStd;
			StdFld fillFld = new StdFld(this);
			this._stdfld = fillFld;
		}
		
		/// <summary>
		/// Full constructor
		/// </summary>
		public FillStd( string dbstdName,
						IList rtfss,
						StdFld stdfld, 
						short dbValidType, 
						short dbRefType, 
						string dbRefTable, 
						string dbRefField, 
						short dbPreDefined, 
						string dbexpr, 
						short dbmultiSelect, 
						short dbleafOnly, 
						short dbsortType, 
						short dbmia, 
						string dbAName)
		{
			// Fields are assigned directly, so the length limits in the property setters are not
			// checked here. Id is not a parameter and stays 0 until set.
			this._stdName = dbstdName;
			this._rtfss = rtfss;
			this._stdfld = stdfld;
			this._dbValidType = dbValidType;
			this._dbRefType = dbRefType;
			this._dbRefTable = dbRefTable;
			this._dbRefField = dbRefField;
			this._dbPreDefined = dbPreDefined;
			this._dbexpr = dbexpr;
			this._dbmultiSelect = dbmultiSelect;
			this._dbleafOnly = dbleafOnly;
			this._dbsortType = dbsortType;
			this._dbmia = dbmia;
			this._dbAName = dbAName;
		}
		#endregion
		
		#region Public Properties

		/// <summary>
		/// 存储过程ID，主键
		/// </summary>
		public int Id
		{
			get{ return _id; }
			set{ _id = value; }
		}

		/// <summary>
		/// This class is used to represent a RTFS Collection held in this class.
		/// </summary>
		public IList RTFSS
		{
			get{ return this._rtfss; }
			set{ this._rtfss = value; }
		}

		/// <summary>
		/// 存储过程字段
		/// </summary>
		public StdFld stdFld
		{
			get{ return _stdfld; }
			set{ _stdfld = value; }
		}

		/// <summary>
		/// 存储过程名称
		/// </summary>
		public string DbStdName
		{
			get{ return _stdName; }
			set {
				// Null is accepted; only a string longer than 100 characters throws
				// ArgumentOutOfRangeException.
				if( value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("Invalid value for DbDomainName", value, value.ToString());
				_stdName = value;
			}
		}

		/// <summary>
		/// 存储过程值来源
		/// </summary>
		public short DbValidType
		{
			get{ return _dbValidType; }
			set{ _dbValidType = value; }
		}

		/// <summary>
		/// 引用类型
		/// </summary>
		public short DbRefType
		{
			get{ return _dbRefType; }
			set{ _dbRefType = value; }
		}

		/// <summary>
		/// 引用表名
		/// </summary>
		public string DbRefTable
		{
			get{ return _dbRefTable; }
			set {
				// Null passes; the limit for the referenced table name is 200 characters.
				if( value != null && value.Length > 200)
					throw new ArgumentOutOfRangeException("Invalid value for DbRefTable", value, value.ToString());
				_dbRefTable = value;
			}
		}

		/// <summary>
		/// 引用字段
		/// </summary>
		public string DbRefField
		{
			get{ return _dbRefField; }
			set {
				if( value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("Invalid value for DbRefField", value, value.ToString());
				_dbRefField = value;
			}
		}

		/// <summary>
		/// 预定义
		/// </summary>
		public short DbPreDefined
		{
			get{ return _dbPreDefined; }
			set{ _dbPreDefined = value; }
		}

		/// <summary>
		/// 表达式
		/// </summary>
		public string Dbexpr
		{
			get{ return _dbexpr; }
			set {
				// Math.Pow(2, 16) is 65536, so an expression of 65536 characters passes and one of
				// 65537 throws.
				if( value != null && value.Length > Math.Pow(2, 16) )
					throw new ArgumentOutOfRangeException("Invalid value for Dbexpr", value, value.ToString());
				_dbexpr = value;
			}
		}

		/// <summary>
		/// 多行选择列表
		/// </summary>
		public short DbmultiSelect
		{
			get{ return _dbmultiSelect; }
			set{ _dbmultiSelect = value; }
		}

		/// <summary>
		/// 叶节点可选
		/// </summary>
		public short DbleafOnly
		{
			get{ return _dbleafOnly; }
			set{ _dbleafOnly = value; }
		}

		/// <summary>
		/// 排序方式
		/// </summary>
		public short DbsortType
		{
			get{ return _dbsortType; }
			set{ _dbsortType = value; }
		}

		/// <summary>
		/// mia
		/// </summary>
		public short Dbmia
		{
			get{ return _dbmia; }
			set{ _dbmia = value; }
		}

		/// <summary>
		/// 别名
		/// </summary>
		public string DbAName
		{
			get{ return _dbAName; }
			set {
				// The alias limit is 20 characters; null passes.
				if( value != null && value.Length > 20)
					throw new ArgumentOutOfRangeException("Invalid value for DbAName", value, value.ToString());
				_dbAName = value;
			}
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
			// Static, so one setting governs every FillStd comparison in the process and stays in
			// force until changed again.
			get { return FillStd._sortExpression; }
			set { FillStd._sortExpression = value; }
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
			get { return FillStd._sortDirection; }
			set { FillStd._sortDirection = value; }
		}

		/// <summary>
		/// Compares two FillStd objects to figure out which one should
		/// appear first in a sorted list.
		/// </summary>
		/// <param name="obj">Other FillStd to compare to</param>
		/// <returns>-1,0,1 to indicate sorting order</returns>
		public int CompareTo(object obj)
		{
			// Ensure that the object being compared to is
			// also a FillStd and throw an exception if not
			if(!(obj is FillStd))
				throw new InvalidCastException("This object is not of type FillStd");

			// Compare the two FillStd objects based on the sort
			// field and direction specified
			int returnValue = 0;
			
			// An unrecognised expression falls through to the default case and orders by Id, the
			// same as "Id".
			switch(SortExpression)
			{
				case "Id":
					returnValue = Id.CompareTo(((FillStd)obj).Id);
					break;
				case "DbStdName":
					returnValue = DbStdName.CompareTo(((FillStd)obj).DbStdName);
					break;
				case "DbValidType":
					returnValue = DbValidType.CompareTo(((FillStd)obj).DbValidType);
					break;
				case "DbRefType":
					returnValue = DbRefType.CompareTo(((FillStd)obj).DbRefType);
					break;
				case "DbRefTable":
					// A null DbRefTable on this side yields -1 whatever the other value is; Dbexpr
					// and DbAName work the same way below. Cases without such a check call
					// CompareTo on the property itself, so a null there throws
					// NullReferenceException.
					returnValue = DbRefTable == null? -1:DbRefTable.CompareTo(((FillStd)obj).DbRefTable);
					break;
				case "DbRefField":
					returnValue = DbRefField.CompareTo(((FillStd)obj).DbRefField);
					break;
				case "DbPreDefined":
					returnValue = DbPreDefined.CompareTo(((FillStd)obj).DbPreDefined);
					break;
				case "Dbexpr":
					returnValue = Dbexpr == null? -1:Dbexpr.CompareTo(((FillStd)obj).Dbexpr);
					break;
				case "DbmultiSelect":
					returnValue = DbmultiSelect.CompareTo(((FillStd)obj).DbmultiSelect);
					break;
				case "DbleafOnly":
					returnValue = DbleafOnly.CompareTo(((FillStd)obj).DbleafOnly);
					break;
				case "DbsortType":
					returnValue = DbsortType.CompareTo(((FillStd)obj).DbsortType);
					break;
				case "Dbmia":
					returnValue = Dbmia.CompareTo(((FillStd)obj).Dbmia);
					break;
				case "DbAName":
					returnValue = DbAName ==null ? -1: DbAName.CompareTo(((FillStd)obj).DbAName);
					break;
				default:
					returnValue = Id.CompareTo(((FillStd)obj).Id);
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
