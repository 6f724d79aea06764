/*
 * Runs one MSTest case. addTest builds a Department with a name and two flag values, passes it to
 * TestDepts.add, and then reports Inconclusive, since add returns nothing the test could check.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace TestDept
{
    /// <summary>
    ///这是 TestDeptsTest 的测试类，旨在
    ///包含所有 TestDeptsTest 单元测试
    ///</summary>
    [TestClass()]
    public class TestDeptsTest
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
        ///addTest 的测试
        ///</summary>
        [TestMethod()]
        public void addTest()
        {
            DAL.Entity.TestDepts target = new DAL.Entity.TestDepts();
            DAL.Entity.Department dept = new DAL.Entity.Department();
            dept.DbDeptName = "HR";
            dept.DbisOrg = 0;
            dept.DbisOuter = 1;
            target.add(dept);
            // Reached only when add returns normally; an exception from add fails the test
            // instead.
            Assert.Inconclusive("无法验证不返回值的方法。");
        }
    }
}
