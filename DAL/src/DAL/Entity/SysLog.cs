/*
 * Entity for one log record: session id, log type, user id, time, user name and login, computer,
 * function name, operation description, DbrcId, DbwiId, DbrtId and an application code. Its Id is
 * a string of at most 20 characters. The string setters throw for values over 20, 50 or 500
 * characters and let null through. CompareTo sorts by the property named in the static
 * SortExpression, in the static SortDirection. Both statics are shared across all SysLog
 * instances.
 */
using System;
using System.Web.UI.WebControls;
namespace DAL.Entity
{
public class SysLog : IComparable
{
	#region constructor

	/// <summary>
	/// Leaves strings null, numbers zero and DbLogTime at DateTime.MinValue.
	/// </summary>
	public SysLog()
	{
	}

	/// <summary>
	/// Id is not a parameter, so it stays null until it is set separately. The other fields are
	/// assigned directly, bypassing the setters' length limits.
	/// </summary>
	public SysLog(String dbSesId, short dbLogType, int dbUserId, DateTime dbLogTime, 
				String dbUserName, String dbUserLogin, String dbComputer, String dbFuncName, 
				String dbOpDesc, String dbrcId, String dbwiId, String dbrtId, 
				short dbApplication)
	{
		_dbSesId = dbSesId;
		_dbLogType = dbLogType;
		_dbUserId = dbUserId;
		_dbLogTime = dbLogTime;
		_dbUserName = dbUserName;
		_dbUserLogin = dbUserLogin;
		_dbComputer = dbComputer;
		_dbFuncName = dbFuncName;
		_dbOpDesc = dbOpDesc;
		_dbrcId = dbrcId;
		_dbwiId = dbwiId;
		_dbrtId = dbrtId;
		_dbApplication = dbApplication;
	}
	#endregion

	#region Property
	protected String _id;
	public String Id
	{
		get {  return  _id; }
		set
		{ 
			// Null is accepted; a 21-character Id throws and keeps the previous value.
			if( value != null && value.Length > 20)
				throw new ArgumentOutOfRangeException("Invalid value for Id", value, value.ToString());
			
			_id = value; 
		}
	}
	
	protected String _dbSesId;
	public String DbSesId
	{
		get {  return  _dbSesId; }
		set
		{ 
			if( value != null && value.Length > 20)
				throw new ArgumentOutOfRangeException("Invalid value for DbSesId", value, value.ToString());
			
			_dbSesId = value; 
		}
	}
	
	protected short _dbLogType;
	public short DbLogType
	{
		get {  return  _dbLogType; }
		set { _dbLogType = value; }
	}
	
	protected int _dbUserId;
	public int DbUserId
	{
		get { return _dbUserId; }
		set { _dbUserId = value; }
	}
	
	protected DateTime _dbLogTime;
	public DateTime DbLogTime
	{
		get {  return  _dbLogTime; }
		set { _dbLogTime = value; }
	}
	
	protected String _dbUserName;
	public String DbUserName
	{
		get {  return  _dbUserName; }
		set
		{ 
			// User name, login, computer and function name all share the 50-character limit.
			if( value != null && value.Length > 50)
				throw new ArgumentOutOfRangeException("Invalid value for DbUserName", value, value.ToString());
			
			_dbUserName = value; 
		}
	}
	
	protected String _dbUserLogin;
	public String DbUserLogin
	{
		get {  return  _dbUserLogin; }
		set
		{ 
			if( value != null && value.Length > 50)
				throw new ArgumentOutOfRangeException("Invalid value for DbUserLogin", value, value.ToString());
			
			_dbUserLogin = value; 
		}
	}
	
	protected String _dbComputer;
	public String DbComputer
	{
		get {  return  _dbComputer; }
		set
		{ 
			if( value != null && value.Length > 50)
				throw new ArgumentOutOfRangeException("Invalid value for DbComputer", value, value.ToString());
			
			_dbComputer = value; 
		}
	}
	
	protected String _dbFuncName;
	public String DbFuncName
	{
		get {  return  _dbFuncName; }
		set
		{ 
			if( value != null && value.Length > 50)
				throw new ArgumentOutOfRangeException("Invalid value for DbFuncName", value, value.ToString());
			
			_dbFuncName = value; 
		}
	}
	
	protected String _dbOpDesc;
	public String DbOpDesc
	{
		get {  return  _dbOpDesc; }
		set
		{ 
			// 500 characters is the widest limit in this class.
			if( value != null && value.Length > 500)
				throw new ArgumentOutOfRangeException("Invalid value for DbOpDesc", value, value.ToString());
			
			_dbOpDesc = value; 
		}
	}
	
	protected String _dbrcId;
	public String DbrcId
	{
		get {  return  _dbrcId; }
		set
		{ 
			if( value != null && value.Length > 20)
				throw new ArgumentOutOfRangeException("Invalid value for DbrcId", value, value.ToString());
			
			_dbrcId = value; 
		}
	}
	
	protected String _dbwiId;
	public String DbwiId
	{
		get {  return  _dbwiId; }
		set
		{ 
			if( value != null && value.Length > 20)
				throw new ArgumentOutOfRangeException("Invalid value for DbwiId", value, value.ToString());
			
			_dbwiId = value; 
		}
	}
	
	protected String _dbrtId;
	public String DbrtId
	{
		get {  return  _dbrtId; }
		set
		{ 
			if( value != null && value.Length > 20)
				throw new ArgumentOutOfRangeException("Invalid value for DbrtId", value, value.ToString());
			
			_dbrtId = value; 
		}
	}
	
	protected  short _dbApplication;
	public short DbApplication
	{
		get { return _dbApplication; }
		set { _dbApplication = value; }
	}
	#endregion
	#region IComparable impl

	/// <summary>
	/// The sort key and direction are static, so setting them before one sort changes how every
	/// later SysLog sort behaves.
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
		// Null or any object that is not a SysLog throws InvalidCastException.
		if (obj is SysLog == false)
			throw new InvalidCastException("This object is not of type SysLog");

		Int32 returnValue;
		if (SortExpression != null)
			switch (SortExpression)
			{
				case "Id" : goto default;
				case "DbSesId" : 
					// When this value is null the result is -1 whatever the other value is; the
					// same holds for the other nullable string keys below.
					returnValue = DbSesId != null ? DbSesId.CompareTo((obj as SysLog).DbSesId) : -1; 
					break;
				case "DbLogType" : 
					returnValue = DbLogType.CompareTo((obj as SysLog).DbLogType);
					break;
				case "DbUserId" : 
					returnValue = DbUserId.CompareTo((obj as SysLog).DbUserId);
					break;
				case "DbLogTime" : 
					// With "DbLogTime" and Descending, the newest records come first.
					returnValue = DbLogTime.CompareTo((obj as SysLog).DbLogTime);
					break;
				case "DbUserName" : 
					returnValue = DbUserName != null ? DbUserName.CompareTo((obj as SysLog).DbUserName) : -1; 
					break;
				case "DbUserLogin" : 
					returnValue = DbUserLogin != null ? DbUserLogin.CompareTo((obj as SysLog).DbUserLogin) : -1; 
					break;
				case "DbComputer" : 
					returnValue = DbComputer != null ? DbComputer.CompareTo((obj as SysLog).DbComputer) : -1; 
					break;
				case "DbFuncName" : 
					returnValue = DbFuncName != null ? DbFuncName.CompareTo((obj as SysLog).DbFuncName) : -1; 
					break;
				case "DbOpDesc" : 
					returnValue = DbOpDesc != null ? DbOpDesc.CompareTo((obj as SysLog).DbOpDesc) : -1; 
					break;
				case "DbrcId" : 
					returnValue = DbrcId.CompareTo((obj as SysLog).DbrcId);
					break;
				case "DbwiId" : 
					returnValue = DbwiId.CompareTo((obj as SysLog).DbwiId);
					break;
				case "DbrtId" : 
					returnValue = DbrtId.CompareTo((obj as SysLog).DbrtId);
					break;
				case "DbApplication" : 
					returnValue = DbApplication.CompareTo((obj as SysLog).DbApplication);
					break;
				default : 
					// Id is a string, so the default sort is textual: "10" comes before "9".
					returnValue = Id.CompareTo((obj as SysLog).Id); 
					break;
			}
		else    returnValue = Id.CompareTo((obj as SysLog).Id);
				

		// Descending flips the sign, so 1 becomes -1 and 0 stays 0.
		if (SortDirection == SortDirection.Descending)
			returnValue *= -1;      //  Reverse the value to change the sort order
			return returnValue;
	}
	#endregion
	#endregion
}
}
