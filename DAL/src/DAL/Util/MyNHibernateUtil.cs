using System;
using System.Configuration;
using NHibernate;
using NHibernate.Cfg;
using System.Reflection;
using Utilities.Log;
using Utilities;

/// <summary>
/// NHibernate设置文件装载类，以单件模式创建，获得Session工厂实例
/// </summary>
namespace DAL.Util
{
    /// <summary>
    /// Holds one process-wide Configuration, session factory and shared session, all static. The
    /// static constructor builds them on first use of the class, and InitDBConnection can be called
    /// again to pick up a changed alias.
    /// </summary>
    public class MyNHibernateUtil
    {
        private static NHibernate.Cfg.Configuration cfg;///NHibernate配置
        private static ISessionFactory sessionFactory;///Session工厂实例
        private static ISession currentSession;///当前Session

        static MyNHibernateUtil()
        {
            InitDBConnection();
        }

        /// <summary>
        ///初始化数据源连接
        /// </summary>
        public static void InitDBConnection()
        {
            
            string aliasConnection = DataBaseAlias.getConnectionString();
            // The factory is rebuilt when there is no configuration yet, when the stored
            // connection string is missing or empty, or when it differs from the alias. An
            // unchanged string keeps the existing factory and session.
            if (cfg==null)
            {
                CreateNewConnection(aliasConnection);
            }
            else
            {
                if ((cfg.GetProperty("connection.connection_string") != null) && (cfg.GetProperty("connection.connection_string") !=""))
                {
                    if (!cfg.GetProperty("connection.connection_string").Equals(aliasConnection))
                    {
                        CreateNewConnection(aliasConnection);
                    }
                }
                else
                {
                    CreateNewConnection(aliasConnection);
                }
            }
        }

        /// <summary>
        /// 创建一个新连接
        /// </summary>
        /// <param name="strConnection">Conneciton connection string</param>
        private static void CreateNewConnection(string strConnection)
        {
            // Any failure is logged at Info and Debug and is not rethrown. cfg is then cleared so
            // that the next InitDBConnection call builds again, while sessionFactory and
            // currentSession keep their earlier values.
            try
            {
                cfg = new NHibernate.Cfg.Configuration();
                cfg.SetProperty("connection.provider", "NHibernate.Connection.DriverConnectionProvider");
                cfg.SetProperty("dialect", DataBaseAlias.getSetting("dialect", "NHibernate.Dialect.MsSql2000Dialect"));
                cfg.SetProperty("connection.driver_class", DataBaseAlias.getSetting("connection.driver_class", "NHibernate.Driver.SqlClientDriver"));
                // A null or empty argument falls back to the built-in connection string below.
                if ((strConnection!=null)&&(!strConnection.Equals("")))
                    cfg.SetProperty("connection.connection_string", strConnection);
                else
                    cfg.SetProperty("connection.connection_string", "Data Source=db-host.example;Initial Catalog=DESampleDB;Integrated Security=False;Pooling=False;user=sa;pwd=YOUR_PASSWORD");

                // Mappings are read from the DAL assembly, and this must happen before
                // BuildSessionFactory.
                cfg.AddAssembly("DAL");
                sessionFactory = cfg.BuildSessionFactory();				
                currentSession =sessionFactory.OpenSession();				
            }
            catch (Exception ex)
            {
                SingletonLogger.Instance.Info(ex.Message);
                SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                cfg = null;
            }            
        }

		/// <summary>
		/// 获得当前Session
		/// </summary>
		public static ISession getCurrentSession()
		{            
			// A session closed by closeSession is replaced by a new one.
			if(currentSession == null || !currentSession.IsOpen)
				currentSession = sessionFactory.OpenSession();
			return currentSession;
		}

        /// <summary>
        /// 释放Session
        /// </summary>
		public static void closeSession(ISession session) 
		{
            // Releasing a session that is already closed does nothing.
            if (session.IsOpen)
                session.Close();
		}

		/// <summary>
        /// 获得新Session
		/// </summary>
		public static ISession getNewSession()
		{
			// Each call opens a separate session that the caller owns and must close.
			return sessionFactory.OpenSession();
		}


	}
}
