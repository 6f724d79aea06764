/*
 * Keeps process-wide values by name in one shared static table, together with the key names other
 * code uses to reach them.
 */
using System;
using System.Collections;

namespace Utilities
{
    /// <summary>
    /// 全局变量表，按名称保存整个进程共享的值
    /// </summary>
    public class GlobalVariable
    {
        /// <summary>
        /// 当前登录用户的ID（int）
        /// </summary>
        public const string CurrentUserID = "CurrentUserID";
        /// <summary>
        /// 当前使用的数据库别名（structDataBaseAlias）
        /// </summary>
        public const string DataBaseConnectString = "DataBaseConnectString";
        /// <summary>
        /// 存放模板数据的用户数据库名称
        /// </summary>
        public const string UserDataBaseName = "UserDataBaseName";
        /// <summary>
        /// 帮助文件
        /// </summary>
        public static string ExcelSightHelp = "help.chm";

        /// <summary>
        /// The synchronized wrapper makes each single get or set thread-safe; the Hashtable indexer
        /// returns null for a key that was never set.
        /// </summary>
        private static Hashtable m_htVariables = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// 读取全局变量，未设置时返回null
        /// </summary>
        public static object getVariable(string strName)
        {
            return m_htVariables[strName];
        }

        public static void setVariable(string strName, object oValue)
        {
            m_htVariables[strName] = oValue;
        }

        /// <summary>
        /// 帮助文件中某一主题的地址
        /// </summary>
        public static string getHelpAdd(string strTopic)
        {
            // Only appends ".htm" to the topic; for example, "intro" gives "intro.htm".
            return strTopic + ".htm";
        }
    }
}
