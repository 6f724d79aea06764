/*
 * An entity that carries several integer, short and string database fields and a list of RTFS
 * items. The string setters check lengths, and instances sort through IComparable by a property
 * named in static settings. SortExpression and SortDirection are shared by every RTTS, so one
 * caller's setting affects every later sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
    [Serializable]
    public class RTTS : IComparable
    {
        public RTTS()
        {
            // Starts with an empty list, so RTFSS is not null right after default construction.
            List<RTFS> d1 = new List<RTFS>();
            this._Rtfss = d1;
        }
        /// <summary>
        /// Fields are assigned directly here, so the 20-character checks on DbSheetNo and DbRtId do
        /// not run. Id is not among the parameters and stays 0.
        /// </summary>
        public RTTS(
        int dbDTId,
        IList Rtfss,
        string dbSheetNo,
        short dbOccurNo,
        short dbStyle,
        short dbextendable,
        string dbRtId,
        short dbextendable1,
        short dbifHidden,
        short dbnum,
        int dbRtSId)
        {
            _dbDTId = dbDTId;
            this._Rtfss = Rtfss;
            _dbSheetNo = dbSheetNo;
            _dbOccurNo = dbOccurNo;
            _dbStyle = dbStyle;
            _dbextendable = dbextendable;
            _dbRtId = dbRtId;
            _dbextendable1 = dbextendable1;
            _dbifHidden = dbifHidden;
            _dbnum = dbnum;
            _dbRtSId = dbRtSId;
        }

        /// <summary>
        /// DbRtSId
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        protected int _id;
        /// <summary>
        ///RTFSS
        /// </summary>
        public IList RTFSS
        {
            get { return this._Rtfss; }
            set { _Rtfss = value; }

        }
        /// <summary>
        /// DbDTId
        /// </summary>
        public int DbDTId
        {
            get { return _dbDTId; }
            set { _dbDTId = value; }
        }
        protected int _dbDTId;
        protected IList _Rtfss;

        /// <summary>
        /// DbSheetNo
        /// </summary>
        public string DbSheetNo
        {
            get { return _dbSheetNo; }
            set
            {
                // Null passes. A value of 21 or more characters throws ArgumentOutOfRangeException
                // and leaves the old value in place.
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for DbSheetNo", value, value.ToString());

                _dbSheetNo = value;
            }
        }
        protected string _dbSheetNo;

        /// <summary>
        /// DbOccurNo
        /// </summary>
        public short DbOccurNo
        {
            get { return _dbOccurNo; }
            set { _dbOccurNo = value; }
        }
        protected short _dbOccurNo;

        /// <summary>
        /// DbStyle
        /// </summary>
        public short DbStyle
        {
            get { return _dbStyle; }
            set { _dbStyle = value; }
        }
        protected short _dbStyle;

        /// <summary>
        /// Dbextendable
        /// </summary>
        public short Dbextendable
        {
            get { return _dbextendable; }
            set { _dbextendable = value; }
        }
        protected short _dbextendable;

        /// <summary>
        /// DbRtId
        /// </summary>
        public string DbRtId
        {
            get { return _dbRtId; }
            set
            {
                // Same 20-character limit as DbSheetNo.
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for DbRtId", value, value.ToString());

                _dbRtId = value;
            }
        }
        protected string _dbRtId;

        /// <summary>
        /// Dbextendable1
        /// </summary>
        public short Dbextendable1
        {
            get { return _dbextendable1; }
            set { _dbextendable1 = value; }
        }
        protected short _dbextendable1;

        /// <summary>
        /// DbifHidden
        /// </summary>
        public short DbifHidden
        {
            get { return _dbifHidden; }
            set { _dbifHidden = value; }
        }
        protected short _dbifHidden;

        /// <summary>
        /// Dbnum
        /// </summary>
        public short Dbnum
        {
            get { return _dbnum; }
            set { _dbnum = value; }
        }
        protected short _dbnum;

        /// <summary>
        /// DbRtSId
        /// </summary>
        public int DbRtSId
        {
            get { return _dbRtSId; }
            set { _dbRtSId = value; }
        }
        protected int _dbRtSId;
        /// <summary>
        /// Shared by every RTTS. A name with no matching case, such as DbRtSId, sorts by Id.
        /// </summary>
        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;
        public static string SortExpression
        {
            get { return _sortExpression; }
            set { _sortExpression = value; }
        }

        /// <summary>
        /// The direction of sorting for GWO collections
        /// </summary>
        public static SortDirection SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }


        /// <summary>
        /// Throws InvalidCastException for null or for an object of another type. Each case
        /// compares one property of this object with the same property of obj.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is RTTS))
                throw new System.InvalidCastException("This object is not of type RTTS");

            int cr;
            switch (SortExpression)
            {
                case "Id":
                    cr = this.Id.CompareTo(((RTTS)obj).Id);
                    break;
                case "DbDTId":
                    cr = this.DbDTId.CompareTo(((RTTS)obj).DbDTId);
                    break;
                case "DbSheetNo":
                    // The string cases call CompareTo on this object's value, which uses
                    // culture-sensitive ordering. A null value on this side throws
                    // NullReferenceException, while a null on obj's side sorts it first.
                    cr = this.DbSheetNo.CompareTo(((RTTS)obj).DbSheetNo);
                    break;
                case "DbOccurNo":
                    cr = this.DbOccurNo.CompareTo(((RTTS)obj).DbOccurNo);
                    break;
                case "DbStyle":
                    cr = this.DbStyle.CompareTo(((RTTS)obj).DbStyle);
                    break;
                case "Dbextendable":
                    cr = this.Dbextendable.CompareTo(((RTTS)obj).Dbextendable);
                    break;
                case "DbRtId":
                    cr = this.DbRtId.CompareTo(((RTTS)obj).DbRtId);
                    break;
                case "Dbextendable1":
                    cr = this.Dbextendable1.CompareTo(((RTTS)obj).Dbextendable1);
                    break;
                case "DbifHidden":
                    cr = this.DbifHidden.CompareTo(((RTTS)obj).DbifHidden);
                    break;
                case "Dbnum":
                    cr = this.Dbnum.CompareTo(((RTTS)obj).Dbnum);
                    break;
                default:
                    cr = this.Id.CompareTo(((RTTS)obj).Id);
                    break;
            }

            // Descending flips the sign: Dbnum values 1 and 4 give -1 ascending and 1 descending.
            if (SortDirection == SortDirection.Descending)
                cr *= -1;

            return cr;
        }

    }

}
