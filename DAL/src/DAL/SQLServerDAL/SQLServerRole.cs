/*
 * Implements DAL.IDAL; the constructor and CreateRole both have empty bodies.
 */
namespace DAL.SQLServerDAL
{
    /// <summary>
    /// Role 的摘要说明。
    /// </summary>
    public class SQLServerRole : DAL.IDAL
    {
        public SQLServerRole()
        {
        }
        public void CreateRole()
        {
        }
    }
}
