/*
 * Saves a DataSource entity inside one transaction on the current NHibernate session, commits it,
 * and rethrows any failure to the caller. The session is closed in the finally block whether the
 * save succeeds or fails.
 */
using System;
using NHibernate;
using DAL.Entity;
using DAL.Util;

namespace DAL.Entity
{
    public class DateSourceTest
    {
        private ISession session = null;
        public  void add(DataSource ds)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction tr = session.BeginTransaction();
                session.Save(ds);
                tr.Commit();
            }
            catch (Exception e)
            {
                throw e;
            }

            finally
            {
                MyNHibernateUtil.closeSession(session);
            }
        }
    }
}
