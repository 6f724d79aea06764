/*
 * Holds one RepTmp record as a serializable entity: a string key, a parent Report, two lists of
 * child objects, and columns of numbers, strings, dates and byte arrays. String properties enforce
 * maximum lengths in their setters by throwing ArgumentOutOfRangeException, while numeric, date
 * and byte-array properties accept any value. The full constructor writes straight to the fields,
 * so its strings skip those length checks and Id is left null. The static SortExpression and
 * SortDirection properties at the end drive CompareTo in RepTmp.Sorting.cs and apply to every
 * instance at once.
 */
using System;
using System.Collections;
using DAL;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
	[Serializable]
	public partial class RepTmp : IComparable
	{
		#region Private Members

		/// <summary>
		/// Key string, at most 20 characters through the Id setter; neither constructor sets it, so
		/// it stays null until assigned.
		/// </summary>
		protected String _id = null;
		/// <summary>
		/// Parent Report; the parameterless constructor fills it with a new Report, while the full
		/// constructor keeps whatever is passed, null included.
		/// </summary>
		protected Report _report = null;
		/// <summary>
		/// Held as a non-generic IList; the parameterless constructor stores a List&lt;RTSheet&gt;,
		/// but the setter accepts any IList.
		/// </summary>
		protected IList _rtSheets = null;
		protected IList _rules = null;
		protected Int32 _dbVerNo = 0;
		protected String _dbVerName = null;
		protected Int16 _dbState = 0;
		protected String _dbTempFileName = null;
		/// <summary>
		/// Byte-array columns are kept by reference: the getters and setters hand the same array in
		/// and out.
		/// </summary>
		protected Byte[] _dbTempFile = null;
		/// <summary>
		/// Has no initializer, so it is DateTime.MinValue until a constructor or the setter assigns
		/// it.
		/// </summary>
		protected DateTime _dbCreDate;
		/// <summary>
		/// Nullable, unlike _dbCreDate, so an unset start or end date is stored as null rather than
		/// as a default date.
		/// </summary>
		protected Nullable<DateTime> _dbStartDate = null;
		protected Nullable<DateTime> _dbEndDate = null;
		protected Int16 _dbSheetNum = 0;
		protected Int16 _dbifCheckOut = 0;
		protected String _dbCheckOutBy = null;
		protected String _dbFullName = null;
		protected Int16 _dbRcIndexType = 0;
		protected Byte[] _dbTempFile1 = null;
		protected Byte[] _dblayout = null;
		protected Byte[] _dbfs = null;
		protected Int16 _dbu1 = 0;
		protected Int16 _dbu2 = 0;
		protected Int16 _dbu3 = 0;
		protected Int16 _dbfillMode = 0;
		protected Int16 _dbfn = 0;
		protected Int16 _dbupg = 0;
		protected Int16 _dbifPopup = 0;
		protected Int16 _dbifUpdIndex = 0;
		protected Int16 _dbifLockByExp = 0;
		protected String _dblockExpText = null;
		protected String _dblockExp = null;
		protected Int16 _dblockByDate = 0;
		protected Int16 _dbenableSel = 0;
		protected String _dbrtPwd = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Leaves every scalar at its field default and creates empty child lists and a blank
		/// Report, so RTSheets, Rules and report are non-null right after construction.
		/// </summary>
		public RepTmp() 
		{
			List<RTSheet> _RTSheets = new List<RTSheet>();
			this._rtSheets = _RTSheets;
			List<Rule> _Rules = new List<Rule>();
			this._rules = _Rules;
			Report _Report = new Report();
			this._report = _Report;

		}

		/// <summary>
		/// Takes one argument per field except Id, in field order. Values go straight into the
		/// fields, so no string length limit is checked here, and null lists or a null Report are
		/// kept as given.
		/// </summary>
		public RepTmp(Report report, IList RTSheets, IList Rules, Int32 dbVerNo, String dbVerName, Int16 dbState, String dbTempFileName, Byte[] dbTempFile, DateTime dbCreDate, Nullable<DateTime> dbStartDate, Nullable<DateTime> dbEndDate, Int16 dbSheetNum, Int16 dbifCheckOut, String dbCheckOutBy, String dbFullName, Int16 dbRcIndexType, Byte[] dbTempFile1, Byte[] dblayout, Byte[] dbfs, Int16 dbu1, Int16 dbu2, Int16 dbu3, Int16 dbfillMode, Int16 dbfn, Int16 dbupg, Int16 dbifPopup, Int16 dbifUpdIndex, Int16 dbifLockByExp, String dblockExpText, String dblockExp, Int16 dblockByDate, Int16 dbenableSel, String dbrtPwd)
		{
			this._report = report;			
			this._rtSheets = RTSheets;			
			this._rules = Rules;				
			this._dbVerNo = dbVerNo;				
			this._dbVerName = dbVerName;				
			this._dbState = dbState;				
			this._dbTempFileName = dbTempFileName;				
			this._dbTempFile = dbTempFile;				
			this._dbCreDate = dbCreDate;				
			this._dbStartDate = dbStartDate;				
			this._dbEndDate = dbEndDate;				
			this._dbSheetNum = dbSheetNum;				
			this._dbifCheckOut = dbifCheckOut;				
			this._dbCheckOutBy = dbCheckOutBy;				
			this._dbFullName = dbFullName;				
			this._dbRcIndexType = dbRcIndexType;				
			this._dbTempFile1 = dbTempFile1;				
			this._dblayout = dblayout;				
			this._dbfs = dbfs;				
			this._dbu1 = dbu1;				
			this._dbu2 = dbu2;				
			this._dbu3 = dbu3;				
			this._dbfillMode = dbfillMode;				
			this._dbfn = dbfn;				
			this._dbupg = dbupg;				
			this._dbifPopup = dbifPopup;				
			this._dbifUpdIndex = dbifUpdIndex;				
			this._dbifLockByExp = dbifLockByExp;				
			this._dblockExpText = dblockExpText;				
			this._dblockExp = dblockExp;				
			this._dblockByDate = dblockByDate;				
			this._dbenableSel = dbenableSel;				
			this._dbrtPwd = dbrtPwd;			
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Limited to 20 characters: a 21-character value throws ArgumentOutOfRangeException and
		/// the old Id stays; null is allowed.
		/// </summary>
		public virtual string Id
		{
			get { return _id; }
			set 
			{
				// The exception receives the "Invalid value for ..." text in its parameter-name
				// slot and the rejected value twice, as the actual value and as the message.
				if (value != null && value.Length > 20)
					throw new ArgumentOutOfRangeException("Invalid value for Id", value, value.ToString());
				_id = value;
			}

		}

		public virtual Report report
		{
			get { return _report; }
			set { _report = value; }
		}

		public virtual IList RTSheets
		{
			get { return _rtSheets; }
			set { _rtSheets = value; }
		}

		public virtual IList Rules
		{
			get { return _rules; }
			set { _rules = value; }
		}

		public virtual Int32 DbVerNo
		{
			get { return _dbVerNo; }
			set { _dbVerNo = value; }
		}

		/// <summary>
		/// Same check as Id, with a 50-character limit.
		/// </summary>
		public virtual string DbVerName
		{
			get { return _dbVerName; }
			set 
			{
				if (value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("Invalid value for DbVerName", value, value.ToString());
				_dbVerName = value;
			}

		}

		public virtual Int16 DbState
		{
			get { return _dbState; }
			set { _dbState = value; }
		}

		/// <summary>
		/// Same check, with a 256-character limit.
		/// </summary>
		public virtual string DbTempFileName
		{
			get { return _dbTempFileName; }
			set 
			{
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for DbTempFileName", value, value.ToString());
				_dbTempFileName = value;
			}

		}

		public virtual Byte[] DbTempFile
		{
			get { return _dbTempFile; }
			set { _dbTempFile = value; }
		}

		public virtual DateTime DbCreDate
		{
			get { return _dbCreDate; }
			set { _dbCreDate = value; }
		}

		public virtual Nullable<DateTime> DbStartDate
		{
			get { return _dbStartDate; }
			set { _dbStartDate = value; }
		}

		public virtual Nullable<DateTime> DbEndDate
		{
			get { return _dbEndDate; }
			set { _dbEndDate = value; }
		}

		public virtual Int16 DbSheetNum
		{
			get { return _dbSheetNum; }
			set { _dbSheetNum = value; }
		}

		public virtual Int16 DbifCheckOut
		{
			get { return _dbifCheckOut; }
			set { _dbifCheckOut = value; }
		}

		/// <summary>
		/// Same check, with a 20-character limit.
		/// </summary>
		public virtual string DbCheckOutBy
		{
			get { return _dbCheckOutBy; }
			set 
			{
				if (value != null && value.Length > 20)
					throw new ArgumentOutOfRangeException("Invalid value for DbCheckOutBy", value, value.ToString());
				_dbCheckOutBy = value;
			}

		}

		/// <summary>
		/// Same check, with a 200-character limit.
		/// </summary>
		public virtual string DbFullName
		{
			get { return _dbFullName; }
			set 
			{
				if (value != null && value.Length > 200)
					throw new ArgumentOutOfRangeException("Invalid value for DbFullName", value, value.ToString());
				_dbFullName = value;
			}

		}

		public virtual Int16 DbRcIndexType
		{
			get { return _dbRcIndexType; }
			set { _dbRcIndexType = value; }
		}

		public virtual Byte[] DbTempFile1
		{
			get { return _dbTempFile1; }
			set { _dbTempFile1 = value; }
		}

		public virtual Byte[] Dblayout
		{
			get { return _dblayout; }
			set { _dblayout = value; }
		}

		public virtual Byte[] Dbfs
		{
			get { return _dbfs; }
			set { _dbfs = value; }
		}

		public virtual Int16 Dbu1
		{
			get { return _dbu1; }
			set { _dbu1 = value; }
		}

		public virtual Int16 Dbu2
		{
			get { return _dbu2; }
			set { _dbu2 = value; }
		}

		public virtual Int16 Dbu3
		{
			get { return _dbu3; }
			set { _dbu3 = value; }
		}

		public virtual Int16 DbfillMode
		{
			get { return _dbfillMode; }
			set { _dbfillMode = value; }
		}

		public virtual Int16 Dbfn
		{
			get { return _dbfn; }
			set { _dbfn = value; }
		}

		public virtual Int16 Dbupg
		{
			get { return _dbupg; }
			set { _dbupg = value; }
		}

		public virtual Int16 DbifPopup
		{
			get { return _dbifPopup; }
			set { _dbifPopup = value; }
		}

		public virtual Int16 DbifUpdIndex
		{
			get { return _dbifUpdIndex; }
			set { _dbifUpdIndex = value; }
		}

		public virtual Int16 DbifLockByExp
		{
			get { return _dbifLockByExp; }
			set { _dbifLockByExp = value; }
		}

		/// <summary>
		/// This and DblockExp both allow up to 2000 characters.
		/// </summary>
		public virtual string DblockExpText
		{
			get { return _dblockExpText; }
			set 
			{
				if (value != null && value.Length > 2000)
					throw new ArgumentOutOfRangeException("Invalid value for DblockExpText", value, value.ToString());
				_dblockExpText = value;
			}

		}

		public virtual string DblockExp
		{
			get { return _dblockExp; }
			set 
			{
				if (value != null && value.Length > 2000)
					throw new ArgumentOutOfRangeException("Invalid value for DblockExp", value, value.ToString());
				_dblockExp = value;
			}

		}

		public virtual Int16 DblockByDate
		{
			get { return _dblockByDate; }
			set { _dblockByDate = value; }
		}

		public virtual Int16 DbenableSel
		{
			get { return _dbenableSel; }
			set { _dbenableSel = value; }
		}

		/// <summary>
		/// Same check, with a 500-character limit.
		/// </summary>
		public virtual string DbrtPwd
		{
			get { return _dbrtPwd; }
			set 
			{
				if (value != null && value.Length > 500)
					throw new ArgumentOutOfRangeException("Invalid value for DbrtPwd", value, value.ToString());
				_dbrtPwd = value;
			}

		}

		#endregion

		#region Custom Paging, Sorting Related Properties

		/// <summary>
		/// Static, so one sort column applies to every RepTmp; the setter does no validation, and
		/// CompareTo falls back to Id for any name it does not match.
		/// </summary>
		public static String SortExpression 
        { 
               get { return _sortExpression; }
               set { _sortExpression = value; }
        }


        /// <summary>
        /// Static like SortExpression and typed with the WebForms SortDirection enum; Descending
        /// makes CompareTo negate its result.
        /// </summary>
        public static SortDirection SortDirection  
        { 
               get { return _sortDirection; } 
               set{ _sortDirection = value; } 
        } 

        #endregion
	}
}
