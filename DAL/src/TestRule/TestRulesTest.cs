using Utilities.Log;

using DAL.Entity;
using DAL.Util;
using Microsoft.VisualStudio.TestTools.UnitTesting;
namespace TestRule
{
    /// <summary>
    /// This is a test class for TestRulesTest and is intended
    /// to contain all TestRulesTest Unit Tests
    ///</summary>
    [TestClass()]
    public class TestRulesTest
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
        ///addTest 的测试
        ///</summary>
        [TestMethod()]
        public void addTest()
        {
            // Inserts one Rule with fixed field values through TestRules.add.
            TestRules target = new TestRules();
            Rule df = new Rule();
            df.Id = "Rule060109007";
            df.DbRtId = "156.1";
            df.DbRuleName = "客户1";
            df.DbAppOrder = 1;
            df.Dbop = "3";
            df.DbruleType = 2;
            df.DbisDistinct = 10;
            df.DbappHide = 1;
            df.DbtopN = 0;
            target.add(df);
            // add returns nothing to check, so this test always reports inconclusive. Only an
            // exception thrown by add turns it into a failure.
            Assert.Inconclusive("无法验证不返回值的方法。");

        }
    }
}
