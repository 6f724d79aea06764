/*
 * Lets the user browse report templates and pick one version of one of them, or delete, create or
 * change them. Load fetches the current user's reports into m_ilAllReport, selecting a tree node
 * fills dgvTemplate from that list, and entering a grid row fills lvwTemplateVersion with that
 * report's versions from the data layer. Each grid row's Tag holds its DAL.Entity.Report, and each
 * version item's Name holds the version Id as text and its Tag the DAL.Entity.RepTmp, so the
 * button handlers read their targets from the current row and the selected item. Selecting a
 * version enables the buttons that act on it. getSelectTemplateID shows the form modally and
 * returns the ID that Open stored in m_strSelectedTemplateID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Utilities;
using Utilities.Log;
using CommonInterface;


namespace UI.Template
{
    public partial class frmExcelTemplateBrowserDialog : Form
    {
       
      
        /// <summary>
        /// Controls and event wiring come from InitializeComponent; data is fetched later in the
        /// Load handler, so the form holds no reports until it is shown.
        /// </summary>
        public frmExcelTemplateBrowserDialog()
        {
            InitializeComponent();
            
        }


        /// <summary>
        /// Opens frmCreateTemplateDialog with the selected version, then rebuilds the grid from a
        /// fresh query of the current user's reports and makes the report that owns the version
        /// current again, reloading its version list.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (lvwTemplateVersion.SelectedItems != null && lvwTemplateVersion.SelectedItems.Count != 0)
            {
                string strTemplateID = lvwTemplateVersion.SelectedItems[0].Name;

                frmCreateTemplateDialog oFrmCreateTemplateDialog = new frmCreateTemplateDialog();
                oFrmCreateTemplateDialog.ShowTemplateInfo(strTemplateID);

                IList ilAllReject = null;
                // The data-access singleton is fetched lazily here, as in the Load handler, so
                // this works even if the field was not yet set.
                if (m_oEntityUtilites == null) m_oEntityUtilites = DAL.EntityUtilites.getInstance();
                if (m_oEntityUtilites != null) ilAllReject = m_oEntityUtilites.getExistTemplateByUserID(null, (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID));

                // The report ID is taken as the text before the first '.' in the version's Name;
                // for a Name of "12.3" that is "12", which is then compared with each report's Id
                // as text.
                int index = strTemplateID.IndexOf(".");
                string temlateid = strTemplateID.Remove(index);

                // Rows are cleared first so the Rows.Add below creates exactly one row per report;
                // with 7 reports and 0 rows it adds 7.
                this.dgvTemplate.Rows.Clear();
                if (ilAllReject != null && ilAllReject.Count != 0)
                {
                    if (ilAllReject.Count > dgvTemplate.Rows.Count)
                        dgvTemplate.Rows.Add(ilAllReject.Count - dgvTemplate.Rows.Count);
                    for (int ii = 0; ii < ilAllReject.Count; ii++)
                    {
                        FillRowbyReport(dgvTemplate.Rows[ii], (DAL.Entity.Report)ilAllReject[ii]);
                        if (((DAL.Entity.Report)(ilAllReject[ii])).Id.ToString().Equals(temlateid))
                        {
                          
                            // Setting CurrentCell makes the matching report's row current, so
                            // CurrentRow.Tag on the next lines is that report; the version list is
                            // cleared first so versions of the previously current row do not
                            // remain.
                            dgvTemplate.CurrentCell = dgvTemplate.Rows[ii].Cells[0];
                            lvwTemplateVersion.Items.Clear();
                            ShowReportAllVersion(dgvTemplate.CurrentRow.Tag as DAL.Entity.Report);
                        }
                    }
                }
            }
            else
            {
                // Shown when no version is selected; the grid is left as it was.
                MessageBox.Show("请选择一个版本！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
         }

        /// <summary>
        /// Opens the application's help file at the topic address that GlobalVariable.getHelpAdd
        /// gives for the template-properties key.
        /// </summary>
        private void btnhel_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, GlobalVariable.ExcelSightHelp, GlobalVariable.getHelpAdd("模板属性"));
        }
        

        /// <summary>
        /// Clearing the ID before closing makes getSelectTemplateID return null even if an ID had
        /// been stored earlier.
        /// </summary>
        private void btncancle_Click(object sender, EventArgs e)
        {
            m_strSelectedTemplateID = null;
            this.Close();
        }

        /// <summary>
        /// Stores the ID only when exactly one version is selected and it has a Name; otherwise the
        /// click does nothing and the dialog stays open.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (lvwTemplateVersion.SelectedItems != null && lvwTemplateVersion.SelectedItems.Count == 1)
            {
                if (lvwTemplateVersion.SelectedItems[0].Name != null)
                {
                    // The stored value is the version item's Name, which is the version Id as
                    // text.
                    m_strSelectedTemplateID = lvwTemplateVersion.SelectedItems[0].Name;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Deletes the selected version through the UI manager's delete-template event, after a
        /// Yes/No confirmation that names the report in the current grid row.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            string strTemplateName = getCurrentSelectTemplateName();
            if (MessageBox.Show("您确定要删除模板'" + strTemplateName + "'吗？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if (lvwTemplateVersion.SelectedItems != null && lvwTemplateVersion.SelectedItems.Count == 1)
                {
                    if (lvwTemplateVersion.SelectedItems[0].Name != null)
                    {
                        string strDeleteID = lvwTemplateVersion.SelectedItems[0].Name;

                        try
                        {
                            // The handler's result decides between the success and error messages;
                            // the grid and the list are changed only on success.
                            bool blReusult = m_umUIManagerObject.NotifyHandler(ConstantString.Event_DeleteTemplate, strDeleteID);
                            if (blReusult)
                            {
                                MessageBox.Show("删除模板'" + strTemplateName + "'成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // When the deleted version was the only one listed, the report's
                                // grid row is removed too. The current cell is moved off the row
                                // first so the removed row is not current: with rows 0 to 3 and
                                // row 2 current, row 1 becomes current and row 2 is removed; with
                                // row 0 current, row 1 becomes current and row 0 is removed, so
                                // that report then sits at index 0.
                                if (lvwTemplateVersion.Items.Count == 1)
                                {
                                    int CurrentIndex = dgvTemplate.CurrentRow.Index;
                                    if (dgvTemplate.CurrentRow != null && dgvTemplate.Rows.Count != 1)
                                    {
                                        if (CurrentIndex >= 1)
                                        {
                                            dgvTemplate.CurrentCell = dgvTemplate.Rows[CurrentIndex - 1].Cells[0];
                                            dgvTemplate.Rows.RemoveAt(CurrentIndex);
                                        }
                                        else
                                        { 
                                            dgvTemplate.CurrentCell = dgvTemplate.Rows[CurrentIndex + 1].Cells[0];
                                            dgvTemplate.Rows.RemoveAt(CurrentIndex);
                                        }
                                        //在加载一次当选中行的版本
                         
                                        if (dgvTemplate.Rows.Count != 0 && dgvTemplate.CurrentRow!=null && 
                                            dgvTemplate.CurrentRow.Tag!=null && dgvTemplate.CurrentRow.Tag is DAL.Entity.Report)
                                        {
                                            // The version list is refilled for the row that is now
                                            // current so that it matches the grid.
                                            lvwTemplateVersion.Items.Clear();
                                            ShowReportAllVersion(dgvTemplate.CurrentRow.Tag as DAL.Entity.Report);
                        
                                        }
                                    }
                                    else 
                                    {
                                        // With a single row there is no neighbour to move to, so a
                                        // blank row is appended, made current, and the old row
                                        // removed, leaving one empty row with no Tag.
                                        this.dgvTemplate.Rows.Add();
                                        this.dgvTemplate.CurrentCell = this.dgvTemplate.Rows[CurrentIndex + 1].Cells[0];
                                        dgvTemplate.Rows.RemoveAt(CurrentIndex);
                                    }
                                }
                                // The deleted item is removed by its key, which is the version ID;
                                // the buttons are disabled because no version is selected any
                                // more.
                                lvwTemplateVersion.Items.RemoveByKey(strDeleteID);
                                btnOpen.Enabled = false;
                                btnDel.Enabled = false;
                                btnChange.Enabled = false;
                                btnStop.Enabled = false;
                
                            }
                            else
                            {
                                MessageBox.Show("删除模板'" + strTemplateName + "'出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch (ApplicationException ae)
                        {
                            // ApplicationException messages are shown as they are; any other
                            // exception is logged at Info and, with its stack trace, at Debug, and
                            // then shown with its message.
                            MessageBox.Show(ae.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch (Exception ie)
                        {
                            SingletonLogger.Instance.Info(ie.Message);
                            SingletonLogger.Instance.Debug(ie.Message + ie.StackTrace);
                            MessageBox.Show("删除模板'" + strTemplateName + "'出错！"+"错误信息："+ie.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
           
        }

        /// <summary>
        /// Returns the report name from the first column of the current grid row, or an empty
        /// string when there is no current row or the cell is empty; the delete, toggle and owner
        /// messages use it.
        /// </summary>
        private string getCurrentSelectTemplateName()
        {
            if (this.dgvTemplate.CurrentRow != null && this.dgvTemplate.CurrentRow.Cells[0].Value != null)
                return (string)this.dgvTemplate.CurrentRow.Cells[0].Value;
            else return "";
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            
            try
            {
                // Raises the template-create event with no argument and closes without setting
                // m_strSelectedTemplateID. If the handler throws, the form stays open and the
                // error is shown; exceptions other than ApplicationException are also logged.
                m_umUIManagerObject.NotifyHandler(ConstantString.Event_Template_Create, null);
                this.Close();

            }
            catch (ApplicationException ae)
            {
                MessageBox.Show(ae.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ie)
            {
                SingletonLogger.Instance.Info(ie.Message);
                SingletonLogger.Instance.Debug(ie.Message + ie.StackTrace);
                MessageBox.Show(ie.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOsave_Click(object sender, EventArgs e)
        {
            MessageBox.Show("此功能未完成");
        }

        private void frmExcelTemplateBrowserDialog_Load(object sender, EventArgs e)
        {

            // The data-access singleton is kept in a field because the tree, grid and version
            // handlers all query through it.
            if (m_oEntityUtilites == null) m_oEntityUtilites = DAL.EntityUtilites.getInstance();
            if (m_oEntityUtilites != null)
            {
                IList ilAllDirectory = m_oEntityUtilites.getExistTemplateDirectory(null);
                if (ilAllDirectory != null && ilAllDirectory.Count != 0)
                {
                }

                // The reports are loaded once, for the ID of the current user; tree selections
                // filter this cached list and do not query again.
                m_ilAllReport = m_oEntityUtilites.getExistTemplateByUserID(null, (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID));
            }
        }

        /// <summary>
        /// 显示所有目录
        /// </summary>
        /// <param name="treeNode">父节点子节点的集合</param>
        /// <param name="strParentName">父节点名称</param>
        /// <param name="ilDirectory">所有的目录</param>
        private void ShowAllDirectory(TreeNode treeNode, string strParentName, IList ilDirectory)
        {
            // Called with a null parent name it adds every directory that has no parent; for each
            // added node it calls itself with that directory's full name, which adds the
            // directories whose parent has that full name. Every call scans the whole list, so a
            // directory whose parent is "A" is attached under the node for "A" at whatever depth
            // "A" sits.
            TreeNode subNode;
            foreach (DAL.Entity.RptDirectory oDir in ilDirectory)
            {
                if (strParentName == null)
                {
                    if (oDir.DbSuperClass == null)
                    {
                        subNode = new TreeNode(oDir.Dbclass);
                        subNode.Tag = oDir;
                        treeNode.Nodes.Add(subNode);
                        ShowAllDirectory(subNode, oDir.DbfullName, ilDirectory);
                    }
                }
                else
                {
                    if (oDir.DbSuperClass != null && oDir.DbSuperClass.DbfullName.Equals(strParentName))
                    {
                        subNode = new TreeNode(oDir.Dbclass);
                        subNode.Tag = oDir;
                        treeNode.Nodes.Add(subNode);
                        ShowAllDirectory(subNode, oDir.DbfullName, ilDirectory);
                    }
                }
            }
        }

        private void tvwTemplateDirectory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Grid and version list are emptied first, so a node that matches no reports shows an
            // empty grid.
            dgvTemplate.Rows.Clear();
            lvwTemplateVersion.Clear();
            // Any node whose text contains "全部" shows every loaded report and rebuilds its
            // children from the directory list, which is fetched again on each such selection,
            // then expands them all.
            if (e.Node.Text.IndexOf("全部") != -1)
            {
                // Clearing the node's children first keeps repeated selections from adding the
                // directories twice.
                e.Node.Nodes.Clear();
                IList ilAllDirectory = m_oEntityUtilites.getExistTemplateDirectory(null);
                ShowAllDirectory(e.Node, null, ilAllDirectory);

                e.Node.ExpandAll();
                if (m_ilAllReport != null && m_ilAllReport.Count != 0)
                {
                    if (m_ilAllReport.Count > dgvTemplate.Rows.Count)
                        dgvTemplate.Rows.Add(m_ilAllReport.Count - dgvTemplate.Rows.Count);


                    for (int ii = 0; ii < m_ilAllReport.Count; ii++)
                    {
                        FillRowbyReport(dgvTemplate.Rows[ii], (DAL.Entity.Report)m_ilAllReport[ii]);
                    }
                }

            }
            else
            {
                // For other nodes the reports are filtered by directory full name: against the
                // node's RptDirectory Tag when it has one, otherwise against the node's text.
                // Reports without a directory are skipped, and a report whose check throws is
                // logged and skipped so the rest are still listed.
                System.Collections.ArrayList resArr = new System.Collections.ArrayList();
                DAL.Entity.Report report;
                DAL.Entity.RptDirectory dir;
                foreach (object obj in m_ilAllReport)
                {
                    report = (DAL.Entity.Report)obj;
                    try
                    {
                        if (report.DbDirectory != null)
                        {
                            if (e.Node.Tag != null && e.Node.Tag is DAL.Entity.RptDirectory)
                            {
                                dir = (DAL.Entity.RptDirectory)e.Node.Tag;
                                if (report.DbDirectory.DbfullName.Equals(dir.DbfullName))
                                {
                                    resArr.Add(report);
                                }
                            }
                            else
                            {

                                if (report.DbDirectory.DbfullName.Equals(e.Node.Text))
                                {
                                    resArr.Add(report);
                                }


                            }

                        }
                    }
                    catch (Exception exce)
                    {
                        SingletonLogger.Instance.Info(exce.Message);
                        SingletonLogger.Instance.Debug(exce.StackTrace);
                    }
                }

                // The grid was cleared at the start, so this adds one row per matching report, and
                // the loop fills them in the order of m_ilAllReport.
                if (resArr.Count > dgvTemplate.Rows.Count)
                    dgvTemplate.Rows.Add(resArr.Count - dgvTemplate.Rows.Count);

                
                int ii = 0;
                foreach (object o in resArr)
                {
                    report = (DAL.Entity.Report)o;
                    FillRowbyReport(dgvTemplate.Rows[ii], report);

                    ii++;
                }
            }
            // Row 0 is selected and its versions are loaded. Mono raises no RowEnter for the row
            // that is already current when the grid takes the focus, so the handler is called here.
            if (dgvTemplate.Rows.Count != 0)
            {
                dgvTemplate.Select();
                dgvTemplate.Rows[0].Selected = true;
                dgvTemplate_RowEnter(dgvTemplate, new DataGridViewCellEventArgs(0, 0));
            }
        }

        /// <summary>
        /// Fills name, number, a type label and the hidden ID. Type codes 1, 2 and 3 map to the
        /// three labels; any other code leaves the type cell as it was, which is empty for the
        /// freshly added rows every caller passes. The Tag holds the Report that the RowEnter,
        /// delete and owner handlers read back.
        /// </summary>
        private void FillRowbyReport(DataGridViewRow dataGridViewRow, DAL.Entity.Report report)
        {
          
            dataGridViewRow.Cells[0].Value = report.DbRepName;
            dataGridViewRow.Cells[1].Value = report.DbRepNo;
           
            if (report.DbRepType == 1) dataGridViewRow.Cells[2].Value = "单据";
            else if (report.DbRepType == 2) dataGridViewRow.Cells[2].Value = "报表";
            else if (report.DbRepType == 3) dataGridViewRow.Cells[2].Value = "统计报表";
            dataGridViewRow.Cells[3].Value = report.Id;
            dataGridViewRow.Tag = report;
        }

        private void dgvTemplate_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Replaces the version list with the versions of the entered row when its Tag is a
            // Report; a blank row leaves the list empty.
            lvwTemplateVersion.Items.Clear();
            if (dgvTemplate.Rows[e.RowIndex] != null && dgvTemplate.Rows[e.RowIndex].Tag != null)
            {
                if (dgvTemplate.Rows[e.RowIndex].Tag is DAL.Entity.Report)
                {
                    ShowReportAllVersion(dgvTemplate.Rows[e.RowIndex].Tag as DAL.Entity.Report);
                }
            }
            // A refilled list has nothing selected, so the buttons that act on a selected version
            // are disabled until SelectedIndexChanged enables them.
            if (lvwTemplateVersion.Items.Count != 0)
            {
                btnOpen.Enabled = false;
                btnDel.Enabled = false;
                btnChange.Enabled = false;
                btnStop.Enabled = false;
            }
        }

        private void ShowReportAllVersion(DAL.Entity.Report report)
        {
            // Queries the versions of the report by its Id and adds one item per version,
            // captioned with the version name.
            IList ilAllTmp = m_oEntityUtilites.getRepTempByReportID(report.Id);
            if (ilAllTmp != null && ilAllTmp.Count != 0)
            {
                foreach (DAL.Entity.RepTmp oTmp in ilAllTmp)
                {
                    // Image 0 marks the version whose number equals the report's current version
                    // and image 1 every other; with DbCurVer 2, version 2 gets 0 and versions 1
                    // and 3 get 1.
                    int intImageIndex = 1;
                    if (oTmp.DbVerNo == report.DbCurVer)
                    {
                        intImageIndex = 0;
                    }

                    ListViewItem item = new ListViewItem(oTmp.DbVerName);
                    item.ImageIndex = intImageIndex;
                    item.Name = oTmp.Id.ToString();
                    // A version whose ID is already listed is not added again, so calling this
                    // without clearing first does not duplicate items.
                    bool flag = true;
                    if (lvwTemplateVersion.Items.Count > 0)
                    {
                        foreach (ListViewItem i in lvwTemplateVersion.Items)
                            if (i.Name.Equals(item.Name))
                                flag = false;
                    }
                    if (flag)
                        lvwTemplateVersion.Items.Add(item);


                    // The RepTmp in the Tag is what the toggle and selection handlers read.
                    item.Tag = oTmp;
                }
            }
        }
        /// <summary>
        /// 获得选择的模板ID
        /// </summary>
        /// <returns>没有选择或选择新建或选择取消时为空，否则非空</returns>
        internal string getSelectTemplateID()
        {
            // ShowDialog blocks until Close. The ID is set only by Open. An empty string
            // is returned as null.
            ShowDialog();
            if (m_strSelectedTemplateID != null && m_strSelectedTemplateID != "")   return m_strSelectedTemplateID;
            else                                                                    return null;                   
        }
        /// <summary>
        /// 设置模板版本的启动与禁用
        /// </summary>
     
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Toggles whether the selected version is its report's current version and saves the
            // change.
            string strTemplateName = getCurrentSelectTemplateName();
            if (lvwTemplateVersion.SelectedItems != null && lvwTemplateVersion.SelectedItems.Count != 0)
            {
                string strTemplateID = lvwTemplateVersion.SelectedItems[0].Name;
              
                try
                {
                    if (lvwTemplateVersion.SelectedItems[0].Tag is DAL.Entity.RepTmp)
                    {
                        DAL.Entity.RepTmp oReportTemplate = (DAL.Entity.RepTmp)lvwTemplateVersion.SelectedItems[0].Tag;

                        // If the version already is current, DbCurVer becomes 0; otherwise it
                        // becomes this version's number. With DbCurVer 3, toggling version 3 gives
                        // 0 and toggling version 2 gives 2.
                        if (oReportTemplate.report.DbCurVer == oReportTemplate.DbVerNo)
                            oReportTemplate.report.DbCurVer = 0;
                        else 
                            oReportTemplate.report.DbCurVer = oReportTemplate.DbVerNo;
                                
                            // The change is saved through the version, whose report carries the
                            // new DbCurVer; an exception here skips the icon refresh and shows a
                            // save error.
                            m_oEntityUtilites.updateRepTmp(oReportTemplate);
                        // The item icons and the caption of the toggle button are updated.
                        foreach (ListViewItem oItem in lvwTemplateVersion.Items)
                            if (oItem.Tag is DAL.Entity.RepTmp)
                                oItem.ImageIndex = ((DAL.Entity.RepTmp)oItem.Tag).DbVerNo == oReportTemplate.report.DbCurVer ? 0 : 1;
                        // The selection has not changed, so the handler is called directly to set
                        // the button caption for the new state.
                        lvwTemplateVersion_SelectedIndexChanged(lvwTemplateVersion, EventArgs.Empty);
                    }

                   
                    
                }
                catch (Exception)
                {
                    MessageBox.Show("保存模板'" + strTemplateName + "'信息出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("请选择'" + strTemplateName + "'的一个版本！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 根据条件启动按钮的可见性
        /// </summary>
     
        private void lvwTemplateVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enables the four version buttons when the selected version's Tag is a RepTmp, and
            // disables them when nothing is selected.
            if (lvwTemplateVersion.SelectedItems != null && lvwTemplateVersion.SelectedItems.Count != 0)
            {
                string strTemplateID = lvwTemplateVersion.SelectedItems[0].Name;
             
       
                try
                {
                    if (lvwTemplateVersion.SelectedItems[0].Tag is DAL.Entity.RepTmp)
                    {
                        btnOpen.Enabled = true;
                        btnDel.Enabled = true;
                        btnStop.Enabled = true;
                        btnChange.Enabled = true;

                        DAL.Entity.RepTmp oReportTemplate = (DAL.Entity.RepTmp)lvwTemplateVersion.SelectedItems[0].Tag;
                        // The toggle caption offers to stop the version when it is the report's
                        // current one and to start it otherwise.
                        if (oReportTemplate.report.DbCurVer == oReportTemplate.DbVerNo)
                        {
                            btnStop.Text = "版本停用";
                        }
                        else
                        {
                            btnStop.Text = "版本启用";
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                btnOpen.Enabled = false;
                btnDel.Enabled = false;
                btnStop.Enabled = false;
                btnChange.Enabled = false;
            }
        }
        /// <summary>
        /// 设模板的权限优先级
        /// </summary>     
        private void btnTemplatePriority_Click(object sender, EventArgs e)
        {
            string strTemplateName = getCurrentSelectTemplateName();

            // The owner is changed only when a user is returned; with none, the report is left as
            // it was.
            DAL.Entity.User oUser = ShowSelectUserDialog();

            if (oUser != null)
            {
                try
                {
                    // The current report's DbCreater is set to the chosen user's Id and saved
                    // through updateRepport; any error is shown with its message.
                    if (dgvTemplate.CurrentRow != null && dgvTemplate.CurrentRow.Tag != null && dgvTemplate.CurrentRow.Tag is DAL.Entity.Report)
                    {
                        DAL.Entity.Report oReport = (DAL.Entity.Report)dgvTemplate.CurrentRow.Tag;

                        oReport.DbCreater = oUser.Id;
                        m_oEntityUtilites.updateRepport(oReport);
                    }
                }
                catch (Exception ie)
                {
                    MessageBox.Show("修改'" + strTemplateName + "'的拥有者出错！错误信息为" + ie.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private DAL.Entity.User ShowSelectUserDialog()
        {
            return null;
        }

     
    }

      
}
