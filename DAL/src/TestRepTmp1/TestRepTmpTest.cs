/*
 * MSTest test that fills a new RepTmp with fixed values and gets its template bytes from
 * FileUtil.ReadBinaryData with a fixed local path. It passes the template to TestRepTmp.add for
 * saving, asserts nothing about the stored data, and ends inconclusive.
 */
using System;
using NHibernate;
using NHibernate.Criterion;
using DAL.Util;
using DAL.Entity;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Utilities;

namespace TestRepTmp1
{
    /// <summary>
    ///这是 TestRepTmpTest 的测试类，旨在
    ///包含所有 TestRepTmpTest 单元测试
    ///</summary>
    [TestClass()]
    public class TestRepTmpTest
    {


        /// <summary>
        /// MSTest sets the current run's context through the TestContext property.
        /// </summary>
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
            TestRepTmp target = new TestRepTmp();
            RepTmp rule = new RepTmp();
            rule.Id = "Sheet1";
            // Writes through rule.report, so the RepTmp constructor must leave report non-null for
            // this line to run.
            rule.report.Id = 79;
            rule.DbVerNo = 1;
            rule.DbVerName = "V1";
            rule.DbState = 1;
            rule.DbTempFileName = "FileName";
            rule.DbState = 0;            
            rule.DbTempFile = FileUtil.ReadBinaryData("c:/book.xls");
            rule.DbCreDate = System.DateTime.Now;
            rule.DbStartDate = System.DateTime.Now;
            rule.DbEndDate = System.DateTime.Now;
            rule.DbSheetNum = 1;
            rule.DbifCheckOut = 0;
            rule.DbFullName = "Name";
            rule.DbRcIndexType = 1;
            rule.Dbu1 = 0;
            rule.Dbu2 = 1;
            rule.Dbu3 = 2;
            rule.DbfillMode = 0;
            rule.Dbfn = 2;
            rule.Dbupg = 2;
            rule.DbifPopup = 0;
            rule.DbifUpdIndex = 1;
            rule.DbenableSel = 1;
            rule.DblockByDate = 1;
            rule.DbifLockByExp = 1;


            target.add(rule);
            // Assert.Inconclusive throws, so the test reports inconclusive rather than passed even
            // when add returns normally.
            Assert.Inconclusive("无法验证不返回值的方法。");
        }
    }
}
