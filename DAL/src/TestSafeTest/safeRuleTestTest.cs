/*
 * Unit test that sets fields of a SafeRule, including Id 1, and passes it to safeRuleTest.add. It
 * ends with Assert.Inconclusive, so it fails only if add throws.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DAL.Entity;
namespace TestSafeTest
{
    /// <summary>
    ///这是 safeRuleTestTest 的测试类，旨在
    ///包含所有 safeRuleTestTest 单元测试
    ///</summary>
    [TestClass()]
    public class safeRuleTestTest
    {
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
        TestContext testContextInstance;
        /// <summary>
        ///add 的 onMethod 测试
        ///</summary>
        [TestMethod()]
        public void addTest()
        {
            safeRuleTest target = new safeRuleTest();
            SafeRule safe = new SafeRule();
            safe.DbminLen = 1;
            safe.DbmaxDay = 2;
            safe.DbsleepNn = 23;
            // DblockExp is set to 0 here and again below, so it stays 0.
            safe.DblockExp = 0;
            safe.Dbawa = 0;
            safe.Dbawm = 0;
            safe.DbcharSet = "StringTest";
            safe.Dbcycle = 0;
            safe.DberrTimes = 0;
            safe.DblockErr = 0;
            safe.DblockExp = 0;
            // Id is set to 1 explicitly before add is called.
            safe.Id = 1;
            target.add(safe);
            Assert.Inconclusive("无法验证不返回值的方法。");
        }
    }
}
