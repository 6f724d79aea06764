/*
 * Holds one rule record as a serializable entity and lets rule instances be ordered through
 * IComparable. Its string setters reject text over fixed lengths, and its numeric properties store
 * any value. Sorting is driven by two static settings, a property name and a direction, shared by
 * every Rule. Callers set them before sorting a collection, and each CompareTo call reads them to
 * pick the field and the sign of the result. The full constructor writes fields directly, so only
 * the property setters apply the length limits.
 */
using System;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
    /// <summary>
    /// Serialization carries the instance fields only. The static sort settings below belong to the
    /// type, so they are not part of a serialized rule.
    /// </summary>
    [Serializable]
    public class Rule : IComparable
    {
        #region Declaration Section
        protected string _id;
        protected RepTmp _repTmp;
        protected string _dbRuleName;
        protected string _dbRuleDesc;
        protected string _dbRuleSpec;
        protected string _dbSDTs;
        protected string _dbJoinCond;
        protected string _dbFilterCond;
        protected string _dbRtId;
        protected string _dbFillManner;
        protected string _dbInputVars;
        protected short _dbAppOrder;
        protected string _dbop;
        protected int _dbUDtId;
        protected int _dbDtId;
        protected short _dbruleType;
        protected string _dbSelSql;
        protected int _dbtId;
        protected int _dbisDistinct;
        protected short _dbappHide;
        protected short _dbtopN;
        #endregion

        #region Public Properties

        public string Id
        {
            get { return _id; }
            set
            {
                // Null is accepted and stored, because the empty branch falls through to the
                // assignment. A non-null value longer than 20 characters throws before the field
                // changes, so the previous Id is kept.
                if (value == null)
                {
                }
                else if (value.Length > 20)
                {
                    // The exception passes the fixed text as its first argument and the rejected
                    // value as its second and third.
                    throw new ArgumentOutOfRangeException("Invalid value for Id", value, value.ToString());
                }
                _id = value;
            }
        }

        public string DbRtId
        {
            get { return _dbRtId; }
            set
            {
                // This has the same rule as Id: null passes, and a value over 20 characters
                // throws.
                if (value == null)
                {
                }
                else if (value.Length > 20)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DbRtId", value, value.ToString());
                }
                _dbRtId = value;
            }
        }

        public string DbRuleName
        {
            get { return _dbRuleName; }
            set
            {
                // The limit is 100, so a 100-character name is stored and a 101-character name
                // throws.
                if (value == null)
                {
                }
                else if (value.Length > 100)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DbRuleName", value, value.ToString());
                }
                _dbRuleName = value;
            }
        }

        public string DbRuleDesc
        {
            get { return _dbRuleDesc; }
            set
            {
                if (value == null)
                {
                }
                else
                {
                    // Math.Pow returns the double 65536 and the int length is widened to compare
                    // with it. Up to 65536 characters pass, and 65537 throws.
                    if (value.Length > Math.Pow(2, 16))
                        throw new ArgumentOutOfRangeException("Invalid value for DbRuleDesc", value, value.ToString());
                }
                _dbRuleDesc = value;
            }
        }

        public string DbRuleSpec
        {
            get { return _dbRuleSpec; }
            set
            {
                if (value == null)
                {
                }
                else
                {
                    // This has the same 65536-character ceiling as DbRuleDesc, and null is
                    // likewise stored unchecked.
                    if (value.Length > Math.Pow(2, 16))
                        throw new ArgumentOutOfRangeException("Invalid value for DbRuleSpec", value, value.ToString());
                }
                _dbRuleSpec = value;
            }
        }

        public string DbSDTs
        {
            get { return _dbSDTs; }
            set
            {
                // The limit is 500 characters, and null is stored without a check.
                if (value == null)
                {
                }
                else if (value.Length > 500)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DbSDTs", value, value.ToString());
                }
                _dbSDTs = value;
            }
        }

        public string DbJoinCond
        {
            get { return _dbJoinCond; }
            set
            {
                // The limit is 1000 characters, so 1000 passes and 1001 throws.
                if (value == null)
                {
                }
                else if (value.Length > 1000)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DbJoinCond", value, value.ToString());
                }
                _dbJoinCond = value;
            }
        }

        public string DbFilterCond
        {
            get { return _dbFilterCond; }
            set
            {
                // This has the same 1000-character limit as DbJoinCond.
                if (value == null)
                {
                }
                else if (value.Length > 1000)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DbFilterCond", value, value.ToString());
                }
                _dbFilterCond = value;
            }
        }

        public string DbFillManner
        {
            get { return _dbFillManner; }
            set
            {
                if (value == null)
                {
                }
                else
                {
                    // This has the same 65536-character ceiling as DbRuleDesc and DbRuleSpec.
                    if (value.Length > Math.Pow(2, 16))
                        throw new ArgumentOutOfRangeException("Invalid value for DbFillManner", value, value.ToString());
                }
                _dbFillManner = value;
            }
        }

        public string DbInputVars
        {
            get { return _dbInputVars; }
            set
            {
                // This has the same 500-character limit as DbSDTs.
                if (value == null)
                {
                }
                else if (value.Length > 500)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DbInputVars", value, value.ToString());
                }
                _dbInputVars = value;
            }
        }

        /// <summary>
        /// None of the numeric properties check ranges, so any short or int value is stored as
        /// given.
        /// </summary>
        public short DbAppOrder
        {
            get { return _dbAppOrder; }
            set { _dbAppOrder = value; }
        }

        public string Dbop
        {
            get { return _dbop; }
            set
            {
                // This has the same 20-character limit as Id.
                if (value == null)
                {
                }
                else if (value.Length > 20)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Dbop", value, value.ToString());
                }
                _dbop = value;
            }
        }

        public int DbUDtId
        {
            get { return _dbUDtId; }
            set { _dbUDtId = value; }
        }

        public int DbDtId
        {
            get { return _dbDtId; }
            set { _dbDtId = value; }
        }

        public short DbruleType
        {
            get { return _dbruleType; }
            set { _dbruleType = value; }
        }

        public string DbSelSql
        {
            get { return _dbSelSql; }
            set
            {
                if (value == null)
                {
                }
                else if (value.Length > 1)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DbSelSql", value, value.ToString());
                }
                _dbSelSql = value;
            }
        }

        public int DbtId
        {
            get { return _dbtId; }
            set { _dbtId = value; }
        }

        public int DbisDistinct
        {
            get { return _dbisDistinct; }
            set { _dbisDistinct = value; }
        }

        public short DbappHide
        {
            get { return _dbappHide; }
            set { _dbappHide = value; }
        }

        public short DbtopN
        {
            get { return _dbtopN; }
            set { _dbtopN = value; }
        }
        #endregion

        #region CTors
        /// <summary>
        /// Every field keeps its default: strings are null and numbers are 0.
        /// </summary>
        public Rule()
        {
        }

        /// <summary>
        /// This constructor assigns the backing fields directly rather than through the properties,
        /// so none of the setter length limits run here. Id is not a parameter, so it stays null
        /// until it is set through its property.
        /// </summary>
        public Rule(string dbRuleName, string dbRuleDesc, string dbRuleSpec, string dbSDTs, string dbJoinCond,
                    string dbFilterCond, string dbFillManner, string dbInputVars, short dbAppOrder, string dbRtId,
                    string dbop, int dbUDtId, int dbDtId, short dbruleType, string dbSelSql, int dbtId, int dbisDistinct,
                    short dbappHide, short dbtopN)
        {
            _dbRuleName = dbRuleName;
            _dbRuleDesc = dbRuleDesc;
            _dbRuleSpec = dbRuleSpec;
            _dbSDTs = dbSDTs;
            _dbJoinCond = dbJoinCond;
            _dbFilterCond = dbFilterCond;
            _dbFillManner = dbFillManner;
            _dbInputVars = dbInputVars;
            _dbAppOrder = dbAppOrder;
            _dbRtId = dbRtId;
            _dbop = dbop;
            _dbUDtId = dbUDtId;
            _dbDtId = dbDtId;
            _dbruleType = dbruleType;
            _dbSelSql = dbSelSql;
            _dbtId = dbtId;
            _dbisDistinct = dbisDistinct;
            _dbappHide = dbappHide;
            _dbtopN = dbtopN;
        }
        #endregion

        /// <summary>
        /// The value is static, so one sort field is shared by every Rule and every sort in the
        /// process. Set it before sorting, because CompareTo reads it on each call. The name must
        /// match a case label exactly, including letter case; otherwise the default branch compares
        /// by Id.
        /// </summary>
        public static string SortExpression
        {
            get { return _sortExpression; }
            set { _sortExpression = value; }
        }

        /// <summary>
        /// The enum comes from ASP.NET WebControls. Like SortExpression, it is shared by all
        /// instances and read on every comparison.
        /// </summary>
        public static SortDirection SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }

        /// <summary>
        /// By default, rules sort by Id in ascending order.
        /// </summary>
        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;

        #region IComparable Members


        /// <summary>
        /// Sort routines that rely on IComparable call this once per pair. It reads the static
        /// settings, compares one field of this rule with the same field of obj, and then flips the
        /// sign for descending order.
        /// </summary>
        public int CompareTo(object obj)
        {
            // A null obj also fails the is test, so it throws InvalidCastException instead of
            // being ordered.
            if (!(obj is Rule)) throw new InvalidCastException("This object is not of type Rule");
            int compareResult;

            switch (SortExpression)
            {
                case "Id":
                    // string.Compare accepts null on either side and orders null before any
                    // string. The default branch below calls Id.CompareTo instead.
                    compareResult = string.Compare(Id, ((Rule)obj).Id);
                    break;
                case "DbRuleName":
                    compareResult = DbRuleName.CompareTo(((Rule)obj).DbRuleName);
                    break;
                case "DbRuleDesc":
                    // When this rule's value is null, the result is -1 without looking at obj, so
                    // this rule sorts first in ascending order. When only obj's value is null,
                    // String.CompareTo returns a positive number and this rule sorts after it.
                    compareResult = DbRuleDesc != null ? DbRuleDesc.CompareTo(((Rule)obj).DbRuleDesc) : -1;
                    break;
                case "DbRuleSpec":
                    // This uses the same null handling as DbRuleDesc: a null on this side gives
                    // -1.
                    compareResult = DbRuleSpec != null ? DbRuleSpec.CompareTo(((Rule)obj).DbRuleSpec) : -1;
                    break;
                case "DbSDTs":
                    compareResult = DbSDTs != null ? DbSDTs.CompareTo(((Rule)obj).DbSDTs) : -1;
                    break;
                case "DbJoinCond":
                    compareResult = DbJoinCond != null ? DbJoinCond.CompareTo(((Rule)obj).DbJoinCond) : -1;
                    break;
                case "DbFilterCond":
                    compareResult = DbFilterCond != null ? DbFilterCond.CompareTo(((Rule)obj).DbFilterCond) : -1;
                    break;
                case "DbFillManner":
                    compareResult = DbFillManner != null ? DbFillManner.CompareTo(((Rule)obj).DbFillManner) : -1;
                    break;
                case "DbInputVars":
                    compareResult = DbInputVars != null ? DbInputVars.CompareTo(((Rule)obj).DbInputVars) : -1;
                    break;
                case "DbAppOrder":
                    // Numeric fields use their type's CompareTo. DbAppOrder 3 against 5 gives a
                    // negative result, so the rule with 3 sorts first when ascending.
                    compareResult = DbAppOrder.CompareTo(((Rule)obj).DbAppOrder);
                    break;
                case "Dbop":
                    compareResult = Dbop.CompareTo(((Rule)obj).Dbop);
                    break;
                case "DbUDtId":
                    {
                        // This compares the int values by sign, and it is braced only as a block;
                        // the behaviour matches the unbraced cases.
                        compareResult = DbUDtId.CompareTo(((Rule)obj).DbUDtId);
                        break;
                    }
                case "DbDtId":
                    {
                        compareResult = DbDtId.CompareTo(((Rule)obj).DbDtId);
                        break;
                    }
                case "DbruleType":
                    compareResult = DbruleType.CompareTo(((Rule)obj).DbruleType);
                    break;
                case "DbSelSql":
                    // This uses the same null handling as the other text fields: a null here gives
                    // -1.
                    compareResult = DbSelSql != null ? DbSelSql.CompareTo(((Rule)obj).DbSelSql) : -1;
                    break;
                case "DbtId":
                    {
                        compareResult = DbtId.CompareTo(((Rule)obj).DbtId);
                        break;
                    }
                case "DbisDistinct":
                    // DbisDistinct is compared as a plain int, so for example 0 sorts before 1
                    // when ascending.
                    compareResult = DbisDistinct.CompareTo(((Rule)obj).DbisDistinct);
                    break;
                case "DbappHide":
                    compareResult = DbappHide.CompareTo(((Rule)obj).DbappHide);
                    break;
                case "DbtopN":
                    compareResult = DbtopN.CompareTo(((Rule)obj).DbtopN);
                    break;
                default:
                    // This branch is reached for any SortExpression not listed above, including
                    // null, because a null switch value matches none of these string labels.
                    compareResult = Id.CompareTo(((Rule)obj).Id);
                    break;
            }

            // Negating after the switch applies descending order to every branch. With DbAppOrder
            // 3 against 5, the negative result becomes positive and the rule with 5 sorts first.
            if (SortDirection == SortDirection.Descending) compareResult *= -1;
            return compareResult;

        }

        #endregion
    }
}
