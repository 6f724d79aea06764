/*
 * Holds one filled report instance: who filled it and when, the time-period fields it covers,
 * descriptive strings, Excel, HTML and layout payloads as byte arrays, version, lock and
 * open-state values, and a reference to a RepTmp. String setters enforce maximum lengths by
 * throwing ArgumentOutOfRangeException, and the other setters store any value. CompareTo selects
 * one field by the static SortExpression, compares it with the other instance's value, and negates
 * the result when the static SortDirection is Descending. Because both settings are static, every
 * RepCas sort in the process shares them, so set them immediately before sorting.
 */
namespace DAL.Entity {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Web.UI.WebControls;

    /// <summary>
    ///
    /// </summary>
    public class RepCas : IComparable
    {
        /// <summary>
        /// Creates a new RepTmp, so repTmp starts non-null. Id is not assigned and stays null until
        /// set.
        /// </summary>
        public RepCas()
        {
            RepTmp _repTmp2 = new RepTmp();
            _repTmp = _repTmp2;
        }

        /// <summary>
        /// Calls the object base constructor, not the parameterless constructor above, so no RepTmp
        /// is created and repTmp stays null. Id also stays null. All values go straight into the
        /// fields, so none of the string length limits is checked on this path.
        /// </summary>
        public RepCas(string dbFillDept, int dbFillUser, DateTime dbfillDate, int dbtiYY, short dbtiHY, short dbtiQq, 
                      short dbtiMm, short dbtiHM, short dbtiTd, DateTime dbtiWw, short dbtiDd, short dbtiWs, 
                      DateTime dbstartTime, DateTime dbendTime, string dbtimeDesc, string dbrcDesc, string dbxlsFileName, 
                      byte[] dbxlsFile, string dbhtmlFileName, byte[] dbhtmlFile, string dbRCIndex, 
                      string dbFillDeptName, string dbFillUserName, byte[] dblayout, short dbstate, int dbrepId, 
                      int dbverNo, int dblstFiller, string dblstFillerName, short dbbackUpdate, short dbopenState, 
                      int dbopenBy, string dbopenByName, short dblockState, short dblockInServer, DateTime dblstFillDate, 
                      int attachCount) : base()
        {
            _dbFillDept = dbFillDept;
            _dbFillUser = dbFillUser;
            _dbfillDate = dbfillDate;
            _dbtiYY = dbtiYY;
            _dbtiHY = dbtiHY;
            _dbtiQq = dbtiQq;
            _dbtiMm = dbtiMm;
            _dbtiHM = dbtiHM;
            _dbtiTd = dbtiTd;
            _dbtiWw = dbtiWw;
            _dbtiDd = dbtiDd;
            _dbtiWs = dbtiWs;
            _dbstartTime = dbstartTime;
            _dbendTime = dbendTime;
            _dbtimeDesc = dbtimeDesc;
            _dbrcDesc = dbrcDesc;
            _dbxlsFileName = dbxlsFileName;
            _dbxlsFile = dbxlsFile;
            _dbhtmlFileName = dbhtmlFileName;
            _dbhtmlFile = dbhtmlFile;
            _dbRCIndex = dbRCIndex;
            _dbFillDeptName = dbFillDeptName;
            _dbFillUserName = dbFillUserName;
            _dblayout = dblayout;
            _dbstate = dbstate;
            _dbrepId = dbrepId;
            _dbverNo = dbverNo;
            _dblstFiller = dblstFiller;
            _dblstFillerName = dblstFillerName;
            _dbbackUpdate = dbbackUpdate;
            _dbopenState = dbopenState;
            _dbopenBy = dbopenBy;
            _dbopenByName = dbopenByName;
            _dblockState = dblockState;
            _dblockInServer = dblockInServer;
            _dblstFillDate = dblstFillDate;
            _attachCount = attachCount;
        }

        /// <summary>
        /// "表中标识"
        /// </summary>
        public string Id
        {
            get { return _id; }
            set
            {
                // Null is accepted. A string of 20 characters is stored, and 21 characters throws
                // with the old Id kept.
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for Id", value, value.ToString());
                _id = value;
            }
        }

        /// <summary>
        /// "报表模板"
        /// </summary>
        public RepTmp repTmp
        {
            // Storing null here makes the "repTmp" sort case return -1 for this instance.
            get { return _repTmp; }
            set { _repTmp = value; }
        }

        /// <summary>
        /// "填表人单位"
        /// </summary>
        public string DbFillDept
        {
            get { return _dbFillDept; }
            set
            {
                // The limit is 50 characters. Null passes, and a 51-character string throws before
                // the field is touched.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DbFillDept", value, value.ToString());
                _dbFillDept = value;
            }
        }

        /// <summary>
        /// "填表人"
        /// </summary>
        public int DbFillUser
        {
            get { return _dbFillUser; }
            set { _dbFillUser = value; }
        }

        /// <summary>
        /// "填表日期"
        /// </summary>
        public DateTime DbfillDate
        {
            get { return _dbfillDate; }
            set { _dbfillDate = value; }
        }

        /// <summary>
        /// "年份"
        /// </summary>
        public int DbtiYY
        {
            get { return _dbtiYY; }
            set { _dbtiYY = value; }
        }

        /// <summary>
        /// "年度内的半年"
        /// </summary>
        public short DbtiHY
        {
            get { return _dbtiHY; }
            set { _dbtiHY = value; }
        }

        /// <summary>
        /// "年度内的季度"
        /// </summary>
        public short DbtiQq
        {
            get { return _dbtiQq; }
            set { _dbtiQq = value; }
        }

        /// <summary>
        /// "年度内的月份"
        /// </summary>
        public short DbtiMm
        {
            get { return _dbtiMm; }
            set { _dbtiMm = value; }
        }

        /// <summary>
        /// "年度内的半月"
        /// </summary>
        public short DbtiHM
        {
            get { return _dbtiHM; }
            set { _dbtiHM = value; }
        }

        /// <summary>
        /// "年度内的旬"
        /// </summary>
        public short DbtiTd
        {
            get { return _dbtiTd; }
            set { _dbtiTd = value; }
        }

        /// <summary>
        /// "年度内的周别"
        /// </summary>
        public DateTime DbtiWw
        {
            get { return _dbtiWw; }
            set { _dbtiWw = value; }
        }

        /// <summary>
        /// "年度内的日序"
        /// </summary>
        public short DbtiDd
        {
            get { return _dbtiDd; }
            set { _dbtiDd = value; }
        }

        /// <summary>
        /// "年度内的时序号，从0起。"
        /// </summary>
        public short DbtiWs
        {
            get { return _dbtiWs; }
            set { _dbtiWs = value; }
        }

        /// <summary>
        /// "开始时间"
        /// </summary>
        public DateTime DbstartTime
        {
            get { return _dbstartTime; }
            set { _dbstartTime = value; }
        }

        /// <summary>
        /// "结束时间"
        /// </summary>
        public DateTime DbendTime
        {
            get { return _dbendTime; }
            set { _dbendTime = value; }
        }

        /// <summary>
        /// "时间描述串"
        /// </summary>
        public string DbtimeDesc
        {
            get { return _dbtimeDesc; }
            set
            {
                // The time description may be up to 500 characters.
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbtimeDesc", value, value.ToString());
                _dbtimeDesc = value;
            }
        }

        /// <summary>
        /// "采样描述"
        /// </summary>
        public string DbrcDesc
        {
            get { return _dbrcDesc; }
            set
            {
                // The limit here is 2000 characters, the largest among the string fields.
                if (value != null && value.Length > 2000)
                    throw new ArgumentOutOfRangeException("Invalid value for DbrcDesc", value, value.ToString());
                _dbrcDesc = value;
            }
        }

        /// <summary>
        /// "Excel文件名"
        /// </summary>
        public string DbxlsFileName
        {
            get { return _dbxlsFileName; }
            set
            {
                // File names may be up to 256 characters, and null is accepted.
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException("Invalid value for DbxlsFileName", value, value.ToString());
                _dbxlsFileName = value;
            }
        }

        /// <summary>
        /// Excel文件
        /// </summary>
        public byte[] DbxlsFile
        {
            // The array is stored and returned by reference, so changing its elements through the
            // getter changes this entity's content.
            get { return _dbxlsFile; }
            set { _dbxlsFile = value; }
        }

        /// <summary>
        /// "Html文件名"
        /// </summary>
        public string DbhtmlFileName
        {
            get { return _dbhtmlFileName; }
            set
            {
                // Same 256-character limit as the Excel file name.
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException("Invalid value for DbhtmlFileName", value, value.ToString());
                _dbhtmlFileName = value;
            }
        }

        /// <summary>
        /// Html文件
        /// </summary>
        public byte[] DbhtmlFile
        {
            get { return _dbhtmlFile; }
            set { _dbhtmlFile = value; }
        }

        /// <summary>
        /// 采样对象名称字符串，这是用于简化采样对象查询处理的。
        /// </summary>
        public string DbRCIndex
        {
            get { return _dbRCIndex; }
            set
            {
                // The limit is 500 characters.
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbRCIndex", value, value.ToString());
                _dbRCIndex = value;
            }
        }

        /// <summary>
        /// "填表人单位"
        /// </summary>
        public string DbFillDeptName
        {
            get { return _dbFillDeptName; }
            set
            {
                // The limit is 50 characters.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DbFillDeptName", value, value.ToString());
                _dbFillDeptName = value;
            }
        }

        /// <summary>
        /// "填表人"
        /// </summary>
        public string DbFillUserName
        {
            get { return _dbFillUserName; }
            set
            {
                // The limit is 50 characters.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DbFillUserName", value, value.ToString());
                _dbFillUserName = value;
            }
        }

        /// <summary>
        /// "表格式样"
        /// </summary>
        public byte[] Dblayout
        {
            // Compared byte by byte when sorting on "Dblayout", and only when both instances hold
            // a non-null array.
            get { return _dblayout; }
            set { _dblayout = value; }
        }

        /// <summary>
        /// "状态：0-初始；1-已审核；-1-禁止修改"
        /// </summary>
        public short Dbstate
        {
            // Any short is accepted. The summary's 0, 1 and -1 meanings are not enforced by the
            // setter.
            get { return _dbstate; }
            set { _dbstate = value; }
        }

        /// <summary>
        /// "报表Id"
        /// </summary>
        public int DbrepId
        {
            get { return _dbrepId; }
            set { _dbrepId = value; }
        }

        /// <summary>
        /// 版本号，新建时为0，此后每修改一次+1
        /// </summary>
        public int DbverNo
        {
            // Nothing in this class increments the value. The setter stores whatever number it is
            // given.
            get { return _dbverNo; }
            set { _dbverNo = value; }
        }

        /// <summary>
        /// "最后修改人，保存用户Id"
        /// </summary>
        public int DblstFiller
        {
            get { return _dblstFiller; }
            set { _dblstFiller = value; }
        }

        /// <summary>
        /// "最后修改人的姓名"
        /// </summary>
        public string DblstFillerName
        {
            get { return _dblstFillerName; }
            set
            {
                // The limit is 50 characters.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DblstFillerName", value, value.ToString());
                _dblstFillerName = value;
            }
        }

        /// <summary>
        /// "对更新的备份标志"
        /// </summary>
        public short DbbackUpdate
        {
            get { return _dbbackUpdate; }
            set { _dbbackUpdate = value; }
        }

        /// <summary>
        /// "打开标志，0-未打开，1-已打开"
        /// </summary>
        public short DbopenState
        {
            get { return _dbopenState; }
            set { _dbopenState = value; }
        }

        /// <summary>
        /// "打开人用户Id"
        /// </summary>
        public int DbopenBy
        {
            get { return _dbopenBy; }
            set { _dbopenBy = value; }
        }

        /// <summary>
        /// "打开人的姓名"
        /// </summary>
        public string DbopenByName
        {
            get { return _dbopenByName; }
            set
            {
                // The limit is 50 characters.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DbopenByName", value, value.ToString());
                _dbopenByName = value;
            }
        }

        /// <summary>
        /// "锁状态"
        /// </summary>
        public short DblockState
        {
            get { return _dblockState; }
            set { _dblockState = value; }
        }

        /// <summary>
        /// "锁在服务器还是客户端？"
        /// </summary>
        public short DblockInServer
        {
            get { return _dblockInServer; }
            set { _dblockInServer = value; }
        }

        /// <summary>
        /// "最后修改日期时间"
        /// </summary>
        public DateTime DblstFillDate
        {
            get { return _dblstFillDate; }
            set { _dblstFillDate = value; }
        }

        /// <summary>
        /// 文件附件的数量之和，减少服务器关联查询。
        /// </summary>
        public int AttachCount
        {
            // A stored count, not computed here. It changes only when set.
            get { return _attachCount; }
            set { _attachCount = value; }
        }

        /// <summary>
        /// Sets the RepCas sort property using the internal SortExpression.
        /// </summary>
        public static string SortExpression
        {
            set
            {
                // Any string, including null, is accepted. The switch in CompareTo matches names
                // exactly and case-sensitively, and anything unmatched sorts by Id.
                _sortExpression = value;
            }
            get
            {
                return _sortExpression;
            }
        }

        /// <summary>
        /// Sets the RepCas sort Direction property and toggles sort direction.
        /// </summary>
        public static SortDirection SortDirection
        {
            // This is static and shared like SortExpression. Only Descending changes the result in
            // CompareTo.
            set
            {
                _sortDirection = value;
            }
            get
            {
                return _sortDirection;
            }
        }

        //*********************************************************************
        //
        // This method is used to compare two byte arrays
        //
        // This method will return an int describing if the arrays are identical
        //
        //*********************************************************************

        public int compareTo(byte[] obj, byte[] pro)
        {
            // 获取下 obj 和 pro 的长度。
            // Get the length of the obj and pro.
            if (obj.Length != pro.Length)
                return -1;
            // 开始一个一个的数值比较起来。
            // Compare of the value one by one.
            for (int i = 0; i < obj.Length; i++)
            {
                // Returns at the first differing byte. For {1,2} against {1,3}, the second index
                // differs and the result is -1, whichever array holds the larger byte.
                if (obj[i] != pro[i])
                    return -1;
            }
            // Reached only when both lengths match and every byte is equal, so {5,6} against {5,6}
            // gives 1. Neither outcome is 0, and both arrays must be non-null because Length is
            // read on each.
            return 1;
        }

        /// <summary>
        /// InterComparer sorts on SortExpression depending on type.
        /// </summary>
        public int CompareTo(object obj)
        {
            // A null argument fails the type test too, so it raises InvalidCastException.
            if (!(obj is RepCas))
                throw(new InvalidCastException("This object is not of type RepCas"));

            int result;
            // The key is read from the static setting at each call. Changing it in the middle of a
            // sort mixes two orderings in one pass.
            switch (SortExpression)
            {
            case "DbFillDept":
                // A null value on this side gives -1 without looking at the other value. A
                // non-null value against a null gives a positive result, because any string
                // compares greater than null. Non-null strings use culture-aware comparison, so
                // "a" against "b" is negative.
                result = DbFillDept!= null? DbFillDept.CompareTo(((RepCas)obj).DbFillDept) : -1;
                break;
            case "DbFillUser":
                result = DbFillUser.CompareTo(((RepCas)obj).DbFillUser);
                break;
            case "DbfillDate":
                // DateTime values compare by their ticks, so an earlier fill date gives a negative
                // result.
                result = DbfillDate.CompareTo(((RepCas)obj).DbfillDate);
                break;
            case "DbtiYY":
                result = DbtiYY.CompareTo(((RepCas)obj).DbtiYY);
                break;
            case "DbtiHY":
                result = DbtiHY.CompareTo(((RepCas)obj).DbtiHY);
                break;
            case "DbtiQq":
                result = DbtiQq.CompareTo(((RepCas)obj).DbtiQq);
                break;
            case "DbtiMm":
                result = DbtiMm.CompareTo(((RepCas)obj).DbtiMm);
                break;
            case "DbtiHM":
                result = DbtiHM.CompareTo(((RepCas)obj).DbtiHM);
                break;
            case "DbtiTd":
                result = DbtiTd.CompareTo(((RepCas)obj).DbtiTd);
                break;
            case "DbtiWw":
                result = DbtiWw.CompareTo(((RepCas)obj).DbtiWw);
                break;
            case "DbtiDd":
                result = DbtiDd.CompareTo(((RepCas)obj).DbtiDd);
                break;
            case "DbtiWs":
                result = DbtiWs.CompareTo(((RepCas)obj).DbtiWs);
                break;
            case "DbstartTime":
                result = DbstartTime.CompareTo(((RepCas)obj).DbstartTime);
                break;
            case "DbendTime":
                result = DbendTime.CompareTo(((RepCas)obj).DbendTime);
                break;
            case "DbtimeDesc":
                result = DbtimeDesc!= null? DbtimeDesc.CompareTo(((RepCas)obj).DbtimeDesc) : -1;
                break;
            case "DbrcDesc":
                result = DbrcDesc!= null? DbrcDesc.CompareTo(((RepCas)obj).DbrcDesc) : -1;
                break;
            case "DbxlsFileName":
                result = DbxlsFileName!= null? DbxlsFileName.CompareTo(((RepCas)obj).DbxlsFileName) : -1;
                break;
            case "DbxlsFile":
                // Both arrays must be non-null, or the case returns -1. Otherwise compareTo gives
                // 1 for identical content and -1 for any difference, so this key never reports two
                // instances as equal.
                result = DbxlsFile!= null && ((RepCas)obj).DbxlsFile != null? compareTo(((RepCas)obj).DbxlsFile,DbxlsFile) : -1;
                break;
            case "DbhtmlFileName":
                result = DbhtmlFileName!= null? DbhtmlFileName.CompareTo(((RepCas)obj).DbhtmlFileName) : -1;
                break;
            case "DbhtmlFile":
                result = DbhtmlFile!= null && ((RepCas)obj).DbhtmlFile != null? compareTo(((RepCas)obj).DbhtmlFile,DbhtmlFile) : -1;
                break;
            case "DbRCIndex":
                result = DbRCIndex!= null? DbRCIndex.CompareTo(((RepCas)obj).DbRCIndex) : -1;
                break;
            case "repTmp":
                // Delegates to RepTmp's own CompareTo. A null template on this side returns -1
                // before that call is made.
                result = repTmp != null? repTmp.CompareTo(((RepCas)obj).repTmp) : -1;
                break;
            case "DbFillDeptName":
                result = DbFillDeptName!= null? DbFillDeptName.CompareTo(((RepCas)obj).DbFillDeptName) : -1;
                break;
            case "DbFillUserName":
                result = DbFillUserName!= null? DbFillUserName.CompareTo(((RepCas)obj).DbFillUserName) : -1;
                break;
            case "Dblayout":
                // Follows the same rule as the file payloads: -1 unless both layouts exist, then 1
                // for identical bytes and -1 otherwise.
                result = Dblayout!= null && ((RepCas)obj).Dblayout != null? compareTo(((RepCas)obj).Dblayout,Dblayout) : -1;
                break;
            case "Dbstate":
                // Short values compare numerically. A state of -1 against 0 gives a negative
                // result, so -1 comes first in ascending order.
                result = Dbstate.CompareTo(((RepCas)obj).Dbstate);
                break;
            case "DbrepId":
                result = DbrepId.CompareTo(((RepCas)obj).DbrepId);
                break;
            case "DbverNo":
                result = DbverNo.CompareTo(((RepCas)obj).DbverNo);
                break;
            case "DblstFiller":
                result = DblstFiller.CompareTo(((RepCas)obj).DblstFiller);
                break;
            case "DblstFillerName":
                result = DblstFillerName!= null? DblstFillerName.CompareTo(((RepCas)obj).DblstFillerName) : -1;
                break;
            case "DbbackUpdate":
                result = DbbackUpdate.CompareTo(((RepCas)obj).DbbackUpdate);
                break;
            case "DbopenState":
                result = DbopenState.CompareTo(((RepCas)obj).DbopenState);
                break;
            case "DbopenBy":
                result = DbopenBy.CompareTo(((RepCas)obj).DbopenBy);
                break;
            case "DbopenByName":
                result = DbopenByName!= null? DbopenByName.CompareTo(((RepCas)obj).DbopenByName) : -1;
                break;
            case "DblockState":
                result = DblockState.CompareTo(((RepCas)obj).DblockState);
                break;
            case "DblockInServer":
                result = DblockInServer.CompareTo(((RepCas)obj).DblockInServer);
                break;
            case "DblstFillDate":
                result = DblstFillDate.CompareTo(((RepCas)obj).DblstFillDate);
                break;
            case "AttachCount":
                result = AttachCount.CompareTo(((RepCas)obj).AttachCount);
                break;
            case "Id":
            default:
                // This calls CompareTo on this instance's Id, so Id must be non-null for this case
                // and for any unmatched key. A null Id on the other instance gives a positive
                // result. For example, "A10" against "A9" is negative under string ordering.
                result = Id.CompareTo(((RepCas)obj).Id);
                break;
            }
            // A direction of Descending negates the field comparison, and any other direction
            // returns it unchanged. With the defaults, the comparer puts the earlier Id first.
            if (SortDirection == SortDirection.Descending)
                result *= -1;
            // After a Descending flip, a field comparison of -1 is returned as 1, and 0 stays 0.
            return result;
        }
	    
        #region " private fields "
        
        /// <summary>
        /// The fields are protected, so derived classes can write them directly and bypass the
        /// setter length checks, as the full constructor does.
        /// </summary>
        protected string _id;
        protected RepTmp _repTmp;
        protected string _dbFillDept;
        protected int _dbFillUser;
        protected DateTime _dbfillDate;
        protected int _dbtiYY;
        protected short _dbtiHY;
        protected short _dbtiQq;
        protected short _dbtiMm;
        protected short _dbtiHM;
        protected short _dbtiTd;
        protected DateTime _dbtiWw;
        protected short _dbtiDd;
        protected short _dbtiWs;
        protected DateTime _dbstartTime;
        protected DateTime _dbendTime;
        protected string _dbtimeDesc;
        protected string _dbrcDesc;
        protected string _dbxlsFileName;
        protected byte[] _dbxlsFile;
        protected string _dbhtmlFileName;
        protected byte[] _dbhtmlFile;
        protected string _dbRCIndex;
        protected string _dbRtId;
        protected string _dbFillDeptName;
        protected string _dbFillUserName;
        protected byte[] _dblayout;
        protected short _dbstate;
        protected int _dbrepId;
        protected int _dbverNo;
        protected int _dblstFiller;
        protected string _dblstFillerName;
        protected short _dbbackUpdate;
        protected short _dbopenState;
        protected int _dbopenBy;
        protected string _dbopenByName;
        protected short _dblockState;
        protected short _dblockInServer;
        protected DateTime _dblstFillDate;
        protected int _attachCount;
        protected IList _attachments;

        /// <summary>
        /// The sort starts as Id, Ascending. These are class-wide values, so any caller's change
        /// affects every later RepCas comparison.
        /// </summary>
        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;
        
        #endregion
        	
    }
}
