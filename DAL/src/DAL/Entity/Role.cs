/*
 * Describes a role with a name, a description, spec text and a built-in flag, linked many-to-many
 * to users and departments through untyped IList collections. The string setters cap lengths.
 * CompareTo sorts roles by whichever property the static SortExpression names. AddDepartment and
 * Romove change both ends of the role–department link together, so each side's list mirrors the
 * other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
    public  class Role: IComparable
    {
        protected int _id;
        protected IList _users;
        protected IList _department;
        protected string _dbroleName;
        protected string _dbroleDesc;
        protected string _dbroleSpec;
        protected short _dbbuiltIn;
        
        /// <summary>
        /// Gives both collections empty lists so that adding a user or department to a new role
        /// works at once; the other constructors leave unsupplied lists null, so for example
        /// Role(users) leaves Departments null.
        /// </summary>
        public Role() 
        {
            Users = new List<User>();
            _department = new List<Department>();
        }
        
        public Role(IList users) 
        {
            this._users = users;
        }

        /// <summary>
        /// Assigns fields directly, so the string lengths are not checked here as the setters check
        /// them.
        /// </summary>
        public Role(IList users, IList departments, string dbroleName, string dbroleDesc, string dbroleSpec, short dbbuiltIn)
        {
            this._users = users;
            this._department = departments;
            this._dbroleName = dbroleName;
            this._dbroleDesc = dbroleDesc;
            this._dbroleSpec = dbroleSpec;
            this._dbbuiltIn = dbbuiltIn;
        }

        public virtual int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual IList Users
        {
            get { return _users; }
            set { _users = value; }
        }

        public virtual IList Departments
        {
            get { return _department; }
            set { _department = value; }
        }

        public virtual string DbroleName
        {
            get { return _dbroleName; }
            set 
            {
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for DbroleName", value, value.ToString());
                
                _dbroleName = value; 
            }
        }

        public virtual string DbroleDesc
        {
            get { return _dbroleDesc; }
            set 
            {
                if (value != null && value.Length > 500)
                    throw new ArgumentOutOfRangeException("Invalid value for DbroleDesc", value, value.ToString());
                
                _dbroleDesc = value; 
            }
        }

        public virtual string DbroleSpec
        {
            get { return _dbroleSpec; }
            set 
            {
                // Math.Pow(2, 16) is 65536, so a spec of up to 65536 characters is accepted and
                // one of 65537 throws.
                if (value != null && value.Length > Math.Pow(2, 16))
                    throw new ArgumentOutOfRangeException("Invalid value for DbroleSpec", value, value.ToString());
                
                _dbroleSpec = value; 
            }
        }

        public virtual short DbbuiltIn
        {
            get { return _dbbuiltIn; }
            set { _dbbuiltIn = value; }
        }

        /// <summary>
        /// Static and shared by every Role comparison in the process; set it before sorting a list
        /// of roles.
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
            if (obj is Role)
            {
                int temp;
                switch (SortExpression)
                {
                    case "Id":
                        temp = Id.CompareTo(((Role)obj).Id);
                        break;
                    case "DbroleName":
                        temp = DbroleName.CompareTo(((Role)obj).DbroleName);
                        break;
                    case "DbroleDesc":
                        // A null value on this role gives -1 whatever the other role holds.
                        temp = DbroleDesc != null ? DbroleDesc.CompareTo(((Role)obj).DbroleDesc) : -1;
                        break;
                    case "DbroleSpec":
                        temp = DbroleSpec != null ? DbroleSpec.CompareTo(((Role)obj).DbroleSpec) : -1;
                        break;
                    case "DbbuiltIn":
                        temp = DbbuiltIn.CompareTo(((Role)obj).DbbuiltIn);
                        break;
                    default:
                        temp = Id.CompareTo(((Role)obj).Id);
                        break;
                }
                // Negates the result for descending order: ids 2 and 7 give -1 ascending and 1
                // descending.
                if (SortDirection == SortDirection.Descending)
                    temp *= -1;
                return temp;
            }
            else
                throw new InvalidCastException("This object is not of type Role");
        }

        #region many to many

        /// <summary>
        /// Adds the department to this role's Departments and this role to the department's Roles
        /// so the two sides agree. Both lists must be non-null, and nothing here checks whether the
        /// department is already present.
        /// </summary>
        public virtual void AddDepartment(Department dept)
        {
            Departments.Add(dept);
            dept.Roles.Add(this);
        }

        /// <summary>
        /// Undoes AddDepartment by removing the link from both sides in the same order.
        /// </summary>
        public virtual void Romove(Department dept)
        {
            Departments.Remove(dept);
            dept.Roles.Remove(this);
        }
        #endregion
    }
}
