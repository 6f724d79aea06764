/*
 * Saves one DomainMatch through NHibernate in a committed transaction, rethrows any failure, and
 * passes the session to closeSession in a finally block.
 */
using System;
using NHibernate;
using Utilities;
using DAL;
using DAL.Util;

namespace DAL.Entity
{
public  class TestDomainMatch
{
    	private ISession session;
	
	public  void add(DomainMatch dm)
	{
	    try
	    {
		    session = MyNHibernateUtil.getCurrentSession();
		    ITransaction transaction = session.BeginTransaction();
		    session.Save(dm);
		    transaction.Commit();

	    }
	    catch (Exception e)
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
