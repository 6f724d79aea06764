using Microsoft.VisualStudio.TestTools.UnitTesting;
using DAL.Entity;

namespace TestDateSource
{
    /// <summary>
    ///This is a test class for DateSourceTestTest and is intended
    ///to contain all DateSourceTestTest Unit Tests
    ///</summary>
    [TestClass()]
    public class DateSourceTestTest
    {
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
        private TestContext testContextInstance;

        /// <summary>
        ///A test for add
        ///</summary>
        [TestMethod()]
        public void addTest()
        {
            // Builds one sample DataSource and passes it to add. Any exception thrown by add fails
            // the test.
            DateSourceTest target = new DateSourceTest();
            DataSource datasrc=new DataSource();
            datasrc.DbDSName = "TestId2";
            datasrc.Dbport =80;
            datasrc.DbDSType = "dkfj";
            datasrc.Dbdatasrc = "sdf";
            datasrc.Dbcatalog = "local";
            target.add(datasrc);
            // This always reports the test as inconclusive, because add returns nothing to check.
            // Reaching this line shows only that no exception was thrown.
            Assert.Inconclusive("无法验证不返回值的方法。");
        }
    }
}
