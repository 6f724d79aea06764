namespace DAL.Entity
{
    using System;
	using System.Web.UI.WebControls;

    
	/// <summary>
	/// Generated CSharp implementation of class : DomainMatch.
	/// </summary>
	public class DomainMatch:IComparable
	{
		#region Private Instance Variables
		
		protected int _id;		
		protected string _dbPattern;		
		protected DataDomain _dataDomain;
		#endregion

        #region Constructor

        /// <summary>
		/// Empty Constructor used by Persistence
		/// </summary>
		public DomainMatch() 
		{
            // Starts with an empty DataDomain, so DataDomain is not null after the persistence
            // constructor. The full constructor keeps whatever reference it is given, null
            // included.
            DataDomain dataDomain = new DataDomain();
            _dataDomain = dataDomain;
			
		}	//end of constructor
		
		/// <summary>
		/// Full Constructor 
		/// </summary>
		public DomainMatch(
				System.String  dbPattern , DataDomain  dataDomian )
		{
			// Assigns the field directly, so the 500-character limit is checked only when
			// DbPattern is set through the property.
			_dbPattern = dbPattern;
			_dataDomain = dataDomian;		
		}	//end of constructor
		#endregion
		
		
		#region Public Properties
		public int Id
		{
			get {return _id;}
			set {_id=value;}
		}
				
		public System.String DbPattern
		{
			get {return _dbPattern;}
			set 
			{	
				// Null is accepted. A value over 500 characters throws and leaves the old value in
				// place.
				if( value != null && value.Length > 500)
					throw new ArgumentOutOfRangeException("Invalid value for DbPattern", value, value.ToString());
				
				_dbPattern = value;
			}
		}
				
		public DataDomain DataDomain
		{
			get {return _dataDomain;}
			set {_dataDomain=value;}
		}	
		
		/// <summary>
		/// Static, so the sort field and direction are shared by every DomainMatch and every sort
		/// in the process.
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
			if ( !(obj is DomainMatch))
				throw new InvalidCastException("This object is not of type DomainMatch"); 
								
			int result;
			// Any name other than "DbPattern" sorts by Id.
			switch(SortExpression)
			{
				case "Id":
					result = this.Id.CompareTo(((DomainMatch)obj).Id);
					break;
				case "DbPattern":
					result = String.Compare(this.DbPattern, ((DomainMatch)obj).DbPattern);
					break;
				default : 
					result = this.Id.CompareTo(((DomainMatch)obj).Id);
					break;
			} //end switch 
			
			if(SortDirection == SortDirection.Descending)
				result *= -1; //invert 
			
			return result;
		}

		#endregion
	}	
}
