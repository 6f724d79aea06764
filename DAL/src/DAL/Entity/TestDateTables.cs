/*
 * Adds and deletes DataTables records with NHibernate. Per call, it takes the current session from
 * MyNHibernateUtil into the session field and does one Save or Delete inside a fresh transaction
 * that is committed. The session is closed in finally, so it is handed back even when the
 * operation throws.
 */
using System;
using NHibernate;

namespace DAL.Entity
{
    public class TestDateTables
    {
        private ISession session = null;
        /// <summary>
        /// add a new object to database
        /// </summary>
        /// <param name="dt">new object</param>
        public void add(DataTables dt)
        {
            try
            {
                session = Util.MyNHibernateUtil.getCurrentSession();
                ITransaction transaction = session.BeginTransaction();
                session.Save(dt);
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
        public void delete(int id)
        {
            DataTables c = null;
            try
            {
                session = Util.MyNHibernateUtil.getCurrentSession();
                ITransaction transaction = session.BeginTransaction();
                // The key is an int here, and the entity is fetched by that id before Delete is
                // called.
                c = (DataTables)session.Get(typeof(DataTables), id);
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
