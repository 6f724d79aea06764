/*
 * Holds an Id plus seven configuration values: three ints and five strings. String setters reject
 * overlong values, and CompareTo orders instances by a key and direction held in two static
 * properties shared by every ExeConfig. Callers set SortExpression and SortDirection before
 * sorting a collection. Those settings then govern every comparison until they are changed again.
 * The empty constructor leaves all string fields null and all ints 0.
 */
namespace DAL.Entity
{
    using System;
    using System.Web.UI.WebControls;
    
	/// <summary>
	/// Generated CSharp implementation of class : ExeConfig.
	/// </summary>
	public class ExeConfig:IComparable
	{
		#region Private Instance Variables
		
		/// <summary>
		/// Neither constructor assigns this, so it stays 0 until the Id setter is called.
		/// </summary>
		protected int _id;		
		protected string _dbConfName;		
		protected int _dbConfOwner;		
		protected string _dbConfFile;		
		protected string _dbConfParas;		
		protected string _dbConfStartFolder;		
		protected int _dbConfVisiable;		
		protected string _dbMachineName;		
		#endregion
        #region Constructor

        /// <summary>
		/// Empty Constructor used by Persistence
		/// </summary>
		public ExeConfig() 
		{
		}	//end of constructor
		
		/// <summary>
		/// Full Constructor 
		/// </summary>
		public ExeConfig(
				System.String  dbConfName, System.Int32  dbConfOwner, System.String  dbConfFile, System.String  dbConfParas, System.String  dbConfStartFolder, System.Int32  dbConfVisiable, System.String  dbMachineName)
		{
			// The fields are assigned directly rather than through the properties, so the setters'
			// length limits are not applied to constructor arguments.
			_dbConfName = dbConfName;
			_dbConfOwner = dbConfOwner;
			_dbConfFile = dbConfFile;
			_dbConfParas = dbConfParas;
			_dbConfStartFolder = dbConfStartFolder;
			_dbConfVisiable = dbConfVisiable;
			_dbMachineName = dbMachineName;		
		}	//end of constructor
		#endregion
		
		
		#region Public Properties
		public int Id
		{
			get {return _id;}
			set {_id=value;}
		}
				
		public System.String DbConfName
		{
			get {return _dbConfName;}
			set 
			{	
				// Null is accepted; only a non-null string over the limit is rejected. For
				// example, a 51-character name throws ArgumentOutOfRangeException and the field
				// keeps its previous value.
				if( value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("Invalid value for DbConfName", value, value.ToString());
				
				_dbConfName = value;
			}
		}
				
		public System.Int32 DbConfOwner
		{
			get {return _dbConfOwner;}
			set {_dbConfOwner=value;}
		}
				
		public System.String DbConfFile
		{
			get {return _dbConfFile;}
			set 
			{	
				// DbConfFile, DbConfParas and DbConfStartFolder allow up to 200 characters, while
				// DbConfName and DbMachineName allow 50.
				if( value != null && value.Length > 200)
					throw new ArgumentOutOfRangeException("Invalid value for DbConfFile", value, value.ToString());
				
				_dbConfFile = value;
			}
		}
				
		public System.String DbConfParas
		{
			get {return _dbConfParas;}
			set 
			{	
				if( value != null && value.Length > 200)
					throw new ArgumentOutOfRangeException("Invalid value for DbConfParas", value, value.ToString());
				
				_dbConfParas = value;
			}
		}
				
		public System.String DbConfStartFolder
		{
			get {return _dbConfStartFolder;}
			set 
			{	
				if( value != null && value.Length > 200)
					throw new ArgumentOutOfRangeException("Invalid value for DbConfStartFolder", value, value.ToString());
				
				_dbConfStartFolder = value;
			}
		}
				
		public System.Int32 DbConfVisiable
		{
			get {return _dbConfVisiable;}
			set {_dbConfVisiable=value;}
		}
				
		public System.String DbMachineName
		{
			get {return _dbMachineName;}
			set 
			{	
				if( value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("Invalid value for DbMachineName", value, value.ToString());
				
				_dbMachineName = value;
			}
		}
		/// <summary>
		/// The key is matched by exact, case-sensitive text in CompareTo. "dbConfName" or any
		/// unknown name falls to the default branch and sorts by Id.
		/// </summary>
		protected static string _sortExpression = "Id";

		/// <summary>
		/// Sort Expression
		/// </summary>
		/// <value></value>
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
		protected static SortDirection _sortDirection = SortDirection.Ascending;

		/// <summary>
		/// Sort Direction
		/// </summary>
		/// <value></value>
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
		/// Total order comparison used for sorting
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(Object obj)
		{
			if ( !(obj is ExeConfig))
				throw new InvalidCastException("This object is not of type ExeConfig"); 
								
			// Every key compares this instance's value with the other's, and the sign of result
			// gives the ascending order before any inversion.
			int result;
			switch(SortExpression)
			{
				case "Id":
					result = this.Id.CompareTo(((ExeConfig)obj).Id);
					break;
				case "DbConfName":
					result = this.DbConfName.CompareTo(((ExeConfig)obj).DbConfName);
					break;
				case "DbConfOwner":
					result = this.DbConfOwner.CompareTo(((ExeConfig)obj).DbConfOwner);
					break;
				case "DbConfFile":
					result = this.DbConfFile.CompareTo(((ExeConfig)obj).DbConfFile);
					break;
				case "DbConfParas":
					// When this value is null the result is -1 whatever the other holds, so such
					// entries sort first ascending and, once inverted to 1, last descending.
					result = (this.DbConfParas != null) ? this.DbConfParas.CompareTo(((ExeConfig)obj).DbConfParas) : -1;
					break;
				case "DbConfStartFolder":
					result = (this.DbConfStartFolder != null) ? this.DbConfStartFolder.CompareTo(((ExeConfig)obj).DbConfStartFolder) : -1;
					break;
				case "DbConfVisiable":
					result = this.DbConfVisiable.CompareTo(((ExeConfig)obj).DbConfVisiable);
					break;
				case "DbMachineName":
					result = (this.DbMachineName != null) ? this.DbMachineName.CompareTo(((ExeConfig)obj).DbMachineName) : -1;
					break;
				default : 
					result = this.Id.CompareTo(((ExeConfig)obj).Id);
					break;
			} //end switch 
			
			// Inversion happens after the key comparison. Comparing Id 3 with Id 5 gives -1, which
			// becomes 1 under Descending, so 5 sorts before 3.
			if(SortDirection == SortDirection.Descending)
				result *= -1; //invert 
			
			return result;
		}

		#endregion
	}	
}
