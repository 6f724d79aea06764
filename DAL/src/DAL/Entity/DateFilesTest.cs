/*
 * Saves or deletes a DataField. Each call begins and commits a transaction on the session from
 * MyNHibernateUtil.getCurrentSession, and the finally block hands that session to closeSession
 * whether or not the work succeeded.
 */
using System;
using NHibernate;
using DAL.Entity;
using DAL.Util;
namespace DAL.Entity
{
    internal class DateFilesTest
    {
        ISession session;
        public void add(DataField df)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction tx = session.BeginTransaction();
                session.Save(df);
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

        public void delete(int id)
        {
            try
            {
                DataField df = new DataField();
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction tx = session.BeginTransaction();

                df = (DataField)session.Get(typeof(DataField), id);
                session.Delete(df);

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
