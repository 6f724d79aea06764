using DAL.Entity;
using DAL.Util;
using Microsoft.VisualStudio.TestTools.UnitTesting;
namespace TestRepDirectory
{
    /// <summary>
    ///This is a test class for RptDirectoryTest and is intended
    ///to contain all RptDirectoryTest Unit Tests
    ///</summary>
    [TestClass()]
    public class TestRptDirectoryTest
    {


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
            TestRptDirectory target = new TestRptDirectory();
            // Only Dbpath is set. Every other RptDirectory field keeps its default when saved.
            RptDirectory df = new RptDirectory();

            df.Dbpath = "Test";
            target.add(df);
            // add returns nothing to check, so the result is inconclusive unless add throws.
            Assert.Inconclusive("无法验证不返回值的方法。");

        }
    }
}
