/*
 * Adds and removes DataDomain rows through NHibernate. Each method takes the current session from
 * MyNHibernateUtil into the shared session field and runs one operation in its own committed
 * transaction. It then passes that session to closeSession in finally.
 */
using System;
using NHibernate;

namespace DAL.Entity
{
	public class DateDomainTest
	{
		
        /// <summary>
        /// Both methods use this field and overwrite it on every call, so each finally block closes
        /// the session its own call obtained.
        /// </summary>
        private ISession session = null;
        /// <summary>
        /// add a new object to database
        /// </summary>
        /// <param name="dd">new object</param>
        public void add(DataDomain dd)
        {
            try
            {
                session = Util.MyNHibernateUtil.getCurrentSession();
                ITransaction transaction = session.BeginTransaction();
                session.Save(dd);
                transaction.Commit();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Util.MyNHibernateUtil.closeSession(session);
            }
        }
        /// <summary>
        /// delete an object
        /// </summary>
        /// <param name="id">internal key</param>
        public void delete(string id)
        {
            try
            {
                DataDomain c = new DataDomain();
                session = Util.MyNHibernateUtil.getCurrentSession();
                ITransaction transaction = session.BeginTransaction();
                // The row is loaded by its string key first so that Delete is given an entity held
                // by this session.
                c = (DataDomain)session.Get(typeof(DataDomain), id);
                session.Delete(c);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Util.MyNHibernateUtil.closeSession(session);
            }
        }
	}
}
