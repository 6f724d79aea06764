using System;
using System.Collections;
using DAL;
using DAL.Entity;

namespace BO.Template
{
    /// <summary>
    /// 用模板填报的数据
    /// </summary>
    public class ExcelTemplateData
    {
        /// <summary>
        /// 定义项的字段在数据库strDBName中是否已有数据；数据表未建立时为没有
        /// </summary>
        public static bool HasData(ExcelTempDefItem oDefItem, string strDBName)
        {
            IList ilTables = EntityUtilites.getInstance().getDataTableByTableName(oDefItem.DBinfo.DataTableName);
            if (ilTables == null || ilTables.Count == 0)
                return false;
            DataTables table = (DataTables)ilTables[0];
            foreach (DataField field in table.DateFields)
            {
                if (!field.DbFldName.Equals(oDefItem.DBinfo.DataFieldName))
                    continue;
                DALDBSession session = DALFactory.getInstance().getNewSession();
                try
                {
                    IList ilCount = session.ExecuteQueryAndReturnDataSQL("select count(" + field.DbrealName + ") as cnt from " + table.DbrealName, strDBName, false);
                    return Convert.ToInt64(((Hashtable)ilCount[0])["cnt"]) != 0;
                }
                catch (Exception e)
                {
                    Utilities.Log.SingletonLogger.Instance.Info(e.Message);
                    return false;
                }
                finally
                {
                    session.CloseSesssion();
                }
            }
            return false;
        }
    }
}
