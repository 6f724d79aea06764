/*
 * Saves a FillStd entity with NHibernate: gets the current session from MyNHibernateUtil, begins a
 * transaction, saves and commits. It passes the session to MyNHibernateUtil.closeSession in
 * finally and rethrows any exception to the caller.
 */
using System;
using NHibernate;
using NHibernate.Criterion;
using DAL.Util;
using DAL.Entity;

namespace DAL.Entity
{
    /// <summary>
    ///这是 TestFillStd 的测试类，旨在
    ///包含所有 TestFillStd 单元测试
    ///</summary>
    class TestFillStdAndStdFld
    {
        /// <summary>
        /// Overwritten by each add call.
        /// </summary>
        private ISession session;
        
        public void add(FillStd r)
        {

            try
            {
                //打开session
                session = MyNHibernateUtil.getCurrentSession();
                //打开事务
                ITransaction t = session.BeginTransaction();
                //执行保存对象,如loan
                session.Save(r);
                //提交事务                
                t.Commit();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                //最终在这儿关闭session
                MyNHibernateUtil.closeSession(session);
            }
        }
    }
}
