using Microsoft.VisualStudio.TestTools.UnitTesting;
using DAL.Entity;
using DAL.Util;
using NHibernate;
using NHibernate.Criterion;
using DAL.SQLServerDAL;

namespace TestDomain
{
    [TestClass()]
    public class TestDomainMatchTest
    {
        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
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

        /// <summary>
        ///A test for add
        ///</summary>
        [TestMethod()]
        public void addTest()
        {
            // The test ends inconclusive when add completes and fails when add throws, so it never
            // passes.
            TestDomainMatch target = new TestDomainMatch();
            DomainMatch dm = new DomainMatch();
            target.add(dm);
            Assert.Inconclusive("无法验证不返回值的方法。");
        }
    }
}
