/*
 * Extends the RTSheet entity with a constructor and properties for the owning DataTables object, a
 * short flag and a sheet index. Table_ exposes the referenced table object itself, so callers
 * reach the table directly instead of looking it up by id.
 */
using System;
using NHibernate;
using DAL.Util;
using DAL.Entity;
using DAL;

namespace DAL.Entity
{
	/// <summary>
	/// RTSheet Entity
	/// </summary>
	public partial class RTSheet
	{
        public RTSheet(DataTables dbTable, short dbisExplan, string dbSheetName, int dbSIndex)
        {
            _dbTable = dbTable;
            _dbisExplan = dbisExplan;
            _dbSheetName = dbSheetName;
            _dbSIndex = dbSIndex;
        }



		#region Private Instance Variables
        protected DataTables _dbTable;
        protected short _dbisExplan;
        protected int _dbSIndex;
		#endregion

		#region Public Properties
        /// <summary>
        /// Holds the DataTables object rather than a table id.
        /// </summary>
        public DataTables Table_
        {
            get { return _dbTable; }
            set { _dbTable = value; }
        }

        public short DbisExplan
        {
            get { return _dbisExplan; }
            set { _dbisExplan = value; }
        }

        public int DbSIndex
        {
            get { return _dbSIndex; }
            set { _dbSIndex = value; }
        }
        #endregion

	}
}
