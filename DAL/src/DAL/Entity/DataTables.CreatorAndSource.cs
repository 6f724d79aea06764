/*
 * Extends the DataTables entity with a constructor that sets ten stored columns, and with
 * references to the creating User and the DataSource. The constructor does not set these two
 * references, so they stay null until they are assigned through Creuser and Datasr.
 */
using System;
using NHibernate;
using DAL.Util;

namespace DAL.Entity
{
	/// <summary>
	/// DataTables Entity
	/// </summary>
	public partial class DataTables
	{
        public DataTables(DateTime dbCreDate, string dbDTName, string dbrealName, string dbschem, string dbcatalog, string dbrefName, string dbrefNameBak, short dbifView, short dbifReadOnly, short dbifCanMap)
        {
            _dbCreDate = dbCreDate;
            _dbDTName = dbDTName;
            _dbrealName = dbrealName;
            _dbschem = dbschem;
            _dbcatalog = dbcatalog;
            _dbrefName = dbrefName;
            _dbrefNameBak = dbrefNameBak;
            _dbifView = dbifView;
            _dbifReadOnly = dbifReadOnly;
            _dbifCanMap = dbifCanMap;
        }


		#region Private Instance Variables
        protected User _creuser;
        protected DataSource _datasr;
        #endregion

		#region Public Properties

        public User Creuser
        {
            get { return _creuser; }
            set { _creuser = value; }
        }

        public DataSource Datasr
        {
            get { return _datasr; }
            set { _datasr = value; }
        }
        #endregion
	}
}
