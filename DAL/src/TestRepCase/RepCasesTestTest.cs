/*
 * An MSTest case that fills a RepCas with fixed values, including the Id, several timestamps taken
 * from DateTime.Now and small state flags, and passes it to RepCasesTest.add. add returns nothing
 * that can be checked, so the test can never pass: it fails if add throws and otherwise ends as
 * inconclusive.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DAL.Entity;
using DAL.Util;
using NHibernate;



namespace TestRepCase
{
    /// <summary>
    /// A test class for RepCases and is intended
    ///to contain all RepCases Unit Tests
    ///</summary>
    [TestClass()]
    public class RepCasesTestTest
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
            RepCasesTest target = new RepCasesTest();
            RepCas df = new RepCas();
            df.Id = "TestString";
             df.DbfillDate = DateTime.Now;
             df.Dbstate =0;
             df.DblstFillDate =  DateTime.Now;
             df.DblockState =0;
             df.DblockInServer =1;
             df.DblstFiller =20;
             df.DbstartTime = DateTime.Now;
             df.DbendTime =  DateTime.Now;
             df.DbtiWw =  DateTime.Now;
             df.DblstFillerName ="TestChar";
             df.DbbackUpdate =1;
            df.DbopenState = 0;
            target.add(df);
            // Reached only when add did not throw. Inconclusive reports the run as neither passed
            // nor failed.
            Assert.Inconclusive("无法验证不返回值的方法。");

        }
    }
}
