namespace DAL.Entity.DALEntityTest
{
    using System;
    using DAL.Util;
    using NHibernate;

    /// <summary>
    /// Each method is one unit of work. It takes the current session, saves or updates one User in
    /// a single transaction, and closes the session in finally, whether the commit succeeded or
    /// threw.
    /// </summary>
    class TestUser
    {
        ISession session;
        #region adding user
        public void add(User user)
        {
            try
            {
                // create a NHibernate session
                session = MyNHibernateUtil.getCurrentSession();
                // and start a transaction
                ITransaction tx = session.BeginTransaction();
                // saves the passed in User object
                session.Save(user);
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
        #region Updating User
        /// <summary>
        /// Unlike add, Update treats the passed User as a record that is already stored rather than
        /// inserting a new one.
        /// </summary>
        public void updateUser(User user)
        {
            try
            {
                // create a NHibernate session
                session = MyNHibernateUtil.getCurrentSession();
                // and start a transaction
                ITransaction tx = session.BeginTransaction();
                // updates the passed in User object
                session.Update(user);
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
    }
}
