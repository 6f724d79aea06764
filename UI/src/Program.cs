/*
 * Starts the application: builds a database alias from settings, hands it to DALFactory, shows the
 * login UI and opens the client UI only when a user is returned.
 */
using System;
using System.Windows.Forms;
using DAL;
using DAL.Entity;
using Utilities;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace UI
{
    static class Program
    {
        /// <summary>
        /// 程序入口：选定设置中的数据库别名，登录后进入主窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            structDataBaseAlias alias = new structDataBaseAlias();
            alias.AliasName = DataBaseAlias.getSetting("DataBaseAliasName", "");
            alias.ConnectionString = DataBaseAlias.getConnectionString();
            // A missing customer database name is passed on as null, while a missing alias name
            // becomes an empty string.
            alias.CostomerDataBaseName = DataBaseAlias.getSetting("CustomerDataBaseName", null);
            DALFactory.setConnectionString(alias);

            User user = UIManager.getInstance().LauchLoginUI();
            if (user != null)
                UIManager.getInstance().LauchClientUI(user);
        }
    }
}
