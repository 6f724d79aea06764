/*
 * Holds one definition item: a name, the database field it fills, its place in the workbook, an
 * optional constraint and flags for sorting, required, hidden and no-clear. Two bounds checks
 * compare another range's rows or columns with this item's range. The static helpers sort, filter
 * and group item lists. ExcelTemplate uses the grouping by table both to build its table list and
 * to save items table by table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BO.Template
{
    /// <summary>
    /// 模板中的一个定义项：Excel中的区域及其对应的数据表字段
    /// </summary>
    [Serializable]
    public class ExcelTempDefItem
    {
        private string m_strDefItemName;
        private ExcelDefItemDBinfo m_oDBinfo;
        private ExcelPositionInfo m_oExcelPositionInfo;
        private ExcelDefItemConstraintInfo m_oConstraintInfo;
        /// <summary>
        /// The defaults are NoExtend and no sorting. On save these go to RTFS.DbheadMark and
        /// RTFS.DbOrdType, and the extend mode of a table group's first item also goes to
        /// RTTS.Dbextendable.
        /// </summary>
        private enumExtendStyle m_eExtendStyle = enumExtendStyle.NoExtend;
        private enumSortedOrder m_eSorted = enumSortedOrder.None;
        /// <summary>
        /// Saved as RTFS.DbRtfNo through a short cast, and used as the second sort key in
        /// SortDefItemListBySheet.
        /// </summary>
        private int m_iItemOrder;
        private bool m_bNotNull;
        private bool m_bHiden;
        private bool m_bNoClear;

        public ExcelTempDefItem(string strName, ExcelDefItemDBinfo oDBinfo, ExcelPositionInfo oPosition, int iItemOrder)
        {
            m_strDefItemName = strName;
            m_oDBinfo = oDBinfo;
            m_oExcelPositionInfo = oPosition;
            m_iItemOrder = iItemOrder;
        }

        #region 属性
        public string DefItemName
        {
            get { return m_strDefItemName; }
            set { m_strDefItemName = value; }
        }

        public ExcelDefItemDBinfo DBinfo
        {
            get { return m_oDBinfo; }
            set { m_oDBinfo = value; }
        }

        public ExcelPositionInfo ExcelPositionInfo
        {
            get { return m_oExcelPositionInfo; }
            set { m_oExcelPositionInfo = value; }
        }

        /// <summary>
        /// 填写约束，无约束时为null
        /// </summary>
        public ExcelDefItemConstraintInfo ConstraintInfo
        {
            get { return m_oConstraintInfo; }
            set { m_oConstraintInfo = value; }
        }

        public enumExtendStyle ExtendStyle
        {
            get { return m_eExtendStyle; }
            set { m_eExtendStyle = value; }
        }

        public enumSortedOrder Sorted
        {
            get { return m_eSorted; }
            set { m_eSorted = value; }
        }

        /// <summary>
        /// 在数据表中的顺序
        /// </summary>
        public int ItemOrder
        {
            get { return m_iItemOrder; }
            set { m_iItemOrder = value; }
        }

        /// <summary>
        /// 必填
        /// </summary>
        public bool NotNull
        {
            get { return m_bNotNull; }
            set { m_bNotNull = value; }
        }

        /// <summary>
        /// 隐藏
        /// </summary>
        public bool Hiden
        {
            get { return m_bHiden; }
            set { m_bHiden = value; }
        }

        /// <summary>
        /// 新建数据时不清除
        /// </summary>
        public bool NoClear
        {
            get { return m_bNoClear; }
            set { m_bNoClear = value; }
        }
        #endregion

        /// <summary>
        /// 排序方式的显示名："升序"、"降序"，不排序为""
        /// </summary>
        public string SortedName()
        {
            switch (m_eSorted)
            {
                case enumSortedOrder.Ascend:
                    return "升序";
                case enumSortedOrder.Descend:
                    return "降序";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 新区域的行是否都在本定义项的行范围之内（按行的数据表中新增的列不能超出原有的行）
        /// </summary>
        public bool ifRowError(ExcelPositionInfo oPosition)
        {
            // Returns true when the new rows lie inside this item's rows, comparing each start
            // with an end one past the last row. Example: item "B2:D5" spans start 2 to end 6.
            // "E3:E4" has start 3 and end 5, so it gives true, while "E4:E7" ends at 8 and gives
            // false.
            return oPosition.getStartRowPostion() >= m_oExcelPositionInfo.getStartRowPostion()
                && oPosition.getStartRowPostion() + oPosition.getRowCount() <= m_oExcelPositionInfo.getStartRowPostion() + m_oExcelPositionInfo.getRowCount();
        }

        /// <summary>
        /// 新区域的列是否都在本定义项的列范围之内（按列的数据表中新增的行不能超出原有的列）
        /// </summary>
        public bool ifColumnError(ExcelPositionInfo oPosition)
        {
            // The same test on columns. Example: item "B2:D5" spans column 2 to end 5, and "C7:D7"
            // has start 3 and end 5, so it gives true.
            return oPosition.getStartColumnPostion() >= m_oExcelPositionInfo.getStartColumnPostion()
                && oPosition.getStartColumnPostion() + oPosition.getColumnCount() <= m_oExcelPositionInfo.getStartColumnPostion() + m_oExcelPositionInfo.getColumnCount();
        }

        #region 定义项列表的处理
        /// <summary>
        /// 按工作表名、再按顺序号排列（相同时保持原顺序）
        /// </summary>
        public static IList<ExcelTempDefItem> SortDefItemListBySheet(IList<ExcelTempDefItem> ilDefItemList)
        {
                        // Sheet names compare ordinally, so they sort by character code, not by
                        // culture.
                        return ilDefItemList.OrderBy(item => item.ExcelPositionInfo.SheetName, StringComparer.Ordinal).ThenBy(item => item.ItemOrder).ToList();
        }

        /// <summary>
        /// 属于指定数据表的定义项
        /// </summary>
        public static IList<ExcelTempDefItem> getDefItemInTableByTableName(string strTableName, IList<ExcelTempDefItem> ilDefItemList)
        {
            // Matching is exact and case-sensitive. strTableName must not be null because Equals
            // is called on it.
            return ilDefItemList.Where(item => strTableName.Equals(item.DBinfo.DataTableName)).ToList();
        }

        /// <summary>
        /// 按数据表分组，组的顺序为数据表第一次出现的顺序
        /// </summary>
        public static IList<IList<ExcelTempDefItem>> getDefItemListInSameTable(IList<ExcelTempDefItem> ilDefItemList)
        {
            IList<IList<ExcelTempDefItem>> result = new List<IList<ExcelTempDefItem>>();
            // GroupBy keeps each item's relative order inside its group. Table names differing
            // only in case form separate groups.
            foreach (var group in ilDefItemList.GroupBy(item => item.DBinfo.DataTableName))
                result.Add(group.ToList());
            return result;
        }
        #endregion
    }
}
