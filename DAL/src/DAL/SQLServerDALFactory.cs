/*
 * Subclasses DALFactory without adding any members or behavior of its own.
 */
using Utilities;

namespace DAL
{
    public class SQLServerDALFactory : DALFactory
    {
        /// <summary>
        /// Runs only the base class's parameterless constructor.
        /// </summary>
        public SQLServerDALFactory()
        {
        }
    }
}
