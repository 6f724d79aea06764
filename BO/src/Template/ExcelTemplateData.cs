/*
 * Reads and writes the data entered through an Excel template's definition items. CellOf and
 * RowCount map an item's row index to a worksheet cell, and cross-table headers follow their
 * table's data area. GetItemValues reads one item's cells, ReadRows merges a table's items into
 * numbered rows of typed field values, and ReadData does this for every table. Save writes the
 * fill record (RepCas) and replaces that record's rows in each data table inside one transaction.
 * LoadData reads the rows back by record ID into the same table → row → field shape. HasData
 * separately checks whether any value already exists in one item's column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using DAL;
using DAL.Entity;
using DAL.Util;
using ExcelStandIn;
using NHibernate;
using Utilities;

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
            // If the table has no metadata entry, it has not been created yet, so there can be no
            // data.
            IList ilTables = EntityUtilites.getInstance().getDataTableByTableName(oDefItem.DBinfo.DataTableName);
            if (ilTables == null || ilTables.Count == 0)
                return false;
            DataTables table = (DataTables)ilTables[0];
            // Only the field whose DbFldName equals the item's field name is queried, and the loop
            // returns on that first match.
            foreach (DataField field in table.DateFields)
            {
                if (!field.DbFldName.Equals(oDefItem.DBinfo.DataFieldName))
                    continue;
                DALDBSession session = DALFactory.getInstance().getNewSession();
                try
                {
                    // count(column) counts only non-null values, so a table whose rows are all
                    // null in this column reports no data.
                    IList ilCount = session.ExecuteQueryAndReturnDataSQL("select count(" + field.DbrealName + ") as cnt from " + table.DbrealName, strDBName, false);
                    return Convert.ToInt64(((Hashtable)ilCount[0])["cnt"]) != 0;
                }
                catch (Exception e)
                {
                    // Any query failure is logged and reported as no data rather than thrown.
                    Utilities.Log.SingletonLogger.Instance.Info(e.Message);
                    return false;
                }
                finally
                {
                    // The session is closed whether the count succeeds or throws.
                    session.CloseSesssion();
                }
            }
            return false;
        }

        #region 定义项的数据行
        /// <summary>
        /// 定义项第iRow行（从0开始）数据所在的单元格（X为列号，Y为行号）：一行的区域向右、其他区域按行依次排列，
        /// 可扩展的定义项超出区域后照此继续；交叉表的列标、行标取数据区第iRow个单元格所在的列、行
        /// </summary>
        internal static Point CellOf(ExcelTempDefItem oItem, int iRow, IList<ExcelTempDefItem> ilTableItems)
        {
            // Cell offsets are relative to the item's own area, and iColumns is its width in
            // cells.
            Rectangle rect = oItem.ExcelPositionInfo.Position;
            int iColumns = rect.Right - rect.Left + 1;
            // A cross-table header indexes through the data area's cells: a one-row header as wide
            // as the data area is a column header and takes k % dataColumns, and any other header
            // takes k / dataColumns. With 3 data columns and k = 7, the column header uses index 1
            // and the row header uses index 2.
            ExcelTempDefItem oData = CrossData(oItem, ilTableItems);
            if (oData != oItem)
            {
                int iDataColumns = oData.ExcelPositionInfo.getColumnCount();
                iRow = rect.Top == rect.Bottom && iColumns == iDataColumns ? iRow % iDataColumns : iRow / iDataColumns;
            }
            // A multi-cell single row, or a right-extending item, runs horizontally and may pass
            // rect.Right when it extends.
            if (rect.Top == rect.Bottom && (iColumns > 1 || oItem.ExtendStyle == enumExtendStyle.Right))
                return new Point(rect.Left + iRow, rect.Top);
            // Otherwise rows fill the area row by row. In a 2×3 area, k = 4 gives (Left+1, Top+1).
            // A single-column item keeps going down past Bottom.
            return new Point(rect.Left + iRow % iColumns, rect.Top + iRow / iColumns);
        }

        /// <summary>
        /// 定义项的行数：区域的单元格数，交叉表按数据区；可扩展的（交叉表除外）为int.MaxValue
        /// </summary>
        internal static int RowCount(ExcelTempDefItem oItem, IList<ExcelTempDefItem> ilTableItems)
        {
            ExcelTempDefItem oData = CrossData(oItem, ilTableItems);
            // int.MaxValue marks an unbounded item. GetItemValues then stops at the first empty
            // cell outside the area, and SetItemValues caps it by the value count.
            if (oItem.ExtendStyle != enumExtendStyle.NoExtend && oItem.ExcelPositionInfo.ExcelPositionInfoStyle != enumExcelPositionInfoStyle.cross)
                return int.MaxValue;
            // Cross items, including headers, report the data area's cell count, for example 4×3 =
            // 12, so each data index has a matching header cell.
            return oData.ExcelPositionInfo.getRowCount() * oData.ExcelPositionInfo.getColumnCount();
        }

        /// <summary>
        /// 交叉表定义项所在交叉表的数据区（同一工作表上单元格最多的交叉表定义项），其他定义项为其本身
        /// </summary>
        private static ExcelTempDefItem CrossData(ExcelTempDefItem oItem, IList<ExcelTempDefItem> ilTableItems)
        {
            ExcelTempDefItem oData = oItem;
            if (oItem.ExcelPositionInfo.ExcelPositionInfoStyle != enumExcelPositionInfoStyle.cross)
                return oData;
            // Only ilTableItems are searched, and a cross item on the same sheet replaces the
            // current choice only when it has strictly more cells. On a tie the earlier item, or
            // oItem itself, is kept.
            foreach (ExcelTempDefItem item in ilTableItems)
            {
                ExcelPositionInfo position = item.ExcelPositionInfo;
                if (position.ExcelPositionInfoStyle == enumExcelPositionInfoStyle.cross && position.SheetName.Equals(oItem.ExcelPositionInfo.SheetName)
                    && position.getRowCount() * position.getColumnCount() > oData.ExcelPositionInfo.getRowCount() * oData.ExcelPositionInfo.getColumnCount())
                    oData = item;
            }
            return oData;
        }

        /// <summary>
        /// 定义项各行的值，到最后一个不空的为止；可扩展的定义项读到区域外第一个空单元格
        /// </summary>
        internal static List<object> GetItemValues(ExcelWindow oWindow, ExcelTempDefItem oItem, IList<ExcelTempDefItem> ilTableItems)
        {
            List<object> alValues = new List<object>();
            int iCount = RowCount(oItem, ilTableItems);
            // iCells is the item's own area size, which can be smaller than iCount for cross
            // headers.
            int iCells = oItem.ExcelPositionInfo.getRowCount() * oItem.ExcelPositionInfo.getColumnCount();
            for (int k = 0; k < iCount; k++)
            {
                Point cell = CellOf(oItem, k, ilTableItems);
                // A cross header is read once per data index, so every data row gets its header
                // value repeated.
                object oValue = oWindow.GetValue(oItem.ExcelPositionInfo.SheetName, cell.Y, cell.X);
                // Only unbounded items stop early, and only on an empty cell beyond their area.
                // Empty cells inside the area are kept so that list indexes stay equal to row
                // numbers.
                if (oValue == null && iCount == int.MaxValue && k >= iCells)
                    break;
                alValues.Add(oValue);
            }
            // Trailing empties are trimmed, so an item that is all blank yields an empty list.
            while (alValues.Count != 0 && alValues[alValues.Count - 1] == null)
                alValues.RemoveAt(alValues.Count - 1);
            return alValues;
        }

        /// <summary>
        /// 把各行的值填入定义项，区域内多出的单元格清空；超出定义项行数的值不填
        /// </summary>
        internal static void SetItemValues(ExcelWindow oWindow, ExcelTempDefItem oItem, IList<ExcelTempDefItem> ilTableItems, IList<object> ilValues)
        {
            // The count is the larger of the value count and the area size, capped by RowCount. An
            // area of 5 cells with 3 values writes 3 cells and clears 2. An extendable item with 8
            // values writes 8 cells, past its area.
            int iCount = Math.Min(RowCount(oItem, ilTableItems), Math.Max(ilValues.Count, oItem.ExcelPositionInfo.getRowCount() * oItem.ExcelPositionInfo.getColumnCount()));
            for (int k = 0; k < iCount; k++)
            {
                Point cell = CellOf(oItem, k, ilTableItems);
                // Missing values and DBNull both clear the cell.
                oWindow.SetValue(oItem.ExcelPositionInfo.SheetName, cell.Y, cell.X, k < ilValues.Count && !(ilValues[k] is DBNull) ? ilValues[k] : null);
            }
        }

        /// <summary>
        /// 单元格的值转为定义项字段的类型，空为DBNull；日期单元格的数值按Excel的日期序号换算
        /// </summary>
        internal static object ToFieldValue(ExcelTempDefItem oItem, object oValue)
        {
            if (oValue == null)
                return DBNull.Value;
            string strType = oItem.DBinfo.getCSharpType();
            try
            {
                // Excel gives date cells as OLE Automation serial numbers, so these are converted
                // with FromOADate instead of ChangeType.
                if (strType == "DateTime" && oValue is double)
                    return DateTime.FromOADate((double)oValue);
                // The C# type name is resolved under the System namespace.
                return Convert.ChangeType(oValue, Type.GetType("System." + strType));
            }
            catch (Exception)
            {
                // Every conversion failure, including a type name that does not resolve, becomes
                // one message naming the item, the value and the field type.
                throw new ApplicationException("数据项“" + oItem.DefItemName + "”的值“" + oValue + "”不能转为" + oItem.DBinfo.getInnerType() + "！");
            }
        }

        /// <summary>
        /// 窗口中一个数据表的数据：行号 -> (字段名 -> 值)，全空的行不算
        /// </summary>
        internal static SortedList<int, Hashtable> ReadRows(ExcelWindow oWindow, IList<ExcelTempDefItem> ilTableItems)
        {
            SortedList<int, Hashtable> slRows = new SortedList<int, Hashtable>();
            // Rows are keyed by item row index across all of the table's items, and a row is
            // created only when some item has a non-null value there. If two items share a field
            // name, the later one overwrites it.
            foreach (ExcelTempDefItem item in ilTableItems)
            {
                List<object> alValues = GetItemValues(oWindow, item, ilTableItems);
                for (int k = 0; k < alValues.Count; k++)
                {
                    if (alValues[k] == null)
                        continue;
                    if (!slRows.ContainsKey(k))
                        slRows.Add(k, new Hashtable());
                    // Values are converted here, so a bad cell aborts the whole read with
                    // ToFieldValue's exception.
                    slRows[k][item.DBinfo.DataFieldName] = ToFieldValue(item, alValues[k]);
                }
            }
            return slRows;
        }

        /// <summary>
        /// 窗口中模板的数据：数据表名 -> 行号 -> (字段名 -> 值)
        /// </summary>
        internal static IDictionary<string, SortedList<int, Hashtable>> ReadData(ExcelTemplate oTemplate, ExcelWindow oWindow)
        {
            IDictionary<string, SortedList<int, Hashtable>> data = new Dictionary<string, SortedList<int, Hashtable>>();
            // Items are grouped per data table and keyed by the first item's table name.
            // Dictionary.Add throws if two groups share a table name.
            foreach (IList<ExcelTempDefItem> ilItems in ExcelTempDefItem.getDefItemListInSameTable(oTemplate.ConvertArrayListToIList()))
                data.Add(ilItems[0].DBinfo.DataTableName, ReadRows(oWindow, ilItems));
            return data;
        }
        #endregion

        #region 数据库
        /// <summary>
        /// 打开存放模板数据的数据库的会话
        /// </summary>
        internal static ISession OpenSession()
        {
            ISession session = MyNHibernateUtil.getNewSession();
            string strDBName = ExcelTemplate.DataDataBaseName;
            // An empty configured name keeps the session's default database.
            if (!string.IsNullOrEmpty(strDBName) && !strDBName.Equals(session.Connection.Database))
                session.Connection.ChangeDatabase(strDBName);
            return session;
        }

        /// <summary>
        /// 会话连接上的SQL命令，参数依次为@p0、@p1……（null为DBNull）；有事务时加入事务
        /// </summary>
        internal static IDbCommand CreateCommand(ISession session, ITransaction tran, string strSQL, IList<object> ilParams)
        {
            IDbCommand command = session.Connection.CreateCommand();
            // Enlisting puts the raw command inside the NHibernate transaction, so it commits or
            // rolls back together with the session's changes.
            if (tran != null)
                tran.Enlist((DbCommand)command);
            command.CommandText = strSQL;
            // Parameters are positional: the list order determines @p0, @p1 and so on.
            for (int i = 0; i < ilParams.Count; i++)
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = ilParams[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// 保存窗口中的数据：填报记录（RepCas，strRecordID为null时新建，否则更新）和该记录在各数据表中的行（先删后插，
        /// 模板设置保存数据时），模板设置保存.xls文件时记录中带上工作簿；返回填报记录
        /// </summary>
        internal static RepCas Save(ExcelTemplate oTemplate, ExcelWindow oWindow, string strRecordID)
        {
            ISession session = OpenSession();
            ITransaction tran = session.BeginTransaction();
            try
            {
                // The global current-user variable must hold a boxed int, or the cast throws.
                int iUserID = (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID);
                User user = session.Get<User>(iUserID);
                RepCas oData = strRecordID == null ? null : session.Get<RepCas>(strRecordID);
                if (oData == null)
                {
                    oData = new RepCas();
                    // The new record ID is the current local time to the millisecond.
                    oData.Id = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    oData.repTmp = session.Get<RepTmp>(oTemplate.TemplateID);
                    oData.DbrepId = oData.repTmp.report.Id;
                    oData.DbFillUser = iUserID;
                    oData.DbFillUserName = user.DbUserName;
                    if (user.Department != null)
                    {
                        oData.DbFillDept = user.Department.Id;
                        oData.DbFillDeptName = user.Department.DbDeptName;
                    }
                    oData.DbfillDate = DateTime.Now;
                    session.Save(oData);
                }
                else
                    oData.DbverNo++;
                oData.DblstFiller = iUserID;
                oData.DblstFillerName = user.DbUserName;
                oData.DblstFillDate = DateTime.Now;
                if (oTemplate.ExcelSetting.SaveXLSFile)
                {
                    oData.DbxlsFileName = oTemplate.TemplateName + ".xls";
                    oData.DbxlsFile = oWindow.SaveWorkbook();
                }
                // Flushing sends the RepCas insert or update within the transaction before the raw
                // SQL below runs.
                session.Flush();
                if (oTemplate.ExcelSetting.SaveData)
                {
                    foreach (KeyValuePair<string, SortedList<int, Hashtable>> table in ReadData(oTemplate, oWindow))
                    {
                        // Deleting all rows for this record in each template table and reinserting
                        // them replaces earlier data, including rows that are now blank.
                        CreateCommand(session, tran, "delete from " + table.Key + " where " + TemplateDataTable.RecordIDColumn + " = @p0", new object[] { oData.Id }).ExecuteNonQuery();
                        foreach (KeyValuePair<int, Hashtable> row in table.Value)
                        {
                            List<object> alParams = new List<object>();
                            // @p0 is the record ID and @p1 is the row number, so field values
                            // start at @p2. A row with fields a and b produces "(RecordID, RowNo,
                            // a, b) values (@p0, @p1, @p2, @p3)".
                            alParams.Add(oData.Id);
                            alParams.Add(row.Key);
                            string strFields = "", strValues = "";
                            foreach (DictionaryEntry field in row.Value)
                            {
                                strFields += ", " + field.Key;
                                strValues += ", @p" + alParams.Count;
                                alParams.Add(field.Value);
                            }
                            CreateCommand(session, tran, "insert into " + table.Key + " (" + TemplateDataTable.RecordIDColumn + ", " + TemplateDataTable.RowNoColumn
                                + strFields + ") values (@p0, @p1" + strValues + ")", alParams).ExecuteNonQuery();
                        }
                    }
                }
                tran.Commit();
                return oData;
            }
            catch (Exception)
            {
                // Any failure rolls back both the RepCas changes and the table rows, then
                // rethrows.
                tran.Rollback();
                throw;
            }
            finally
            {
                session.Close();
            }
        }

        /// <summary>
        /// 填报记录在模板各数据表中的数据：数据表名 -> 行号 -> (字段名 -> 值)
        /// </summary>
        public static IDictionary<string, SortedList<int, Hashtable>> LoadData(ExcelTemplate oTemplate, string strRecordID)
        {
            IDictionary<string, SortedList<int, Hashtable>> data = new Dictionary<string, SortedList<int, Hashtable>>();
            ISession session = OpenSession();
            try
            {
                foreach (IList<ExcelTempDefItem> ilItems in ExcelTempDefItem.getDefItemListInSameTable(oTemplate.ConvertArrayListToIList()))
                {
                    SortedList<int, Hashtable> slRows = new SortedList<int, Hashtable>();
                    // Each table's rows are selected by record ID, and every column is kept,
                    // including the record ID and row number columns.
                    using (IDataReader reader = CreateCommand(session, null, "select * from " + ilItems[0].DBinfo.DataTableName + " where "
                        + TemplateDataTable.RecordIDColumn + " = @p0", new object[] { strRecordID }).ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column names are matched without regard to case, so lookups by an
                            // item's field name work whatever case the database returns.
                            Hashtable htRow = new Hashtable(StringComparer.OrdinalIgnoreCase);
                            for (int i = 0; i < reader.FieldCount; i++)
                                htRow[reader.GetName(i)] = reader.GetValue(i);
                            // Rows are keyed by the stored row number. SortedList.Add throws if
                            // the same row number appears twice.
                            slRows.Add(Convert.ToInt32(htRow[TemplateDataTable.RowNoColumn]), htRow);
                        }
                    }
                    // A table with no rows for the record still gets an empty entry.
                    data.Add(ilItems[0].DBinfo.DataTableName, slRows);
                }
            }
            finally
            {
                session.Close();
            }
            return data;
        }
        #endregion
    }
}
