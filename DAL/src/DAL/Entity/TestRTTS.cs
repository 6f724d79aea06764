/*
 * Saves and deletes RTTS records through NHibernate, each call in its own transaction on the
 * current session, and closes that session in a finally block on success or failure.
 */
using System;
using NHibernate;
using DAL;
using DAL.Util;
using NHibernate.Cfg;
using DAL.Entity;

namespace DAL.Entity
{
    public class TestRTTS
    {
        private ISession session;

        public void add(RTTS rtts)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction tx = session.BeginTransaction();
                session.Save(rtts);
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
        public void delete(Int32 id)
        {
            try
            {
                RTTS rtts = new RTTS();
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction tx = session.BeginTransaction();

                // Get looks the row up by its integer id and returns null if none exists, whereas
                // the string-keyed RepCas delete uses Load.
                rtts = (RTTS)session.Get(typeof(RTTS), id);
                session.Delete(rtts);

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
