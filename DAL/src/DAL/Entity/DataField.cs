/*
 * Holds one field's metadata record (its table, domain, name, number, type strings and flag
 * values) as a serializable object that lists can sort. The string setters reject values over a
 * fixed length. The full constructor assigns fields directly and skips those checks. Sorting runs
 * through CompareTo, which reads the static SortExpression and SortDirection, so whichever caller
 * sets them last decides the order of every DataField comparison in the process.
 */
using System;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
    [Serializable]
    public class DataField: IComparable
    {
        /// <summary>
        /// Neither constructor sets this, so it stays 0 until assigned through Id.
        /// </summary>
        protected int _id;
        protected DataTables _dataTable;
        protected DataDomain _dataDomain;
        protected string _dbFldName;
        protected short _dbFldNo;
        protected short _dbBaseType;
        protected string _dbFullName;
        protected string _dbInnerType;
        protected short _dbnotNull;
        protected string _dbrealName;
        protected int _dbidxId;
        protected short _dbifPk;

        public DataField()
        {
            // Both references start as fresh empty objects, so code that reads DataDomain or
            // DataTables on a new instance gets an object rather than null.
            DataDomain dataDomain = new DataDomain();
            _dataDomain = dataDomain;

            DataTables dataTable = new DataTables();
            _dataTable = dataTable;
        }

        /// <summary>
        /// Copies each argument straight into its field without the setters' length checks; for
        /// example, a 150-character dbFldName is accepted here but would throw if assigned through
        /// DbFldName.
        /// </summary>
        public DataField(DataTables dataTable, DataDomain dataDomain, string dbFldName, short dbFldNo, short dbBaseType, string dbFullName, string dbInnerType, short dbnotNull, string dbrealName, int dbidxId, short dbifPk)
        {
            this._dataTable = dataTable;
            this._dataDomain = dataDomain;
            this._dbFldName = dbFldName;
            this._dbFldNo = dbFldNo;
            this._dbBaseType = dbBaseType;
            this._dbFullName = dbFullName;
            this._dbInnerType = dbInnerType;
            this._dbnotNull = dbnotNull;
            this._dbrealName = dbrealName;
            this._dbidxId = dbidxId;
            this._dbifPk = dbifPk; 
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public DataTables DataTables
        {
            get { return _dataTable; }
            set { _dataTable = value; }
        }

        public DataDomain DataDomain
        {
            get { return _dataDomain; }
            set { _dataDomain = value; }
        }

        public string DbFldName
        {
            get { return _dbFldName; }
            set 
            {
                // Null is allowed and only a length over 100 throws: a 100-character name passes,
                // while a 101-character one raises ArgumentOutOfRangeException and leaves the
                // stored value unchanged.
                if (value != null && value.Length > 100)
                    throw new ArgumentOutOfRangeException("Invalid value for DbFldName", value, value.ToString());

                _dbFldName = value;
            }
        }

        public short DbFldNo
        {
            get { return _dbFldNo; }
            set { _dbFldNo = value; }
        }

        public short DbBaseType
        {
            get { return _dbBaseType; }
            set { _dbBaseType = value; }
        }

        public string DbFullName
        {
            get { return _dbFullName; }
            set 
            {
                if (value != null && value.Length > 200)
                    throw new ArgumentOutOfRangeException("Invalid value for DbFullName", value, value.ToString());
                
                _dbFullName = value; 
            }
        }

        public string DbInnerType
        {
            get { return _dbInnerType; }
            set 
            {
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for DbInnerType", value, value.ToString());
                
                _dbInnerType = value; 
            }
        }

        public short DbnotNull
        {
            get { return _dbnotNull; }
            set { _dbnotNull = value; }
        }

        public string DbrealName
        {
            get { return _dbrealName; }
            set 
            {
                if (value != null && value.Length > 200)
                    throw new ArgumentOutOfRangeException("Invalid value for DbrealName", value, value.ToString());
                
                _dbrealName = value; 
            }
        }

        public int DbidxId
        {
            get { return _dbidxId; }
            set { _dbidxId = value; }
        }

        public short DbifPk
        {
            get { return _dbifPk; }
            set { _dbifPk = value; }
        }

        /// <summary>
        /// Static, so one setting is shared by all DataField instances and all threads; it names
        /// the property to sort by and defaults to Id.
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

        public int CompareTo(object obj)
        {
            // Anything that is not a DataField, including null, throws InvalidCastException
            // instead of returning a comparison.
            if (obj is DataField)
            {
                int temp;
                // Each case compares this instance's property with the same property of obj; the
                // numeric cases use the built-in CompareTo, which gives a negative, zero or
                // positive result.
                switch (SortExpression)
                {
                    case "Id":
                        temp = Id.CompareTo(((DataField)obj).Id);
                        break;
                    case "DbFldName":
                        temp = DbFldName.CompareTo(((DataField)obj).DbFldName);
                        break;
                    case "DbFldNo":
                        temp = DbFldNo.CompareTo(((DataField)obj).DbFldNo);
                        break;
                    case "DbBaseType":
                        temp = DbBaseType.CompareTo(((DataField)obj).DbBaseType);
                        break;
                    case "DbFullName":
                        // When this instance's value is null the result is -1 whatever the other
                        // value holds, so in ascending order it goes first.
                        temp = DbFullName != null ? DbFullName.CompareTo(((DataField)obj).DbFullName) : -1;
                        break;
                    case "DbInnerType":
                        temp = DbInnerType != null ? DbInnerType.CompareTo(((DataField)obj).DbInnerType) : -1;
                        break;
                    case "DbnotNull":
                        temp = DbnotNull.CompareTo(((DataField)obj).DbnotNull);
                        break;
                    case "DbrealName":
                        temp = DbrealName != null ? DbrealName.CompareTo(((DataField)obj).DbrealName) : -1;
                        break;
                    case "DbidxId":
                        temp = DbidxId.CompareTo(((DataField)obj).DbidxId);
                        break;
                    case "DbifPk":
                        temp = DbifPk.CompareTo(((DataField)obj).DbifPk);
                        break;
                    // An expression that matches no case, such as a misspelled property name,
                    // sorts by Id.
                    default:
                        temp = Id.CompareTo(((DataField)obj).Id);
                        break;
                }
                // Descending order negates the ascending result: with SortExpression "DbFldNo", a
                // value of 3 against 5 gives -1, which Descending turns into 1, so the 3 sorts
                // after the 5.
                if (SortDirection == SortDirection.Descending)
                    temp *= -1;
                return temp;
            }
            else
                throw new InvalidCastException("This object is not of type DataField");
        }
    }
}
