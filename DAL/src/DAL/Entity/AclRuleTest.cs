/*
 * Runs each single NHibernate operation on an AclRule (save, delete, update, load by id) inside
 * its own transaction on the session supplied by MyNHibernateUtil. Every method follows one
 * sequence: get the current session, begin a transaction, make one session call, then commit. Any
 * exception rolls back a begun transaction, prints its message to the console and is not rethrown.
 * In every case the session is afterwards passed to MyNHibernateUtil.closeSession.
 */
using System;
using NHibernate;
using DAL.Entity;
using DAL.Util;


namespace DAL.Entity 
{ 
public class AclRuleTest
{
    /**
     *  Basic CRUD operations
     */

    //save
    public void add(AclRule ar)
    {
        ISession session = null;
        ITransaction t = null;
        try
        {
            session = MyNHibernateUtil.getCurrentSession();
            t = session.BeginTransaction();
            session.Save(ar);
            t.Commit();
        }
        catch (Exception e)
        {
            // t stays null if getCurrentSession or BeginTransaction threw, so rollback is
            // attempted only when a transaction was actually begun.
            if (t != null) t.Rollback();
            Console.WriteLine("Add error :" + e.Message);
        }
        finally
        {
            MyNHibernateUtil.closeSession(session);
        }
    }

    //delete
    public void delete(AclRule ar)
    {
        ISession session = null;
        ITransaction t = null;
        try
        {
            session = MyNHibernateUtil.getCurrentSession();
            t = session.BeginTransaction();
            session.Delete(ar);
            t.Commit();
        }
        catch (Exception e)
        {
            if (t != null) t.Rollback();
            Console.WriteLine("Delete error :" + e.Message);
        }
        finally
        {
            MyNHibernateUtil.closeSession(session);
        }
    }

    //update    
    public AclRule update(AclRule ar)
    {
        ISession session = null;
        ITransaction t = null;
        try
        {
            session = MyNHibernateUtil.getCurrentSession();
            t = session.BeginTransaction();
            session.Update(ar);
            t.Commit();
        }
        catch (Exception e)
        {
            if (t != null) t.Rollback();
            Console.WriteLine("Update error :" + e.Message);
        }
        finally
        {
            MyNHibernateUtil.closeSession(session);
        }
        // The same instance is returned whether or not the update committed; a failure shows only
        // as the console message.
        return ar;
    }


    public AclRule findbyId(int id)
    {        
        AclRule er=null;
        ISession session = null;
        ITransaction t = null;
        try
        {
            session = MyNHibernateUtil.getCurrentSession();
            t = session.BeginTransaction();
            // ISession.Get yields null when no row has this id, so a null result means either no
            // match or a caught exception.
            er = (AclRule)session.Get(typeof(AclRule), id);
            t.Commit();
        }
        catch (Exception e)
        {
            if (t != null) t.Rollback();
            Console.WriteLine("findbyId  error :" + e.Message);
        }
        finally
        {

            MyNHibernateUtil.closeSession(session);
        }
        return er;
    }

}
}
