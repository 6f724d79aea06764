/*
 * Defines a database alias (name, connection string and user database name) and reads alias
 * settings from appSettings. getConnectionString prefers the alias stored in GlobalVariable and
 * otherwise falls back to a setting. TestDataBaseAlias builds the connection class named in the
 * settings and tries to open it.
 */
using System;
using System.Configuration;
using System.Data;

namespace Utilities
{
    /// <summary>
    /// 数据库别名：别名名称、连接串和存放模板数据的用户数据库
    /// </summary>
    [Serializable]
    public struct structDataBaseAlias
    {
        public string AliasName;
        public string ConnectionString;
        public string CostomerDataBaseName;
    }

    /// <summary>
    /// 读取数据库别名设置（应用程序配置文件的appSettings）
    /// </summary>
    public class DataBaseAlias
    {
        /// <summary>
        /// 当前别名的连接串：已选定的别名优先，否则为设置DataBaseAlias
        /// </summary>
        public static string getConnectionString()
        {
            object oAlias = GlobalVariable.getVariable(GlobalVariable.DataBaseConnectString);
            // The is check fails on null or on any value that is not this struct, and the
            // DataBaseAlias setting is used instead.
            if (oAlias is structDataBaseAlias)
                return ((structDataBaseAlias)oAlias).ConnectionString;
            return getSetting("DataBaseAlias", null);
        }

        public static string getSetting(string strName, string strDefault)
        {
            string strValue = ConfigurationManager.AppSettings[strName];
            // An empty setting is treated the same as a missing one.
            return string.IsNullOrEmpty(strValue) ? strDefault : strValue;
        }

        /// <summary>
        /// 用别名的连接串打开一次连接，成功返回true
        /// </summary>
        public static bool TestDataBaseAlias(structDataBaseAlias alias)
        {
            try
            {
                // The connection type comes from the DataBaseConnectionClass setting, with
                // SqlConnection as the default; GetType with true throws when the type is not
                // found, and the catch turns that into false.
                Type tConnection = Type.GetType(getSetting("DataBaseConnectionClass", "System.Data.SqlClient.SqlConnection, System.Data"), true);
                using (IDbConnection connection = (IDbConnection)Activator.CreateInstance(tConnection))
                {
                    connection.ConnectionString = alias.ConnectionString;
                    connection.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure to load, create or open the connection is logged at Info level and
                // reported as false.
                Log.SingletonLogger.Instance.Info(ex.Message);
                return false;
            }
        }
    }
}
