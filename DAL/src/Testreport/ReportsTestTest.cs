/*
 * Unit test that fills a Report and passes it to ReportsTest.add, which saves it in one committed
 * NHibernate transaction. Assert.Inconclusive follows, so the test fails only if the save throws.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DAL.Entity;
namespace Testreport
{
    /// <summary>
    ///这是 ReportsTestTest 的测试类，旨在
    ///包含所有 ReportsTestTest 单元测试
    ///</summary>
    [TestClass()]
    public class ReportsTestTest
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
            // ReportsTest keeps its own session field; add takes the shared session and closes it
            // in finally.
            ReportsTest target = new ReportsTest();
          Report  report = new Report();
          report.DbCreater = 10;
          // "TEST6" is the value ReportsTest.find would return for this record's id.
          report.DbRepName = "TEST6";
          report.DbRepType = 0;
          report.DbCurVer = 4;
          report.DbRepCycle = 1;
          report.DbCycleType = 1;
          report.DbmultiUpd = 4;
          report.DbsvD = 0;
          report.DbsvF = 1;
          report.DbwebEnable = 1;
          report.Dbprintset = 1;
          report.DbprintWay = 2;
          report.DbQryOnly = 0;
          report.DbifProtect = 1;
          target.add(report);
          Assert.Inconclusive("无法验证不返回值的方法。");
        }
    }
}
