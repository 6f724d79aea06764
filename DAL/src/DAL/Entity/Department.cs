/*
 * Department entity with a string code Id, name, parent-unit, path and full-name strings, two
 * Int16 flags, and untyped lists of users and roles. String setters reject values longer than
 * their limit and accept null. CompareTo reads the static SortExpression and SortDirection on
 * every call, so one setting applies to every Department in the process and must be chosen before
 * a list is sorted. AddRole and Romove change both sides of the department–role link together.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Collections;

namespace DAL.Entity
{
    [Serializable]
    public class Department: IComparable
    {
        #region Fields

        protected string _id;
        protected IList _users;
        protected IList _roles;
        protected string _dbDeptName;
        protected string _dbSuperDept;
        protected string _dbPath;
        protected string _dbFullName;
        protected Int16 _dbisOrg;
        protected Int16 _dbisOuter;
        protected int _forTest;
        #endregion
        #region Constructors

        /// <summary>
        /// Starts with empty List&lt;User&gt; and List&lt;Role&gt; so AddRole can append at once;
        /// Id and all strings stay null.
        /// </summary>
        public Department()
        {
            Users = new List<User>();
            Roles = new List<Role>();
        }
        /// <summary>
        /// Stores the given list references as they are and assigns fields directly, so the setter
        /// length checks are skipped; Id is not set here.
        /// </summary>
        public Department(IList users, IList roles, string dbDeptName, string dbSuperDept, string dbPath, string dbFullName, Int16 dbisOrg, Int16 dbisOuter)
        {
            _users = users;
            _roles = roles;
            _dbDeptName = dbDeptName;
            _dbSuperDept = dbSuperDept;
            _dbPath = dbPath;
            _dbFullName = dbFullName;
            _dbisOrg = dbisOrg;
            _dbisOuter = dbisOuter;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// 所属机构或工作组代码
        /// </summary>
        public virtual string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 角色
        /// </summary>
        public virtual IList Roles
        {
            get { return _roles; }
            set { _roles = value; }
        }

        /// <summary>
        /// 该部门下的用户
        /// </summary>
        public virtual IList Users
        {
            get { return _users; }
            set { _users = value; }
        }

        /// <summary>
        /// 机构或工作组名称
        /// </summary>
        public virtual string DbDeptName
        {
            get { return _dbDeptName; }
            set
            {
                // Null passes; a 51-character name throws ArgumentOutOfRangeException and the
                // previous value is kept.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DbDeptName", value, value.ToString());
                _dbDeptName = value;
            }
        }

        /// <summary>
        /// 上级单位
        /// </summary>
        public virtual string DbSuperDept
        {
            get { return _dbSuperDept; }
            set
            {
                if (value != null && value.Length > 20)
                    throw new ArgumentOutOfRangeException("Invalid value for DbSuperDept", value, value.ToString());
                _dbSuperDept = value;
            }
        }

        /// <summary>
        /// 机构全路径代码
        /// </summary>
        public virtual string DbPath
        {
            get { return _dbPath; }
            set
            {
                if (value != null && value.Length > 200)
                    throw new ArgumentOutOfRangeException("Invalid value for DbPath", value, value.ToString());
                _dbPath = value;
            }
        }

        /// <summary>
        /// 全名
        /// </summary>
        public virtual string DbFullName
        {
            get { return _dbFullName; }
            set
            {
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbFullName", value, value.ToString());
                _dbFullName = value;
            }
        }

        /// <summary>
        /// 是否机构
        /// </summary>
        public virtual Int16 DbisOrg
        {
            get { return _dbisOrg; }
            set { _dbisOrg = value; }
        }

        /// <summary>
        /// 是否下级单位
        /// </summary>
        public virtual Int16 DbisOuter
        {
            get { return _dbisOuter; }
            set { _dbisOuter = value; }
        }

        #endregion

        #region For Sorting

        /// <summary>
        /// Shared by all instances; a value matching none of the case labels in CompareTo sorts by
        /// Id.
        /// </summary>
        protected static string _sortExpression = "Id";
        protected static SortDirection _sortDirection = SortDirection.Ascending;

        public static string SortExpression
        {
            get { return Department._sortExpression; }
            set { Department._sortExpression = value; }
        }

        public static SortDirection SortDirection
        {
            get { return Department._sortDirection; }
            set { Department._sortDirection = value; }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares the property named by SortExpression, then negates the result for descending
        /// order. For string keys a null on this side gives -1, and a non-null string ranks above a
        /// null in obj. Example: by DbDeptName, "A" against "B" is negative ascending and positive
        /// descending. Any non-Department argument, null included, throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is Department))
                throw new InvalidCastException("This object is not of type Department");

            int result;
            switch (Department.SortExpression)
            {
                case "Id":
                    // Id is dereferenced here, so this department's Id must be set before sorting
                    // by Id or by an unknown expression.
                    result = this.Id.CompareTo(((Department)obj).Id);
                    break;
                case "DbDeptName":
                    result = (this.DbDeptName != null) ? this.DbDeptName.CompareTo(((Department)obj).DbDeptName) : -1;
                    break;
                case "DbSuperDept":
                    result = (this.DbSuperDept != null) ? this.DbSuperDept.CompareTo(((Department)obj).DbSuperDept) : -1;
                    break;
                case "DbPath":
                    result = (this.DbPath != null) ? this.DbPath.CompareTo(((Department)obj).DbPath) : -1;
                    break;
                case "DbFullName":
                    result = (this.DbFullName != null) ? this.DbFullName.CompareTo(((Department)obj).DbFullName) : -1;
                    break;
                case "DbisOrg":
                    result = this.DbisOrg.CompareTo(((Department)obj).DbisOrg);
                    break;
                case "DbisOuter":
                    result = this.DbisOuter.CompareTo(((Department)obj).DbisOuter);
                    break;
                default:
                    // Unknown expressions, including ones differing only in letter case, use the
                    // Id comparison.
                    goto case "Id";
            }

            if (Department.SortDirection == SortDirection.Descending)
                result = result * -1;

            return result;
        }

        #endregion
        /// <summary>
        /// Adds the role here and this department to role.Users so both collections hold the link;
        /// with List instances a second call adds duplicates.
        /// </summary>
        public virtual void AddRole(Role role)
        {
            this.Roles.Add(role);
            role.Users.Add(this);
        }
        /// <summary>
        /// Undoes AddRole on both sides; with List instances, removing a role that is absent leaves
        /// the lists unchanged.
        /// </summary>
        public virtual void Romove(Role role)
        {
            this.Roles.Remove(role);
            role.Users.Remove(this);
        }
    }
}
