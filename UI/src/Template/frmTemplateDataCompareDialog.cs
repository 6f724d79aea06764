/*
 * Compares the values the workbook now holds for each template item on the chosen sheets with the
 * values in the saved fill-in record, and lists each row where they differ. ShowCompareDialog
 * reads both sides as data table name, then row number, then a table of field values. It merges
 * the row numbers from both sides and calls FieldValue once per side for each row. The form itself
 * is shown only when at least one difference is found; otherwise a message box is shown instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BO.Template;

namespace UI.Template
{
    /// <summary>
    /// 数据比较：所选工作表上各数据项在Excel中的值与已保存的填报记录中的值逐行比较，列出不同之处
    /// </summary>
    public class frmTemplateDataCompareDialog : Form
    {
        private ITemplateStrategy_Excel m_oStrategy;
        private ListView lvwDifference;

        public frmTemplateDataCompareDialog(ITemplateStrategy_Excel oStrategy)
        {
            m_oStrategy = oStrategy;
            this.Text = "数据比较";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(520, 300);
            lvwDifference = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
            foreach (string strColumn in new string[] { "工作表", "数据项", "行", "当前值", "已保存的值" })
                lvwDifference.Columns.Add(strColumn, 100);
            this.Controls.Add(lvwDifference);
        }

        /// <summary>
        /// 比较alSheets中各工作表上的数据项；数据尚未保存时只给出提示
        /// </summary>
        public void ShowCompareDialog(ArrayList alSheets)
        {
            IWin32Window owner = m_oStrategy.getExcelAppWrapper().getNativeWindow();
            // Without a saved record there is no Id to load the saved data by, so the comparison
            // stops here.
            if (m_oStrategy.getCurrentTemplateData() == null)
            {
                MessageBox.Show(owner, "数据尚未保存，没有可比较的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                ExcelTemplate oTemplate = m_oStrategy.getCurrentExcelTemplate();
                IDictionary<string, SortedList<int, Hashtable>> current = m_oStrategy.ReadTemplateData();
                IDictionary<string, SortedList<int, Hashtable>> saved = ExcelTemplateData.LoadData(oTemplate, m_oStrategy.getCurrentTemplateData().Id);
                foreach (ExcelTempDefItem item in oTemplate.DefItemList)
                {
                    if (!alSheets.Contains(item.ExcelPositionInfo.SheetName))
                        continue;
                    // Both dictionaries are indexed directly, so a table missing from either side
                    // throws, and the catch below shows the message and ends the comparison.
                    SortedList<int, Hashtable> currentRows = current[item.DBinfo.DataTableName];
                    SortedList<int, Hashtable> savedRows = saved[item.DBinfo.DataTableName];
                    // Row numbers are the sorted union of both sides; for example, current rows
                    // {0,1} and saved rows {1,3} give 0, 1, 3, so a row that exists on only one
                    // side still shows up.
                    List<int> rowNos = new List<int>(currentRows.Keys);
                    foreach (int k in savedRows.Keys)
                    {
                        if (!rowNos.Contains(k))
                            rowNos.Add(k);
                    }
                    rowNos.Sort();
                    foreach (int k in rowNos)
                    {
                        object oCurrent = FieldValue(currentRows, k, item);
                        object oSaved = FieldValue(savedRows, k, item);
                        // object.Equals compares by value and type, so a boxed int 5 equals
                        // another int 5 but not a decimal 5. The row column shows k + 1, so row
                        // key 0 is displayed as row 1.
                        if (!Equals(oCurrent, oSaved))
                            lvwDifference.Items.Add(new ListViewItem(new string[] { item.ExcelPositionInfo.SheetName, item.DefItemName,
                                Convert.ToString(k + 1), Convert.ToString(oCurrent), Convert.ToString(oSaved) }));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message, "出错信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (lvwDifference.Items.Count == 0)
                MessageBox.Show(owner, "数据与已保存的相同。", "数据比较", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                this.ShowDialog(owner);
        }

        /// <summary>
        /// 第k行中定义项字段的值，没有时为null
        /// </summary>
        private static object FieldValue(SortedList<int, Hashtable> rows, int k, ExcelTempDefItem item)
        {
            // A row missing from this side and a DBNull field both come back as null, so a missing
            // row and an empty saved field count as equal.
            object oValue = rows.ContainsKey(k) ? rows[k][item.DBinfo.DataFieldName] : null;
            return oValue is DBNull ? null : oValue;
        }
    }
}
