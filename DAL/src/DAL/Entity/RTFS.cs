/*
 * Holds one configuration record as a serializable object that lists can sort. The record is made
 * of numeric ids, positions and flags, one FillStd and one IdRule value, and several
 * length-bounded strings. The string setters reject values longer than each column allows. The
 * long constructor assigns every field directly without those checks and leaves Id at 0. CompareTo
 * reads the static SortExpression and SortDirection, so the sort key set by one caller applies to
 * every RTFS comparison in the process until it is changed.
 */
using System;
using System.Web.UI.WebControls;
using DAL.Util;
using System.Reflection.Emit;
using NHibernate.Cfg;

namespace DAL.Entity
{
    [Serializable]
    public class RTFS: IComparable
    {

        /// <summary>
        /// Neither constructor assigns this; it stays 0 until set through Id.
        /// </summary>
        protected int _id;
        protected int _dbRttId;
        protected short _dbRtfNo;
        protected int _dbFldId;
        protected string _dbRtId;
        protected string _dbSheetNo;
        protected short _dbOccurNo;
        /// <summary>
        /// These two are stored as FillStd and IdRule values, and sorting on them relies on those
        /// types' own CompareTo.
        /// </summary>
        protected FillStd _dbFillStd;
        protected IdRule _dbIDRule;
        /// <summary>
        /// The four integers below are only stored and compared here; nothing in this class ties
        /// them to each other or checks their ranges.
        /// </summary>
        protected string _dbDataRng;
        protected int _dbRF;
        protected int _dbRT;
        protected int _dbCF;
        protected int _dbCT;
        protected short _dbisIndex;
        protected string _dbFullName;
        protected short _dbheadMark;
        protected string _dblinkRt;
        protected int _dblinkFld;
        protected short _dbnotNull;
        protected short _dbifHidden;
        protected short _dbnoClear;
        protected int _dbOrdType;
        protected string _dbtreeFilterSpec;
        protected string _dbtreeFilter;
        protected string _dbfilterDts;
        protected string _dbfilterParas;

        /// <summary>
        /// Leaves every string null and every number zero; the string cases in CompareTo handle
        /// those nulls without throwing.
        /// </summary>
        public RTFS() { }


        /// <summary>
        /// Takes every column except Id and copies each argument straight into its field, so a
        /// 30-character dbRtId or a 2000-character dbtreeFilter is stored here even though the
        /// matching property setter would throw.
        /// </summary>
        public RTFS(int dbRttId, short dbRtfNo, int dbFldId, string dbRtId, string dbSheetNo, short dbOccurNo, FillStd dbFillStd, IdRule dbIDRule, string dbDataRng, int dbRF, int dbRT, int dbCF, int dbCT, short dbisIndex, string dbFullName, short dbheadMark, string dblinkRt, int dblinkFld, short dbnotNull, short dbifHidden, short dbnoClear, int dbOrdType, string dbtreeFilterSpec, string dbtreeFilter, string dbfilterDts, string dbfilterParas) 
        {
            this._dbRttId = dbRttId;
            this._dbRtfNo = dbRtfNo;
            this._dbFldId = dbFldId;
            this._dbRtId = dbRtId;
            this._dbSheetNo = dbSheetNo;
            this._dbOccurNo = dbOccurNo;
            this._dbFillStd = dbFillStd;
            this._dbIDRule = dbIDRule;
            this._dbDataRng = dbDataRng;
            this._dbRF = dbRF;
            this._dbRT = dbRT;
            this._dbCF = dbCF;
            this._dbCT = dbCT;
            this._dbisIndex = dbisIndex;
            this._dbFullName = dbFullName;
            this._dbheadMark = dbheadMark;
            this._dblinkRt = dblinkRt;
            this._dblinkFld = dblinkFld;
            this._dbnotNull = dbnotNull;
            this._dbifHidden = dbifHidden;
            this._dbnoClear = dbnoClear;
            this._dbOrdType = dbOrdType;
            this._dbtreeFilterSpec = dbtreeFilterSpec;
            this._dbtreeFilter = dbtreeFilter;
            this._dbfilterDts = dbfilterDts;
            this._dbfilterParas = dbfilterParas;
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int DbRttId
        {
            get { return _dbRttId; }
            set { _dbRttId = value; }
        }

        public short DbRtfNo
        {
            get { return _dbRtfNo; }
            set { _dbRtfNo = value; }
        }

        public int DbFldId
        {
            get { return _dbFldId; }
            set { _dbFldId = value; }
        }

        public string DbRtId
        {
            get { return _dbRtId; }
            set
            {
                // Null is accepted, while a length of 21 or more throws
                // ArgumentOutOfRangeException and keeps the old value; DbSheetNo, DbDataRng and
                // DblinkRt use the same 20-character limit.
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

        public short DbOccurNo
        {
            get { return _dbOccurNo; }
            set { _dbOccurNo = value; }
        }

        public FillStd DbFillStd
        {
            get { return _dbFillStd; }
            set { _dbFillStd = value; }
        }

        public IdRule DbIDRule
        {
            get { return _dbIDRule; }
            set { _dbIDRule = value; }
        }

        public string DbDataRng
        {
            get { return _dbDataRng; }
            set 
            {
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for DbDataRng", value, value.ToString());
                
                _dbDataRng = value; 
            }
        }

        public int DbRF
        {
            get { return _dbRF; }
            set { _dbRF = value; }
        }

        public int DbRT
        {
            get { return _dbRT; }
            set { _dbRT = value; }
        }

        public int DbCF
        {
            get { return _dbCF; }
            set { _dbCF = value; }
        }

        public int DbCT
        {
            get { return _dbCT; }
            set { _dbCT = value; }
        }

        public short DbisIndex
        {
            get { return _dbisIndex; }
            set { _dbisIndex = value; }
        }

        public string DbFullName
        {
            get { return _dbFullName; }
            set 
            {
                // Allows up to 200 characters; the filter strings further down allow 1500 and 500.
                if (value != null && value.Length > 200)
                    throw new ArgumentOutOfRangeException("Invalid value for DbFullName", value, value.ToString());
                
                _dbFullName = value;
            }
        }

        /// <summary>
        /// This flag and the other short values below are stored exactly as given; no property
        /// restricts them to particular values.
        /// </summary>
        public short DbheadMark
        {
            get { return _dbheadMark; }
            set { _dbheadMark = value; }
        }

        public string DblinkRt
        {
            get { return _dblinkRt; }
            set 
            {
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for DblinkRt", value, value.ToString());
                
                _dblinkRt = value; 
            }
        }

        public int DblinkFld
        {
            get { return _dblinkFld; }
            set { _dblinkFld = value; }
        }

        public short DbnotNull
        {
            get { return _dbnotNull; }
            set { _dbnotNull = value; }
        }

        public short DbifHidden
        {
            get { return _dbifHidden; }
            set { _dbifHidden = value; }
        }

        public short DbnoClear
        {
            get { return _dbnoClear; }
            set { _dbnoClear = value; }
        }

        public int DbOrdType
        {
            get { return _dbOrdType; }
            set { _dbOrdType = value; }
        }

        public string DbtreeFilterSpec
        {
            get { return _dbtreeFilterSpec; }
            set 
            {
                // Up to 1500 characters are allowed and 1501 throws; DbtreeFilter shares this
                // limit, while DbfilterDts and DbfilterParas stop at 500.
                if (value != null && value.Length > 1500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbtreeFilterSpec", value, value.ToString());
                
                _dbtreeFilterSpec = value; 
            }
        }

        public string DbtreeFilter
        {
            get { return _dbtreeFilter; }
            set 
            {
                if (value != null && value.Length > 1500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbtreeFilter", value, value.ToString());
                
                _dbtreeFilter = value; 
            }
        }

        public string DbfilterDts
        {
            get { return _dbfilterDts; }
            set 
            {
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbfilterDts", value, value.ToString());
                
                _dbfilterDts = value; 
            }
        }

        public string DbfilterParas
        {
            get { return _dbfilterParas; }
            set 
            {
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbfilterParas", value, value.ToString());
                
                _dbfilterParas = value; 
            }
        }


        /// <summary>
        /// Static and shared by all RTFS instances, and separate from the same-named fields of the
        /// other entity classes; it defaults to sorting by Id in ascending order.
        /// </summary>
        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;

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

        /// <summary>
        /// Compares this record with obj on the single property named by SortExpression, then flips
        /// the sign for descending order; both static values are read on every call, so set them
        /// before sorting a list.
        /// </summary>
        public int CompareTo(object obj)
        {
            // A non-RTFS argument, including null, throws InvalidCastException.
            if (obj is RTFS)
            {
                int temp;
                // Changing SortExpression while a sort is in progress would make later comparisons
                // use a different key from earlier ones, which mixes two orders.
                switch (SortExpression)
                {
                    case "Id":
                        temp = Id.CompareTo(((RTFS)obj).Id);
                        break;
                    case "DbRtfNo":
                        temp = DbRtfNo.CompareTo(((RTFS)obj).DbRtfNo);
                        break;
                    case "DbFldId":
                        temp = DbFldId.CompareTo(((RTFS)obj).DbFldId);
                        break;
                    case "DbRtId":
                        // string.Compare treats null as smaller than any string and two nulls as
                        // equal, so these cases never throw on null; for example, a null DbRtId
                        // sorts before "A1" in ascending order.
                        temp = string.Compare(DbRtId, ((RTFS)obj).DbRtId);
                        break;
                    case "DbSheetNo":
                        temp = string.Compare(DbSheetNo, ((RTFS)obj).DbSheetNo);
                        break;
                    case "DbOccurNo":
                        temp = DbOccurNo.CompareTo(((RTFS)obj).DbOccurNo);
                        break;
                    case "DbFillStd":
                        // These cases use the CompareTo of FillStd and IdRule, so their order is
                        // whatever those types define.
                        temp = DbFillStd.CompareTo(((RTFS)obj).DbFillStd);
                        break;
                    case "DbIDRule":
                        temp = DbIDRule.CompareTo(((RTFS)obj).DbIDRule);
                        break;
                    case "DbDataRng":
                        temp = string.Compare(DbDataRng, ((RTFS)obj).DbDataRng);
                        break;
                    case "DbRF":
                        temp = DbRF.CompareTo(((RTFS)obj).DbRF);
                        break;
                    case "DbRT":
                        temp = DbRT.CompareTo(((RTFS)obj).DbRT);
                        break;
                    case "DbCF":
                        temp = DbCF.CompareTo(((RTFS)obj).DbCF);
                        break;
                    case "DbCT":
                        temp = DbCT.CompareTo(((RTFS)obj).DbCT);
                        break;
                    case "DbisIndex":
                        temp = DbisIndex.CompareTo(((RTFS)obj).DbisIndex);
                        break;
                    case "DbFullName":
                        temp = string.Compare(DbFullName, ((RTFS)obj).DbFullName);
                        break;
                    case "DbheadMark":
                        temp = DbheadMark.CompareTo(((RTFS)obj).DbheadMark);
                        break;
                    case "DblinkRt":
                        // These cases use a null check instead of string.Compare. A null on this
                        // side yields -1 whatever obj holds. A null on obj's side makes
                        // String.CompareTo return a positive value.
                        temp = DblinkRt != null ? DblinkRt.CompareTo(((RTFS)obj).DblinkRt) : -1;
                        break;
                    case "DblinkFld":
                        temp = DblinkFld.CompareTo(((RTFS)obj).DblinkFld);
                        break;
                    case "DbnotNull":
                        temp = DbnotNull.CompareTo(((RTFS)obj).DbnotNull);
                        break;
                    case "DbifHidden":
                        temp = DbifHidden.CompareTo(((RTFS)obj).DbifHidden);
                        break;
                    case "DbnoClear":
                        temp = DbnoClear.CompareTo(((RTFS)obj).DbnoClear);
                        break;
                    case "DbOrdType":
                        temp = DbOrdType.CompareTo(((RTFS)obj).DbOrdType);
                        break;
                    case "DbtreeFilterSpec":
                        temp = DbtreeFilterSpec != null ? DbtreeFilterSpec.CompareTo(((RTFS)obj).DbtreeFilterSpec) : -1;
                        break;
                    case "DbtreeFilter":
                        temp = DbtreeFilter != null ? DbtreeFilter.CompareTo(((RTFS)obj).DbtreeFilter) : -1;
                        break;
                    case "DbfilterDts":
                        temp = DbfilterDts != null ? DbfilterDts.CompareTo(((RTFS)obj).DbfilterDts) : -1;
                        break;
                    case "DbfilterParas":
                        temp = DbfilterParas != null ? DbfilterParas.CompareTo(((RTFS)obj).DbfilterParas) : -1;
                        break;
                    // Any other expression, including DbRttId, which has no case of its own, falls
                    // back to ordering by Id.
                    default:
                        temp = Id.CompareTo(((RTFS)obj).Id);
                        break;
                }

                // Descending is the ascending result negated: with SortExpression "DbRF", 4
                // against 9 gives -1, which becomes 1, so the 4 sorts after the 9.
                if (SortDirection == SortDirection.Descending)
                    temp *= -1;
                return temp;
            }
            else
                throw new InvalidCastException("This object is not of type RTFS");
        }

    }
}
