using DAL.Entity;
using System.Web;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace TestDateDomain
{
    /// <summary>
    ///This is a test class for DateDomainTestTest and is intended
    ///to contain all DateDomainTestTest Unit Tests
    ///</summary>
    [TestClass()]
    public class DateDomainTestTest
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
        ///A test for add
        ///</summary>
        [TestMethod()]
        public void addTest()
        {
            // The test ends with Assert.Inconclusive because add returns nothing, so it never
            // reports a pass. It fails only if add throws.
            DateDomainTest target = new DateDomainTest();

            DataDomain newdd = new DataDomain();
            // DbBaseType holds the enum as its int value.
            newdd.DbBaseType = (int)DataDomain.BaseType.INTEGER ;
            newdd.DbInnerType = "345";
            newdd.DbPreDefined = 0;
            target.add(newdd);
            Assert.Inconclusive("无法验证不返回值的方法。");
        }



    }
}
