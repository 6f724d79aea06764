/*
 * Saves a StdFld entity with NHibernate: it takes the current session from MyNHibernateUtil,
 * begins a transaction, saves and commits. In the finally block it hands the session to
 * MyNHibernateUtil.closeSession whether or not the save succeeded.
 */
using System;
using NHibernate;
using NHibernate.Criterion;
using DAL.Util;
using DAL.Entity;

namespace DAL.Entity.DALEntityTest
{
    public class TestStdFld
    {
        private ISession session;

        public void add(StdFld rule)
        {
            try
            {
                //打开session
                session = MyNHibernateUtil.getCurrentSession();
                //打开事务
                ITransaction t = session.BeginTransaction();
                //执行保存对象,如loan
                session.Save(rule);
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
