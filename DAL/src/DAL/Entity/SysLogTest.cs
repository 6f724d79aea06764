/*
 * Saves one SysLog in an NHibernate transaction on the current session, rethrows any error and
 * closes the session in finally whether or not the save succeeded.
 */
using System;
using  System.Web.UI.WebControls;
using DAL.Util;
namespace DAL.Entity
{
public class SysLogTest
{
	private NHibernate.ISession session;
	public void add(SysLog sl)
	{
		try{
			session = MyNHibernateUtil.getCurrentSession();
			NHibernate.ITransaction tran = session.BeginTransaction();
			session.Save(sl);
			tran.Commit();
		}
		catch(Exception e)
		{
			throw e;			
		}
		finally
		{
			MyNHibernateUtil.closeSession(session);
		}
	}

	
}

}
