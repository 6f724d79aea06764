namespace DAL.Entity
{
    using System;
    using DAL.Util;
    using NHibernate;

    /// <summary>
    /// Each method handles one RepTmp in its own transaction and closes the session in finally,
    /// including after a failed commit.
    /// </summary>
    public class TestRepTmp
    {
        ISession session;
        #region Adding RepTmp

        public void add(RepTmp rt)
        {
            try
            {
                // create a NHibernate session
                session = MyNHibernateUtil.getCurrentSession();
                // and start a transaction
                ITransaction tx = session.BeginTransaction();
                // saves the passed in report object
                session.Save(rt);
                // then commits it to the db
                tx.Commit();
            }
            catch (Exception ee)
            {
                throw ee;
            }
            finally
            {
                // we'll close the session
                MyNHibernateUtil.closeSession(session);
            }
        }
        #endregion
        #region Deleting RepTmp

        /// <summary>
        /// The row is loaded by id into the same session first, because Delete takes the entity
        /// instance rather than the id.
        /// </summary>
        public void delete(String id)
        {
            try
            {
                RepTmp rt = new RepTmp();
                // create a NHibernate session
                session = MyNHibernateUtil.getCurrentSession();
                // and start a transaction
                ITransaction tx = session.BeginTransaction();
                // get the report object
                rt = (RepTmp)session.Get(typeof(RepTmp), id);

                session.Delete(rt);
                // then commits it to the db
                tx.Commit();
            }
            catch (Exception ee)
            {
                throw ee;
            }
            finally
            {
                // we'll close the session
                MyNHibernateUtil.closeSession(session);
            }
        }
        #endregion
        #region Selecting RepTmp
        /// <summary>
        /// Returns the stored temporary file bytes for the given id.
        /// </summary>
        public byte[] select(String id)
        {
            try
            {
                RepTmp rt = new RepTmp();
                // create a NHibernate session
                session = MyNHibernateUtil.getCurrentSession();
                // and start a transaction
                ITransaction tx = session.BeginTransaction();
                // get the report object
                rt = (RepTmp)session.Get(typeof(RepTmp), id);
                // then commits the transaction
                tx.Commit();
                // The return expression is evaluated before the finally block runs, so the file
                // bytes are read while the session is still open.
                return rt.DbTempFile;
            }
            catch (Exception ee)
            {
                throw ee;
            }
            finally
            {
                // we'll close the session
                MyNHibernateUtil.closeSession(session);
            }

        }
        #endregion

    }
}
