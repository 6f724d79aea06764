/*
 * Runs one MSTest case. updateTest calls FileStdTest.update with two strings and makes no
 * assertion, so it passes whenever update returns without throwing.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace TestFileStd
{
    /// <summary>
    ///这是 FileStdTestTest 的测试类，旨在
    ///包含所有 FileStdTestTest 单元测试
    ///</summary>
    [TestClass()]
    public class FileStdTestTest
    {


        /// <summary>
        /// Set by the MSTest runner through the TestContext property.
        /// </summary>
        private TestContext testContextInstance;

        /// <summary>
        ///获取或设置测试上下文，测试上下文提供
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
        ///updateTest 的测试
        ///</summary>
        [TestMethod()]
        public void updateTest()
        {
            DAL.Entity.FileStdTest target = new DAL.Entity.FileStdTest();
            string oldFilename = "changed";
            string will_not_be_add_in_this_method = "CHANGE";
            // The test's outcome rests on this call alone; any exception it raises fails the test.
            target.update(oldFilename, will_not_be_add_in_this_method);
        }
    }
}
