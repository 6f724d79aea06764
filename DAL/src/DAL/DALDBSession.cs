/*
 * Wraps one NHibernate ISession and an optional ITransaction, so callers can save, update, delete
 * and query entities through HQL or criteria, and can also run raw SQL over the session's own
 * ADO.NET connection. The session comes from MyNHibernateUtil at construction and again on
 * ReNewSession, and every instance method works on whichever session the field holds at that
 * moment. BeginTransaction stores a transaction in tran; Commit and Rollback act on it, and most
 * raw-SQL commands enlist in it when it is set. The entity query methods turn flushing off around
 * the query and restore the old mode after it. The SQL methods that take a database name switch
 * the shared connection to that database and switch it back afterward, some in a finally block and
 * some only after the command succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using NHibernate;
using DAL.Entity;
using DAL.Util;
namespace DAL
{
    [Serializable]
    public class DALDBSession
    {
        /// <summary>
        /// The session that every instance method uses. ReNewSession replaces it, and CloseSesssion
        /// hands it to MyNHibernateUtil.closeSession.
        /// </summary>
        private ISession session = null;
        /// <summary>
        /// Set by BeginTransaction and never reset to null in this class. While it is null, Commit
        /// and Rollback do nothing and raw-SQL commands run without being enlisted.
        /// </summary>
        private ITransaction tran = null;
        public DALDBSession()
        {
            // The session is opened as soon as an instance is created, so the first call never
            // finds session null.
            session = MyNHibernateUtil.getNewSession();
        }

        public void ReNewSession()
        {
            // Only the reference is replaced. The earlier session is not closed here, and tran
            // still refers to any transaction begun on that earlier session.
            session = MyNHibernateUtil.getNewSession();
        }
        public void Insert(object o)
        {
            // Save makes the object persistent in this session. Depending on the id generator, the
            // insert may not reach the database until the session flushes or the transaction
            // commits.
            session.Save(o);
        }

        public void Update(object o)
        {
            session.Update(o);
        }
        public void Flush()
        {
            session.Flush();
        }
        public void SaveOrUpdateCopy(object o)
        {
            // Merge copies the state of o onto the instance this session holds for the same
            // identifier, loading that instance if needed. o itself does not become attached to
            // the session.
            session.Merge(o);
        }

        public void Delete(object o)
        {
            session.Delete(o);
        }

        public void clear()
        {
            // Clear evicts every entity from the session, so changes that have not been flushed
            // yet are dropped rather than written.
            session.Clear();
        }
        public void saveOrUpdate(object o)
        {
            // SaveOrUpdate inserts a transient object and reattaches a detached one for update,
            // deciding by its identifier.
            session.SaveOrUpdate(o);
        }
        public void DeleteFromQuery(string strQuery)
        {
            // The delete runs in its own session transaction, separate from tran, and commits
            // right away. strQuery is HQL: the session loads the objects it selects and deletes
            // each of them.
            ITransaction tr = session.BeginTransaction();
            session.Delete(strQuery);
            tr.Commit();

        }
        /// <summary>
        /// </summary>
        /// <param name="t">entity type</param>
        /// <param name="id">idenitifier to retrieve</param>
        /// <returns></returns>
        public object Find(Type t, object id)
        {
            // Get returns null when no row has this id instead of throwing, so callers must check
            // the result.
            return session.Get(t, id);
        }
        /// <summary>
        /// 指定对查询的SQL的FlushMode，为了确定哪些查看未被提交
        /// </summary>
        /// <param name="strSQL">HQL</param>
        /// <returns></returns>
        public IList Query(string strSQL)
        {
            IQuery query = session.CreateQuery(strSQL);
            FlushMode fps = session.FlushMode;  //系统原来的模式
            // With flushing off for the List call, pending changes in this session are not written
            // before the select. The result therefore reflects the database without this session's
            // unflushed edits.
            session.FlushMode = NHibernate.FlushMode.Never; //do not flush
            IList data = query.List();
            session.FlushMode = fps;    //还到原值
            return data;
        }
        /// <summary>
        /// 指定对查询的SQL的FlushMode，为了确定哪些查看未被提交
        /// </summary>
        /// <param name="strSQL">HQL</param>
        /// <param name="bFlushMode">true:当reload数据库时，将会flush当前事务，使之反映到reload的数据库中；false：reload时，数据库基本与事务中保持一致</param>
        /// <returns></returns>
        public IList Query(string strSQL, bool bFlushMode)
        {
            // When false, the call is handed to the one-argument Query, which lists with flushing
            // set to Never.
            if (bFlushMode)
            {
                FlushMode fps = session.FlushMode;
                session.FlushMode = FlushMode.Commit;
                IQuery query = session.CreateQuery(strSQL);
                session.FlushMode = fps;
                IList data = query.List();
                return data;
            }
            else
                return this.Query(strSQL);
        }
        /// <summary>
        /// 指定对查询的SQL的FlushMode，为了确定哪些查看未被提交
        /// </summary>
        /// <param name="strSQL">HQL</param>
        /// <param name="iFirstResult">对了指定结果的开始记录，第一记录是０，而不是１</param>
        /// <param name="iMaxCount">返回记录的数量，如果不指定第一条记录或数量该函数将返回从第一条记录开始的所有记录</param>
        /// <returns></returns>
        public IList Query(string strSQL, int iFirstResult, int iMaxCount)
        {
            IQuery query = session.CreateQuery(strSQL);
            FlushMode fps = session.FlushMode;
            session.FlushMode = NHibernate.FlushMode.Never; //do not flush
            // Paging is pushed into the query. iFirstResult is zero-based, so 20 and 10 return the
            // 21st through 30th matching rows.
            query.SetFirstResult(iFirstResult);
            query.SetMaxResults(iMaxCount);
            IList data = query.List();
            session.FlushMode = fps;    //还到原值
            return data;
        }
        /// <summary>
        /// Counts the rows of oType that match every condition in ilExpression; all restrictions
        /// are combined with AND. A condition whose ObjectPropertyName equals oType.ToString(), the
        /// full type name, filters the root. Any other name is treated as an association path and
        /// gets a sub-criteria that is created once and then reused. Returns -1 when the projection
        /// yields no row. A null or empty list counts every row.
        /// </summary>
        public int QueryRowCount(Type oType, IList<structConditionExpression> ilExpression)
        {
            try
            {
                ICriteria criteria = session.CreateCriteria(oType);
                // Maps an association name to the sub-criteria already built for it. Two
                // conditions on the same association then share one join instead of each creating
                // its own.
                Hashtable htCriteria = new Hashtable();
                if (ilExpression != null && ilExpression.Count != 0)
                    foreach (structConditionExpression ex in ilExpression)
                    {
                        if (ex.ObjectPropertyName.Equals(oType.ToString()))//当前类对象
                            AddExpressiontoCriteria(criteria, ex);
                        else//子类，则先保存criteria,
                        {
                            ICriteria ctriCriteria = null;
                            ctriCriteria = getExistCriteria(ex.ObjectPropertyName, htCriteria);
                            if (ctriCriteria == null)//未创建,则需要创建Criteria
                            {
                                // Example: with root type name DAL.Entity.Job, a condition on
                                // Users whose parent is DAL.Entity.Job joins Users straight from
                                // the root. A parent named Role instead finds or creates the Role
                                // sub-criteria first and joins Users beneath it.
                                if (ex.ParentObjectPropertyName.Equals(oType.ToString()))
                                    ctriCriteria = criteria.CreateCriteria(ex.ObjectPropertyName);
                                else
                                {
                                    ICriteria tempCreateria = null;
                                    tempCreateria = getExistCriteria(ex.ParentObjectPropertyName, htCriteria);
                                    if (tempCreateria == null)
                                    {
                                        tempCreateria = criteria.CreateCriteria(ex.ParentObjectPropertyName);
                                        // The parent is registered as well, so a later condition
                                        // placed directly on that parent reuses this join.
                                        htCriteria.Add(ex.ParentObjectPropertyName, tempCreateria);
                                        ctriCriteria = tempCreateria.CreateCriteria(ex.ObjectPropertyName);
                                    }
                                    else
                                        ctriCriteria = tempCreateria.CreateCriteria(ex.ObjectPropertyName);
                                }
                                htCriteria.Add(ex.ObjectPropertyName, ctriCriteria);

                            }
                            if (ctriCriteria != null)
                                AddExpressiontoCriteria(ctriCriteria, ex);
                        }
                    }
                // The RowCount projection replaces the selected entities with a single count, so
                // List returns one element holding that count.
                criteria.SetProjection(NHibernate.Criterion.Projections.RowCount());
                FlushMode fps = session.FlushMode;
                session.FlushMode = NHibernate.FlushMode.Never; //do not flush
                IList data = criteria.List();
                session.FlushMode = fps;    //还到原值

                // The cast to int matches the type that the RowCount projection returns.
                if (data.Count != 0)
                    return (int)data[0];
                else
                    return -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Linear search of the keys with string Equals. A null table, an empty table or a missing
        /// name all return null, which tells the caller to create the criteria.
        /// </summary>
        private static ICriteria getExistCriteria(string strCriteriaName, Hashtable htPropertiesCriteria)
        {
            if (htPropertiesCriteria != null && htPropertiesCriteria.Count != 0)
            {
                foreach (String strName in htPropertiesCriteria.Keys)
                {
                    if (strName.Equals(strCriteriaName))
                        return (ICriteria)htPropertiesCriteria[strName];
                }
            }
            return null;
        }
        /// <summary>
        /// Turns one condition into an NHibernate restriction on the given criteria. Like uses
        /// MatchMode.Anywhere, so the value abc becomes LIKE '%abc%'. IN expects PropertyValue to
        /// be an ICollection; any other type turns into null through the as-cast. An Op not listed
        /// in the switch adds no restriction, so that condition has no effect.
        /// </summary>
        private static void AddExpressiontoCriteria(ICriteria oCriteria, structConditionExpression ex)
        {
            switch (ex.Op)
            {
                case enumConditionExpressionOp.Equal:
                    oCriteria.Add(NHibernate.Criterion.Expression.Eq(ex.PropertyName, ex.PropertyValue));
                    break;
                case enumConditionExpressionOp.Like:
                    oCriteria.Add(NHibernate.Criterion.Expression.Like(ex.PropertyName, ex.PropertyValue.ToString(), NHibernate.Criterion.MatchMode.Anywhere));
                    break;
                case enumConditionExpressionOp.LE:
                    oCriteria.Add(NHibernate.Criterion.Expression.Le(ex.PropertyName, ex.PropertyValue));
                    break;
                case enumConditionExpressionOp.GE:
                    oCriteria.Add(NHibernate.Criterion.Expression.Ge(ex.PropertyName, ex.PropertyValue));
                    break;
                case enumConditionExpressionOp.IN:
                    oCriteria.Add(NHibernate.Criterion.Expression.In(ex.PropertyName, ex.PropertyValue as System.Collections.ICollection));
                    break;
            }

        }
        #region Transaction


        public void BeginTransaction()
        {
            // Any transaction reference stored earlier is overwritten without being committed or
            // rolled back here.
            tran = session.BeginTransaction();
        }



        public void Commit()
        {
            if (tran != null)
                tran.Commit();
        }


        public void Rollback()
        {
            if (tran != null)
            {
                tran.Rollback();
                // Clearing after the rollback evicts entities whose changes the database no longer
                // has, so the session does not keep serving that stale state.
                session.Clear();
            }
        }


        #endregion
        public void CloseSesssion()
        {
            // The field is not replaced here. Calls made after this use whatever state
            // closeSession left the session in, until ReNewSession assigns a new one.
            MyNHibernateUtil.closeSession(session);
        }
        #region 实现物理表的操作
        /// <summary>
        /// Counts rows of a table in strDBName over the session's own connection. The connection
        /// must already be open. The database is switched for the call and switched back after a
        /// count or an unknown name.
        /// </summary>
        public int ExecuteQueryTableCountSQL(string strTableName, string strDBName)
        {
            int count = 0;
            if (this.session.Connection.State == ConnectionState.Open)
            {
                // Saved so the database can be restored afterward. ChangeDatabase switches the
                // whole connection, which NHibernate shares with these raw commands.
                string oldDbName = this.session.Connection.Database;

                if (!this.session.Connection.Database.Equals(strDBName))
                    this.session.Connection.ChangeDatabase(strDBName);
                IDbCommand nameCommand = this.session.Connection.CreateCommand();
                // Resolves the name to its schema-qualified, bracket-quoted form, so orders
                // becomes [dbo].[orders]. object_id yields NULL for an unknown name, which makes
                // the whole expression NULL.
                nameCommand.CommandText = "select quotename(object_schema_name(object_id(@name))) + '.' + quotename(object_name(object_id(@name)))";
                IDbDataParameter nameParameter = nameCommand.CreateParameter();
                nameParameter.ParameterName = "@name";
                // A null name is sent as DBNull. object_id turns that into NULL, and the check
                // below rejects it.
                nameParameter.Value = (object)strTableName ?? DBNull.Value;
                nameCommand.Parameters.Add(nameParameter);
                // SqlClient refuses to run a command on a connection that has an open transaction
                // unless the command carries that transaction. Enlisting attaches tran's
                // transaction to the command.
                if (tran != null)
                    tran.Enlist((System.Data.Common.DbCommand)nameCommand);
                object quotedTableName = nameCommand.ExecuteScalar();
                // Both checks are needed: ExecuteScalar returns null when there is no row and
                // DBNull when the value is NULL.
                if (quotedTableName == null || quotedTableName == DBNull.Value)
                {
                    if (!oldDbName.Equals(strDBName))
                        this.session.Connection.ChangeDatabase(oldDbName);
                    throw new ArgumentException("Invalid object name '" + strTableName + "'.", "strTableName");
                }
                IDbCommand command = this.session.Connection.CreateCommand();
                // Only the quoted name returned by the server is put into the count statement; the
                // caller's raw string is not.
                string strSQL = "select count(*) from " + (string)quotedTableName;
                command.CommandText = strSQL;
                if (tran != null)
                    tran.Enlist((System.Data.Common.DbCommand)command);
                try
                {
                    // count(*) comes back as int or bigint depending on the server and is
                    // converted to int.
                    count = Convert.ToInt32(command.ExecuteScalar());
                    if (!oldDbName.Equals(strDBName))
                        this.session.Connection.ChangeDatabase(oldDbName);
                }
                finally
                {

                }
                return count;
            }
            else
            {
                throw new Exception("Database connection is not open.");
            }
        }
        /// <summary>
        /// 判断所对应的表是否存在
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strDBName"></param>
        /// <returns></returns>
        public bool ExecuteQueryExistTableSQL(string strTableName, string strDBName)
        {
            if (this.session.Connection.State == ConnectionState.Open)
            {
                string oldDbName = this.session.Connection.Database;
                if (!this.session.Connection.Database.Equals(strDBName))
                    this.session.Connection.ChangeDatabase(strDBName);
                IDbCommand command = this.session.Connection.CreateCommand();
                // sysobjects lists every kind of object and is matched on name only. A view or
                // procedure with this name also gives a count above zero, and the schema is not
                // checked.
                string strSQL = "select count(*) from sysobjects where name=@name";
                command.CommandText = strSQL;
                IDbDataParameter nameParameter = command.CreateParameter();
                nameParameter.ParameterName = "@name";
                nameParameter.Value = (object)strTableName ?? DBNull.Value;
                command.Parameters.Add(nameParameter);
                // Enlisted for the same reason as the commands in ExecuteQueryTableCountSQL.
                if (tran != null)
                    tran.Enlist((System.Data.Common.DbCommand)command);
                try
                {
                    int count = Convert.ToInt32(command.ExecuteScalar());
                    if (!oldDbName.Equals(strDBName))
                        this.session.Connection.ChangeDatabase(oldDbName);
                    if (count > 0)
                        return true;
                    else
                        return false;

                }
                finally
                {

                }
            }
            else
            {
                throw new Exception("Database connection is not open.");
            }
        }
        /// <summary>
        /// Runs query in its own connection-level transaction, separate from tran, and returns one
        /// Hashtable per row. Each Hashtable maps column name to value. A null or empty strDBName
        /// keeps the current database.
        /// </summary>
        public IList ExecuteQueryAndReturnDataSQL(string query, string strDBName)
        {
            IList returnArray = new ArrayList();
            if (this.session.Connection.State == ConnectionState.Open)
            {
                string oldDbName = "";
                if (strDBName != null && strDBName != "")
                {
                    oldDbName = this.session.Connection.Database;
                    if (!this.session.Connection.Database.Equals(strDBName))
                    {
                        try
                        {
                            this.session.Connection.ChangeDatabase(strDBName);
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                    }
                }
                IDbCommand command = this.session.Connection.CreateCommand();
                // This is a new transaction on the raw connection, not tran. SqlClient allows only
                // one transaction per connection at a time, so this call throws while a session
                // transaction is open.
                command.Transaction = this.session.Connection.BeginTransaction();
                command.CommandText = query;
                IDataReader records = null;
                try
                {
                    records = command.ExecuteReader();
                    while (records.Read())
                    {
                        Hashtable htRecord;
                        int count = records.FieldCount;
                        // Keys are looked up without regard to case, so row["Name"] and
                        // row["NAME"] return the same value.
                        htRecord = new Hashtable(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < count; i++)
                        {
                            bool bExist = false;
                            // Only the first column with a given name is kept. For select a.id,
                            // b.id the row holds id = a.id, because Hashtable.Add would throw on
                            // the second id.
                            for (int j = 0; j < i; j++)
                            {
                                if (records.GetName(i).Equals(records.GetName(j)))
                                    bExist = true;
                            }
                            if (!bExist)
                                htRecord.Add(records.GetName(i), records.GetValue(i));
                        }
                        returnArray.Add(htRecord);
                    }
                    // The reader is closed before the commit, because SqlClient does not allow a
                    // commit while a reader is still open on the connection.
                    records.Close();
                    records.Dispose();
                    command.Transaction.Commit();//maybe failed when have begin ,the next
                    if (strDBName != null && strDBName != "")
                    {
                        if (!oldDbName.Equals(strDBName))
                            this.session.Connection.ChangeDatabase(oldDbName);
                    }
                }
                finally
                {
                    if (records != null && !records.IsClosed)
                        records.Close();
                    // After a successful Commit the transaction's Connection is null. This
                    // rollback therefore runs only when an exception skipped the commit.
                    if (command.Transaction != null && command.Transaction.Connection != null)
                        command.Transaction.Rollback();
                }
                return returnArray;
            }
            else
            {
                throw new Exception("Database connection is not open.");
            }
        }
        /// <summary>
        /// Same as the two-argument overload, except that a transaction is opened only when
        /// bNewTransaction is true. When it is false, the command carries no transaction and is not
        /// enlisted in tran.
        /// </summary>
        public IList ExecuteQueryAndReturnDataSQL(string strSQL, string strDBName, bool bNewTransaction)
        {
            IList returnArray = new ArrayList();
            if (this.session.Connection.State == ConnectionState.Open)
            {
                string oldDbName = "";
                if (strDBName != null && strDBName != "")
                {
                    oldDbName = this.session.Connection.Database;
                    if (!this.session.Connection.Database.Equals(strDBName))
                    {
                        try
                        {
                            this.session.Connection.ChangeDatabase(strDBName);
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                    }
                }
                IDbCommand command = this.session.Connection.CreateCommand();
                if (bNewTransaction)
                {
                    command.Transaction = this.session.Connection.BeginTransaction();
                }
                command.CommandText = strSQL;
                IDataReader records = null;
                try
                {
                    records = command.ExecuteReader();
                    while (records.Read())
                    {
                        Hashtable htRecord;
                        int count = records.FieldCount;
                        htRecord = new Hashtable(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < count; i++)
                        {
                            bool bExist = false;
                            for (int j = 0; j < i; j++)
                            {
                                if (records.GetName(i).Equals(records.GetName(j)))
                                    bExist = true;
                            }
                            if (!bExist)
                                htRecord.Add(records.GetName(i), records.GetValue(i));
                        }
                        returnArray.Add(htRecord);
                    }
                    records.Close();
                    records.Dispose();
                    if (bNewTransaction)
                    {
                        command.Transaction.Commit();//maybe failed when have begin ,the next
                    }
                    if (strDBName != null && strDBName != "")
                    {
                        if (!oldDbName.Equals(strDBName))
                            this.session.Connection.ChangeDatabase(oldDbName);
                    }
                }
                finally
                {
                    if (records != null && !records.IsClosed)
                        records.Close();
                    if (bNewTransaction && command.Transaction != null && command.Transaction.Connection != null)
                        command.Transaction.Rollback();
                }
                return returnArray;
            }
            else
            {
                throw new Exception("Database connection is not open.");
            }
        }
        /// <summary>
        /// Runs in the connection's current database. When bNewTransaction is false, the command
        /// joins tran if one was begun. Any error while reading is logged and the method returns
        /// null, so callers must tell a null result (failure) from an empty list (no rows).
        /// </summary>
        public IList ExecuteQueryAndReturnDataSQL(string query, bool bNewTransaction)
        {
            IList returnArray = new ArrayList();
            if (this.session.Connection.State == ConnectionState.Open)
            {
                IDbCommand command = this.session.Connection.CreateCommand();
                if (bNewTransaction)
                    command.Transaction = this.session.Connection.BeginTransaction();
                else
                {
                    if (tran != null)
                        tran.Enlist((System.Data.Common.DbCommand)command);
                }
                command.CommandText = query;
                IDataReader records = null;
                try
                {
                    try
                    {
                        records = command.ExecuteReader();
                        while (records.Read())
                        {
                            Hashtable htRecord;
                            int count = records.FieldCount;
                            htRecord = new Hashtable(StringComparer.OrdinalIgnoreCase);
                            for (int i = 0; i < count; i++)
                            {
                                // There is no duplicate-name guard here. A repeated column name
                                // makes Add throw, and the catch below turns that into a null
                                // result after finally closes the reader and rolls back.
                                htRecord.Add(records.GetName(i), records.GetValue(i));
                            }
                            returnArray.Add(htRecord);
                        }
                        records.Close();
                        records.Dispose();
                        if (bNewTransaction)
                            command.Transaction.Commit();//maybe failed when have begin ,the next 
                    }
                    catch (Exception e)
                    {
                        Utilities.Log.SingletonLogger.Instance.Info(e.Message);
                        return null;
                    }
                }
                finally
                {
                    if (records != null && !records.IsClosed)
                        records.Close();
                    if (bNewTransaction && command.Transaction != null && command.Transaction.Connection != null)
                        command.Transaction.Rollback();
                }
                return returnArray;
            }
            else
            {
                throw new Exception("Database connection is not open.");
            }
        }
        /// <summary>
        /// Runs query in the current database, either in its own connection transaction or in tran,
        /// and reads every row through. It returns nothing. A result with a repeated column name
        /// makes Add throw.
        /// </summary>
        public void ExecuteQuery(string query, bool bNewTransaction)
        {
            if (this.session.Connection.State == ConnectionState.Open)
            {
                IDbCommand command = this.session.Connection.CreateCommand();

                if (bNewTransaction)
                    command.Transaction = this.session.Connection.BeginTransaction();
                else
                {
                    if (tran != null)
                        tran.Enlist((System.Data.Common.DbCommand)command);
                }
                command.CommandText = query;

                try
                {

                    IDataReader records = command.ExecuteReader();
                    while (records.Read())
                    {
                        Hashtable htRecord;
                        int count = records.FieldCount;
                        htRecord = new Hashtable(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < count; i++)
                        {
                            htRecord.Add(records.GetName(i), records.GetValue(i));
                        }
                    }
                    records.Close();
                    records.Dispose();
                    if (bNewTransaction)
                        command.Transaction.Commit();//maybe failed when have begin ,the next 
                }
                finally
                {

                }
            }
            else
            {
                throw new Exception("Database connection is not open.");
            }
        }
        /// <summary>
        /// Fills a DataTable through SqlDataAdapter. A null or empty dataBaseName keeps the current
        /// database, and any switch is undone in finally, even when Fill throws.
        /// </summary>
        public DataTable ExecuteQueryAndReturnDataTable(string query,string dataBaseName)
        {
            System.Data.DataTable returnTable = new System.Data.DataTable();
            string oldDbName = "";
            if (dataBaseName != null && dataBaseName != "")
            {
                oldDbName = this.session.Connection.Database;
                if (!this.session.Connection.Database.Equals(dataBaseName))
                {
                    try
                    {
                        this.session.Connection.ChangeDatabase(dataBaseName);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
            }
            if (session.Connection.State == ConnectionState.Open)
            {
                IDbCommand command =session.Connection.CreateCommand();
                command.CommandText = query;
                if (tran != null)
                    tran.Enlist((System.Data.Common.DbCommand)command);
                try
                {
                    System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
                    // The cast succeeds only when the session's connection is a SqlClient
                    // connection; with another provider it throws InvalidCastException.
                    adapter.SelectCommand = (System.Data.SqlClient.SqlCommand) command;
                    adapter.Fill(returnTable);
                }
                finally
                {
                    if (dataBaseName != null && dataBaseName != "" && !oldDbName.Equals(dataBaseName))
                        this.session.Connection.ChangeDatabase(oldDbName);
                }
                return returnTable;
            }
            else
            {
                throw new Exception("Database connection is not open.");
            }

        }
        /// <summary>
        /// Executes a statement that returns no rows in strDBName. The finally block switches back
        /// to the previous database whether or not the statement throws. Unlike the reader methods,
        /// an empty strDBName is not taken to mean the current database.
        /// </summary>
        public void ExecuteQuerySQL(string strQuery, string strDBName)
        {
            if (this.session.Connection.State == ConnectionState.Open)
            {
                string oldDbName = this.session.Connection.Database;
                if (!this.session.Connection.Database.Equals(strDBName))
                    this.session.Connection.ChangeDatabase(strDBName);
                IDbCommand command = this.session.Connection.CreateCommand();
                command.CommandText = strQuery;
                if (tran != null)
                    tran.Enlist((System.Data.Common.DbCommand)command);
                try
                {
                    command.ExecuteNonQuery();
                }
                finally
                {
                    if (!oldDbName.Equals(strDBName))
                        this.session.Connection.ChangeDatabase(oldDbName);
                }
            }
            else
            {
                throw new Exception("Database connection is not open.");
            }
        }
        public string DataBaseName()
        {
            // Returns the current database, which the methods above change only for the length of
            // one call.
            return this.session.Connection.Database;
        }
        /// <summary>
        /// Runs a statement in the current database, inside tran when one was begun. If the
        /// connection is not open, it returns without running anything or throwing.
        /// </summary>
        public void ExecuteSQLCommand(string strCommand)
        {
            if (this.session.Connection.State == ConnectionState.Open)
            {
                IDbCommand command = this.session.Connection.CreateCommand();
                command.CommandText = strCommand;
                if (tran != null)
                    tran.Enlist((System.Data.Common.DbCommand)command);
                try
                {
                    command.ExecuteNonQuery();
                }
                finally
                {
                }
            }
        }
        public object UniqueResult(string strQuery)
        {
            IQuery query = session.CreateQuery(strQuery);
            FlushMode fps = session.FlushMode;  //系统原来的模式
            // As in Query, pending session changes are not flushed before the select. UniqueResult
            // returns null when no row matches and throws when more than one does.
            session.FlushMode = NHibernate.FlushMode.Never; //do not flush
            object rt = query.UniqueResult();
            session.FlushMode = fps;    //还到原值
            return rt;
        }
        #endregion
    }
}
