/*
 * Saves and deletes RepCas records, each call in its own NHibernate transaction on the current
 * session, and closes the session in a finally block whether the work succeeds or fails. The
 * session is held in a field, so one instance must not run two calls at once.
 */
using System;
using NHibernate;
using DAL;
using DAL.Util;
using NHibernate.Cfg;

namespace DAL.Entity
{
    public class RepCasesTest
    {
        private ISession session;
        
        public void add(RepCas rc)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction tx = session.BeginTransaction();
                session.Save(rc);
                tx.Commit();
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
        public void delete(string id)
        {
            try
            {
                RepCas flt = new RepCas();
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction tx = session.BeginTransaction();

                // Load, unlike Get, expects a row to exist for the string id; Delete then removes
                // it when the transaction commits.
                flt = (RepCas)session.Load(typeof(RepCas),id);
                session.Delete(flt);

                tx.Commit();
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
