/*
 * Unit test that fills an RTTS object and passes it to TestRTTS.add. Assert.Inconclusive then
 * marks the result inconclusive, so only an exception from add makes it fail.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DAL.Entity;
namespace TestRtts
{
    /// <summary>
    ///这是 TestRTTSTest 的测试类，旨在
    ///包含所有 TestRTTSTest 单元测试
    ///</summary>
    [TestClass()]
    public class TestRTTSTest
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
            TestRTTS target = new TestRTTS();
            RTTS rtts = new RTTS();
            rtts.DbDTId = 108;
            rtts.DbOccurNo = 1;
            // Dbextendable is assigned twice, and the second value, 1, is what reaches add.
            rtts.Dbextendable = 0;
            rtts.Dbextendable = 1;
            rtts.Dbextendable1 = 0;
            rtts.DbifHidden = 1;
            rtts.Dbnum = 3;
            rtts.DbRtSId = 3;
            target.add(rtts);
            Assert.Inconclusive("无法验证不返回值的方法。");
        }
    }
}
