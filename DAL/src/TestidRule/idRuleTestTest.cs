/*
 * Unit tests for idRuleTest. One test builds an IdRule with fixed settings and passes it to add;
 * the other expects ExportTable to return true. Both end in Assert.Inconclusive, so a run without
 * failures reports inconclusive, not passed.
 */
namespace TestidRule
{
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using DAL.Entity;

    /// <summary>
    ///TestidRule 的测试类，旨在
    ///包含所有 TestidRule 单元测试
    ///</summary>
    [TestClass()]
    public class idRuleTestTest
    {
        /// <summary>
        /// Backing field for TestContext, which MSTest sets before each test runs.
        /// </summary>
        private TestContext testContextInstance;
        
        /// <summary>
        ///获取或设置测试上下文，上下文提供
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

        /// <summary>
        ///addTest 的测试
        ///</summary>
        [TestMethod()]
        public void addTest()
        {
            IdRule d = new IdRule();
            idRuleTest target = new idRuleTest();
            d.Dbprefix = "sss";
            d.DbnoStyle = 1;
            d.DbreuseStyle = 2;
            d.DbymdStyle = 3;
            d.Dbnws = 2;
            // add returns nothing, so this test can only fail by throwing.
            target.add(d);
            Assert.Inconclusive("无法验证不返回值的方法。");
        }

        /// <summary>
        ///ExportTable 的测试
        ///</summary>
        [TestMethod()]
        public void ExportTableTest()
        {
            idRuleTest target = new idRuleTest(); 
            bool expected = true;
            bool actual;
            actual = target.ExportTable();
            // A false result fails the test here with this message.
            Assert.AreEqual(expected, actual, "DAL.Entity.idRuleTest.ExportTable 未返回所需的值。");
            Assert.Inconclusive("验证此测试方法的正确性。");
        }
    }
}
