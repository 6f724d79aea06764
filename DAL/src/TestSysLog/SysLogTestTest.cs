/*
 * Runs one MSTest case that fills a SysLog entry with fixed values plus the current time and
 * passes it to SysLogTest.add. The test then ends as inconclusive, because add returns nothing to
 * assert on.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DAL.Entity;
using DAL;
using DAL.Util;

namespace TestSysLog
{
    /// <summary>
    ///这是 SysLogTestTest 的测试类，旨在
    ///包含所有胜任的 SysLogTestTest 单元测试
    ///</summary>
    [TestClass()]
    public class SysLogTestTest
    {


        /// <summary>
        /// The test framework assigns this context before the tests run.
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
            SysLogTest syslog = new SysLogTest();

            SysLog log = new SysLog();
            // The id is a fixed string, so every run hands add the same key; only DbLogTime
            // changes between runs.
            log.Id = "Log06071500006-test";

            log.DbwiId = "1";
            log.DbSesId = "1";
            log.DbUserId = 1;
            log.DbrcId = "0";
            log.DbLogType = 0;
            log.DbComputer = "vmer";
            log.DbLogTime = DateTime.Now;
            log.DbUserName = "admin";
            log.DbUserLogin = "admin";
            log.DbOpDesc = "test";
            log.DbrtId = "1";

            syslog.add(log);
            Assert.Inconclusive("无法验证不返回值的方法。");
        }
    }
}
