/*
 * Exercises the many-to-many link between User and its Roles through NHibernate. findById loads a
 * user with its roles and returns how many there are, add saves a user, delete removes one, and
 * update attaches one and returns its role count. As in the RTFS helper, every method puts the
 * current session in the shared field, runs one transaction and closes the session in finally.
 */
using System;

using DAL.Util;

using NHibernate;
using NHibernate.Mapping;

namespace DAL.Entity
{
    /// <summary>
    /// 测试多对多对象关系
    /// </summary>
    public class TestUserAndRole
    {
        private ISession session;

        /// <summary>
        /// 根据USER的id查询其所拥有的Role记录
        /// </summary>
        public int findById(int id)
        {
            try
            {
                User user = new User();
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction t = session.BeginTransaction();
                // The fetch loads Roles in the same query. Because the join is a left join, a user
                // with no roles is still returned, and the count is then 0.
                IQuery q = session.CreateQuery("select user from User user left join fetch user.Roles where user.Id= :id");
                q.SetInt32("id", id);
                user = (User)q.UniqueResult();
                t.Commit();
                // The return value is computed before finally runs, so Roles is counted while the
                // session is still open. If no user has this id, UniqueResult gives null and this
                // line throws.
                return user.Roles.Count;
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
        /// 添加记录
        /// </summary>
        public void add(User user)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction t = session.BeginTransaction();
                session.Save(user);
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
        public void delete(User user)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction t = session.BeginTransaction();
                session.Delete(user);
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
        /// 更新记录
        /// </summary>
        public int update(User user)
        {
            try
            {
                session = MyNHibernateUtil.getCurrentSession();
                ITransaction t = session.BeginTransaction();
                // Update attaches the passed user to this session, and Commit then flushes its
                // state to the database.
                session.Update(user);
                t.Commit();
                // The role count is read after Commit but before finally closes the session.
                return user.Roles.Count;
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
