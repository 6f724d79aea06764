/*
 * MSTest class for the RTFS helper. Its one test builds an RTFS with fixed field values and passes
 * it to add.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;  
using DAL.Entity;    

namespace TestRTFS 
{           
	/// <summary>      
	///这是 RTFSTestTest 的测试类，旨在      
	///包含所有 RTFSTestTest 单元测试      
	///</summary>    
	[TestClass()]    
	public class RTFSTestTest     
	{     
		/// <summary>
		/// Set by the MSTest runner through the TestContext property.
		/// </summary>
		private TestContext testContextInstance;     
		
		/// <summary>     
		///获取或设置测试上下文，该上下文提供     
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
			RTFSTest target = new RTFSTest(); 
            RTFS rtfs = new RTFS();
            rtfs.DbOrdType = 4;
            rtfs.DbnoClear = 1;
            rtfs.DbifHidden = 0;
            rtfs.DbnotNull = 1;
            rtfs.DbRF = 1;
            rtfs.DbRT = 2;
            rtfs.DbCF = 3;
            rtfs.DbCT = 4;
            rtfs.DbDataRng = "DateRng";
            rtfs.DbFldId = 672;
            rtfs.DbRtfNo = 2;
            rtfs.DbFullName = "FULl name";
			// add opens a session and commits, so this call writes a real row to the configured
			// database.
			target.add(rtfs);  
			// add returns nothing to check, so the test always ends as inconclusive, even after a
			// successful save.
			Assert.Inconclusive("无法验证不返回值的方法。");  
		}        
	} 
    
}
