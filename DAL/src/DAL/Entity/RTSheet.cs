/*
 * Represents a sheet with identifiers, a name, a version number, raw sheet content as bytes, a
 * short Dbi value, the ints Dbr1, Dbc1, Dbrn and Dbcn, and a list of RTTS objects. The string
 * setters allow null and cap lengths at 20 or 256 characters. CompareTo orders two sheets by the
 * field named in the static SortExpression. It uses compareTo for the byte content and negates the
 * result when the static SortDirection is Descending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
    /// <summary>
    /// This object represents the properties and methods of a RTSheet.
    /// </summary>

    [Serializable()]
    public partial class RTSheet : System.IComparable
    {
        #region Declarations
        /// <summary>
        /// Fields start at 0 or null, so a sheet made by the parameterless constructor has null
        /// strings and null content until they are set.
        /// </summary>
        protected int _id = 0;
        protected string _dbRtId = null;
        protected string _dbSheetNo = null;
        protected string _dbSheetName = null;
        protected byte[] _dbsheetXml;
        protected IList _Rtts;

        protected int _dbverNo;
        protected Int16 _dbi;
        protected int _dbr1;
        protected int _dbc1;
        protected int _dbrn;
        protected int _dbcn;

        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;
        #endregion

        public RTSheet()
        {
            // RTTSS starts as an empty List of RTTS, so callers can add to it at once; the full
            // constructor stores whatever list it is given, including null.
            _Rtts = new List<RTTS>();
        }

        #region Constructors
        public RTSheet(string RtId, IList Rtts,
            string dbRtId, string dbSheetNo, string dbSheetName,
            byte[] dbsheetXml, int dbverNo, short dbi,
            int dbr1, int dbc1,int dbrn, int dbcn)
        {
            _dbRtId = RtId;
            _Rtts = Rtts;

            _dbRtId = dbRtId;
            _dbSheetNo = dbSheetNo;
            _dbSheetName = dbSheetName;
            _dbsheetXml = dbsheetXml;
            _dbverNo = dbverNo;
            _dbi = dbi;
            _dbr1 = dbr1;
            _dbc1 = dbc1;
            _dbrn = dbrn;
           _dbcn = dbcn;
        }

        #endregion

        #region Public Properties

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public IList RTTSS
        {
            get { return _Rtts; }
            set { _Rtts = value; }
        }

        /// <summary>
        /// RtId reads and writes the same field as DbRtId but without the 20-character check.
        /// </summary>
        public string RtId
        {
            get { return _dbRtId; }
            set { _dbRtId = value; }
        }


        public string DbRtId
        {
            get { return _dbRtId; }
            set
            {
                // Null is allowed; a value of 21 characters or more throws and leaves the field
                // unchanged.
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for DbRtId", value, value.ToString());
                _dbRtId = value;
            }
        }


        public string DbSheetNo
        {
            get { return _dbSheetNo; }
            set
            {
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for DbSheetNo", value, value.ToString());
                _dbSheetNo = value;
            }
        }


        public string DbSheetName
        {
            get { return _dbSheetName; }
            set
            {
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException("Invalid value for DbSheetName", value, value.ToString());
                _dbSheetName = value;
            }
        }


        /// <summary>
        /// Any byte array or null is accepted, with no length limit.
        /// </summary>
        public byte[] DbsheetXml
        {
            get { return _dbsheetXml; }
            set
            {
                _dbsheetXml = value;
            }
        }


        public int DbverNo
        {
            get { return _dbverNo; }
            set { _dbverNo = value; }
        }


        public Int16 Dbi
        {
            get { return _dbi; }
            set { _dbi = value; }
        }


        public int Dbr1
        {
            get { return _dbr1; }
            set { _dbr1 = value; }
        }


        public int Dbc1
        {
            get { return _dbc1; }
            set { _dbc1 = value; }
        }


        public int Dbrn
        {
            get { return _dbrn; }
            set { _dbrn = value; }
        }


        public int Dbcn
        {
            get { return _dbcn; }
            set { _dbcn = value; }
        }


        public static string SortExpression
        {
            get { return _sortExpression; }
            set { _sortExpression = value; }
        }


        public static SortDirection SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Compares the arrays byte by byte, then by length; equal arrays give 0. For example,
        /// {1,2} against {1,2} gives 0, and {1,2} against {1,3} gives -1.
        /// </summary>
        public int compareTo(byte[] obj, byte[] pro)
        {
            // n is the shorter length, so the loop never indexes past either array; both arrays
            // must be non-null.
            int n = Math.Min(obj.Length, pro.Length);
            for(int i=0;i<n;i++){
                if(obj[i]!=pro[i])
                    return obj[i].CompareTo(pro[i]);
            }
            // When the first n bytes are all equal, the shorter array sorts first: {1,2} against
            // {1,2,0} gives -1.
            return obj.Length.CompareTo(pro.Length);
        }

        public int CompareTo(object obj)
        {
            // The static SortExpression is read once into prop, so every case sees the same value
            // for this comparison.
            string prop = SortExpression;

            if (!(obj is RTSheet))
                throw new System.InvalidCastException("This object is not of type RTSheet");

            int result;
            switch (prop)
            {
                case "Id":
                    result = Id.CompareTo(((RTSheet)obj).Id);
                    break;
				case "DbRtId":
                    // DbRtId and DbSheetNo use String.CompareTo, which orders by the current
                    // culture's rules.
                    result = DbRtId.CompareTo(((RTSheet)obj).DbRtId);
                    break;
				case "DbSheetNo":
                    result = DbSheetNo.CompareTo(((RTSheet)obj).DbSheetNo);
                    break;
				case "DbSheetName":
					// A null DbSheetName on this side gives -1; a non-null name against a null one
					// gives 1.
					if (DbSheetName != null)
						result = DbSheetName.CompareTo(((RTSheet)obj).DbSheetName);
					else
						result = -1;
				    break;
				case "DbsheetXml":
                	// Null content on this side gives -1 and null on the other side gives 1;
                	// otherwise compareTo decides byte by byte.
                	if(DbsheetXml != null)
                		result=((RTSheet)obj).DbsheetXml != null ? this.compareTo(DbsheetXml, ((RTSheet)obj).DbsheetXml) : 1;
                	else
                		result=-1;
                   break;
				case "DbverNo":
                    result = DbverNo.CompareTo(((RTSheet)obj).DbverNo);
                    break;
				case "Dbi":
                    result = Dbi.CompareTo(((RTSheet)obj).Dbi);
                    break;
				case "Dbr1":
                    result = Dbr1.CompareTo(((RTSheet)obj).Dbr1);
                    break;
				case "Dbc1":
                    result = Dbc1.CompareTo(((RTSheet)obj).Dbc1);
                    break;
				case "Dbrn":
                    result = Dbrn.CompareTo(((RTSheet)obj).Dbrn);
                    break;
				case "Dbcn":
                    result = Dbcn.CompareTo(((RTSheet)obj).Dbcn);
                    break;
				case "DbisExplan":
                    result = DbisExplan.CompareTo(((RTSheet)obj).DbisExplan);
                    break;
				case "DbSIndex":
                    result = DbSIndex.CompareTo(((RTSheet)obj).DbSIndex);
                    break;
				 // Unknown or misspelled expressions, and RTTSS, sort by Id.
				 default:
                    result = Id.CompareTo(((RTSheet)obj).Id);
                    break;
            }
            // With Descending the sign is flipped: comparing Id 3 with Id 5 gives -1, and 1 is
            // returned.
            if (SortDirection == SortDirection.Descending)
                result *= -1;
            return result;
        }

        #endregion
    }
}
