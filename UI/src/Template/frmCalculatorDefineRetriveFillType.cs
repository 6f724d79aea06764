/*
 * Lets the user pick one template table and, for each of its fields, set a source expression, an
 * operation and a sort order in a grid, then writes the rows back into the caller's expression
 * list. ShowEditDialog stores the caller's lists, fills the table combo and preselects a table;
 * each selection change rebuilds the grid from the existing expressions for that table plus
 * placeholder rows for the remaining fields. Clicking an operation or sort cell lays a hidden
 * combo box over that cell and keeps the cell in its Tag; leaving the combo writes the choice
 * back. OK clears the shared list and refills it from the grid, so the caller sees the result
 * through the same list object, while Cancel leaves it untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BO.Template;

namespace UI.Template
{
    public partial class frmCalculatorDefineRetriveFillType : Form
    {
        /// <summary>
        /// Used only to supply the extra list handed to the expression editor.
        /// </summary>
        private ExcelTemplate m_oCurrentTemplate =null;
        /// <summary>
        /// The tables offered in the table combo; looked up by name to find destination fields.
        /// </summary>
        private IList<TemplateDataTable> m_oTemplateTables = null;
        /// <summary>
        /// Handed through to the expression editor and otherwise unused here.
        /// </summary>
        private IList<TemplateDataTable> m_oSourceTables = null;
        /// <summary>
        /// The caller's own list: read to prefill the grid and cleared and refilled in place on OK.
        /// </summary>
        private IList<ExcelDataCalculatorFillerExpression> m_oFillExpression = null;

        public frmCalculatorDefineRetriveFillType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the caller's list from the grid in row order, so moving rows up or down changes
        /// the list order. When the grid has rows, the list is cleared first, which also drops
        /// expressions whose destination lies in another table; when the grid is empty, the list is
        /// left as it was.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgrdFillExpression.Rows.Count != 0)
            {
                if (m_oFillExpression.Count != 0)
                {
                    m_oFillExpression.Clear();
                }
                foreach (DataGridViewRow r in dgrdFillExpression.Rows)
                {
                    // Placeholder rows also have all four cells set, so they pass this test and
                    // are skipped only by the text check below.
                    if (r.Cells[0].Value != null && r.Cells[1].Value != null && r.Cells[2].Value != null && r.Cells[3].Value != null)
                    {
                        if (r.Cells[0].Value.ToString().Equals("双击此处构造表达式..."))
                        {
                            continue;
                        }
                        // A row with no operation chosen is not saved, even if it has an
                        // expression.
                        if (r.Cells[1].Value != null && r.Cells[1].Value.ToString()!="")
                        {
                            ExcelDataCalculatorFillerExpression efe = new ExcelDataCalculatorFillerExpression();
                            efe.SourceExpress = (string)r.Cells[0].Value;
                            efe.CalculateOperation = (BO.Template.ExcelDataCalculatorFillerExpression.CalculateOperationName((string)r.Cells[1].Value));
                            // The destination field is found by name within the selected table; if
                            // no field matches, DestField keeps whatever the new object starts
                            // with.
                            foreach (TemplateDataTable tbl in m_oTemplateTables)
                            {
                                if (tbl.DataTableName.Equals((string)cboFillTable.SelectedItem))
                                {
                                    foreach (ExcelDefItemDBinfo db in tbl.DataFieldList)
                                    {
                                        string strDataFieldName = (string)r.Cells[2].Value;
                                        if (db.DataFieldName.Equals(strDataFieldName))
                                        {
                                            efe.DestField = db;
                                            break;
                                        }
                                    }
                                }
                            }
                            // The sort text is parsed back by the same class that produced it in
                            // FillDataGridRowWithExcelDataCalculatorFillerExpression, so the combo
                            // texts and those parsers must agree.
                            efe.DisplayOrder = (BO.Template.ExcelDataCalculatorFillerExpression.DisplayOrderName((string)r.Cells[3].Value));
                            m_oFillExpression.Add(efe);
                        }
                    }
                }
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnExpression_Click(object sender, EventArgs e)
        {
            ShowExpressionEditDilog();
        }
        internal void ShowEditDialog(ExcelTemplate oTemplate, IList<TemplateDataTable> oTemplateTables, IList<TemplateDataTable> oSourceTables,IList<ExcelDataCalculatorFillerExpression> oFillExpression)
        {
            m_oCurrentTemplate = oTemplate;
            m_oTemplateTables = oTemplateTables;
            m_oSourceTables = oSourceTables;
            m_oFillExpression = oFillExpression;
            // Every field is assigned before a table is selected, because selecting fires
            // cboFill_SelectedValueChanged, which reads them to build the grid.
            foreach (TemplateDataTable tbl in m_oTemplateTables)
            {
                cboFillTable.Items.Add(tbl.DataTableName);
            }
            // A table is preselected only when expressions already exist; the first one with a
            // destination field decides which, and otherwise the combo stays empty and so does the
            // grid.
            if (m_oFillExpression != null && m_oFillExpression.Count != 0)
            {
                foreach (ExcelDataCalculatorFillerExpression ef in m_oFillExpression)
                {
                    if (((ExcelDataCalculatorFillerExpression)ef).DestField != null)
                    {
                        if (cboFillTable.Items.Count != 0)
                        {
                            cboFillTable.SelectedItem = (((ExcelDataCalculatorFillerExpression)ef).DestField.DataTableName);
                            break;
                        }
                    }
                }
                // If no item ended up selected, for example because no expression had a
                // destination field, the first table is taken.
                if (cboFillTable.SelectedItem == null)
                {
                    if (cboFillTable.Items.Count != 0)
                    {
                        cboFillTable.SelectedIndex = 0;
                    }
                }
            }
            // Shown modally, so the caller reads the updated list only after the form closes.
            this.ShowDialog();
        }
        /// <summary>
        /// Lists the existing expressions for the selected table first, then adds a placeholder for
        /// every field of that table that has no row yet. Example: fields A, B and C with one saved
        /// expression for B gives rows B, A, C.
        /// </summary>
        private void FillDataGridRow()
        {

            if (m_oFillExpression != null && m_oFillExpression.Count != 0)
            {
                foreach (ExcelDataCalculatorFillerExpression ef in m_oFillExpression)
                {
                    if (((ExcelDataCalculatorFillerExpression)ef).DestField != null)
                    {
                        if (((ExcelDataCalculatorFillerExpression)ef).DestField.DataTableName.Equals(cboFillTable.SelectedItem.ToString()))
                        {
                            FillDataGridRowWithExcelDataCalculatorFillerExpression(ef);
                        }
                    }
                }
            }

            foreach (TemplateDataTable tbl in m_oTemplateTables)
            {
                if (tbl.DataTableName.Equals((string)cboFillTable.SelectedItem))
                {
                    foreach (ExcelDefItemDBinfo db in tbl.DataFieldList)
                    {
                        bool isFill = false;
                        foreach (DataGridViewRow r in dgrdFillExpression.Rows)
                        {
                            // Matching is by the destination name in the third cell, so a field
                            // already covered by an expression gets no second row.
                            if (r.Cells[2].Value.ToString().Equals(db.DataFieldName))
                            {
                                isFill = true;
                            }
                        }
                        if (!isFill)
                        {
                            FillDataGridViewRowWithDefaultValue(db);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The placeholder text acts as a marker: btnOk skips such rows, CellClick treats them as
        /// having no operation or sort to edit, and ShowExpressionEditDilog opens the editor blank
        /// for them.
        /// </summary>
        private void FillDataGridViewRowWithDefaultValue(ExcelDefItemDBinfo db)
        {
            dgrdFillExpression.Rows.Add();
            dgrdFillExpression.Rows[dgrdFillExpression.Rows.Count - 1].Cells[(int)enDataGridColumnType.表达式].Value = "双击此处构造表达式...";
            dgrdFillExpression.Rows[dgrdFillExpression.Rows.Count - 1].Cells[(int)enDataGridColumnType.操作类型].Value = "";
            dgrdFillExpression.Rows[dgrdFillExpression.Rows.Count - 1].Cells[(int)enDataGridColumnType.目的字段].Value = db.DataFieldName;
            dgrdFillExpression.Rows[dgrdFillExpression.Rows.Count - 1].Cells[(int)enDataGridColumnType.排序].Value = "";
        }

        /// <summary>
        /// The operation and sort are shown as display names, which btnOk turns back into values
        /// with the static name parsers.
        /// </summary>
        private void FillDataGridRowWithExcelDataCalculatorFillerExpression(ExcelDataCalculatorFillerExpression express)
        {
            dgrdFillExpression.Rows.Add();
            dgrdFillExpression.Rows[dgrdFillExpression.Rows.Count - 1].Cells[(int)enDataGridColumnType.表达式].Value = express.SourceExpress;
            dgrdFillExpression.Rows[dgrdFillExpression.Rows.Count - 1].Cells[(int)enDataGridColumnType.操作类型].Value = express.CalculateOperationName();
            dgrdFillExpression.Rows[dgrdFillExpression.Rows.Count - 1].Cells[(int)enDataGridColumnType.目的字段].Value =express.DestField.DataFieldName;
            dgrdFillExpression.Rows[dgrdFillExpression.Rows.Count - 1].Cells[(int)enDataGridColumnType.排序].Value =express.DisplayOrderName();
        }

        /// <summary>
        /// For rows with an expression, a click on the operation or sort column shows the overlay
        /// combo; placeholder rows only enable the expression button.
        /// </summary>
        private void dgrdFillType_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
            if (!dgrdFillExpression.Rows[e.RowIndex].Cells[0].Value.ToString().Equals("双击此处构造表达式..."))
            {
                if (e.ColumnIndex == (int)enDataGridColumnType.操作类型)
                {
                    cmbDynamic.Items.Clear();
                    cmbDynamic.Items.Add("");
                    cmbDynamic.Items.Add("填入值");
                    cmbDynamic.Items.Add("构造下拉选项");
                    cmbDynamic.Items.Add("按值匹配");
                }
                if (e.ColumnIndex == (int)enDataGridColumnType.排序)
                {
                    cmbDynamic.Items.Clear();
                    cmbDynamic.Items.Add("");
                    cmbDynamic.Items.Add("升序");
                    cmbDynamic.Items.Add("降序");
                 }
                if (e.ColumnIndex == (int)enDataGridColumnType.排序 || e.ColumnIndex == (int)enDataGridColumnType.操作类型)
                {
                    // Preselects the combo entry equal to the cell's current text; an empty cell
                    // leaves nothing selected, since the Leave handler reset the index.
                    foreach (string item in cmbDynamic.Items)
                    {
                        if (dgrdFillExpression.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && dgrdFillExpression.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "")
                        {
                            string value = (string)dgrdFillExpression.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                            if (item.Equals(value))
                                cmbDynamic.SelectedItem = item;
                        }
                    }
                    // Horizontal placement adds up the widths of the columns left of the clicked
                    // one. With the designer layout and headers hidden, a click in column 1 gives
                    // Left = 6 + 185 + 2 = 193.
                    if (!dgrdFillExpression.RowHeadersVisible)
                    {
                        cmbDynamic.Left = dgrdFillExpression.Left;
                    }
                    else
                    {
                        cmbDynamic.Left = dgrdFillExpression.Left + dgrdFillExpression.RowHeadersWidth;
                    }
                    int i = 0;
                    for (; i < e.ColumnIndex; i++)
                    {
                        cmbDynamic.Left += dgrdFillExpression.Columns[i].Width;
                    }
                    cmbDynamic.Left += 2;
                    // Vertical placement adds the header height and the heights of all rows above;
                    // with 23-pixel rows, row 2 lands 66 + header + 46 pixels from the top before
                    // scrolling.
                    cmbDynamic.Top = dgrdFillExpression.Top + dgrdFillExpression.ColumnHeadersHeight;
                    for (i = 0; i < e.RowIndex; i++)
                    {
                        cmbDynamic.Top += dgrdFillExpression.Rows[i].Height;
                    }
                    // The grid's vertical scrolling offset, in pixels, is subtracted so the combo
                    // lands on the visible cell.
                    cmbDynamic.Top = cmbDynamic.Top - dgrdFillExpression.VerticalScrollingOffset;
                    // The target cell is kept in Tag so cmbDynamic_Leave knows where to write the
                    // chosen value.
                    cmbDynamic.Tag = dgrdFillExpression.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    cmbDynamic.Width = dgrdFillExpression.Columns[e.ColumnIndex].Width;
                    cmbDynamic.Height = dgrdFillExpression.Rows[e.RowIndex].Height + 10;
                    cmbDynamic.Visible = true;
                    cmbDynamic.Select();
                }
                btnUp.Enabled = true;
                btnNext.Enabled = true;
                btnExpression.Enabled = true;
                btnEmpty.Enabled = true;
            }
            else
            {
                btnUp.Enabled = false;
                btnNext.Enabled = false;
                btnExpression.Enabled = true;
                btnEmpty.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the chosen item, or an empty string when none is chosen, into the cell stored in
        /// Tag.
        /// </summary>
        private void cmbDynamic_Leave(object sender, EventArgs e)
        {
            cmbDynamic.Visible = false;
            DataGridViewCell oCell = (DataGridViewCell)cmbDynamic.Tag;
            if (cmbDynamic.SelectedItem != null)
                oCell.Value = (string)cmbDynamic.SelectedItem;
            else
                oCell.Value = "";
            // Clearing the selection keeps a stale choice from carrying over to the next cell the
            // combo is opened on.
            cmbDynamic.SelectedIndex = -1;

        }

        /// <summary>
        /// A double-click on any data cell opens the expression editor for the current row; header
        /// clicks report -1 and are ignored.
        /// </summary>
        private void dgrdFillType_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != -1 && e.RowIndex != -1)
            {
                ShowExpressionEditDilog();
            }
        }

        /// <summary>
        /// The grid is cleared first because FillDataGridRow only appends rows.
        /// </summary>
        private void cboFill_SelectedValueChanged(object sender, EventArgs e)
        {
            dgrdFillExpression.Rows.Clear();
            FillDataGridRow();
        }

        /// <summary>
        /// Opens the expression editor for the current row, passing the destination field's C#
        /// type, or an empty string if no field of the selected table has that name.
        /// </summary>
        private void ShowExpressionEditDilog()
        {
            string strDataFieldType = "";
            string strExpression = dgrdFillExpression.CurrentRow.Cells[0].Value.ToString();
            // For placeholder rows the editor gets an empty expression instead of the marker text.
            if (dgrdFillExpression.CurrentRow != null && dgrdFillExpression.CurrentRow.Cells[(int)enDataGridColumnType.表达式].Value.ToString().Equals("双击此处构造表达式..."))
            {
                foreach (TemplateDataTable table in m_oTemplateTables)
                {
                    TemplateDataTable tempTable = (TemplateDataTable)table;
                    if (tempTable.DataTableName.Equals(cboFillTable.SelectedItem.ToString()))
                    {
                        ExcelDefItemDBinfo oDataField=FindDataField(tempTable, dgrdFillExpression.CurrentRow.Cells[(int)enDataGridColumnType.目的字段].Value);
                        strDataFieldType = oDataField != null ? oDataField.getCSharpType() : "";
                        strExpression = "";
                    }
                }
            }
            else
            {
                foreach (TemplateDataTable table in m_oTemplateTables)
                {
                    TemplateDataTable tempTable = (TemplateDataTable)table;
                    if (tempTable.DataTableName.Equals(cboFillTable.SelectedItem.ToString()))
                    {
                        ExcelDefItemDBinfo oDataField=FindDataField(tempTable, dgrdFillExpression.CurrentRow.Cells[(int)enDataGridColumnType.目的字段].Value);
                        strDataFieldType = oDataField != null ? oDataField.getCSharpType() : "";
                        strExpression = dgrdFillExpression.CurrentRow.Cells[0].Value.ToString();
                    }
                }
            }
            frmExpression oFrmExpression = new frmExpression();
            // An empty or null result leaves the cell unchanged, so the editor cannot blank an
            // expression; btnEmpty does that.
            string strExpress = oFrmExpression.ShowEditDialog(m_oTemplateTables, m_oSourceTables, strExpression, strDataFieldType,m_oCurrentTemplate.ConvertArrayListToIList());
            if (strExpress != null && !strExpress.Equals(""))
                dgrdFillExpression.CurrentRow.Cells[0].Value = strExpress;
        }

        /// <summary>
        /// Returns the first field of the table whose name equals the given value's text, or null;
        /// fields with a null name never match, and neither does a null value.
        /// </summary>
        private ExcelDefItemDBinfo FindDataField(TemplateDataTable tbl, object oFieldName)
        {
            string strName = oFieldName == null ? null : oFieldName.ToString();
            foreach (ExcelDefItemDBinfo db in tbl.DataFieldList)
            {
                if (db.DataFieldName != null && db.DataFieldName.Equals(strName))
                    return db;
            }
            return null;
        }

        /// <summary>
        /// Resets the row to a placeholder while keeping its destination field, so btnOk will skip
        /// it.
        /// </summary>
        private void btnEmpty_Click(object sender, EventArgs e)
        {
            if (dgrdFillExpression.CurrentRow != null)
            {
                dgrdFillExpression.CurrentRow.Cells[0].Value = "双击此处构造表达式...";
                dgrdFillExpression.CurrentRow.Cells[1].Value = "";
                dgrdFillExpression.CurrentRow.Cells[3].Value = "";
            }
        }

        /// <summary>
        /// Enables all buttons on entering any row; CellClick, which follows on a mouse click,
        /// disables them again for placeholder rows.
        /// </summary>
        private void dgrdFillExpression_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            
                btnNext.Enabled = true;
                btnExpression.Enabled = true;
                btnUp.Enabled = true;
                btnEmpty.Enabled = true;
        }

        /// <summary>
        /// Moves the current row up one place by removing and reinserting the same row object.
        /// Example: the row at index 3 goes to index 2, and the current cell follows it there.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (dgrdFillExpression.CurrentRow == null || dgrdFillExpression.CurrentRow.Index <= 0)
                return;
            int index = dgrdFillExpression.CurrentRow.Index;
            DataGridViewRow row = dgrdFillExpression.CurrentRow;
            dgrdFillExpression.Rows.Remove(row);
            dgrdFillExpression.Rows.Insert(index - 1, row);
            dgrdFillExpression.CurrentCell = dgrdFillExpression.Rows[index - 1].Cells[0];
        }

        /// <summary>
        /// Moves the current row down by lifting the row below it and reinserting that row at the
        /// current index; the last row cannot move.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (dgrdFillExpression.CurrentRow == null || dgrdFillExpression.CurrentRow.Index >= dgrdFillExpression.Rows.Count - 1)
                return;
            int index = dgrdFillExpression.CurrentRow.Index;
            DataGridViewRow row = dgrdFillExpression.Rows[index+1];
            dgrdFillExpression.Rows.Remove(row);
            dgrdFillExpression.Rows.Insert(index, row);
        }

        /// <summary>
        /// Hides the overlay combo on scroll, since its position was computed for the old scroll
        /// offset.
        /// </summary>
        private void dgrdFillExpression_Scroll(object sender, ScrollEventArgs e)
        {
            cmbDynamic.Visible = false;
        }
      }
}
