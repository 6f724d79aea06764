/*
 * Report entity with a numeric Id, a list of templates, a typed list of RepACL entries, a
 * RptDirectory reference, and many scalar settings for numbering, fill cycle, fill restrictions,
 * print layout and protection. String setters enforce a maximum length and accept null; numeric
 * settings accept any value of their type. CompareTo sorts by whichever property the static
 * SortExpression names, in the order set by the static SortDirection. These two values are shared
 * by every Report and must be set before a sort runs.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Collections;

namespace DAL.Entity
{
    [Serializable]
    public class Report: IComparable
    {
        #region Fields

        /// <summary>
        /// Int Id, 0 until assigned; CompareTo also falls back to it for unknown sort expressions.
        /// </summary>
        protected int _id;
        /// <summary>
        /// Untyped list, filled with a List&lt;RepTmp&gt; by the default constructor, while
        /// _repAcls is a generic list of RepACL.
        /// </summary>
        protected IList _repTmps;
        protected IList<RepACL> _repAcls;
        protected int _dbCreater;
        protected string _dbRepNo;
        protected string _dbRepName;
        protected Int16 _dbRepType;
        protected int _dbCurVer;
        protected Int16 _dbRepCycle;
        protected Int16 _dbCycleType;
        protected string _dbfillBy;
        protected string _dbsendTo;
        protected string _dbkeywords;
        protected Int16 _dbmultiUpd;
        protected Int16 _dbsvF;
        protected Int16 _dbsvD;
        protected Int16 _dbwebEnable;
        protected string _dbUsersCanUpd;
        protected string _dbUsersName;
        protected Int16 _dbprintset;
        protected string _dbheader;
        protected string _dbfooter;
        protected Int16 _dbprintWay;
        protected decimal _dblSpace;
        protected decimal _dbrSpace;
        protected decimal _dbtSpace;
        protected decimal _dbbSpace;
        protected Int16 _dbifProtect;
        protected Int16 _dbQryOnly;
        /// <summary>
        /// Reference to a RptDirectory; null is allowed, and CompareTo then returns -1 when sorting
        /// by DbDirectory.
        /// </summary>
        protected RptDirectory _dbDirectory;
        /// <summary>
        /// These two settings are ints rather than the Int16 used by the other flags, and CompareTo
        /// reads them as fields rather than through properties.
        /// </summary>
        protected int _dbFillerCanModify;
        protected int _dbFillerCanDelete;

        #endregion
        #region Constructors

        /// <summary>
        /// Creates empty RepTmp and RepACL lists so a new report's collections are not null; Id
        /// stays 0 and every string null.
        /// </summary>
        public Report()
        {
            _repTmps = new List<RepTmp>();
            _repAcls = new List<RepACL>();
        }
        /// <summary>
        /// Takes every setting except Id and assigns the fields directly, so the length limits in
        /// the property setters are not checked here. Both lists are stored as given, and the last
        /// two int arguments feed DbFillerCanModify and DbFillerCanDelete.
        /// </summary>
        public Report(IList RepTmps, IList<RepACL> RepACLs, int dbCreater, string dbRepNo, string dbRepName, Int16 dbRepType, int dbCurVer, Int16 dbRepCycle, Int16 dbCycleType, string dbfillBy, string dbsendTo, string dbkeywords, Int16 dbmultiUpd, Int16 dbsvF, Int16 dbsvD, Int16 dbwebEnable, string dbUsersCanUpd, string dbUsersName, Int16 dbprintset, string dbheader, string dbfooter, Int16 dbprintWay, decimal dblSpace, decimal dbrSpace, decimal dbtSpace, decimal dbbSpace, Int16 dbifProtect, Int16 dbQryOnly, RptDirectory dbDirectory, int dbfillerCanModify, int dbfillerCanDelete)
        {
            _repTmps = RepTmps;
            _repAcls = RepACLs;
            _dbCreater = dbCreater;
            _dbRepNo = dbRepNo;
            _dbRepName = dbRepName;
            _dbRepType = dbRepType;
            _dbCurVer = dbCurVer;
            _dbRepCycle = dbRepCycle;
            _dbCycleType = dbCycleType;
            _dbfillBy = dbfillBy;
            _dbsendTo = dbsendTo;
            _dbkeywords = dbkeywords;
            _dbmultiUpd = dbmultiUpd;
            _dbsvF = dbsvF;
            _dbsvD = dbsvD;
            _dbwebEnable = dbwebEnable;
            _dbUsersCanUpd = dbUsersCanUpd;
            _dbUsersName = dbUsersName;
            _dbprintset = dbprintset;
            _dbheader = dbheader;
            _dbfooter = dbfooter;
            _dbprintWay = dbprintWay;
            _dblSpace = dblSpace;
            _dbrSpace = dbrSpace;
            _dbtSpace = dbtSpace;
            _dbbSpace = dbbSpace;
            _dbifProtect = dbifProtect;
            _dbQryOnly = dbQryOnly;
            _dbDirectory = dbDirectory;
            _dbFillerCanModify = dbfillerCanModify;
            _dbFillerCanDelete = dbfillerCanDelete;
        }
        #endregion

        #region Public Properties

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 报表对应样式
        /// </summary>
        public IList RepTmps
        {
            get { return _repTmps; }
            set { _repTmps = value; }
        }

        /// <summary>
        /// Typed as IList&lt;RepACL&gt;, so only RepACL items can be added, unlike the untyped
        /// RepTmps.
        /// </summary>
        public IList<RepACL> RepAcls
        {
            get { return _repAcls; }
            set { _repAcls = value; }
        }

        /// <summary>
        /// 报表设计者，0为超级用户
        /// </summary>
        public int DbCreater
        {
            get { return _dbCreater; }
            set { _dbCreater = value; }
        }

        /// <summary>
        /// 报表编号
        /// </summary>
        public string DbRepNo
        {
            get { return _dbRepNo; }
            set
            {
                // Null passes; a 51-character number throws ArgumentOutOfRangeException and the
                // old value is kept.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DbRepNo", value, value.ToString());

                _dbRepNo = value;
            }
        }

        /// <summary>
        /// 报表名称，作为菜单名称
        /// </summary>
        public string DbRepName
        {
            get { return _dbRepName; }
            set
            {
                // Limit is 100 characters: a 100-character name is stored, a 101-character one
                // throws.
                if (value != null && value.Length > 100)
                    throw new ArgumentOutOfRangeException("Invalid value for DbRepName", value, value.ToString());

                _dbRepName = value;
            }
        }

        /// <summary>
        /// 报表类型，1为计算机报表，2为在线调查，3为链接文件
        /// </summary>
        public Int16 DbRepType
        {
            // Any Int16 is stored; the 1/2/3 meanings in the summary are not checked by the
            // setter.
            get { return _dbRepType; }
            set { _dbRepType = value; }
        }

        /// <summary>
        /// 报表当前版本
        /// </summary>
        public int DbCurVer
        {
            get { return _dbCurVer; }
            set { _dbCurVer = value; }
        }

        /// <summary>
        /// 报表催报频率
        /// </summary>
        public Int16 DbRepCycle
        {
            // DbRepCycle and DbCycleType are stored separately, and neither setter checks the
            // range of the other.
            get { return _dbRepCycle; }
            set { _dbRepCycle = value; }
        }

        /// <summary>
        /// 催报频率类型，0为天，1为周，2为月
        /// </summary>
        public Int16 DbCycleType
        {
            get { return _dbCycleType; }
            set { _dbCycleType = value; }
        }

        /// <summary>
        /// 填报单位名称
        /// </summary>
        public string DbfillBy
        {
            get { return _dbfillBy; }
            set
            {
                // DbfillBy, DbsendTo, Dbkeywords, DbUsersCanUpd and DbUsersName all share this
                // 500-character limit.
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbfillBy", value, value.ToString());

                _dbfillBy = value;
            }
        }

        /// <summary>
        /// 接收单位名称
        /// </summary>
        public string DbsendTo
        {
            get { return _dbsendTo; }
            set
            {
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbsendTo", value, value.ToString());

                _dbsendTo = value;
            }
        }

        /// <summary>
        /// 分析关键字
        /// </summary>
        public string Dbkeywords
        {
            get { return _dbkeywords; }
            set
            {
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbkeywords", value, value.ToString());

                _dbkeywords = value;
            }
        }

        /// <summary>
        /// 是否允许调查多次填报 0为不允许 1为允许
        /// </summary>
        public Int16 DbmultiUpd
        {
            // The 0/1 flags from here through DbQryOnly are Int16 and accept any value; CompareTo
            // orders them numerically.
            get { return _dbmultiUpd; }
            set { _dbmultiUpd = value; }
        }

        /// <summary>
        /// 是否允许显示碎片
        /// </summary>
        public Int16 DbsvF
        {
            get { return _dbsvF; }
            set { _dbsvF = value; }
        }

        /// <summary>
        /// 是否允许显示动态数据 
        /// </summary>
        public Int16 DbsvD
        {
            get { return _dbsvD; }
            set { _dbsvD = value; }
        }

        /// <summary>
        /// 是否允许web保存 0为不允许 1为允许
        /// </summary>
        public Int16 DbwebEnable
        {
            get { return _dbwebEnable; }
            set { _dbwebEnable = value; }
        }

        /// <summary>
        /// 限定填报报表的　用户
        /// </summary>
        public string DbUsersCanUpd
        {
            get { return _dbUsersCanUpd; }
            set
            {
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbUsersCanUpd", value, value.ToString());

                _dbUsersCanUpd = value;
            }
        }

        /// <summary>
        /// 限定填报该报表的　名称
        /// </summary>
        public string DbUsersName
        {
            get { return _dbUsersName; }
            set
            {
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbUsersName", value, value.ToString());

                _dbUsersName = value;
            }
        }

        /// <summary>
        /// 是否预置打印模版
        /// </summary>
        public Int16 Dbprintset
        {
            get { return _dbprintset; }
            set { _dbprintset = value; }
        }

        /// <summary>
        /// 页眉
        /// </summary>
        public string Dbheader
        {
            get { return _dbheader; }
            set
            {
                // Header and footer each allow at most 100 characters, with null accepted.
                if (value != null && value.Length > 100)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbheader", value, value.ToString());

                _dbheader = value;
            }
        }

        /// <summary>
        /// 页脚
        /// </summary>
        public string Dbfooter
        {
            get { return _dbfooter; }
            set
            {
                if (value != null && value.Length > 100)
                    throw new ArgumentOutOfRangeException("Invalid value for Dbfooter", value, value.ToString());

                _dbfooter = value;
            }
        }

        /// <summary>
        /// 排列方式 0为顺序 1为逆序 
        /// </summary>
        public Int16 DbprintWay
        {
            get { return _dbprintWay; }
            set { _dbprintWay = value; }
        }

        /// <summary>
        /// 左间距
        /// </summary>
        public decimal DblSpace
        {
            // Margins are stored without range checks; CompareTo compares them as decimals, so 1.5
            // sorts before 2 ascending.
            get { return _dblSpace; }
            set { _dblSpace = value; }
        }

        /// <summary>
        /// 右间距
        /// </summary>
        public decimal DbrSpace
        {
            get { return _dbrSpace; }
            set { _dbrSpace = value; }
        }

        /// <summary>
        /// 上间距
        /// </summary>
        public decimal DbtSpace
        {
            get { return _dbtSpace; }
            set { _dbtSpace = value; }
        }

        /// <summary>
        /// 下间距
        /// </summary>
        public decimal DbbSpace
        {
            get { return _dbbSpace; }
            set { _dbbSpace = value; }
        }

        /// <summary>
        /// 是否支持二次核录
        /// </summary>
        public Int16 DbifProtect
        {
            get { return _dbifProtect; }
            set { _dbifProtect = value; }
        }

        /// <summary>
        /// 只许查询报表 
        /// </summary>
        public Int16 DbQryOnly
        {
            get { return _dbQryOnly; }
            set { _dbQryOnly = value; }
        }

        /// <summary>
        /// Setting this only stores the reference; it does not add the report to anything on the
        /// RptDirectory side.
        /// </summary>
        public RptDirectory DbDirectory
        {
            get { return _dbDirectory; }
            set { _dbDirectory = value; }
        }

        /// <summary>
        /// DbFillerCanModify and DbFillerCanDelete are plain ints with no checks on their range.
        /// </summary>
        public int DbFillerCanModify
        {
            get { return _dbFillerCanModify; }
            set { _dbFillerCanModify = value; }
        }
        public int DbFillerCanDelete
        {
            get { return _dbFillerCanDelete; }
            set { _dbFillerCanDelete = value; }
        }
        #endregion

        #region For Sorting

        /// <summary>
        /// Static, so one sort key serves every Report; it starts as Id.
        /// </summary>
        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;

        public static string SortExpression
        {
            get { return Report._sortExpression; }
            set { Report._sortExpression = value; }
        }

        public static SortDirection SortDirection
        {
            get { return Report._sortDirection; }
            set { Report._sortDirection = value; }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Switches on SortExpression to compare one property of this report with the same property
        /// of obj, then flips the sign when SortDirection is Descending. Example: by DbRepType, 1
        /// here against 3 in obj is negative ascending and positive descending. The match is
        /// case-sensitive, so "dbrepno" falls back to Id. A non-Report argument, null included,
        /// throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is Report))
                throw new InvalidCastException("This object is not of type Report");

            int result;
            switch (Report.SortExpression)
            {
                case "Id":
                    // Also reached through the default branch; ints compare numerically, so Id 5
                    // sorts before Id 12.
                    result = this.Id.CompareTo(((Report)obj).Id);
                    break;
                case "DbFillerCanModify":
                    // Reading obj's fields directly works because protected members are visible
                    // across instances of the same class.
                    result = _dbFillerCanModify.CompareTo(((Report)obj)._dbFillerCanModify);
                    break;
                case "DbFillerCanDelete":
                    result = _dbFillerCanDelete.CompareTo(((Report)obj)._dbFillerCanDelete);
                    break;
                case "DbCreater":
                    // Numeric keys use the type's own CompareTo, so a creator of 0 sorts before
                    // any positive creator in ascending order.
                    result = this.DbCreater.CompareTo(((Report)obj).DbCreater);
                    break;
                case "DbRepNo":
                    // String keys give -1 whenever this side is null, even if obj's value is null
                    // too; when only obj's value is null, String.CompareTo returns a positive
                    // number.
                    result = (this.DbRepNo != null) ? this.DbRepNo.CompareTo(((Report)obj).DbRepNo) : -1;
                    break;
                case "DbRepName":
                    result = (this.DbRepName != null) ? this.DbRepName.CompareTo(((Report)obj).DbRepName) : -1;
                    break;
                case "DbRepType":
                    result = this.DbRepType.CompareTo(((Report)obj).DbRepType);
                    break;
                case "DbCurVer":
                    // Versions compare as ints, so version 10 sorts after version 9.
                    result = this.DbCurVer.CompareTo(((Report)obj).DbCurVer);
                    break;
                case "DbRepCycle":
                    result = this.DbRepCycle.CompareTo(((Report)obj).DbRepCycle);
                    break;
                case "DbCycleType":
                    result = this.DbCycleType.CompareTo(((Report)obj).DbCycleType);
                    break;
                case "DbfillBy":
                    result = (this.DbfillBy != null) ? this.DbfillBy.CompareTo(((Report)obj).DbfillBy) : -1;
                    break;
                case "DbsendTo":
                    result = (this.DbsendTo != null) ? this.DbsendTo.CompareTo(((Report)obj).DbsendTo) : -1;
                    break;
                case "Dbkeywords":
                    result = (this.Dbkeywords != null) ? this.Dbkeywords.CompareTo(((Report)obj).Dbkeywords) : -1;
                    break;
                case "DbmultiUpd":
                    result = this.DbmultiUpd.CompareTo(((Report)obj).DbmultiUpd);
                    break;
                case "DbsvF":
                    result = this.DbsvF.CompareTo(((Report)obj).DbsvF);
                    break;
                case "DbsvD":
                    result = this.DbsvD.CompareTo(((Report)obj).DbsvD);
                    break;
                case "DbwebEnable":
                    result = this.DbwebEnable.CompareTo(((Report)obj).DbwebEnable);
                    break;
                case "DbUsersCanUpd":
                    result = (this.DbUsersCanUpd != null) ? this.DbUsersCanUpd.CompareTo(((Report)obj).DbUsersCanUpd) : -1;
                    break;
                case "DbUsersName":
                    result = (this.DbUsersName != null) ? this.DbUsersName.CompareTo(((Report)obj).DbUsersName) : -1;
                    break;
                case "Dbprintset":
                    result = this.Dbprintset.CompareTo(((Report)obj).Dbprintset);
                    break;
                case "Dbheader":
                    result = (this.Dbheader != null) ? this.Dbheader.CompareTo(((Report)obj).Dbheader) : -1;
                    break;
                case "Dbfooter":
                    result = (this.Dbfooter != null) ? this.Dbfooter.CompareTo(((Report)obj).Dbfooter) : -1;
                    break;
                case "DbprintWay":
                    result = this.DbprintWay.CompareTo(((Report)obj).DbprintWay);
                    break;
                case "DblSpace":
                    result = this.DblSpace.CompareTo(((Report)obj).DblSpace);
                    break;
                case "DbrSpace":
                    result = this.DbrSpace.CompareTo(((Report)obj).DbrSpace);
                    break;
                case "DbtSpace":
                    result = this.DbtSpace.CompareTo(((Report)obj).DbtSpace);
                    break;
                case "DbbSpace":
                    result = this.DbbSpace.CompareTo(((Report)obj).DbbSpace);
                    break;
                case "DbifProtect":
                    result = this.DbifProtect.CompareTo(((Report)obj).DbifProtect);
                    break;
                case "DbQryOnly":
                    result = this.DbQryOnly.CompareTo(((Report)obj).DbQryOnly);
                    break;
                case "DbDirectory":
                    // Delegates to RptDirectory's CompareTo, with -1 when this report has no
                    // directory.
                    result = (this.DbDirectory != null) ? this.DbDirectory.CompareTo(((Report)obj).DbDirectory) : -1;
                    break;
                default:
                    // RepTmps and RepAcls have no case, so naming them also sorts by Id.
                    goto case "Id";
            }

            // Negation keeps equal values at 0 and swaps the sign of every other result.
            if (Report.SortDirection == SortDirection.Descending)
                result = result * -1;

            return result;
        }

        #endregion
    }
}
