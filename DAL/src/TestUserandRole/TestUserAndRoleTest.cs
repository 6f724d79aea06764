/*
 * Tests TestUserAndRole.add by loading the roles with ids 2, 3 and 4 through an NHibernate session
 * and attaching them to a new User. It then fills the user's department id and settings before
 * passing it to add. The session is closed in finally even when add throws, and the exception is
 * rethrown. When add returns normally the test ends Inconclusive, since add gives back nothing to
 * check.
 */
using NHibernate;
using DAL.Entity;
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DAL.Util;


namespace TestUserandRole
{
    [TestClass]
    public class TestUserAndRoleTest
    {
        public TestUserAndRoleTest()
        {

        }

        private TestContext testContextInstance;

        /// <summary>
        ///获取或设置测试上下文，该上下文提供
        ///有关当前测试运行及其功能的信息。
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }
        [TestMethod]
        public void addTest()
        {
            ISession session = null;
            try
            {
                TestUserAndRole tur = new TestUserAndRole();
                session = MyNHibernateUtil.getCurrentSession();
                // A transaction is begun on the current session before the roles are read. It is
                // not committed in this method.
                ITransaction transaction = session.BeginTransaction();
                User u = new User();
                Role r = new Role();
                // The Role created on the line above is replaced by the loaded one. Session.Get
                // returns null when no row has the id, and that null is what AddRole receives.
                r = (Role)session.Get(typeof(Role), 2);
                u.AddRole(r);
                r = (Role)session.Get(typeof(Role), 3);
                u.AddRole(r);
                r = (Role)session.Get(typeof(Role), 4);
                u.AddRole(r);
                u.Department.Id = "5";
                u.DbdoMain = "TestDomain5";
                u.DbisAbstract = 1;
                u.DbisRole = 2;
                u.DbdefaultWin = 1;
                u.DbmoveDirect = 4;
                u.DbLstLogin = DateTime.Today;
                u.DblockDate = DateTime.Now;
                u.DbpwdDate = DateTime.Now;
                u.DbuseKey = 2;
                u.DbaccState = 2;
                u.Dblgts = 2;
                u.DbuType = 0;
                u.DbisOuter = 0;
                // DbaccState was already set to 2 above, so the value add receives is this 0.
                u.DbaccState = 0;
                u.DbuseSms = 0;
                u.DbUserName = "TEstNAem13";
                u.DbUserLogin = "TestUser10";

                tur.@add(u);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                MyNHibernateUtil.closeSession(session);
            }

            Assert.Inconclusive("无法验证不返回值的方法。");
        }
    }
}
