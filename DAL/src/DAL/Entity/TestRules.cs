/*
 * Saves and deletes Rule records. Each call opens a transaction on the current NHibernate session
 * and closes the session in a finally block, even when the save or delete throws.
 */
using System;
using NHibernate;
using DAL;
using DAL.Util;
using NHibernate.Cfg;
using DAL.Entity;

namespace DAL.Entity
{
    public class TestRules
    {

        private ISession session;

        public void add(Rule rule)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction tx = session.BeginTransaction();
                session.Save(rule);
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
                Rule rule = new Rule();
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction tx = session.BeginTransaction();
                
                // The Rule is fetched by its string id with Get, which returns null when no row
                // matches; the delete takes effect at Commit.
                rule = (Rule)session.Get(typeof(Rule), id);
                session.Delete(rule);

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
