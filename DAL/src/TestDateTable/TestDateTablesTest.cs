/*
 * Unit test that fills a new DataTables with values inside its setters' length limits and passes
 * it to TestDateTables.add. It ends with Assert.Inconclusive, so it never passes and fails only if
 * add throws.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DAL.Entity;
namespace TestDateTable
{
    /// <summary>
    ///这是 TestDateTablesTest 的测试类，旨在
    ///包含所有 TestDateTablesTest 单元测试
    ///</summary>
    [TestClass()]
    public class TestDateTablesTest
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
            TestDateTables target = new TestDateTables();
            DataTables dt = new DataTables();
            dt.DbCreDate = DateTime.Now;
            // Each string is well under its setter limit, such as the 200 characters for DbDTName,
            // so no ArgumentOutOfRangeException occurs; DbState and Id stay 0.
            dt.DbDTName = "SampleOwner";
            dt.DbrealName = "HELLO1";
            dt.Dbschem = "Schem1";
            dt.Dbcatalog = "native1";
            dt.DbrefName = "Name1";
            dt.DbrefNameBak = "Name Back1";
            dt.DbifView = 1;
            dt.DbifReadOnly = 0;
            dt.DbifCanMap = 1;
            target.add(dt);
            Assert.Inconclusive("无法验证不返回值的方法。");
        }
    }
}
