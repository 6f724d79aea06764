/*
 * A dialog for viewing and editing the data tables and field definitions of the current Excel
 * template. The constructor takes a strategy handler that supplies the template. ShowDefinedDialog
 * loads the lookup lists (fill standards, id rules, data domains), fills the table grid and shows
 * the form modally over the Excel window. Entering a table row fills the field grid with that
 * table's definition items; each field row's Tag holds its ExcelTempDefItem. Grid cells, floating
 * combos and radio buttons change only cell values: isFieldValueChange compares the cells with the
 * Tag to enable the edit button, and ChangeDefItemInfo later writes the cells back into the items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DAL;
using BO.Template;
using DAL.Entity;

namespace UI.Template
{
    public partial class frmDefItemManage : Form
    {
        /// <summary>
        /// Disposed by the Dispose override in the designer part, but only when it is not null.
        /// </summary>
        IContainer components = null;

        private bool m_bFieldValueChange = false;// 本定义项是否发生了变化
        /// <summary>
        /// Set true only at the end of ShowDefinedDialog. dgdField_CellValueChanged ignores every
        /// change before that, so cell values written while the grids are first filled are not
        /// treated as user edits.
        /// </summary>
        private bool m_bInitDone = false;
        /// <summary>
        /// Horizontal scroll offset of dgdField in pixels. dgdField_Scroll stores it, and
        /// ShowDataFieldTypeCombox subtracts it so the floating type combo lines up with the
        /// scrolled column.
        /// </summary>
        private int m_iDataFieldLeft = 0; //-水平滚动条的值
        /// <summary>
        /// Column of the last mouse click in dgdField. A header click stores -1.
        /// ShowDataFieldTypeCombox reads this value and opens the combo only for column 4.
        /// </summary>
        private int m_iCurrentColumnIndex = 0; //点击的列index
        /// <summary>
        /// Row of the last mouse click in dgdField. It is -1 for the header row, which blocks the
        /// type combo.
        /// </summary>
        private int m_iCurrentRowIndex = 0; //点击的行index
        /// <summary>
        /// Row in dgrdTable whose extend-style cell the floating cmbExtendStyle is editing.
        /// ShowExtendStyleCombox sets it and cmbExtendStyle_SelectedValueChanged writes to it.
        /// </summary>
        private int m_iCurrentTableRowIndex = 0; //点击的行index
        /// <summary>
        /// Column (4 or 5) in dgrdTable that cmbExtendStyle is editing. It is paired with
        /// m_iCurrentTableRowIndex.
        /// </summary>
        private int m_iCurrentTableColumnIndex = 0; //点击的列index

        /// <summary>
        /// Template being edited. Deleting a field or a table removes items from its DefItemList in
        /// place, and ChangeDefItemInfo overwrites the properties of its items.
        /// </summary>
        private ExcelTemplate m_oCurrentTemplate;
        /// <summary>
        /// Supplies the template, the Excel window that owns the dialog, and the highlight refresh
        /// called when the dialog closes. It stays null with the parameterless constructor, and
        /// then ShowDefinedDialog does not show the form.
        /// </summary>
        private ITemplateStrategy_Excel m_handler;
        /// <summary>
        /// Cache of fill standards, loaded on the first getFillStd call with a null argument and
        /// reused for the life of the form.
        /// </summary>
        private IList m_oFillStd;
        /// <summary>
        /// Cache of data domains, loaded by ShowDataFieldType. CanChangeDefItem and
        /// FillDefItemWithNewValue iterate it without a null check, so ShowDataFieldType must run
        /// first.
        /// </summary>
        private IList m_oDataDomains;
        /// <summary>
        /// Cache of id rules, loaded by whichever of getIdRule or isIdRule runs first.
        /// </summary>
        private IList m_oIdRule;
        /// <summary>
        /// Data-layer helper, fetched lazily through getInstance by each loader that may run before
        /// ShowDefinedDialog.
        /// </summary>
        private EntityUtilites m_oEntityUtilitesObject;

        /// <summary>
        /// Builds the controls only; the handler and the template stay null.
        /// </summary>
        public frmDefItemManage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so the controls exist before the handler and its current template are
        /// stored.
        /// </summary>
        public frmDefItemManage(ITemplateStrategy_Excel tse):this()
        {
            this.m_handler = tse;
            this.m_oCurrentTemplate = tse.getCurrentExcelTemplate();
        }

        /// <summary>
        /// The utilities object must exist before ShowDataFieldType, which calls it without a null
        /// check. m_bInitDone is set only after all grids and combos are filled. ShowDialog blocks
        /// until the form closes, with the Excel window as its owner.
        /// </summary>
        internal void ShowDefinedDialog()
        {
            //如果执行此方法时，DAL层实体处理器未被初始化，则自行初始化它。
            if (m_oEntityUtilitesObject == null) m_oEntityUtilitesObject = DAL.EntityUtilites.getInstance();

            ShowDataTables(); //显示数据表
            ShowFillStd(); //显示数据规范
            ShowDataFieldType();
            btnEditTable.Enabled = false;

            m_bInitDone = true;

            if (m_handler != null) ShowDialog(m_handler.getExcelAppWrapper().getNativeWindow());
        }



        /// <summary>
        /// 显示数据域列表
        /// </summary>
        private void ShowDataFieldType()
        {
            // Cleared first so that a repeated call does not duplicate entries. The entries are
            // domain names. The same text is written into field column 4 and later matched against
            // DbDomainName when saving.
            cmbFieldType.Items.Clear();
            if (m_oDataDomains == null)
                m_oDataDomains = m_oEntityUtilitesObject.getDataDomains(null);
            if (m_oDataDomains != null && m_oDataDomains.Count != 0)
            {
                foreach (DAL.Entity.DataDomain omodel in m_oDataDomains)
                {
                    cmbFieldType.Items.Add(omodel.DbDomainName);
                }
            }
        }

        /// <summary>
        /// Builds the constraint combo in this order: an empty entry at index 0 meaning no
        /// constraint, then the fill standards, then the id rules. The prefixed text used here is
        /// the same form that is stored in field cell 9 and searched by getSelectConstraintIndex.
        /// </summary>
        private void ShowFillStd()
        {
            ArrayList alFillStd = getFillStd();

            cboContrainst.Items.Clear();
            // Index 0 is the fallback that ShowFieldsInfoInTabpage and getSelectConstraintIndex
            // use when no constraint matches.
            cboContrainst.Items.Add("");
            ArrayList alFillStdName = getFillStdName(alFillStd);
            ArrayList alIdRule = getIdRule();
            foreach (object oobject in alFillStdName)
            {
                string strStdName = (string)oobject;
                cboContrainst.Items.Add(strStdName);
            }
            foreach (object oobject in alIdRule)
            {
                string strStdName = (string)oobject;
                cboContrainst.Items.Add(strStdName);
            }
        }

        /// <summary>
        /// Returns display strings such as "自动编号--Name" for id rules whose DbPreDefined is not 1.
        /// Predefined rules are left out of the combo, but isIdRule still recognises them, because
        /// it searches the whole cache.
        /// </summary>
        private ArrayList getIdRule() {
            ArrayList alIdRule = new ArrayList();
            if (m_oIdRule == null)
            {
                if (m_oEntityUtilitesObject == null) m_oEntityUtilitesObject = DAL.EntityUtilites.getInstance();
                m_oIdRule = m_oEntityUtilitesObject.getIdRule(null);
            }
            foreach (DAL.Entity.IdRule idRule in m_oIdRule)
            {
                if (idRule.DbPreDefined != 1)
                {
                    alIdRule.Add("自动编号--" + idRule.DbidName);
                }
            }
            return alIdRule;
        }

        /// <summary>
        /// Maps each FillStd to "数据规范--" plus its name and keeps the list order. An empty input
        /// gives an empty list.
        /// </summary>
        private ArrayList getFillStdName(ArrayList alFillStd)
        {
            ArrayList alFillStdName = new ArrayList();
            for (int i = 0; i < alFillStd.Count; i++)
            {
                FillStd fillStd = (FillStd)alFillStd[i];
                alFillStdName.Add("数据规范--" + fillStd.DbStdName);
            }
            return alFillStdName;
        }

        /// <summary>
        /// 显示数据表
        /// </summary>
        private void ShowDataTables()
        {
            // Rebuilds the table grid from GetTemplateTables. Each row's Tag holds its
            // TemplateDataTable, which dgrdTable_RowEnter and ShowExtendStyleCombox read back.
            dgrdTable.Rows.Clear();
            IList<TemplateDataTable> oDataTables = m_oCurrentTemplate.GetTemplateTables();
            if (oDataTables != null && oDataTables.Count != 0)
            {
                foreach (TemplateDataTable oTable in oDataTables)
                {
                    dgrdTable.Rows.Add();
                    // The row just added is always the last one, so its index is Count - 1.
                    DataGridViewRow row = dgrdTable.Rows[dgrdTable.Rows.Count - 1];
                    row.Tag = oTable;
                    if (oTable != null) FillDataTableGridwithRow(row, oTable);
                    // Each table in the loop overwrites the enabled state of the create button, so
                    // after the loop it reflects the last table in the list.
                    if (oTable.IsCreated)
                        btnCreateTable.Enabled = false;
                    else
                        btnCreateTable.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 在数据表Grid中显示数据表
        /// </summary>
        /// <param name="row"></param>
        /// <param name="oTable"></param>
        private void FillDataTableGridwithRow(DataGridViewRow row, TemplateDataTable oTable)
        {
            // Fills the table-row cells: 0 name, 2 created flag, 3 position style name, 4 and 5
            // extend markers, 6 hidden flag. The Tag of cells 4 and 5 keeps the original marker
            // text, so cmbExtendStyle_SelectedValueChanged can tell whether the user changed it.
            // Example: ExtendStyle RightAndDown gives "向下" and "向右"; Down gives "向下" and "-".
            row.Cells[0].Value = oTable.DataTableName;
            if (row.Cells[2] is DataGridViewCheckBoxCell)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[2];
                cell.Value = oTable.IsCreated;
            }
            foreach (object obj in m_oCurrentTemplate.DefItemList)
            {
                ExcelTempDefItem iDefInfo = (ExcelTempDefItem)obj;
                // Only the first definition item of this table sets the style and extend cells,
                // because the loop breaks after it.
                if (oTable.DataTableName.Equals(iDefInfo.DBinfo.DataTableName))
                {
                    row.Cells[3].Value = iDefInfo.ExcelPositionInfo.ExcelPositionInfoStyleName();

                    if (iDefInfo.ExcelPositionInfo.IsSingle() == false)
                    {
                        row.Cells[4].Value = (iDefInfo.ExtendStyle == enumExtendStyle.Down || iDefInfo.ExtendStyle == enumExtendStyle.RightAndDown) ? "向下" : "-";
                        row.Cells[4].Tag = row.Cells[4].Value.ToString();
                        row.Cells[5].Value = (iDefInfo.ExtendStyle == enumExtendStyle.Right || iDefInfo.ExtendStyle == enumExtendStyle.RightAndDown) ? "向右" : "-";
                        row.Cells[5].Tag = row.Cells[5].Value.ToString();
                    }
                    else
                    {
                        // For a single-position item, cells 4 and 5 stay read-only and keep a null
                        // value. ShowExtendStyleCombox then returns early and opens no combo for
                        // them.
                        row.Cells[4].ReadOnly = true;
                        row.Cells[5].ReadOnly = true;
                    }
                    break;
                }
            }
            // The cell starts true and becomes false as soon as any item of the table is not
            // hidden. The table therefore shows as hidden only when all its items are hidden, or
            // when it has no items.
            row.Cells[6].Value = true;
            foreach (object obj in m_oCurrentTemplate.DefItemList)
            {
                ExcelTempDefItem iDefInfo = (ExcelTempDefItem)obj;
                if (oTable.DataTableName.Equals(iDefInfo.DBinfo.DataTableName))
                {
                    if (iDefInfo.Hiden == false) row.Cells[6].Value = false;
                }
            }
        }

        /// <summary>
        /// Edits live only in grid cells until they are written back. Yes writes every row and
        /// closes; No closes and leaves the items unchanged; Cancel keeps the dialog open.
        /// HighLightOrNotDefItem runs after Close on both closing paths. Rows rejected by
        /// CanChangeDefItem show a message, but the form still closes.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (IsAnyChange() == true)
            {
                DialogResult diglogResult = MessageBox.Show("数据表已经发生改变，是否保存？", "提示", MessageBoxButtons.YesNoCancel);
                if (diglogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    ChangeDefItemInfo(dgdField.Rows);
                    Close();
                    m_handler.HighLightOrNotDefItem();
                }
                else if (diglogResult == System.Windows.Forms.DialogResult.No)
                {
                    Close();
                    m_handler.HighLightOrNotDefItem();
                }
                else
                {
                    return;
                }
            }
            else
            {
                this.Close();
                m_handler.HighLightOrNotDefItem();
            }
        }

        /// <summary>
        /// 判断字段定义是否发生了改变
        /// </summary>
        /// <returns></returns>
        private bool IsAnyChange()
        {
            // Checks only the rows now in dgdField, which belong to the selected table. Entering
            // another table rebuilds the grid from the items, so unsaved cell edits of the
            // previous table are not included.
            foreach (DataGridViewRow row in dgdField.Rows)
            {
                if (isFieldValueChange(row.Index)) return true;
            }
            return false;
        }

        private void dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control.GetType().Equals(typeof(DataGridViewCheckBoxCell))) ((CheckBox)e.Control).CheckStateChanged += new System.EventHandler(frmDefItemManage_CheckStateChanged);
        }

        private void frmDefItemManage_CheckStateChanged(object sender, EventArgs e)
        {
            MessageBox.Show(sender.ToString() + e.ToString());
        }

        /// <summary>
        /// Draws the 1-based row number right-aligned in the row header. The box is 4 pixels
        /// narrower than the header (21 becomes 17), so the text keeps a margin from the edge.
        /// Example: row index 0 shows "1".
        /// </summary>
        private void dgdField_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

            Rectangle rect = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgdField.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                dgdField.RowHeadersDefaultCellStyle.Font, rect, dgdField.RowHeadersDefaultCellStyle.ForeColor,TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Returns early for an empty grid or an untagged row. Otherwise it loads the entered
        /// table's fields, which discards any unsaved cell edits of the previous table.
        /// </summary>
        private void dgrdTable_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dgrdTable.Rows.Count == 0) return;

            if (dgrdTable.Rows[e.RowIndex].Tag == null) return;

            TemplateDataTable oTable = (TemplateDataTable)dgrdTable.Rows[e.RowIndex].Tag;
            ShowFieldsInDataGrid(oTable); //显示字段定义
            EnableTableButton();
        }

        private void EnableTableButton()
        {
            // The delete button starts disabled in the designer and is enabled once any tagged
            // table row has been entered.
            btnDeleteTable.Enabled = true;
        }

        private void ShowFieldsInDataGrid(TemplateDataTable oTable)
        {
            // The caption shows the table name in brackets.
            groupFields.Text = "[" + oTable.DataTableName + "]字段定义";
            if (oTable != null)
            {
                dgdField.Rows.Clear();
                // getDefItemListInSameTable groups all template items by table. The group is
                // chosen by its first item's table name, so this relies on each group holding
                // items of one table only.
                IList<IList<ExcelTempDefItem>> iList_in = ExcelTempDefItem.getDefItemListInSameTable(m_oCurrentTemplate.ConvertArrayListToIList());
                foreach (IList<ExcelTempDefItem> iList_InTable in iList_in)
                {
                    if (iList_InTable[0].DBinfo.DataTableName.Equals(oTable.DataTableName))
                    {
                        // Within the chosen table, rows follow the sheet order given by
                        // SortDefItemListBySheet.
                        IList<ExcelTempDefItem> iList_Sorted = ExcelTempDefItem.SortDefItemListBySheet(iList_InTable);
                        foreach (ExcelTempDefItem iDefInfo in iList_Sorted)
                        {
                            dgdField.Rows.Add();
                            DataGridViewRow row = dgdField.Rows[dgdField.Rows.Count - 1];
                            row.Tag = iDefInfo;
                            FillDataFieldGridwithDefItem(row, iDefInfo);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Field column layout: 0 primary key, 1 sheet, 2 range, 3 field name, 4 type name, 5
        /// NotNull, 6 Hiden, 7 NoClear, 8 sort text, 9 prefixed constraint. isFieldValueChange,
        /// CanChangeDefItem and FillDefItemWithNewValue read these same indexes, so the designer
        /// column order must stay in step with them.
        /// </summary>
        private void FillDataFieldGridwithDefItem(DataGridViewRow row, ExcelTempDefItem defitem)
        {
            row.Tag = defitem;
            DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[0];
            cell.Value = defitem.DBinfo.IsPrimaryKey;
            row.Cells[1].Value = defitem.ExcelPositionInfo.SheetName;
            row.Cells[2].Value = defitem.ExcelPositionInfo.RangeAddress;
            row.Cells[3].Value = defitem.DBinfo.DataFieldName;
            row.Cells[4].Value = defitem.DBinfo.DataFieldType.Name;
            row.Cells[5].Value = defitem.NotNull;
            row.Cells[6].Value = defitem.Hiden;
            row.Cells[7].Value = defitem.NoClear;
            row.Cells[8].Value = defitem.SortedName();
            // Cell 9 stays null when there is no constraint. isFieldValueChange treats that the
            // same as an empty string.
            if (defitem.ConstraintInfo != null)
            {
                // The prefix depends on isIdRule. A name found among the id rules gets the
                // auto-number prefix; every other name is shown as a fill standard.
                if (isIdRule(defitem.ConstraintInfo.ConstraintName)) row.Cells[9].Value = "自动编号--" + defitem.ConstraintInfo.ConstraintName;
                else row.Cells[9].Value = "数据规范--" + defitem.ConstraintInfo.ConstraintName;
            }
        }

        /// <summary>
        /// Searches the names of all id rules, predefined ones included, and stops at the first
        /// match. The name must not be null, because it is the receiver of Equals.
        /// </summary>
        private bool isIdRule(string name) {
            bool isFindRule = false;
            if (m_oIdRule == null)
            {
                if (m_oEntityUtilitesObject == null) m_oEntityUtilitesObject = DAL.EntityUtilites.getInstance();
                m_oIdRule = m_oEntityUtilitesObject.getIdRule(null);
            }
            for (int i = 0; i < m_oIdRule.Count; i++)
            {
                if (name.Equals(((IdRule)m_oIdRule[i]).DbidName))
                {
                    isFindRule = true;
                    break;
                }
            }
            return isFindRule;
        }

        private void dgdField_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The move buttons are updated first, then the side tab is synced to the entered row.
            FieldButtonEnable(e);
            ShowFieldsInfoInTabpage(e);
        }

        private void FieldButtonEnable(DataGridViewCellEventArgs e)
        {
            // Up is disabled on the first row and Down on the last. Example: with 3 rows, entering
            // row 2 disables Down only.
            btnUpField.Enabled = (e.RowIndex == 0) ? false : true;
            btnDownField.Enabled = (e.RowIndex == dgdField.Rows.Count - 1) ? false : true;
        }

        #region 显示附加属性控件
        private void ShowFieldsInfoInTabpage(DataGridViewCellEventArgs e)
        {
            // Entering any row enables deletion and the side tab.
            btnDelfield.Enabled = true;
            tctlAdd.Enabled = true;

            if (dgdField.Rows[e.RowIndex].Tag != null)
            {
                ExcelTempDefItem defitem = (ExcelTempDefItem)dgdField.Rows[e.RowIndex].Tag;
                tpField.Text = "附加属性-" + defitem.DefItemName;
                // The radio buttons are first set from the saved item. The checks on cell 8 below
                // then override them, so an unsaved sort edit in the grid wins. Setting Checked
                // here does not write back to the grid, because the radio handlers act only when
                // the radio has focus.
                switch (defitem.Sorted)
                {
                    case enumSortedOrder.None:
                        rbtnNone.Checked = true;
                        break;
                    case enumSortedOrder.Ascend:
                        rbtnAscend.Checked = true;
                        break;
                    case enumSortedOrder.Descend:
                        rbtnDescend.Checked = true;
                        break;
                }
                // A null cell 8 compares unequal to all three texts, so the radios stay as the
                // item set them.
                if ((string)dgdField.Rows[e.RowIndex].Cells[8].Value == "")
                {
                    rbtnNone.Checked = true;
                }
                else
                {
                    if ((string)dgdField.Rows[e.RowIndex].Cells[8].Value == "升序")
                    {
                        rbtnAscend.Checked = true;
                    }
                    else
                    {
                        if ((string)dgdField.Rows[e.RowIndex].Cells[8].Value == "降序")
                        {
                            rbtnDescend.Checked = true;
                        }
                    }
                }

                if (defitem.ConstraintInfo != null)
                {
                    // The combo holds prefixed names, so this search on the bare constraint name
                    // falls back to index 0 unless a combo entry matches the bare name exactly.
                    // The selection that sticks usually comes from cell 9 below.
                    int iPsoiton = getSelectConstraintIndex(defitem.ConstraintInfo.ConstraintName);
                    cboContrainst.SelectedIndex = iPsoiton;
                    // Fill standards are compared by their bare names, so the unprefixed
                    // constraint name is the right input here.
                    EnableExpressButton(defitem.ConstraintInfo.ConstraintName);
                }
                else
                {
                    cboContrainst.SelectedIndex = 0;
                }
                // Cell 9 carries the prefixed text, including unsaved edits, so it decides the
                // final combo selection.
                if ((string)dgdField.Rows[e.RowIndex].Cells[9].Value != null)
                {
                    int iPsoiton = getSelectConstraintIndex((string)dgdField.Rows[e.RowIndex].Cells[9].Value);
                    cboContrainst.SelectedIndex = iPsoiton;
                }
            }

        }

        /// <summary>
        /// Compares each combo entry exactly with the given text and returns the first match. It
        /// returns 0, the empty entry, when nothing matches. Example: "自动编号--A" in the fourth entry
        /// returns 3. Passing null would throw.
        /// </summary>
        private int getSelectConstraintIndex(string strConstraintName)
        {
            int iSelectIndex = 0;
            for (int i = 0; i < cboContrainst.Items.Count; i++)
            {
                if (strConstraintName.Equals((string)cboContrainst.Items[i]))
                {
                    iSelectIndex = i;
                    break;
                }
            }
            return iSelectIndex;
        }

        private void EnableExpressButton(string strConstraintName)
        {
            // A fresh copy of the fill-standard cache.
            ArrayList alFillStd = getFillStd();
            // The button state is changed only for non-empty names that match a fill standard.
            // Otherwise it keeps its previous state.
            if (!string.IsNullOrEmpty(strConstraintName))
            {
                foreach (FillStd omodel in alFillStd)
                {
                    if (omodel.DbStdName.Equals(strConstraintName))
                    {
                        // Only a matching standard whose DbValidType is 2 enables the expression
                        // button; any other match disables it.
                        if (omodel.DbValidType == 2)
                        {
                            btnExpress.Enabled = true;
                        }
                        else
                        {
                            btnExpress.Enabled = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region 建立模板对应的DataTable
        private void btnCreateTable_Click(object sender, EventArgs e)
        {
            // Column 0 of the current table row holds the table name.
            string strTableName = (string)dgrdTable.CurrentRow.Cells[0].Value;
            CreateTemplateTable(strTableName);
        }

        /// <summary>
        /// Collects this table's definition items, builds the create-table SQL from them and runs
        /// it on the data database through a new session. A failure to open the session or to run
        /// the SQL is logged, with the message at Info and the stack trace at Debug, and is not
        /// shown to the user. The table grid is not refreshed here.
        /// </summary>
        private void CreateTemplateTable(string strTableName)
        {
            IList<ExcelTempDefItem> iDefList = ExcelTempDefItem.getDefItemInTableByTableName(strTableName, m_oCurrentTemplate.ConvertArrayListToIList());
            string strSQL = TemplateDataTable.CreateSigleDataTableSchema(iDefList, strTableName);
            DALDBSession session;
            try
            {
                session = DALFactory.getInstance().getNewSession();
                try
                {
                    session.ExecuteQuerySQL(strSQL, ExcelTemplate.DataDataBaseName);
                }
                catch (Exception e)
                {
                    Utilities.Log.SingletonLogger.Instance.Info(e.Message);
                    Utilities.Log.SingletonLogger.Instance.Debug(e.StackTrace);
                }
            }
            catch (Exception e)
            {
                Utilities.Log.SingletonLogger.Instance.Info(e.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(e.StackTrace);
            }
        }

        private void btnEditTable_Click(object sender, EventArgs e)
        {
            // Writes every field row back. ChangeDefItemInfo also applies the extend style read
            // from the current table row.
            string strTableName = (string)dgrdTable.CurrentRow.Cells[0].Value;
            ChangeDefItemInfo(dgdField.Rows);
            btnEditTable.Enabled = false;
        }

        /// <summary>
        /// Removes the table's definition items from the in-memory template, clears the field grid
        /// and rebuilds the table grid. If rows remain, the first is selected; otherwise Delete is
        /// disabled.
        /// </summary>
        private void btnDeleteTable_Click(object sender, EventArgs e)
        {
            if (dgrdTable.CurrentRow != null)
            {
                string strTableName = (string)dgrdTable.CurrentRow.Cells[0].Value;
                DeleteTemplateTable(strTableName);
                if (dgdField.Rows.Count != 0) dgdField.Rows.Clear();
                ShowDataTables();
                if (dgrdTable.Rows.Count == 0)
                {
                    btnDeleteTable.Enabled = false;
                }
                else
                {
                    dgrdTable.Rows[0].Selected = true;
                }
            }
        }

        private void DeleteTemplateTable(string strTableName)
        {

            // Matching items are collected first and removed in a second pass. Removing them
            // during the foreach would change the list being enumerated, and the enumerator would
            // throw.
            ArrayList removelist = new ArrayList();
            foreach (object obj in m_oCurrentTemplate.DefItemList)
            {//做一次遍历
                ExcelTempDefItem iModel = (ExcelTempDefItem)obj;
                if (iModel.DBinfo.DataTableName.Equals(strTableName)) removelist.Add(iModel);
            }
            foreach (object obj in removelist)
            {
                ExcelTempDefItem iModel = (ExcelTempDefItem)obj;
                m_oCurrentTemplate.DefItemList.Remove(iModel);
            }
        }
        #endregion

        #region 字段定义dgdField事件
        private void dgdField_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only on real cells, after initialisation, and while the grid has focus, so
            // changes made by code do not count as user edits.
            if (e.ColumnIndex != -1 && e.RowIndex != -1 && m_bInitDone && dgdField.Focused == true)
            {
                if (e.ColumnIndex == 0)
                {
                    // Checking the primary key also checks Required (column 5), the rule
                    // CanChangeDefItem enforces. That assignment raises this handler again for
                    // column 5, which only repeats the change check.
                    if ((bool)dgdField.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) dgdField.Rows[e.RowIndex].Cells[5].Value = true;
                }
                if (isFieldValueChange(e.RowIndex)) btnEditfield.Enabled = true;
                else btnEditfield.Enabled = false;
            }
        }

        /// <summary>
        /// Returns true if any editable cell differs from the row's ExcelTempDefItem. Untagged rows
        /// never count. Cell 9 has its prefix stripped before comparison, and null counts as empty.
        /// Example: cell 9 "数据规范--A" with ConstraintName "A" is no change.
        /// </summary>
        private bool isFieldValueChange(int iRowIndex)
        {
            bool ret = false;
            if (dgdField.Rows[iRowIndex].Tag != null)
            {

                DataGridViewRow row = dgdField.Rows[iRowIndex];
                ExcelTempDefItem defitem = (ExcelTempDefItem)dgdField.Rows[iRowIndex].Tag;

                if (defitem.DBinfo.IsPrimaryKey != (bool)row.Cells[0].Value) ret = true;
                string strDataFieldTypeName = (string)row.Cells[4].Value;
                if (!defitem.DBinfo.DataFieldType.Name.Equals(strDataFieldTypeName)) ret = true;
                if (defitem.NotNull != (bool)row.Cells[5].Value) ret = true;

                if (defitem.Hiden != (bool)row.Cells[6].Value) ret = true;
                if (defitem.NoClear != (bool)row.Cells[7].Value) ret = true;

                string strSortedOrder = (string)row.Cells[8].Value;
                if (!defitem.SortedName().Equals(strSortedOrder)) ret = true;
                string strRule = (string)row.Cells[9].Value;
                if (strRule == null) strRule = "";
                strRule = strRule.Replace("数据规范--", "");
                strRule = strRule.Replace("自动编号--", "");
                string strDefRule = defitem.ConstraintInfo == null ? "" : defitem.ConstraintInfo.ConstraintName;
                if (!strDefRule.Equals(strRule)) ret = true;
            }
            return ret;
        }

        private void btnDelfield_Click(object sender, EventArgs e)
        {
            // With no current row, the handler only disables the buttons.
            if (dgdField.CurrentRow != null)
            {
                if (dgdField.CurrentRow.Tag is ExcelTempDefItem)
                { //如果当前行有定义项
                    // The item is removed from the template at once, without waiting for the edit
                    // button. The hidden type combo is closed so that it cannot write into a row
                    // that is being removed.
                    m_oCurrentTemplate.DefItemList.Remove((ExcelTempDefItem)dgdField.CurrentRow.Tag);
                    if (cmbFieldType.Visible == true) cmbFieldType.Visible = false;
                }
                dgdField.Rows.Remove(dgdField.CurrentRow);
                // Once the last row is gone, deletion and the side tab are disabled.
                if (dgdField.Rows.Count == 0)
                {
                    btnDelfield.Enabled = false;
                    tctlAdd.Enabled = false;
                }
            }
            else
            {
                btnDelfield.Enabled = false;
                tctlAdd.Enabled = false;
            }
        }

        /// <summary>
        /// Loads the cache once, then copies it into a new ArrayList on every call. Callers get
        /// their own list object that holds the same FillStd instances.
        /// </summary>
        private ArrayList getFillStd() {
            ArrayList alFillStd = new ArrayList();
            if (m_oFillStd == null){

                if (m_oEntityUtilitesObject == null) m_oEntityUtilitesObject = DAL.EntityUtilites.getInstance();
                m_oFillStd = m_oEntityUtilitesObject.getFillStd(null);
            }
            foreach (FillStd fillStd in m_oFillStd)
            {
                alFillStd.Add(fillStd);
            }
            return alFillStd;
        }
        #endregion

        private void dgdField_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors are shown as a message box holding the exception text.
            MessageBox.Show(e.Exception.Message);
        }

        /// <summary>
        /// 修改附加属性
        /// </summary>
        private void cboContrainst_SelectedValueChanged(object sender, EventArgs e)
        {
            // The Focused check keeps selections made by ShowFieldsInfoInTabpage from writing
            // back. The chosen text, prefix included, goes into cell 9; the empty entry writes an
            // empty string.
            if (cboContrainst.Focused)
            {
                dgdField.CurrentRow.Cells[9].Value = cboContrainst.Text;
                // Only the fill-standard prefix is stripped. Auto-number text therefore matches no
                // standard and leaves the expression button unchanged.
                EnableExpressButton(cboContrainst.Text.Replace("数据规范--", ""));
                if (isFieldValueChange(dgdField.CurrentRow.Index)) btnEditfield.Enabled = true;
                else btnEditfield.Enabled = false;
            }
        }

        private void rbtnNone_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires for the radio being unchecked, and when code checks it.
            // Both Focused and Checked must hold, so only the user's pick writes the sort text.
            if (rbtnNone.Focused && rbtnNone.Checked)
            {
                // An empty string means no sort. FillDefItemWithNewValue maps it back to
                // enumSortedOrder.None.
                dgdField.CurrentRow.Cells[8].Value = "";
                if (isFieldValueChange(dgdField.CurrentRow.Index)) btnEditfield.Enabled = true;
                else btnEditfield.Enabled = false;
            }
        }

        private void rbtnAscend_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAscend.Focused && rbtnAscend.Checked)
            {
                // Maps back to enumSortedOrder.Ascend when saved.
                dgdField.CurrentRow.Cells[8].Value = "升序";
                if (isFieldValueChange(dgdField.CurrentRow.Index)) btnEditfield.Enabled = true;
                else btnEditfield.Enabled = false;
            }
        }

        private void rbtnDescend_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnDescend.Focused && rbtnDescend.Checked)
            {
                // Maps back to enumSortedOrder.Descend when saved.
                dgdField.CurrentRow.Cells[8].Value = "降序";
                if (isFieldValueChange(dgdField.CurrentRow.Index)) btnEditfield.Enabled = true;
                else btnEditfield.Enabled = false;
            }
        }

        /// <summary>
        /// Looks up the table linked to the selected fill standard and opens the expression editor.
        /// The editor gets all template tables, a one-item list with that table, the current filter
        /// text, "Bool" and the template items. The returned text replaces txtTreeFilter.
        /// </summary>
        private void btnExpress_Click(object sender, EventArgs e)
        {
            frmExpression dlg = new frmExpression();
            IList<TemplateDataTable> oDataTables = m_oCurrentTemplate.GetTemplateTables();
            TemplateDataTable oTable = null;
            string strConstraintName = cboContrainst.Text.Replace("数据规范--", "");
            // When no linked table is found, the one-item list holds null.
            oTable = getConstrainDataTable(oTable, strConstraintName);
            IList<TemplateDataTable> iList_AllTable = new List<TemplateDataTable>();
            iList_AllTable.Add(oTable);
            string strInput = dlg.ShowEditDialog(oDataTables, iList_AllTable,
                txtTreeFilter.Text, "Bool", this.m_oCurrentTemplate.ConvertArrayListToIList());
            txtTreeFilter.Text = strInput;
        }

        /// <summary>
        /// Queries stdFld joined to dataTables for the standard's name and loads the table from the
        /// first row's db_dtId through the same session. With no rows, the oTable passed in is
        /// returned unchanged.
        /// </summary>
        private static TemplateDataTable getConstrainDataTable(TemplateDataTable oTable, string strConstraintName)
        {
            // Doubling single quotes keeps the name inside the N'...' literal; a null name becomes
            // empty.
            string strSafeName = (strConstraintName ?? "").Replace("'", "''");
            string strSQL = "select s.db_dtId,dt.db_dtName from stdFld s,dataTables dt where s.db_stdName=N'" + strSafeName + "' and s.db_dtId=dt.db_dtId";
            DALDBSession session = DALFactory.getInstance().getNewSession();
            IList iList = session.ExecuteQueryAndReturnDataSQL(strSQL, ExcelTemplate.DataDataBaseName);
            if (iList != null && iList.Count != 0)
            {
                Hashtable omodel = (Hashtable)iList[0];
                if (omodel != null && omodel.Count != 0)
                {
                    int iDataTableId = (int)omodel["db_dtId"];
                    oTable = TemplateDataTable.LoadDataTablebyID(iDataTableId, session);
                }
            }
            return oTable;
        }

        private void btnEditfield_Click(object sender, EventArgs e)
        {
            ChangeDefItemInfo(dgdField.Rows);
        }

        /// <summary>
        /// The extend style is read once from the current table row and applied to every written
        /// item. Each tagged row is validated on its own. A rejected row shows its message and
        /// keeps its old values, while other rows are still written. Any successful row disables
        /// the edit button.
        /// </summary>
        private void ChangeDefItemInfo(DataGridViewRowCollection dataGridViewRowCollection)
        {
            enumExtendStyle esStyle = getCurrentExtendStyle();

            foreach (DataGridViewRow row in dataGridViewRowCollection)
            {
                if (row.Tag != null)
                {
                    ExcelTempDefItem defitem = (ExcelTempDefItem)row.Tag;
                    string strMsg = CanChangeDefItem(defitem, row);
                    if (strMsg == "")
                    {
                        FillDefItemWithNewValue(defitem, row, esStyle);
                        btnEditfield.Enabled = false;
                        m_bFieldValueChange = false;
                    }
                    else
                    {
                        MessageBox.Show(strMsg, "提示", MessageBoxButtons.OK);
                    }
                }
            }
        }


        /// <summary>
        /// Combines table cells 4 and 5. Example: "向下" and "向右" give RightAndDown; "-" and "向右"
        /// give Right; "向下" and "-" give Down. With no current row or null cells the result is
        /// NoExtend.
        /// </summary>
        private enumExtendStyle getCurrentExtendStyle() {
            enumExtendStyle esStyle = enumExtendStyle.NoExtend;
            if (dgrdTable.CurrentRow != null)
            {
                if (dgrdTable.CurrentRow.Cells[4].Value != null)
                {
                    if (dgrdTable.CurrentRow.Cells[4].Value.ToString().Equals("向下"))
                    {
                        esStyle = enumExtendStyle.Down;
                    }
                }
                if (dgrdTable.CurrentRow.Cells[5].Value != null)
                {
                    if (dgrdTable.CurrentRow.Cells[5].Value.ToString().Equals("向右"))
                    {
                        if (esStyle == enumExtendStyle.Down)
                        {
                            esStyle = enumExtendStyle.RightAndDown;
                        }
                        else
                        {
                            esStyle = enumExtendStyle.Right;
                        }
                    }
                }
            }
            return esStyle;
        }


        /// <summary>
        /// Returns an empty string when the row may be saved, otherwise the message to show. A
        /// primary key must also be Required. When the type changes, the change is allowed if the
        /// table holds no data for the item, or if CanChangetoNewType accepts the new type.
        /// </summary>
        private string CanChangeDefItem(ExcelTempDefItem defitem, DataGridViewRow row)
        {
            if (row.Cells[0].Value != null && (bool)row.Cells[0].Value)
            {
                if (row.Cells[5].Value == null || (bool)row.Cells[5].Value == false)
                {
                    return "设置为主键的定义项必须是必填！";
                }
            }

            string strDataFieldTypeName = (string)row.Cells[4].Value;
            structDataFieldType structDataFiledType = new structDataFieldType();
            // Finds the domain named in cell 4 and builds its type while keeping the item's
            // current type ID.
            foreach (DAL.Entity.DataDomain omodel in m_oDataDomains)
            {
                if (omodel.DbDomainName.Equals(strDataFieldTypeName))
                {
                    structDataFiledType = ExcelDefItemDBinfo.LoadDataFieldTypeFromDB(omodel, defitem.DBinfo.DataFieldType.ID);
                    break;
                }
            }

            // Same type name means nothing about the type changes, so no data check is needed.
            if (defitem.DBinfo.DataFieldType.Name.Equals(structDataFiledType.Name))
            {
                return "";
            }
            else
            {
                if (!ExcelTemplateData.HasData(defitem, ExcelTemplate.DataDataBaseName))
                {
                    return "";
                }
                else
                {
                    if (defitem.DBinfo.CanChangetoNewType(structDataFiledType))
                        return "";
                    else
                    {
                        return "由于数据库已经存在数据，无法更改数据类型'" + defitem.DBinfo.DataFieldType.Name + "'到'" + structDataFiledType.Name + "'！";
                    }
                }
            }

        }

        private void FillDefItemWithNewValue(ExcelTempDefItem defitem, DataGridViewRow dataGridViewRow, enumExtendStyle esStyle)
        {
            // ItemOrder is stored 1-based from the row's position in the grid. Example: the third
            // row gets 3.
            defitem.ItemOrder = dataGridViewRow.Index + 1;
            defitem.DBinfo.IsPrimaryKey = (bool)dataGridViewRow.Cells[0].Value;
            defitem.NotNull = (bool)dataGridViewRow.Cells[5].Value;
            defitem.NoClear = (bool)dataGridViewRow.Cells[7].Value;
            defitem.Hiden = (bool)dataGridViewRow.Cells[6].Value;
            string strSortedOrder = (string)dataGridViewRow.Cells[8].Value;
            // Any sort text other than the three known values leaves Sorted unchanged.
            if (strSortedOrder.Equals(""))
            {
                defitem.Sorted = enumSortedOrder.None;
            }
            else if (strSortedOrder.Equals("升序"))
            {
                defitem.Sorted = enumSortedOrder.Ascend;
            }
            else if (strSortedOrder.Equals("降序"))
            {
                defitem.Sorted = enumSortedOrder.Descend;
            }

            string strDataFieldTypeName = (string)dataGridViewRow.Cells[4].Value;
            // With no matching domain name, the item keeps its current type.
            foreach (DAL.Entity.DataDomain omodel in m_oDataDomains)
            {
                if (omodel.DbDomainName.Equals(strDataFieldTypeName))
                {
                    defitem.DBinfo.DataFieldType = ExcelDefItemDBinfo.LoadDataFieldTypeFromDB(omodel, defitem.DBinfo.DataFieldType.ID);
                }
            }
            string strRule = (string)dataGridViewRow.Cells[9].Value;
            // An empty or null cell 9 removes the constraint.
            if (strRule == "" || strRule == null) defitem.ConstraintInfo = null;
            else
            {
                if (strRule.Contains("数据规范")) {
                    // The loop does not break, so if several standards share the name, the last
                    // one wins.
                    foreach (FillStd omodel in m_oFillStd)
                    {
                        // Cell 9 holds text such as "数据规范--名称". Splitting on '-' into at most three
                        // parts leaves the middle one empty, so temp[2] is the whole rule name that is
                        // compared with DbStdName or DbidName.
                        string[] temp = strRule.Split(new char[] { '-' }, 3);
                        if (omodel.DbStdName.Equals(temp[2]))
                        {
                            ExcelDefItemConstraintInfo sdInfo = ExcelDefItemConstraintInfo.LoadFromFillStd(omodel);
                            defitem.ConstraintInfo = sdInfo;
                        }
                    }
                }
                if (strRule.Contains("自动编号")) {
                    string[] temp = strRule.Split(new char[] { '-' }, 3);
                    // Takes the first id rule with the name and builds the constraint from that
                    // name alone.
                    foreach (DAL.Entity.IdRule idRule in m_oIdRule)
                    {
                        if (idRule.DbidName.Equals(temp[2]))
                        {
                            ExcelDefItemConstraintInfo sdInfo = ExcelDefItemConstraintInfo.LoadFromIDRule(temp[2]);
                            defitem.ConstraintInfo = sdInfo;
                            break;
                        }
                    }
                }
            }
            // Every written item takes the table-level extend style.
            defitem.ExtendStyle = esStyle;
        }


        private void dgdField_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The click position is stored before the combo is shown, because
            // ShowDataFieldTypeCombox reads it from these fields.
            m_iCurrentColumnIndex = e.ColumnIndex;
            m_iCurrentRowIndex = e.RowIndex;
            ShowDataFieldTypeCombox();
        }

        /// <summary>
        /// 显示数据类型控件
        /// </summary>
        private void ShowDataFieldTypeCombox()
        {
            // Places cmbFieldType over the clicked type cell. Left is grid left plus row-header
            // width plus the widths of the columns before it, minus the horizontal scroll.
            // Example: 6 + 21 + (35 + 80 + 80 + 100) = 322 before scrolling. Top sums the header
            // and the preceding row heights.
            if (m_iCurrentColumnIndex == 4 && m_iCurrentRowIndex > -1)
            {

                int iLeft = dgdField.RowHeadersWidth + dgdField.Left;
                int i = 0;
                for (i = 0; i < m_iCurrentColumnIndex; i++)
                {
                    iLeft = iLeft + dgdField.Columns[i].Width;
                }
                int iTop = dgdField.ColumnHeadersHeight + dgdField.Top;
                for (i = 0; i < m_iCurrentRowIndex; i++)
                {
                    iTop = iTop + dgdField.Rows[i].Height;
                }
                iLeft = iLeft - m_iDataFieldLeft;
                // Both scroll offsets are in pixels. Example: header 20, grid top 50, clicked row 3
                // with 23-pixel rows, scrolled by one row gives 20 + 50 + 3*23 - 23 = 116.
                iTop = iTop - dgdField.VerticalScrollingOffset;

                cmbFieldType.Left = iLeft;
                cmbFieldType.Width = dgdField.Columns[m_iCurrentColumnIndex].Width;
                cmbFieldType.Top = iTop;
                // Preselects the entry equal to the cell text. The combo is not yet focused here,
                // so its change handler does not write back.
                if (dgdField.CurrentCell.Value != null && cmbFieldType.Items.Count != 0)
                {
                    for (i = 0; i < cmbFieldType.Items.Count; i++)
                    {
                        if (cmbFieldType.Items[i].ToString().Equals((string)dgdField.CurrentCell.Value))
                        {
                            cmbFieldType.SelectedIndex = i;
                            break;
                        }
                    }
                }
                cmbFieldType.Visible = true;
                // Focus lets the Leave handler hide the combo when the user moves away.
                cmbFieldType.Focus();
            }
        }

        private void cmbFieldType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Only a user pick while the combo has focus writes the type name into the current
            // cell, which is the clicked type cell.
            if (cmbFieldType.Focused)
            {
                dgdField.CurrentCell.Value = cmbFieldType.Text;
                if (isFieldValueChange(dgdField.CurrentRow.Index)) btnEditfield.Enabled = true;
                else btnEditfield.Enabled = false;
            }
        }

        private void cmbFieldType_Leave(object sender, EventArgs e)
        {
            cmbFieldType.Visible = false;
        }

        private void dgdField_Scroll(object sender, ScrollEventArgs e)
        {
            // Only horizontal offsets are stored. Vertical scrolling is read from
            // VerticalScrollingOffset when the combo is placed.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                m_iDataFieldLeft = e.NewValue;
            }
            // Any scroll moves the cells away from the combo, so it is hidden.
            cmbFieldType.Visible = false;
        }

        private void btnUpField_Click(object sender, EventArgs e)
        {
            // Moves the current row up one place by removing it and inserting it again.
            // FieldButtonEnable disables this button on row 0, so the target index is never
            // negative.
            DataGridViewRow tmpRow = dgdField.CurrentRow;            

            int iOldIndex = tmpRow.Index;
            dgdField.Rows.Remove(tmpRow);
            dgdField.Rows.Insert(iOldIndex - 1, tmpRow);
            // Setting the current cell enters the moved row, which refreshes the move buttons and
            // the side tab.
            dgdField.CurrentCell = dgdField.Rows[iOldIndex - 1].Cells[0];                        
            if (isFieldOrderChange()) btnEditfield.Enabled = true;
            else btnEditfield.Enabled = false;  
        }

        private void btnDownField_Click(object sender, EventArgs e)
        {
            // Same as moving up but one place down. The button is disabled on the last row.
            DataGridViewRow tmpRow = dgdField.CurrentRow;

            int iOldIndex = tmpRow.Index;
            dgdField.Rows.Remove(tmpRow);
            dgdField.Rows.Insert(iOldIndex + 1, tmpRow);
            dgdField.CurrentCell = dgdField.Rows[iOldIndex + 1].Cells[0];
            if (isFieldOrderChange()) btnEditfield.Enabled = true;
            else btnEditfield.Enabled = false;    
        }

        /// <summary>
        /// Returns true at the first tagged row whose ItemOrder differs from its 0-based grid
        /// index, and false otherwise.
        /// </summary>
        private bool isFieldOrderChange() {
            for (int iIndex = 0; iIndex < dgdField.Rows.Count; iIndex++)
            {
                if (dgdField.Rows[iIndex].Tag != null)
                {
                    ExcelTempDefItem defitem = (ExcelTempDefItem)dgdField.Rows[iIndex].Tag;
                    if (defitem.ItemOrder != iIndex)
                    {
                        //存在顺序变更
                        return true;
                    }
                }
            }
            return false;
        }

        private void btnLocate_Click(object sender, EventArgs e)
        {

        }

        private void btnCancelModify_Click(object sender, EventArgs e)
        {

        }

        private void dgrdTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgrdTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Opens cmbExtendStyle over extend cell 4 (down) or 5 (right) when the table's layout
        /// allows that direction. The position style comes from the last matching item, since the
        /// loop does not break. BlockRight blocks column 5, BlockDown blocks column 4, and no
        /// position info blocks both. A null cell, which is a single position, also returns early.
        /// </summary>
        private void ShowExtendStyleCombox(int iColumnIndex, int iRowIndex)
        {
            if (iColumnIndex == 4 || iColumnIndex == 5)
            {
                enumExcelPositionInfoStyle ePositionStyle = enumExcelPositionInfoStyle.NoExcelPositionInfo;

                if (dgrdTable.Rows[iRowIndex].Tag != null)
                {
                    if (dgrdTable.Rows[iRowIndex].Tag is TemplateDataTable)
                    {
                        TemplateDataTable oTable = (TemplateDataTable)dgrdTable.Rows[iRowIndex].Tag;
                        foreach (ExcelTempDefItem defitem in m_oCurrentTemplate.ConvertArrayListToIList())
                        {
                            if (defitem.DBinfo.DataTableName.Equals(oTable.DataTableName))
                            {

                                ePositionStyle = defitem.ExcelPositionInfo.ExcelPositionInfoStyle;
                            }
                        }
                    }
                }
                //判断位置模式，如果整体在一起，则无法选择
                if (ePositionStyle == enumExcelPositionInfoStyle.NoExcelPositionInfo) return;
                if (ePositionStyle == enumExcelPositionInfoStyle.BlockRight && iColumnIndex == 5) return;
                if (ePositionStyle == enumExcelPositionInfoStyle.BlockDown && iColumnIndex == 4) return;

                if (dgrdTable.Rows[iRowIndex].Cells[iColumnIndex].Value == null) return;
                m_iCurrentTableColumnIndex = iColumnIndex;
                m_iCurrentTableRowIndex = iRowIndex;

                // The items are rebuilt for each opening: "-" plus the one direction for this
                // column, so index 1 is always the direction marker.
                cmbExtendStyle.Items.Clear();
                cmbExtendStyle.Items.Add("-");
                if (iColumnIndex == 4)
                {
                    cmbExtendStyle.Items.Add("向下");
                }
                else
                {
                    cmbExtendStyle.Items.Add("向右");
                }
                if (dgrdTable.Rows[m_iCurrentTableRowIndex].Cells[m_iCurrentTableColumnIndex].Value.ToString() == "-")
                {
                    cmbExtendStyle.SelectedIndex = 0;
                }
                else
                {
                    cmbExtendStyle.SelectedIndex = 1;
                }

                // Top assumes every row has the clicked row's height and the grid is not scrolled.
                // Example: 19 + header + 2 × 23 for row 2.
                cmbExtendStyle.Top = dgrdTable.Top + dgrdTable.ColumnHeadersHeight + iRowIndex * dgrdTable.Rows[iRowIndex].Height;
                cmbExtendStyle.Left = dgrdTable.Left;
                // Hidden columns are skipped, so the invisible sheet column adds no width.
                for (int i = 0; i < iColumnIndex; i++)
                {
                    if (dgrdTable.Columns[i].Visible)
                    {
                        cmbExtendStyle.Left += dgrdTable.Columns[i].Width;
                    }
                }
                cmbExtendStyle.Width = dgrdTable.Columns[iColumnIndex].Width;
                cmbExtendStyle.Visible = true;
                cmbExtendStyle.Focus();
            }
            else
            {
                // A click on any other column hides the combo.
                cmbExtendStyle.Visible = false;
            }
        }

        private void cmbExtendStyle_Leave(object sender, EventArgs e)
        {
            cmbExtendStyle.Visible = false;
        }

        private void cmbExtendStyle_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbExtendStyle.Focused)
            {
                // The chosen text replaces the cell value. It is then compared with the original
                // marker kept in the cell's Tag by FillDataTableGridwithRow. Example: Tag "向下"
                // with "-" picked enables the edit-table button; picking "向下" again disables it.
                dgrdTable.Rows[m_iCurrentTableRowIndex].Cells[m_iCurrentTableColumnIndex].Value = cmbExtendStyle.Text;
                if (dgrdTable.Rows[m_iCurrentTableRowIndex].Cells[m_iCurrentTableColumnIndex].Value != null)
                {
                    //如果向右或者向下扩展的形式改变时，显示编辑表按钮
                    if (!dgrdTable.Rows[m_iCurrentTableRowIndex].Cells[m_iCurrentTableColumnIndex].Value.ToString().Equals(dgrdTable.Rows[m_iCurrentTableRowIndex].Cells[m_iCurrentTableColumnIndex].Tag.ToString()))
                    {
                        btnEditTable.Enabled = true;
                    }
                    else
                    {
                        btnEditTable.Enabled = false;
                    }
                }
            }
        }

        private void dgrdTable_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only user clicks while the table grid has focus open the extend-style combo.
            if (dgrdTable.Focused) ShowExtendStyleCombox(e.ColumnIndex, e.RowIndex);
        }
    }
}
