/*
 * A modal dialog that lets the user pick several data tables from a category tree and define join
 * conditions between them, returning the result through the two lists the caller hands to
 * ShowEditDialog. On load, the permitted table and field rows are read into m_dtAllTable and
 * grouped into a tree of directories, templates and external data sources, and the caller's
 * existing tables and joins are shown. Selecting a tree node filters the shared DefaultView of
 * m_dtAllTable to fill the available list. Buttons and double-clicks move names between the
 * available and selected lists, and each move prunes the join grid to rows whose two tables are
 * still selected. OK validates the joins, then clears and refills the caller's lists in place.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using System.Windows.Forms;
using System.Data;

namespace UI.Template
{
    public partial class frmSelectMultiDataTable : Form
    {
        /// <summary>
        /// Tag strings set on tree nodes in PopulateTreeview and compared in
        /// tvwDataTable_AfterSelect to choose the row filter; a node whose tag matches none of the
        /// four compared values lists every table.
        /// </summary>
        private static string Tag_Directory = "Directory"; //目录的Tag
        private static string Tag_AllTable = "Tag_AllTable";
        private static string Tag_Template = "Template";//模板的Tag

        private static string TAG_ALLDATASOURCE = "ALLDATASOURCE";
        private static string TAG_DATASOURCE = "DATASOURCE";

        /// <summary>
        /// Both lists are the caller's own instances, kept by reference; btnOk_Click writes results
        /// by clearing and refilling them, so the caller sees the changes without a return value.
        /// </summary>
        private IList<BO.Template.TemplateDataTable> m_oSourceTables; //传入参数，表示选择的数据表
        private IList<BO.Template.structJoinExpression> m_oJoinList;  //传入参数，表示数据表之间的关系
        /// <summary>
        /// One row per table field (rows carry db_dtName, db_fldName and db_innertype), so a table
        /// name repeats across rows; its DefaultView is shared by several methods, and each one
        /// sets RowFilter before reading and leaves it set.
        /// </summary>
        private DataTable m_dtAllTable;//当前登录所属单位下所有的数据表

        public frmSelectMultiDataTable()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Validation runs before anything is written back, so a rejected join leaves the
            // caller's lists untouched and the dialog open.
            if (!CheckJoinExpress())
            {
                MessageBox.Show("请检查并输入正确的关联表达式", "关联表达式不正确");
                return;
            }

            //选择完成后将数据存入传入的数据表中
            if (lstSelectedTable.Items.Count != 0)
            {
                // Rebuilt in the order of the selected list; entities already in the caller's list
                // are reused so their existing state is kept, and only new names are loaded.
                IList<BO.Template.TemplateDataTable> oEntityTableList = new List<BO.Template.TemplateDataTable>();
                foreach (string strTableName in lstSelectedTable.Items)
                {
                    bool bExistTable = false;
                    if (m_oSourceTables != null && m_oSourceTables.Count != 0)
                    {
                        //检查选择的数据表是否已经存在于 传入的数据表中
                        foreach (BO.Template.TemplateDataTable oEntityTable in m_oSourceTables)
                        {
                            // Every source entity with a matching name is added, so duplicate
                            // names in the incoming list stay duplicated.
                            if (oEntityTable.DataTableName.Equals(strTableName))
                            {
                                bExistTable = true;
                                oEntityTableList.Add(oEntityTable);
                            }
                        }
                    }
                    if (!bExistTable)
                    {
                        // A name that loads as null is silently dropped from the result.
                        BO.Template.TemplateDataTable oEntityTable = BO.Template.TemplateMan.getInstance().LoadTemplateDataTable(strTableName);
                        if (oEntityTable != null)
                        {
                            oEntityTableList.Add(oEntityTable);
                        }
                    }
                }
                // The caller's list is cleared only after the new one is complete, because the
                // loop above still reads m_oSourceTables while matching names.
                m_oSourceTables.Clear();
                foreach (BO.Template.TemplateDataTable oEntityTable in oEntityTableList)
                {
                    m_oSourceTables.Add(oEntityTable);
                }
            }
            else 
            {
                m_oSourceTables.Clear();
            }

            //数据表之间的关系
            if (dgrwRelation.Rows.Count != 0)
            {
                m_oJoinList.Clear();
                foreach (DataGridViewRow dgrwRow in dgrwRelation.Rows)
                {
                    // Only rows with all five cells filled become joins; partly filled rows and
                    // the blank trailing row are discarded here, since CheckJoinExpress lets them
                    // pass.
                    if (dgrwRow.Cells[0].Value != null && dgrwRow.Cells[1].Value != null && dgrwRow.Cells[2].Value != null && dgrwRow.Cells[3].Value != null && dgrwRow.Cells[4].Value != null)
                    {
                        BO.Template.structJoinExpression structJoin = new BO.Template.structJoinExpression();
                        structJoin.LeftTable = (string)dgrwRow.Cells[0].Value;
                        structJoin.LeftField = (string)dgrwRow.Cells[1].Value;
                        structJoin.Op = (string)dgrwRow.Cells[2].Value;
                        structJoin.RightTable = (string)dgrwRow.Cells[3].Value;
                        structJoin.RightField = (string)dgrwRow.Cells[4].Value;
                        m_oJoinList.Add(structJoin);
                    }
                }
            }
            else 
            {
                if (m_oJoinList != null && m_oJoinList.Count != 0)
                {
                    m_oJoinList.Clear();
                }
            }

            this.Close();
        }

        /// <summary>
        /// 检查关联表达式
        /// </summary>
        private bool CheckJoinExpress()
        {
            // Returns false on the first fully filled row that fails a check; empty and partly
            // filled rows are never rejected.
            if (dgrwRelation.Rows.Count != 0)
            {
                foreach (DataGridViewRow dgrwRow in dgrwRelation.Rows)
                {
                    if (dgrwRow.Cells[0].Value == null && dgrwRow.Cells[1].Value == null
                    && dgrwRow.Cells[2].Value == null && dgrwRow.Cells[3].Value == null && dgrwRow.Cells[4].Value == null)
                    {//没有任何定义
                        continue;
                    }

                    // Only the left field is checked for membership in its table; the right field
                    // is looked up solely to read its type in IsFieldsSameType.
                    if (dgrwRow.Cells[0].Value != null && dgrwRow.Cells[1].Value != null
                        && dgrwRow.Cells[2].Value != null && dgrwRow.Cells[3].Value != null && dgrwRow.Cells[4].Value != null)
                    {//定义了

                        string strLeftTable = (string)dgrwRow.Cells[0].Value;
                        string strLeftField = (string)dgrwRow.Cells[1].Value;
                        string strRightTable = (string)dgrwRow.Cells[3].Value;
                        string strRightField = (string)dgrwRow.Cells[4].Value;

                        //检查左边字段是否属于左边的表
                        if(!IsFieldInTable(strLeftTable,strLeftField))return false;

                        //检查左右两边的字段是否是相同类型
                        if (!IsFieldsSameType(strLeftTable, strLeftField, strRightTable, strRightField)) return false;

                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 创建一个模式的对话框，来设置多表之间的关系。设置完成后，IList<BO.Template.TemplateDataTable>中返回结果
        /// </summary>
        /// <param name="oSourceTables">含有设置完成后多表关系的列表</param>
        /// <param name="oJoinList">横向关联表达式</param>
        internal void ShowEditDialog(IList<BO.Template.TemplateDataTable> oSourceTables, IList<BO.Template.structJoinExpression> oJoinList)
        {
            // The lists must be set before ShowDialog, because the Load handler reads them to show
            // the current selection and joins.
            m_oSourceTables = oSourceTables;
            m_oJoinList = oJoinList;
            this.ShowDialog();
        }

        private void frmSelectMultiDataTable_Load(object sender, EventArgs e)
        {
            // Must run first: it fills m_dtAllTable, which the tree, list and grid handlers need.
            PopulateTreeview();

            if (m_oSourceTables != null)
            {
                //读取出已经选择的表显示出来
                foreach (BO.Template.TemplateDataTable oEntityTable in m_oSourceTables)
                {
                    // Contains keeps one entry per name even if the incoming list holds the same
                    // table twice.
                    if(!lstSelectedTable.Items.Contains(oEntityTable.DataTableName))
                        lstSelectedTable.Items.Add(oEntityTable.DataTableName);
                }
                // Enabled whenever a source list is passed, even an empty one.
                btnUnSelectAll.Enabled = true;
            }

            dgrwRelation.Rows.Clear();
            if (m_oJoinList != null)
            {
                int row = 0;
                foreach (BO.Template.structJoinExpression structJoin in m_oJoinList)
                {
                    // Rows.Add appends a blank row, and the counter row indexes it, because the
                    // grid starts empty after Clear and rows are added one per join.
                    dgrwRelation.Rows.Add();

                    dgrwRelation.Rows[row].Cells[0].Value = structJoin.LeftTable;
                    dgrwRelation.Rows[row].Cells[1].Value = structJoin.LeftField;
                    dgrwRelation.Rows[row].Cells[2].Value = structJoin.Op;
                    dgrwRelation.Rows[row].Cells[3].Value = structJoin.RightTable;
                    dgrwRelation.Rows[row].Cells[4].Value = structJoin.RightField;
                    row++;
                }
                
            }


            // The add and delete buttons are enabled here only when no saved joins were loaded;
            // with loaded joins they stay at their designer state until a list move or row entry
            // changes them.
            if (dgrwRelation.Rows.Count == 0)
            {
                if (lstSelectedTable.Items.Count > 1)
                {//当选择的表个数大于1时，应当允许指定表之间的关系
                    EnableRelationButton();
                }
            }

            //treeview默认设置
            if (tvwDataTable.Nodes.Count != 0)
            {//设置节点1为当前选择
                // Selecting the first node, the "all" node, raises AfterSelect, which fills the
                // available list with every table at startup.
                tvwDataTable.SelectedNode = tvwDataTable.Nodes[0];
            }


        }

        /// <summary>
        /// 获取所有当前用户可以看到的数据表
        /// </summary>
        /// <returns></returns>
        public DataTable getAllCurrentUserCanViewDataTable()
        {
            // Works on the returned table directly, removing rows in place.
            DataTable dt = DAL.EntityUtilites.getInstance().getAllDataTable();
            int iRowCount = dt.Rows.Count;
            for (int i = 0; i < iRowCount; i++)
            {
                // A row is removed only when the permission check on the value at index 20 fails
                // and the value at index 16 is empty; a row failing the check but with a non-empty
                // value at 16 is kept.
                if (!BO.Auth.AuthMan.getInstance().CanViewTemplateDataById(dt.Rows[i].ItemArray[20].ToString()))
                {
                    if (string.IsNullOrEmpty(dt.Rows[i].ItemArray[16].ToString()))
                    {
                        // After RemoveAt the next row shifts into index i, so i and the count both
                        // step back; with five rows and row 2 removed, the old row 3 is at index 2
                        // and is checked on the next pass instead of being skipped.
                        dt.Rows.RemoveAt(i);
                        i--;
                        iRowCount--;
                    }
                }
            }
            return dt;
        }

        private void PopulateTreeview()
        {
            try
            {
                //使用所有当前用户可以看到的数据表
                DataTable dt = getAllCurrentUserCanViewDataTable();
                if (dt != null)
                {
                    m_dtAllTable = dt;
                    //先取出组+所属汇总表及相关数据源，然后再循环添加数据
                    string[] strFields = new string[4] { "db_fullDirectory", "db_directory", "db_repname", "dsName" };
                    // Distinct on the four grouping columns collapses the one-row-per-field data
                    // to one row per directory, template and data source combination before
                    // sorting.
                    DataTable DtDistinct = Utilities.DataTableUtilities.SelectDistinct(strFields, dt);//去重
                    if (DtDistinct != null)
                    {
                        DataView dv = DtDistinct.DefaultView;
                        dv.Sort = "db_fullDirectory,db_directory,db_repname,dsName";

                        // The two fixed root nodes are added first, so tvwDataTable.Nodes[0] is
                        // always the "all" node when population succeeds.
                        TreeNode tn = new TreeNode("全部");
                        tn.ImageIndex = 0;
                        tn.Tag = Tag_AllTable;
                        tvwDataTable.Nodes.Add(tn);

                        TreeNode _tn = new TreeNode("外部数据源");
                        _tn.ImageIndex = 0;
                        _tn.Tag = TAG_ALLDATASOURCE;
                        tvwDataTable.Nodes.Add(_tn);

                        string sDir = "";
                        TreeNode tvDir = null;
                        string strDatasource = "";
                        foreach (DataRowView _drv in dv)
                        {
                            string db_Dir = (string)_drv["db_directory"];
                            string dsName = (string)_drv["dsName"];
                            if (db_Dir != "")
                            {
                                // Because the view is sorted, rows with the same directory are
                                // adjacent, so a new directory node is made only when db_directory
                                // changes from the previous row; e.g. directories A, A, B give
                                // nodes A and B, with template nodes added under the latest one.
                                if (db_Dir != sDir)
                                {
                                    tvDir = new TreeNode(db_Dir);
                                    tvDir.ImageIndex = 0;
                                    tvDir.SelectedImageIndex = 0;
                                    tvDir.Tag = Tag_Directory;
                                    tvwDataTable.Nodes.Add(tvDir);
                                    sDir = db_Dir;
                                }
                                TreeNode Node = new TreeNode((string)_drv["db_repname"]);
                                Node.ImageIndex = 1;
                                Node.SelectedImageIndex = 1;
                                Node.Tag = Tag_Template;
                                tvDir.Nodes.Add(Node);
                            }
                            else if (!string.IsNullOrEmpty(dsName)&&dsName != strDatasource)
                            {
                                TreeNode _Node = new TreeNode(dsName);
                                _Node.ImageIndex = 0;
                                _Node.SelectedImageIndex = 0;
                                _Node.Tag = TAG_DATASOURCE;
                                _tn.Nodes.Add(_Node);
                                strDatasource = dsName;
                            }
                        }
                    }
                }
                else
                {
                    return;//如果没有数据，就会报错
                }
            }
            catch (Exception err)
            {
                UI.UIManager.getInstance().ShowException(err);
            }
        }

        private void dgrwRelation_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering any row, including the blank trailing one, enables the delete button.
            btnDelete.Enabled = true;
        }

        private void tvwDataTable_AfterSelect(object sender, TreeViewEventArgs e)
        { 
            //列出所选类型下的数据表
            if (m_dtAllTable != null)
            {
                DataView dv = m_dtAllTable.DefaultView;
                // Node text is escaped before being placed in the quoted filter, so a name
                // containing a single quote still forms a valid expression.
                if (e.Node.Tag.ToString().Equals(Tag_Directory))
                {
                    dv.RowFilter = "db_directory ='" + EscapeFilterValue(e.Node.Text) + "'";
                }
                else
                    if (e.Node.Tag.ToString().Equals(Tag_Template))
                    {
                        dv.RowFilter = "db_repname ='" + EscapeFilterValue(e.Node.Text) + "'";
                    }
                    else
                        if (e.Node.Tag.ToString() == TAG_ALLDATASOURCE)
                        {
                            dv.RowFilter = "dsName <> ''";
                        }
                        else
                            if (e.Node.Tag.ToString() == TAG_DATASOURCE)
                            {
                                dv.RowFilter = "dsName = '" + EscapeFilterValue(e.Node.Text) + "'";
                            }
                            else
                            {
                                // Covers the "all" root and any node with another tag; the filter
                                // matches every row.
                                dv.RowFilter = " 1=1 ";
                            }

                lstAllTables.Items.Clear();
                foreach (DataRowView drv in dv)
                {
                    string TableName = (string)drv["db_dtName"];

                    //已经在选择的数据表中的，不可重复添加
                    bool bExistInSelected = false;
                    foreach (string strSelected in lstSelectedTable.Items)
                    {
                        if (strSelected == TableName)
                        {
                            bExistInSelected = true;
                            break;
                        }
                    }
                    // Each table name appears once, and tables already selected are left out so
                    // they cannot be picked twice.
                    if (!bExistInSelected && !lstAllTables.Items.Contains(TableName)) lstAllTables.Items.Add(TableName);
                }
                // The select-all button is enabled here when any tables are listed; it is not
                // disabled when the list is empty.
                if (lstAllTables.Items.Count != 0) btnSelectAll.Enabled = true;
            }
        }

        private void lstAllTables_Click(object sender, EventArgs e)
        {
            if (lstAllTables.Items.Count != 0)
            {
                // A click on empty space leaves SelectedIndex at -1, so the single-select button
                // stays disabled.
                if (lstAllTables.SelectedIndex != -1) btnSelect.Enabled = true;
            }
        }

        private void lstSelectedTable_Click(object sender, EventArgs e)
        {
            if (lstSelectedTable.Items.Count != 0)
            {
                if (lstSelectedTable.SelectedIndex != -1) btnUnSelect.Enabled = true;
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (string s in lstAllTables.Items)
            {
                if (!lstSelectedTable.Items.Contains(s))
                {
                    lstSelectedTable.Items.Add(s);
                }
            }
            // Every listed name is now either in the selected list or was already there, so the
            // available list is emptied in one step.
            lstAllTables.Items.Clear();
            // EnableButton first refreshes the move buttons, then EnableRelationButton prunes or
            // seeds the join grid for the new selection count.
            EnableButton();
            EnableRelationButton();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            SelectTable();
        }

        private void SelectTable()
        {
            if (lstAllTables.SelectedItems != null)
            {
                for (int i = 0; i < lstAllTables.SelectedItems.Count; i++)
                {
                    string item = (string)lstAllTables.SelectedItems[i];
                    bool bExsits = false;
                    // Guards against a name that is already selected; the message is shown and
                    // that item stays in the available list.
                    foreach (string s in lstSelectedTable.Items)
                    {
                        if (s.Equals(item))
                        {
                            bExsits = true;
                            break;
                        }
                    }
                    if (!bExsits)
                    {
                        lstSelectedTable.Items.Add(item);
                        lstAllTables.Items.Remove(item);
                    }
                    else
                    {
                        MessageBox.Show(item + "已经选中！");
                    }
                }
            }

            // Reset after each move because the selection that enabled it no longer exists.
            btnSelect.Enabled = false;
            EnableButton();
            EnableRelationButton();
        }

        private void btnUnSelect_Click(object sender, EventArgs e)
        {
            UnSelectTable();
        }

        private void UnSelectTable()
        {
            if (lstSelectedTable.SelectedItems != null)
            {
                for (int i = 0; i < lstSelectedTable.SelectedItems.Count; i++)
                {
                    string item = (string)lstSelectedTable.SelectedItems[i];
                    // Moved names are added back to the available list regardless of the current
                    // tree filter.
                    lstAllTables.Items.Add(item);
                    lstSelectedTable.Items.Remove(item);
                }
            }
            btnUnSelect.Enabled = false;
            EnableButton();
            EnableRelationButton();
        }

        private void btnUnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (string s in lstSelectedTable.Items)
            {
                if (!lstAllTables.Items.Contains(s))
                {
                    lstAllTables.Items.Add(s);
                }
            }

            lstSelectedTable.Items.Clear();
            EnableRelationButton();
            EnableButton();
        }

        private void lstAllTables_DoubleClick(object sender, EventArgs e)
        {
            SelectTable();
        }

        private void lstSelectedTable_DoubleClick(object sender, EventArgs e)
        {
            UnSelectTable();
        }

        /// <summary>
        /// Keeps the join grid in step with the selected list: with two or more tables it ensures a
        /// blank row exists to fill; with fewer it clears every join and disables both grid
        /// buttons.
        /// </summary>
        private void EnableRelationButton()
        {
            if (lstSelectedTable.Items.Count > 1)
            {//当选择的表个数大于1时，应当允许指定表之间的关系
                btnAddJoinRelation.Enabled = true;

                if (dgrwRelation.Rows.Count == 0)
                {
                    dgrwRelation.Rows.Add();
                }
                else
                {
                    // Pruning runs before the trailing-row check, so removed rows do not count
                    // when deciding whether a blank row is needed.
                    UpdateRelationRow();

                    if (lstSelectedTable.Items.Count > 1)
                    {
                        if (dgrwRelation.Rows.Count > 0)
                        {
                            // A new blank row is appended only when the last row already has a
                            // first table, so repeated calls never stack empty rows; e.g. rows
                            // [A-B, blank] stay as they are, while [A-B] gains a blank row.
                            if (dgrwRelation.Rows[dgrwRelation.Rows.Count - 1].Cells[0].Value != null
                                && !dgrwRelation.Rows[dgrwRelation.Rows.Count - 1].Cells[0].Value.Equals(""))
                                dgrwRelation.Rows.Add();
                        }
                        else
                        {
                            dgrwRelation.Rows.Add();
                        }
                    }
                }
            }
            else
            {
                dgrwRelation.Rows.Clear();
                btnAddJoinRelation.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// 更新表间关系列，如果选择的表更新后，原来的表间关系被删除
        /// </summary>
        private void UpdateRelationRow()
        {
            if (dgrwRelation.Rows.Count != 0)
            {
                if (lstSelectedTable.Items.Count > 1)
                {
                    //当dgrwRelation中的行对应的表，选择的表中不再包含，将这行数据从dgrwRelation中删除
                    ArrayList arrObject = new ArrayList();
                    // Rows to drop are collected first and removed afterwards, because removing
                    // while indexing would shift later rows and skip one.
                    for (int i = 0; i < dgrwRelation.Rows.Count; i++)
                    {
                        DataGridViewRow dgrwRow = dgrwRelation.Rows[i];
                        bool bLeftTable = false;
                        bool bRightTable = false;
                        foreach (string s in lstSelectedTable.Items)
                        {
                            // A blank row has null table cells, so both flags stay false and it is
                            // removed too; EnableRelationButton adds a fresh blank row afterwards
                            // when needed.
                            if (dgrwRow.Cells[0].Value != null && dgrwRow.Cells[0].Value.ToString().Equals(s))
                            {
                                bLeftTable = true;
                            }

                            if (dgrwRow.Cells[3].Value != null && dgrwRow.Cells[3].Value.ToString().Equals(s))
                            {
                                bRightTable = true;
                            }
                        }

                        // A row survives only if both its tables are still selected; with A, B and
                        // C selected and C then removed, rows A-C and C-B are dropped while A-B
                        // stays.
                        if (!bLeftTable || !bRightTable)
                            arrObject.Add(dgrwRow);
                    }
                    foreach (object obj in arrObject)
                    {
                        DataGridViewRow dgrwRow = (DataGridViewRow)obj;
                        dgrwRelation.Rows.Remove(dgrwRow);
                    }
                }
                else
                {
                    dgrwRelation.Rows.Clear();
                }
            }
        }
        private void EnableButton()
        {
            if (lstAllTables.Items.Count > 0)
            {
                btnSelectAll.Enabled = true;
            }
            else
            {
                btnSelectAll.Enabled = false;
                // Clearing a list also disables its single-move button, since no item can be
                // selected in it.
                btnSelect.Enabled = false;
            }

            if (lstSelectedTable.Items.Count > 0)
            {
                btnUnSelectAll.Enabled = true;
            }
            else
            {
                btnUnSelectAll.Enabled = false;
                btnUnSelect.Enabled = false;
            }
        }

        private void btnAddJoinRelation_Click(object sender, EventArgs e)
        {
            // Adds a blank row only when the last row is already filled, after pruning rows that
            // name tables no longer selected.
            EnableRelationButton();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgrwRelation.SelectedRows != null)
            {
                foreach (DataGridViewRow row in dgrwRelation.SelectedRows)
                {
                    dgrwRelation.Rows.Remove(row);
                }
                if (dgrwRelation.Rows.Count == 0)
                {
                    // When every row was deleted, a single blank row is added back if two or more
                    // tables remain selected.
                    EnableRelationButton();
                }
            }
        }

        private void dgrwRelation_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (m_dtAllTable != null)
            {
                // Header clicks report index -1 and are ignored.
                if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
                // Table columns 0 and 3 offer only the currently selected tables.
                if (e.ColumnIndex == 0 || e.ColumnIndex == 3)
                {
                    cmbDynamic.Items.Clear();
                    //选择第一个选择的数据表
                    for (int i = 0; i < lstSelectedTable.Items.Count; i++)
                    {
                        string strTableName = (string)lstSelectedTable.Items[i];
                        cmbDynamic.Items.Add(strTableName);
                    }
                }

                if (e.ColumnIndex == 1 || e.ColumnIndex == 4)
                {
                    DataView dv = m_dtAllTable.DefaultView;
                    // Field columns 1 and 4 take their table from the cell just to the left; a
                    // null table cell is concatenated as an empty string, so the filter becomes
                    // db_dtName =''.
                    string strTableName = (string)dgrwRelation.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value;    
                    dv.RowFilter = "db_dtName ='" + EscapeFilterValue(strTableName) + "'";
                    cmbDynamic.Items.Clear();
                    foreach (DataRowView drv in dv)
                    {
                        string strFieldName=(string)drv["db_fldName"];
                        // Field names are deduplicated because the same field can appear in more
                        // than one row of the table data.
                        if (!cmbDynamic.Items.Contains(strFieldName))
                        {
                            cmbDynamic.Items.Add(strFieldName);
                        }
                    }
                }

                // The operator column offers three fixed choices, and the chosen text is stored
                // unchanged in the join's Op.
                if (e.ColumnIndex == 2)
                {
                    cmbDynamic.Items.Clear();
                    cmbDynamic.Items.Add("=");
                    cmbDynamic.Items.Add("*=");
                    cmbDynamic.Items.Add("=*");
                }


                // The cell's current value is preselected if it is among the offered items;
                // otherwise nothing is selected.
                foreach (string s in cmbDynamic.Items)
                {
                    if (dgrwRelation.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && !dgrwRelation.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Equals(""))
                    {
                        string strValue = (string)dgrwRelation.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                        if (s.Equals(strValue)) cmbDynamic.SelectedItem = s;
                    }
                }

                // The combobox sits in the same group box as the grid, so it is placed over the
                // cell by adding the row header width and the widths of earlier columns; for
                // column 3 that is 6 + 20 + 140 + 150 + 30 = 346.
                cmbDynamic.Left = dgrwRelation.Left + dgrwRelation.RowHeadersWidth;
                for (int i = 0; i < e.ColumnIndex; i++)
                {
                    cmbDynamic.Left = cmbDynamic.Left + dgrwRelation.Columns[i].Width;
                }

                // The vertical position adds the column header height and the heights of all
                // earlier rows to the grid's top edge.
                cmbDynamic.Top = dgrwRelation.Top + dgrwRelation.ColumnHeadersHeight;
                for (int i = 0; i < e.RowIndex; i++)
                {
                    cmbDynamic.Top = cmbDynamic.Top + dgrwRelation.Rows[i].Height;
                }
                // The Tag stores the target cell, which cmbDynamic_Leave reads to write the choice
                // back.
                cmbDynamic.Tag = dgrwRelation.Rows[e.RowIndex].Cells[e.ColumnIndex];
                cmbDynamic.Width = dgrwRelation.Columns[e.ColumnIndex].Width;
                cmbDynamic.Height = dgrwRelation.Rows[e.RowIndex].Height + 10;
                cmbDynamic.Visible = true;
                // Focusing the combobox is what later raises Leave when focus moves elsewhere,
                // which commits the value.
                cmbDynamic.Select();
            }
        }

        private void cmbDynamic_Leave(object sender, EventArgs e)
        {
            cmbDynamic.Visible = false;
            DataGridViewCell dgrwCell = (DataGridViewCell)cmbDynamic.Tag;
            // With nothing selected the cell is set to null, so leaving without a choice empties
            // the cell.
            dgrwCell.Value = (string)cmbDynamic.SelectedItem;
            // Resetting the selection keeps the previous choice from carrying over to the next
            // cell edited.
            cmbDynamic.SelectedIndex = -1;
        }

        /// <summary>
        /// 检查字段是否在指定的表中
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strFieldName"></param>
        /// <returns></returns>
        private bool IsFieldInTable(string strTableName,string strFieldName)
        {
            DataView dv = m_dtAllTable.DefaultView;
            // This overwrites the shared view's filter, so the available list is not affected
            // until a tree node sets the filter again.
            dv.RowFilter = "db_dtName ='" + EscapeFilterValue(strTableName) + "'";
            foreach (DataRowView drv in dv)
            {
                string strField = (string)drv["db_fldName"];
                if (strFieldName.Equals(strField))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检查左右两边的字段是否是相同类型
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strFieldName"></param>
        /// <param name="strTableName2"></param>
        /// <param name="strFieldName2"></param>
        /// <returns></returns>
        private bool IsFieldsSameType(string strTableName, string strFieldName, string strTableName2, string strFieldName2)
        {
            // If a field is not found its type stays an empty string; two missing fields therefore
            // compare as equal types.
            DataView dv = m_dtAllTable.DefaultView;
            dv.RowFilter = "db_dtName ='" + EscapeFilterValue(strTableName) + "'";
            string Type1 = "";
            foreach (DataRowView drv in dv)
            {
                string strField = (string)drv["db_fldName"];
                if (strFieldName.Equals(strField))
                {
                    Type1 = (string)drv["db_innertype"];
                }
            }

            dv.RowFilter = "db_dtName ='" + EscapeFilterValue(strTableName2) + "'";
            string Type2 = "";
            foreach (DataRowView drv in dv)
            {
                string strField = (string)drv["db_fldName"];
                if (strFieldName2.Equals(strField))
                {
                    Type2 = (string)drv["db_innertype"];
                }
            }

            //去掉括号中的
            string StrType1 = "";
            string StrType2 = "";
            // Text from the first parenthesis onward is dropped so only the base type is compared;
            // "varchar(50)" and "varchar(20)" both become "varchar" and match.
            int iSmallIndex = Type1.IndexOf("(");
            if (iSmallIndex == -1)
            {
                StrType1 = Type1;
            }
            else
            {
                StrType1 = Type1.Substring(0, iSmallIndex);
            }

            iSmallIndex = Type2.IndexOf("(");
            if (iSmallIndex == -1)
            {
                StrType2 = Type2;
            }
            else
            {
                StrType2 = Type2.Substring(0, iSmallIndex);
            }

            if (StrType1.Equals(StrType2)) return true;
            else return false;
        }

        /// <summary>
        /// 转义过滤表达式中的单引号
        /// </summary>
        private static string EscapeFilterValue(string strValue)
        {
            // Doubling each single quote lets a name such as O'Neil sit inside the quoted
            // RowFilter literal; null stays null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help file at the topic whose address is looked up by that key.
            Help.ShowHelp(this, Utilities.GlobalVariable.ExcelSightHelp, Utilities.GlobalVariable.getHelpAdd("定义提数表间公式"));
        }
    }
}
