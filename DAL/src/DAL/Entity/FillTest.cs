/*
 * Saves and deletes FillStd entities with NHibernate. Each call takes the current session from
 * MyNHibernateUtil into the shared session field, does its work in one transaction, and closes
 * that session in finally whether or not the work succeeded.
 */
using System;
using NHibernate;
using DAL.Util;

namespace DAL.Entity
{
    public class FillTest
    {
        private ISession session;
        public void add(FillStd fs)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
               ITransaction t = session.BeginTransaction();
                session.Save(fs);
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
        public void delete(string id)
        {
            try
            {
                FillStd fs =new FillStd();
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction t = session.BeginTransaction();
                // Loads the row by primary key in the same session and transaction, so Delete
                // receives an instance attached to this session.
                fs=(FillStd)session.Get(typeof(FillStd),id);
                session.Delete(fs);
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
