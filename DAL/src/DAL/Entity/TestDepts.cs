/*
 * Adds and deletes Department entities through NHibernate. Each method takes the current session,
 * does its work in one transaction, rethrows errors and closes the session in finally.
 */
using System;
using  System.Web.UI.WebControls;
using DAL.Util;
namespace DAL.Entity
{
public class TestDepts
{
	private NHibernate.ISession session;
	public void add(Department d)
	{
		try{
			session = MyNHibernateUtil.getCurrentSession();
			NHibernate.ITransaction tran = session.BeginTransaction();
			session.Save(d);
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

	void delete(int id)
	{
		try{
			session = MyNHibernateUtil.getCurrentSession();
			NHibernate.ITransaction tran = session.BeginTransaction();
			// Loads the department with its Users fetched in the same query, then passes it to
			// Delete.
			NHibernate.IQuery q = session.CreateQuery("select dept from Department dept "+
				" left join fetch dept.Users where dept.Id= :id");
			q.SetInt32("id",id);
			
			Department dept = (Department) q.UniqueResult();
			session.Delete(dept);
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
