/*
 * Implements IDAL with a CreatePriority method whose body is empty.
 */
using System.Data.SqlClient;

using DAL.Util;

namespace DAL.SQLServerDAL
{
    public class SQLServerPriority:IDAL
    {
        public void CreatePriority()
        {
        }

    }
}
