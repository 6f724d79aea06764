/*
 * Runs single NHibernate operations on RTFS records. add saves one record, delete loads one by id
 * and removes it, and select loads one by id and returns its DbnotNull value. Each method stores
 * the current session from MyNHibernateUtil in the shared field, does its work in its own
 * transaction, and closes that session in finally.
 */
using System;

using DAL.Util;

using NHibernate;
using NHibernate.Mapping;
using DAL.Entity;

namespace DAL.Entity
{
    /// <summary>
    /// 数据处理时hibernate对象关联问题测试
    /// </summary>
    public class RTFSTest
    {
        /// <summary>
        /// Kept as a field so each finally block can close the session its call obtained.
        /// </summary>
        private ISession session;

        /// <summary>
        /// 添加记录
        /// </summary>
        public void add(RTFS rtfs)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction t = session.BeginTransaction();
                session.Save(rtfs);
                // If Save throws, Commit is skipped and the exception is rethrown after finally
                // closes the session.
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
        /// <summary>
        /// 删除记录
        /// </summary>
        public void delete(int id)
        {
            try
            {
                RTFS rtfs = new RTFS();
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction t = session.BeginTransaction();
                rtfs = (RTFS)session.Get(typeof(RTFS),id);
                session.Delete(rtfs);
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
        /// <summary>
        /// 查询特定编号记录
        /// </summary>
        public int select(int id)
        {
            try
            {
                RTFS rtfs = new RTFS();
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction t = session.BeginTransaction();
                rtfs = (RTFS)session.Get(typeof(RTFS), id);
                t.Commit();
                // The value is read before finally closes the session. For an id with no row, Get
                // returns null and this read throws.
                return rtfs.DbnotNull;
                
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
