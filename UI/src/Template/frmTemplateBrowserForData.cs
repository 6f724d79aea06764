/*
 * Lets the user pick a data template from a directory tree and a grid, then starts data entry for
 * it, either blank or from an Excel file. Load caches the user's templates once in m_ilAllReport.
 * Each tree selection filters that cache by queryOnly and by directory, then refills the grid
 * through FillRowbyReport, which stores each Report in its row's Tag. btnOpen_Click reads that
 * Tag, builds an "Id.DbCurVer" template ID and passes it to CreateWithNoFile or CreatDataWithFile.
 * Both check the version's date rule before raising the entry event through TemplateMan. Callers
 * open the form through getSelectTemplateID so that queryOnly is set before the dialog shows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DAL.Entity;
using Utilities;

namespace UI.Template
{
    /// <summary> 单据录入填报要用到的模板窗体。
    /// </summary>
    public partial class frmTemplateBrowserForData : Form
    {
        private UIManager m_umUIManagerObject = UIManager.getInstance();
        /// <summary>
        /// 查询向导传过来的参数供填报使用
        /// </summary>
        private int queryOnly = 0;
        public frmTemplateBrowserForData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选择文件直接导入。
        /// </summary>
        private void cbkPickaFile_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box only enables the browse button. Unchecking it disables the button
            // but keeps any file already chosen in m_strFileName, which btnOpen_Click ignores
            // while the box is unchecked.
            if (this.cbkPickaFile.Checked == true)
            {
                btnOpenFile.Enabled = true;
            }
            else
            {
                btnOpenFile.Enabled = false;
            }
        }

        /// <summary>
        /// 选择文件。
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            // Starts as 有 so that, with no current row, neither branch below acts: the workflow
            // message needs a row and the file dialog needs 无.
            string strWorkFlow = "有";
            if (dgvTemplate.CurrentRow != null)
                strWorkFlow = dgvTemplate.CurrentRow.Cells[3].Value.ToString();
            // A row whose cell 3 says 有 (set by FillRowbyReport from isHaveWorkFlow) is refused
            // the file dialog, so templates with a workflow cannot be fed from a file.
            if (strWorkFlow.Equals("有") && dgvTemplate.CurrentRow != null)
            {
                MessageBox.Show("摸板内置工作流，不能通过文件方式导入数据！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (this.cbkPickaFile.Checked == true && strWorkFlow.Equals("无"))
                    this.ShowFileDialog();
            }
        }
        /// <summary>
        /// 显示选择文件窗口
        /// </summary>
        private void ShowFileDialog()
        {
            // Reopens the dialog on the previously picked file, if there is one.
            if (m_strFileName != null && !m_strFileName.Equals(""))
            {
                this.openFileDialog.FileName = m_strFileName;
            }
            if (this.openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen path is kept for CreatDataWithFile; cancelling the dialog leaves the
                // earlier path and text in place.
                m_strFileName = openFileDialog.FileName;
                this.txtFileName.Text = m_strFileName;
            }
        }

        /// <summary>
        /// Templates the current user may create data with, loaded once in Load and filtered again
        /// on each tree selection.
        /// </summary>
        private System.Collections.IList m_ilAllReport;
        private string m_strSelectedTemplateID;
        private DAL.EntityUtilites m_oEntityUtilites;
        /// <summary>
        /// 自动加载数据
        /// </summary>
        private void frmTemplateBrowserForData_Load(object sender, EventArgs e)
        {
            // Fetches the shared EntityUtilites instance; FillRowbyReport and the tree rebuild
            // also use this field, so they depend on Load having run first.
            if (m_oEntityUtilites == null)
                m_oEntityUtilites = DAL.EntityUtilites.getInstance();
            if (m_oEntityUtilites != null)
            {
                System.Collections.IList ilDirectory = m_oEntityUtilites.getExistTemplateDirectory(null);
                // The current user ID from the global variables is what selects the user's
                // templates in getUserNewDataTemplate.
                int iIsAdmin = (int)Utilities.GlobalVariable.getVariable(Utilities.GlobalVariable.CurrentUserID);
                m_ilAllReport = m_oEntityUtilites.getUserNewDataTemplate(iIsAdmin);
            }
        }
        /// <summary>
        /// 将所有报表增加到目录中去
        /// </summary>
        private void ShowAllDirectory(TreeNode treeNode, string strParentName, System.Collections.IList ilDirectory)
        {
            // Builds the subtree depth-first. With a null parent name it adds root directories (no
            // DbSuperClass). For each added node it rescans the whole list for directories whose
            // parent's DbfullName matches. For example, A (root) and B (parent A) give 全部 > A > B.
            // Node text is Dbclass and the Tag holds the RptDirectory for later matching.
            TreeNode tn;
            foreach (DAL.Entity.RptDirectory oneDirectory in ilDirectory)
            {
                if (strParentName == null)//父节点为空时处理
                {
                    if (oneDirectory.DbSuperClass == null)
                    {
                        tn = new TreeNode(oneDirectory.Dbclass);
                        tn.Tag = oneDirectory;
                        treeNode.Nodes.Add(tn);
                        this.ShowAllDirectory(tn, oneDirectory.DbfullName, ilDirectory);
                    }
                }
                else
                {
                    if (oneDirectory.DbSuperClass != null && oneDirectory.DbSuperClass.DbfullName.Equals(strParentName))
                    {
                        tn = new TreeNode(oneDirectory.Dbclass);
                        tn.Tag = oneDirectory;
                        treeNode.Nodes.Add(tn);
                        this.ShowAllDirectory(tn, oneDirectory.DbfullName, ilDirectory);
                    }
                }
            }
        }
        private void tvwTemplateDirectory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Rows are cleared first, so the Rows.Add calls below add one row for each report to
            // be shown.
            dgvTemplate.Rows.Clear();
            Report report;

            // queryOnly decides which cached templates are eligible. At 0 it keeps all but pure
            // query templates (DbQryOnly 1); at 1 it keeps only those; any other value leaves the
            // list empty.
            System.Collections.IList allReport = new System.Collections.ArrayList();
            //填报
            if (queryOnly == 0 && m_ilAllReport!=null)
            {
                for (int j = 0; j < m_ilAllReport.Count; j++)
                {
                    report = (Report)m_ilAllReport[j];
                    //去掉纯数据查询模板
                    if(report.DbQryOnly != 1)
                        allReport.Add(report);
                }
            }
            //数据查询
            if (queryOnly == 1 && m_ilAllReport != null) 
            {
                for (int j = 0; j < m_ilAllReport.Count; j++)
                {
                    report = (Report)m_ilAllReport[j];
                    //只保留纯数据查询模板
                    if (report.DbQryOnly == 1)
                        allReport.Add(report);
                }
            }

            // Any node whose text contains 全部 counts as the root: it rebuilds the directory tree
            // under itself and lists every eligible template. Child directory nodes therefore
            // appear only after this node has been selected.
            if (e.Node.Text.IndexOf("全部") != -1)
            {
                // Clearing before rebuilding keeps repeated selections of the root from
                // duplicating directory nodes.
                e.Node.Nodes.Clear();       //清空节点

                //重新加节点
                System.Collections.IList ilDirectory = m_oEntityUtilites.getExistTemplateDirectory(null);
                this.ShowAllDirectory(e.Node, null, ilDirectory);
                e.Node.ExpandAll();
                
                //添加行
                if (m_ilAllReport != null)
                {
                    if (allReport.Count != 0)
                    {
                        //显示datagridview
                        if (allReport.Count > dgvTemplate.Rows.Count)
                            dgvTemplate.Rows.Add(allReport.Count - dgvTemplate.Rows.Count);
                        for (int i = 0; i < allReport.Count;i++)
                        {
                            this.FillRowbyReport(dgvTemplate.Rows[i], (Report)allReport[i]);
                        }
                    }
                }
                
            }
            else
            {
                if (m_ilAllReport != null)
                {
                    if (allReport.Count != 0)
                    {
                        //显示DataGridViewX
                        System.Collections.ArrayList readyForShowReports = new System.Collections.ArrayList();
                        Report rptOfReport;
                        //将符合当前目录的模板放到容器中
                        foreach (object oneReport in allReport)
                        {
                            rptOfReport = (Report)oneReport;
                            // A failure while reading one template's directory is logged and that
                            // template is skipped, so the rest still show.
                            try     //现在数据部分有的以前没有填部门
                            {
                                if (rptOfReport.DbDirectory != null)
                                {
                                    // Directory nodes built by ShowAllDirectory carry an
                                    // RptDirectory in Tag and are matched by DbfullName; nodes
                                    // without one are matched by their display text.
                                    if (e.Node.Tag != null && e.Node.Tag is DAL.Entity.RptDirectory)
                                    {
                                        DAL.Entity.RptDirectory oneRptDirectory = (DAL.Entity.RptDirectory)e.Node.Tag;
                                        if (rptOfReport.DbDirectory.DbfullName.Equals(oneRptDirectory.DbfullName))
                                        {
                                            readyForShowReports.Add(rptOfReport);
                                        }
                                    }
                                    else
                                    {
                                        if (rptOfReport.DbDirectory.DbfullName.Equals(e.Node.Text))
                                        {
                                            readyForShowReports.Add(rptOfReport);
                                        }
                                    }
                                }
                            }
                            catch (Exception exp)
                            {
                                Utilities.Log.SingletonLogger.Instance.Info(exp.Message);
                                Utilities.Log.SingletonLogger.Instance.Debug(exp.StackTrace);
                            }
                        }
                        if (readyForShowReports.Count > dgvTemplate.Rows.Count)
                            dgvTemplate.Rows.Add(readyForShowReports.Count - dgvTemplate.Rows.Count);
                        // i walks the rows added above in step with readyForShowReports.
                        int i = 0;
                        //向纪录集中填充数据
                        foreach (object oneReport in readyForShowReports)
                        {
                            rptOfReport = (Report)oneReport;
                            this.FillRowbyReport(dgvTemplate.Rows[i], rptOfReport);
                            i++;
                        }
                    }
                }
            }

            // Focuses the grid and highlights its first row whenever anything was listed.
            if (dgvTemplate.Rows.Count != 0)
            {
                dgvTemplate.Select();
                dgvTemplate.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Writes one template into a grid row: name, number, type text and a workflow flag. It
        /// stores the Report in the row's Tag for btnOpen_Click. DbRepType values other than 1, 2
        /// or 3 leave the type cell unset.
        /// </summary>
        private void FillRowbyReport(DataGridViewRow dataGridViewRow, Report report)
        {
            dataGridViewRow.Cells[0].Value = report.DbRepName;
            dataGridViewRow.Cells[1].Value = report.DbRepNo;
            if (report.DbRepType == 1)
                dataGridViewRow.Cells[2].Value = "单据";
            else if (report.DbRepType == 2)
                dataGridViewRow.Cells[2].Value = "报表";
            else if (report.DbRepType == 3)
                dataGridViewRow.Cells[2].Value = "统计报表";
            // A template ID is the Id and the current version joined by a dot. For example, Id 12
            // and DbCurVer 3 give "12.3"; btnOpen_Click builds the same form.
            string strTemplateID = Convert.ToString(report.Id) + "." + report.DbCurVer;
            if (m_oEntityUtilites.isHaveWorkFlow(strTemplateID))
            {
                dataGridViewRow.Cells[3].Value = "有";
            }
            else
            {
                dataGridViewRow.Cells[3].Value = "无";
            } 
            dataGridViewRow.Tag = report;
        }
        /// <summary>
        /// 主函数 凡是调用这个窗体来读取模板信息的方法都调用此函数，
        /// 同时将查询模板和填报模板区分开来
        /// </summary>
        internal void getSelectTemplateID(int i)
        {
            // Sets the mode read by tvwTemplateDirectory_AfterSelect. At 1 the grid lists only
            // pure query templates and the file import controls are turned off; at 0 it lists
            // fill-in templates. It must be set before ShowDialog, which blocks until the form
            // closes.
            queryOnly = i;
            if (queryOnly == 1)
            {
                this.cbkPickaFile.Enabled = false;
                btnOpenFile.Enabled = false;
            }
            this.ShowDialog();
        }

        private void btncancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 激活打开按钮
        /// </summary>
        private void dgvTemplateRow_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering any row enables Open, which the designer starts disabled.
            btnOpen.Enabled = true;
        }
        /// <summary>
        /// 打开选择的模板
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (dgvTemplate.CurrentRow != null)
            {
                if (dgvTemplate.CurrentRow.Tag is Report)
                {
                    Report oneReport = (Report)dgvTemplate.CurrentRow.Tag;
                    // DbCurVer 0 means no version is enabled, so no template ID can be formed.
                    if (oneReport.DbCurVer == 0)
                    {
                        MessageBox.Show("该模板没有启用的版本！请先指定该模板的启用版本。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        string strTemplateID = Convert.ToString(oneReport.Id) + "." + oneReport.DbCurVer;
                        // The checkbox, not whether a file was picked, chooses the path;
                        // CreatDataWithFile itself rejects an empty file name.
                        if (cbkPickaFile.Checked)
                            this.CreatDataWithFile(strTemplateID);
                        else
                            CreateWithNoFile(strTemplateID);
                    }
                }
            }
        }
        /// <summary>
        /// 不带文件直接进入单据录入。
        /// </summary>
        /// <param name="strTemplateID">模板编号</param>
        private void CreateWithNoFile(string strTemplateID)
        {
            //先看看启用版本是否符合时间条件
            try
            {
                // Any exception from loading the template or from the date check is shown and ends
                // the method here, so the entry event is not raised for that version.
                BO.Template.ExcelTemplate oTemp = BO.Template.ExcelTemplate.LoadTemplate(strTemplateID);
                oTemp.IsSuitableDayToCreateData();
            }
            catch (Exception exExcep)
            {
                MessageBox.Show(exExcep.Message, "出错信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                //进入单据录入处理
                BO.Template.TemplateMan.getInstance().HandleEvent(
                    CommonInterface.ConstantString.Event_Data_CreateByTemplateID,
                    strTemplateID);
                // The form closes only after the event was handled without throwing; on failure
                // the message is shown and the form stays open.
                this.Close();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "出错信息", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Path confirmed in ShowFileDialog; null until the user picks a file.
        /// </summary>
        private string m_strFileName;

        /// <summary>
        /// 由文件直接录入数据进入报表。
        /// </summary>
        private void CreatDataWithFile(String strTemplateID)
        {
            // A file is required on this path; without one the user is told and nothing is loaded.
            if (m_strFileName == null || m_strFileName == "")
            {
                MessageBox.Show("请选中一个文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //先看看启用版本是否符合时间条件
            try
            {
                BO.Template.ExcelTemplate oTemp = BO.Template.ExcelTemplate.LoadTemplate(strTemplateID);
                oTemp.IsSuitableDayToCreateData();
            }
            catch (Exception exExcep)
            {
                MessageBox.Show(exExcep.Message, "出错信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                //进入单据录入处理
                System.Collections.ArrayList paramList = new System.Collections.ArrayList();
                // The event takes a two-item list, template ID first and file path second.
                paramList.Add(strTemplateID);
                paramList.Add(m_strFileName);
                BO.Template.TemplateMan.getInstance().HandleEvent(
                    CommonInterface.ConstantString.Event_Data_CreateByTemplateIDAndFile, paramList);
                this.Close();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "出错信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 调用帮助
        /// </summary>
        private void btnhel_Click(object sender, EventArgs e)
        {
            // Opens the same help topic as the title-bar help button below.
            Help.ShowHelp(this, GlobalVariable.ExcelSightHelp, GlobalVariable.getHelpAdd("数据填报")); 
        }
        /// <summary>
        /// 调用帮助
        /// </summary>
        private void frmTemplateBrowserForData_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Help.ShowHelp(this, GlobalVariable.ExcelSightHelp, GlobalVariable.getHelpAdd("数据填报")); 
        }
    }
}
