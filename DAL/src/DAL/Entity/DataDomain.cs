/*
 * Entity describing a data domain through its name, a field list, DbBaseType, DbL, DbD, a default
 * name and value, a remark, an inner type, a match pattern and DbPreDefined. The string setters
 * throw for values over a fixed length (20, 50 or 500 characters) and let null through. CompareTo
 * orders instances by the property named in the static SortExpression and in the static
 * SortDirection. Both statics are shared by every DataDomain in the process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
namespace DAL.Entity
{
	
public class DataDomain : IComparable
{
	/// <summary>
	/// 基础类型，按其整数值存入DbBaseType（1为数字）
	/// </summary>
	public enum BaseType
	{
		INTEGER = 1
	}

	#region constructor

	/// <summary>
	/// Starts DateFields as an empty List&lt;DataField&gt;, so callers can add fields at once; the
	/// full constructor instead keeps whatever list it is given, null included.
	/// </summary>
	public DataDomain()
	{
		List<DataField> c = new List<DataField>();
		_datefields = c;
	}

	public DataDomain(String dbDomainName, IList datefields, short dbBaseType, 
				short dbL, short dbD, String dbDftName, String dbDftValue, 
				String dbRemark, String dbInnerType, String dbMatchPattern, 
				short dbPreDefined, DomainMatch dbdomainmatch)
	{
		// Fields are assigned directly, so the setters' length limits are not applied to
		// constructor arguments.
		_dbDomainName = dbDomainName;
		_datefields = datefields;
		_dbBaseType = dbBaseType;
		_dbL = dbL;
		_dbD = dbD;
		_dbDftName = dbDftName;
		_dbDftValue = dbDftValue;
		_dbRemark = dbRemark;
		_dbInnerType = dbInnerType;
		_dbMatchPattern = dbMatchPattern;
		_dbPreDefined = dbPreDefined;
		_domainMatch = dbdomainmatch;
	}
	#endregion

	#region Property
	protected int _id;
	public int Id
	{
		get { return  _id; }
		set { _id = value; }
	}
	 
	protected String _dbDomainName;
	public String DbDomainName
	{
		get {  return  _dbDomainName;  }
		set
		{ 
			// Null passes; a 21-character name throws ArgumentOutOfRangeException and the old
			// value stays in place.
			if( value != null && value.Length > 20)
				throw new ArgumentOutOfRangeException("Invalid value for DbDomainName", value, value.ToString());
			_dbDomainName = value; 
		}
	}
	
	/// <summary>
	/// The setter stores the given list as is, without checking its contents.
	/// </summary>
	protected IList _datefields;	
	public IList DateFields
	{
		get 
		{ 
			return _datefields; 
		}
		set 
		{ 
		    _datefields = value; 
		}
	}
	
	/// <summary>
	/// Only the full constructor sets this, and no property in this class exposes it.
	/// </summary>
	protected DomainMatch _domainMatch;	
	
	protected short _dbBaseType;
	public short DbBaseType
	{
		get { return  _dbBaseType; }
		set { _dbBaseType = value; }
	}
	
	protected short _dbL;
	public short DbL
	{
		get { return  _dbL; }
		set { _dbL = value; }
	}
	
	protected short _dbD;
	public short DbD
	{
		get {  return  _dbD; }
		set { _dbD = value; }
	}
	
	protected String _dbDftName;
	public String DbDftName
	{
		get {  return  _dbDftName; }
		set
		{ 
			if( value != null && value.Length > 20)
				throw new ArgumentOutOfRangeException("Invalid value for DbDftName", value, value.ToString());
			_dbDftName = value; 
		}
	}
	
	protected String _dbDftValue;
	public String DbDftValue
	{
		get {  return  _dbDftValue; }
		set
					{ 
						// This limit is 50 characters, where most short strings here allow 20.
						if( value != null && value.Length > 50)
							throw new ArgumentOutOfRangeException("Invalid value for DbDftValue", value, value.ToString());
						
						_dbDftValue = value; 
					}
	}
	
	protected String _dbRemark;
	public String DbRemark
	{
		get {  return  _dbRemark; }
		set
		{ 
			if( value != null && value.Length > 500)
				throw new ArgumentOutOfRangeException("Invalid value for DbRemark", value, value.ToString());
			
			_dbRemark = value; 
		}
	}
	
	protected String _dbInnerType;
	public String DbInnerType
	{
		get {  return  _dbInnerType; }
		set
		{ 
			if( value != null && value.Length > 20)
				throw new ArgumentOutOfRangeException("Invalid value for DbInnerType", value, value.ToString());
			 
			_dbInnerType = value; 
		}
	}
	
	protected String _dbMatchPattern;
	public String DbMatchPattern
	{
		get {  return  _dbMatchPattern; }
		set
		{ 
			if( value != null && value.Length > 500)
				throw new ArgumentOutOfRangeException("Invalid value for DbMatchPattern", value, value.ToString());
			
			_dbMatchPattern = value; 
		}
	}
	
	protected short _dbPreDefined;
	public short DbPreDefined
	{
		get {  return  _dbPreDefined; }
		set { _dbPreDefined = value; }
	}
	#endregion
	#region IComparable impl

	/// <summary>
	/// Static, so one sort key serves all DataDomain instances, and it must not change while a sort
	/// is running.
	/// </summary>
	protected static String _sortExpression = "Id";
	public static String SortExpression
	{
		get { return _sortExpression; }
		set { _sortExpression = value; }
	}

	protected static SortDirection          _sortDirection           = SortDirection.Ascending; 
	public static SortDirection SortDirection
	{
		get { return _sortDirection; }
		set { _sortDirection = value; }
	}

	#region  IComparable Members
	public Int32 CompareTo(Object obj)
	{
		// A null argument also throws here, because the is test is false for null.
		if (obj is DataDomain == false)
			throw new InvalidCastException("This object is not of type DataDomain");

		Int32 returnValue;
	// A null SortExpression, "Id" (via goto default) or any unknown name all compare by Id.
	if (SortExpression != null)
		switch (SortExpression)
		{
			case "Id" : goto default;
			case "DbDomainName" :
				// string.Compare ranks null below any string, so a null name sorts first without
				// an exception.
				returnValue = string.Compare(DbDomainName, (obj as DataDomain).DbDomainName);
				break;
			case "DbBaseType" :
				returnValue = DbBaseType.CompareTo((obj as DataDomain).DbBaseType);
				break;
			case "DbL" :
				returnValue = DbL.CompareTo((obj as DataDomain).DbL);
				break;
			case "DbD" :
				returnValue = DbD.CompareTo((obj as DataDomain).DbD);
				break;
			case "DbDftName" :
				// If this DbDftName is null the result is -1, whatever the other side holds; a
				// non-null name against a null one gives a positive value.
				returnValue = DbDftName != null ? DbDftName.CompareTo((obj as DataDomain).DbDftName) : -1;
				break;
			case "DbDftValue" :
				returnValue = DbDftValue != null ? DbDftValue.CompareTo((obj as DataDomain).DbDftValue) : -1;
				break;
			case "DbRemark" :
				returnValue = DbRemark != null ? DbRemark.CompareTo((obj as DataDomain).DbRemark) : -1;
				break;
			case "DbInnerType" :
				returnValue = string.Compare(DbInnerType, (obj as DataDomain).DbInnerType);
				break;
			case "DbMatchPattern" :
				returnValue = DbMatchPattern != null ? DbMatchPattern.CompareTo((obj as DataDomain).DbMatchPattern) : -1;
				break;
			case "DbPreDefined" :
				returnValue = DbPreDefined.CompareTo((obj as DataDomain).DbPreDefined);
				break;
			default :
				returnValue = Id.CompareTo((obj as DataDomain).Id);
				break;
		}
	else    returnValue = Id.CompareTo((obj as DataDomain).Id);
			

	// Descending negates the result: Id 3 against Id 5 gives -1 ascending and 1 descending.
	if (SortDirection == SortDirection.Descending)
		returnValue *= -1;      //  Reverse the value to change the sort order
		return returnValue;
	}
	#endregion
	#endregion
}
}
