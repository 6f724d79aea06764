/*
 * Two small writers, safeRuleTest and rcAddTest, each persist one entity type. Their add method
 * takes the current session from MyNHibernateUtil, saves the object in its own transaction and
 * commits. It then closes the session in finally, even when saving or committing throws.
 */
using System;
using NHibernate;
using DAL.Util;

namespace DAL.Entity
{
    public class safeRuleTest
    {
         private ISession session;
        public void add(SafeRule sr)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction t = session.BeginTransaction();
                session.Save(sr);
                t.Commit();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The session field is overwritten on every call, so each call closes the session
                // it opened itself.
                MyNHibernateUtil.closeSession(session);
            }
        }
    }

    public class rcAddTest
    {
        private ISession session;
        public void add(RcAdd ra)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction t = session.BeginTransaction();
                session.Save(ra);
                t.Commit();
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
