/*
 * Tests rcAddTest.add with an RcAdd whose id is "104", whose Dbfs holds the UTF-8 bytes of a short
 * string and whose Dblayout holds four digit bytes. The test ends Inconclusive because add returns
 * nothing to assert on.
 */
using System;
using System.Text;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DAL.Entity;

namespace TestrcAdd
{
    /// <summary>
    ///这是 rcAddTestTest 的测试类，旨在
    ///包含所有 rcAddTestTest 单元测试
    ///</summary>
    [TestClass()]
    public class rcAddTestTest
    {
        private TestContext testContextInstance;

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
        ///add 的测试
        ///</summary>
        [TestMethod()]
        public void addTest()
        {
            rcAddTest target = new rcAddTest();
            RcAdd re = new RcAdd();
            re.Id = "104";
            String ILStr = "1543sd";
            // The true flag only affects GetPreamble. GetBytes writes no byte order mark, so the
            // array holds just the encoded characters.
            Byte[] ilByte = new UTF8Encoding(true).GetBytes(ILStr);
            Byte[] tempByte = new byte[] { (byte)'1', (byte)'2', (byte)'3', (byte)'4' };

            re.Dblayout = tempByte;
            re.Dbfs = ilByte;
            target.add(re);
            Assert.Inconclusive("无法验证不返回值的方法。");
        }
    }
}
