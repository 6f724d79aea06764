/*
 * Hands out DALDBSession objects and renews them when the database connection changes.
 * getNewSession records each session it creates in a static list, and getShareSession lazily
 * creates one shared session. InitDBConnect reinitialises the NHibernate connection, then calls
 * ReNewSession on every listed session and on the shared one if it exists. setConnectionString
 * tests an alias and stores it with its customer database name in global variables. Only after
 * that does it trigger InitDBConnect through the lazily created instance.
 */
using System;
using DAL.SQLServerDAL;
using System.Collections.Generic;
using System.Collections;
using Utilities;
using DAL.Util;
using NHibernate;

namespace DAL
{
	[Serializable()]
	public class DALFactory
	{
		/// <summary>
		/// 如果用户不主动创建session，此dbSession对象获得缺省session
		/// </summary>
		private static DALDBSession dbSession;

		/// <summary>
		/// 使用静态列表保存所有新创建的DALDBSession实例
		/// </summary>
		private static IList<DALDBSession> _ilStaticList = new List<DALDBSession>();

		/// <summary>
		/// 防止系统中出现没有session的情况，保险起见的附加处理
		/// </summary>
		private static DALFactory m_Instance;

		
		public DALFactory()
		{
		}

		public static DALFactory getInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new DALFactory();
			}
			return m_Instance;
		}

		/// <summary>
		/// 创建一个全新的session
		/// </summary>
		/// <returns>创建的session</returns>
		public DALDBSession getNewSession()
		{
			DALDBSession _session = new DALDBSession();
			// Only sessions registered here are renewed by InitDBConnect, apart from the shared
			// one.
			_ilStaticList.Add(_session);
			return _session;
		}

		/// <summary>
		/// 获取共享的静态session，尚未创建时先创建
		/// </summary>
		/// <returns>已创建的共享session</returns>
		public DALDBSession getShareSession()
		{
			if (dbSession == null)
				dbSession = new DALDBSession();

			return dbSession;
		}

		public void InitDBConnect()
		{
			MyNHibernateUtil.InitDBConnection();
			foreach(DALDBSession db in _ilStaticList)
			{
				db.ReNewSession();
			}
			if(dbSession != null)
				dbSession.ReNewSession();
		}

		public static bool setConnectionString(structDataBaseAlias? saSelect)
		{
			// A null alias returns false without changing any global value.
			if (!saSelect.HasValue) return false;

			if (DataBaseAlias.TestDataBaseAlias(saSelect.Value)) 
			{
				GlobalVariable.setVariable(GlobalVariable.DataBaseConnectString, saSelect.Value);
				GlobalVariable.setVariable(GlobalVariable.UserDataBaseName, saSelect.Value.CostomerDataBaseName);
				getInstance().InitDBConnect();
				return true;
			}
			else
			{
				return false;
			}
		
		}
	}
}
