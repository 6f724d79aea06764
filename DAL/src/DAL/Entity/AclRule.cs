/*
 * Holds one access-control record as seven short settings plus an integer Id, and lets collections
 * of these records be sorted by any one of those columns. Sorting is driven by two static
 * properties, SortExpression and SortDirection, which CompareTo reads on every call. Because both
 * are shared by all instances, set them before starting a sort, and do not run sorts with
 * different settings at the same time.
 */
using System;
using System.Web.UI.WebControls;

namespace DAL.Entity
{
	public class AclRule : IComparable
	{
		#region 构造函数

		public AclRule() {}

		/// <summary>
		/// Sets every field except Id, which stays 0 until it is assigned through the Id property.
		/// </summary>
		public AclRule(short dbRWType, short dbRWDeptSet, short dbRWRoleSet, short dbDesignType, short dbDesignDeptSet, short dbDesignRoleSet, short dbexcludeAdmin)
		{
			_dbRWType = dbRWType;
			_dbRWDeptSet = dbRWDeptSet;
			_dbRWRoleSet = dbRWRoleSet;
			_dbDesignType = dbDesignType;
			_dbDesignDeptSet = dbDesignDeptSet;
			_dbDesignRoleSet = dbDesignRoleSet;
			_dbexcludeAdmin = dbexcludeAdmin;
		}

		#endregion

		#region 属性

		protected int _id;
		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		protected short _dbRWType;
		public short DbRWType
		{
			get
			{
				return _dbRWType;
			}
			set
			{
				_dbRWType = value;
			}
		}

		protected short _dbRWDeptSet;
		public short DbRWDeptSet
		{
			get
			{
				return _dbRWDeptSet;
			}
			set
			{
				_dbRWDeptSet = value;
			}
		}

		protected short _dbRWRoleSet;
		public short DbRWRoleSet
		{
			get
			{
				return _dbRWRoleSet;
			}
			set
			{
				_dbRWRoleSet = value;
			}
		}

		protected short _dbDesignType;
		public short DbDesignType
		{
			get
			{
				return _dbDesignType;
			}
			set
			{
				_dbDesignType = value;
			}
		}

		protected short _dbDesignDeptSet;
		public short DbDesignDeptSet
		{
			get
			{
				return _dbDesignDeptSet;
			}
			set
			{
				_dbDesignDeptSet = value;
			}
		}

		protected short _dbDesignRoleSet;
		public short DbDesignRoleSet
		{
			get
			{
				return _dbDesignRoleSet;
			}
			set
			{
				_dbDesignRoleSet = value;
			}
		}

		protected short _dbexcludeAdmin;
		public short DbexcludeAdmin
		{
			get
			{
				return _dbexcludeAdmin;
			}
			set
			{
				_dbexcludeAdmin = value;
			}
		}

		#endregion

		#region 为集合排序实现的功能

		/// <summary>
		/// 排序依据，传入列名。根据传入的列名按指定的SortDirection排序。
		/// </summary>
		protected static string _sortExpression = "Id";
		/// <summary>
		/// Must match one of the case labels in CompareTo exactly, including case; the default is
		/// "Id".
		/// </summary>
		public static string SortExpression
		{
			get { return AclRule._sortExpression; }
			set { AclRule._sortExpression = value; }
		}

		/// <summary>
		/// 排序方向。
		/// </summary>
		protected static System.Web.UI.WebControls.SortDirection _sortDirection
			= System.Web.UI.WebControls.SortDirection.Ascending;
		/// <summary>
		/// CompareTo reads this after comparing the column, and only Descending reverses the
		/// result.
		/// </summary>
		public static System.Web.UI.WebControls.SortDirection SortDirection
		{
			get { return AclRule._sortDirection; }
			set { AclRule._sortDirection = value; }
		}

		/// <summary>
		/// 比较排序
		/// </summary>
		public int CompareTo(object obj)
		{
			// A null argument fails this test too, so comparing with null throws here instead of
			// sorting null first.
			if (!(obj is AclRule))
				throw new InvalidCastException("This object is not of type AclRule");

			int result = 0;

			switch (SortExpression)
			{
				case "Id":
				// Sharing the Id branch means an unknown or misspelt sort expression still orders
				// by Id instead of failing.
				default:
					result = Id.CompareTo(((AclRule)obj).Id);
					break;
				case "DbRWType":
					result = DbRWType.CompareTo(((AclRule)obj).DbRWType);
					break;
				case "DbRWDeptSet":
					result = DbRWDeptSet.CompareTo(((AclRule)obj).DbRWDeptSet);
					break;
				case "DbRWRoleSet":
					result = DbRWRoleSet.CompareTo(((AclRule)obj).DbRWRoleSet);
					break;
				case "DbDesignType":
					result = DbDesignType.CompareTo(((AclRule)obj).DbDesignType);
					break;
				case "DbDesignDeptSet":
					result = DbDesignDeptSet.CompareTo(((AclRule)obj).DbDesignDeptSet);
					break;
				case "DbDesignRoleSet":
					result = DbDesignRoleSet.CompareTo(((AclRule)obj).DbDesignRoleSet);
					break;
				case "DbexcludeAdmin":
					result = DbexcludeAdmin.CompareTo(((AclRule)obj).DbexcludeAdmin);
					break;
			}

			// Negating flips only the sign, so the order is reversed while equal items stay equal;
			// for example, Ids 3 and 5 give a negative result ascending and a positive one
			// descending.
			if (SortDirection == SortDirection.Descending) result *= -1;

			return result;
		}

		#endregion
	}
}
