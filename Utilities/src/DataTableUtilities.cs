/*
 * Returns the distinct combinations of the given columns from a table's default view.
 */
using System.Data;

namespace Utilities
{
    public class DataTableUtilities
    {
        /// <summary>
        /// 取表中指定列的不重复的行
        /// </summary>
        public static DataTable SelectDistinct(string[] strFields, DataTable dtSource)
        {
            return dtSource.DefaultView.ToTable(true, strFields);
        }
    }
}
