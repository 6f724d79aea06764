/*
 * Lets the user pick how a new Excel template is made: from scratch, from a chosen .xls file, or
 * as a new version of an existing report template. getTempalte shows the form modally and returns
 * m_tempalte, which the OK handler sets before closing: through frmCreateTemplateDialog for the
 * first two choices, or by cloning the selected version loaded with ExcelTemplate.LoadTemplate.
 * Checking the existing-version option fills the report combo, and selecting a report fills the
 * version list; the form also grows to show the version group. HideVersionInput shrinks it back
 * using the height and button positions captured in the constructor.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DAL;
using DAL.Entity;
using Utilities;
using BO.Template;
using System.Drawing;

namespace UI.Template
{
    /// <summary>
    /// 建立模版
    /// </summary>
    public class frmCreateTemplateDialogSelectType : System.Windows.Forms.Form
    {
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.GroupBox grpSelect;
        private System.Windows.Forms.RadioButton radNew;
        private System.Windows.Forms.RadioButton radOld;
        /// <summary>
        /// Hidden at start; rdbOld_CheckedChanged shows it only when the current user has reports.
        /// </summary>
        private System.Windows.Forms.GroupBox grpNew;
        private System.Windows.Forms.CheckBox chkUse;
        private System.Windows.Forms.TextBox txtNewVersion;
        private System.Windows.Forms.ComboBox cmbTemplateList;
        private System.Windows.Forms.Label lblOld;
        private System.Windows.Forms.Label lblId;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// ShowReportAllVersion fills this list; each item's Name holds the RepTmp Id text, which
        /// the OK handler uses as the template id to load.
        /// </summary>
        private ListView lvwVersion;
        private ImageList imageList1;
        private ColumnHeader columnHeader1;
        private RadioButton rbFromFile;
        private OpenFileDialog openFileDialog;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns imageList1, which is created with this.components, so disposing
            // it frees the images.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateTemplateDialogSelectType));
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.grpSelect = new System.Windows.Forms.GroupBox();
            this.radOld = new System.Windows.Forms.RadioButton();
            this.rbFromFile = new System.Windows.Forms.RadioButton();
            this.radNew = new System.Windows.Forms.RadioButton();
            this.grpNew = new System.Windows.Forms.GroupBox();
            this.lvwVersion = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.chkUse = new System.Windows.Forms.CheckBox();
            this.txtNewVersion = new System.Windows.Forms.TextBox();
            this.cmbTemplateList = new System.Windows.Forms.ComboBox();
            this.lblOld = new System.Windows.Forms.Label();
            this.lblId = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.grpSelect.SuspendLayout();
            this.grpNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSelect
            // 
            this.grpSelect.Controls.Add(this.radOld);
            this.grpSelect.Controls.Add(this.rbFromFile);
            this.grpSelect.Controls.Add(this.radNew);
            this.grpSelect.Location = new System.Drawing.Point(12, 12);
            this.grpSelect.Name = "grpSelect";
            this.grpSelect.Size = new System.Drawing.Size(373, 100);
            this.grpSelect.TabIndex = 0;
            this.grpSelect.TabStop = false;
            this.grpSelect.Text = "选择";
            // 
            // radOld
            // 
            this.radOld.AutoSize = true;
            this.radOld.Location = new System.Drawing.Point(35, 71);
            this.radOld.Name = "radOld";
            this.radOld.Size = new System.Drawing.Size(167, 16);
            this.radOld.TabIndex = 0;
            this.radOld.Text = "建立现有表单模板的新版本";
            this.radOld.UseVisualStyleBackColor = true;
            this.radOld.CheckedChanged += new System.EventHandler(this.rdbOld_CheckedChanged);
            // 
            // rbFromFile
            // 
            this.rbFromFile.AutoSize = true;
            this.rbFromFile.Location = new System.Drawing.Point(35, 45);
            this.rbFromFile.Name = "rbFromFile";
            this.rbFromFile.Size = new System.Drawing.Size(173, 16);
            this.rbFromFile.TabIndex = 0;
            this.rbFromFile.Text = "根据Excel文件开始建立模板";
            this.rbFromFile.UseVisualStyleBackColor = true;
            this.rbFromFile.Click += new System.EventHandler(this.rbFromFile_Click);
            // 
            // radNew
            // 
            this.radNew.AutoSize = true;
            this.radNew.Checked = true;
            this.radNew.Location = new System.Drawing.Point(35, 20);
            this.radNew.Name = "radNew";
            this.radNew.Size = new System.Drawing.Size(107, 16);
            this.radNew.TabIndex = 0;
            this.radNew.TabStop = true;
            this.radNew.Text = "建立新表单模板";
            this.radNew.UseVisualStyleBackColor = true;
            this.radNew.CheckedChanged += new System.EventHandler(this.rdbNew_CheckedChanged);
            // 
            // grpNew
            // 
            this.grpNew.Controls.Add(this.lvwVersion);
            this.grpNew.Controls.Add(this.chkUse);
            this.grpNew.Controls.Add(this.txtNewVersion);
            this.grpNew.Controls.Add(this.cmbTemplateList);
            this.grpNew.Controls.Add(this.lblOld);
            this.grpNew.Controls.Add(this.lblId);
            this.grpNew.Controls.Add(this.lblName);
            this.grpNew.Location = new System.Drawing.Point(12, 160);
            this.grpNew.Name = "grpNew";
            this.grpNew.Size = new System.Drawing.Size(372, 213);
            this.grpNew.TabIndex = 1;
            this.grpNew.TabStop = false;
            this.grpNew.Text = "新建版本";
            this.grpNew.Visible = false;
            // 
            // lvwVersion
            // 
            this.lvwVersion.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvwVersion.LargeImageList = this.imageList1;
            this.lvwVersion.Location = new System.Drawing.Point(109, 105);
            this.lvwVersion.MultiSelect = false;
            this.lvwVersion.Name = "lvwVersion";
            this.lvwVersion.Size = new System.Drawing.Size(239, 89);
            this.lvwVersion.StateImageList = this.imageList1;
            this.lvwVersion.TabIndex = 6;
            this.lvwVersion.UseCompatibleStateImageBehavior = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "111.jpg");
            this.imageList1.Images.SetKeyName(1, "222.jpg");
            // 
            // chkUse
            // 
            this.chkUse.AutoSize = true;
            this.chkUse.Location = new System.Drawing.Point(109, 82);
            this.chkUse.Name = "chkUse";
            this.chkUse.Size = new System.Drawing.Size(48, 16);
            this.chkUse.TabIndex = 5;
            this.chkUse.Text = "启用";
            this.chkUse.UseVisualStyleBackColor = true;
            this.chkUse.CheckedChanged += new System.EventHandler(this.cbUse_CheckedChanged);
            // 
            // txtNewVersion
            // 
            this.txtNewVersion.Location = new System.Drawing.Point(109, 55);
            this.txtNewVersion.Name = "txtNewVersion";
            this.txtNewVersion.Size = new System.Drawing.Size(121, 21);
            this.txtNewVersion.TabIndex = 4;
            this.txtNewVersion.TextChanged += new System.EventHandler(this.txtId_TextChanged);
            // 
            // cmbTemplateList
            // 
            this.cmbTemplateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplateList.Location = new System.Drawing.Point(109, 29);
            this.cmbTemplateList.Name = "cmbTemplateList";
            this.cmbTemplateList.Size = new System.Drawing.Size(239, 20);
            this.cmbTemplateList.TabIndex = 3;
            this.cmbTemplateList.SelectedIndexChanged += new System.EventHandler(this.cboName_SelectedIndexChanged);
            // 
            // lblOld
            // 
            this.lblOld.AutoSize = true;
            this.lblOld.Location = new System.Drawing.Point(33, 106);
            this.lblOld.Name = "lblOld";
            this.lblOld.Size = new System.Drawing.Size(65, 12);
            this.lblOld.TabIndex = 0;
            this.lblOld.Text = "已有版本：";
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(33, 56);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(65, 12);
            this.lblId.TabIndex = 0;
            this.lblId.Text = "新版本号：";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(33, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(65, 12);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "报表名称：";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(151, 127);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定(&O)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.butnOk_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(230, 127);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 1;
            this.btnCancle.Text = "取消(&A)";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.butnCancle_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(309, 127);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.butnHelp_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "*.xls";
            this.openFileDialog.Filter = "Excel文件|*.xls";
            // 
            // frmCreateTemplateDialogSelectType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 159);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpNew);
            this.Controls.Add(this.grpSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateTemplateDialogSelectType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新建模板";
            this.Load += new System.EventHandler(this.frmCreateTemplateDialogSelectType_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.oTable_FormClosed);
            this.grpSelect.ResumeLayout(false);
            this.grpSelect.PerformLayout();
            this.grpNew.ResumeLayout(false);
            this.grpNew.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private DAL.EntityUtilites m_oEntityUtilitesObject;
        /// <summary>
        /// Lazily filled cache used only by getReports; the radio and combo handlers query the data
        /// layer again on their own.
        /// </summary>
        IList m_oReports;
        /// <summary>
        /// The height of the collapsed layout, which HideVersionInput restores.
        /// </summary>
        private int oldHeight = 0;
        /// <summary>
        /// Empty means no file was picked; the OK handler refuses the from-file choice in that
        /// case.
        /// </summary>
        private string m_strSourceFile = "";
        private ExcelTemplate m_tempalte;

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmCreateTemplateDialogSelectType()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Captured right after InitializeComponent, while the layout is still collapsed, so
            // that HideVersionInput can restore it after any expansion.
            oldHeight = this.Height;
            ptCancel = btnCancle.Location;
            ptOK = btnOk.Location;
            ptHelp = btnHelp.Location;
        }

        /// <summary>
        /// 帮助信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butnHelp_Click(object sender, System.EventArgs e)
        {
            // The dialog is hidden first; the help file and topic key come from GlobalVariable.
            this.Visible = false;
            Help.ShowHelp(this, Utilities.GlobalVariable.ExcelSightHelp, Utilities.GlobalVariable.getHelpAdd("新建模版"));
        }

        private void cbUse_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void oTable_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// 取消该窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butnCancle_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 确定，相应的动作执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butnOk_Click(object sender, System.EventArgs e)
        {
            //新建
            if (this.radNew.Checked)
            {
                // This form closes whatever the inner dialog returns, including null.
                frmCreateTemplateDialog frm = new frmCreateTemplateDialog(true);
                m_tempalte = frm.getExcelTemplate();
                this.Close();
            }
            //旧的版本
            else if (this.radOld.Checked)
            {
                // With no versions listed, or none selected, OK does nothing and shows no message.
                if (lvwVersion.Items.Count != 0)
                {
                    if (lvwVersion.SelectedItems != null && lvwVersion.SelectedItems.Count != 0)
                    {
                        // Only an exactly empty string is rejected here; the duplicate test below
                        // compares the trimmed, lower-cased text, so "V2 " matches an existing
                        // "v2".
                        if (txtNewVersion.Text == "")
                        {
                            MessageBox.Show("请输入版本号！", "提示 ", MessageBoxButtons.OK);
                            return;
                        }
                        ArrayList alReports = this.getReports();
                        for (int i = 0; i < alReports.Count; i++)
                        {
                            Report rep = (Report)alReports[i];
                            for (int m = 0; m < rep.RepTmps.Count; m++)
                            {
                                RepTmp rt = (RepTmp)rep.RepTmps[m];
                                if (rt.DbVerName.ToLower().Equals(txtNewVersion.Text.Trim().ToLower()))
                                {
                                    if (m_tempalte != null)
                                    {
                                        // The report id is recovered from TemplateID by removing
                                        // "." plus the version, for example "12.3" with version 3
                                        // gives "12". A matching name is allowed only inside that
                                        // same report; with no earlier template, any match is
                                        // rejected.
                                        if (!rep.Id.ToString().Equals(m_tempalte.TemplateID.Replace("." +
                                            m_tempalte.TemplateVersion, "")))
                                        {
                                            MessageBox.Show("该版本已存在，请从新输入版本!", "提示信息",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("该模版版本已存在，请从新输入版本!", "提示信息",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                }
                            }
                            // Loading and cloning run only in the last pass of the report loop,
                            // after every report's versions are checked. A failed load or clone
                            // continues, which ends the loop, and success ends the loop with
                            // break.
                            if (i < alReports.Count - 1)
                                continue;
                            // This is the RepTmp Id that ShowReportAllVersion stored in the item's
                            // Name.
                            string strID = this.lvwVersion.SelectedItems[0].Name.ToString();
                            ExcelTemplate tempalteOld = ExcelTemplate.LoadTemplate(strID);
                            if (tempalteOld == null)
                            {
                                MessageBox.Show("模板加载出错！请重新选择模板。", "提示 ", MessageBoxButtons.OK);
                                continue;
                            }
                            try
                            {
                                // The name and number are copied from the old template; the
                                // version number is the highest existing one plus one (for example
                                // 4 gives 5), and the version name is the untrimmed text.
                                ExcelTemplate newTempalte = tempalteOld.CloneTemplate();
                                m_tempalte = newTempalte;
                                m_tempalte.TemplateName = tempalteOld.TemplateName;
                                m_tempalte.TemplateNo = tempalteOld.TemplateNo;
                                m_tempalte.TemplateVersion = tempalteOld.getMaxVersion() + 1;
                                m_tempalte.TemplateVersionName = txtNewVersion.Text;
                                this.Close();
                            }
                            catch (Exception ex)
                            {
                                // The error is shown and the form stays open.
                                MessageBox.Show(ex.Message, "提示 ", MessageBoxButtons.OK);
                                continue;
                            }
                            break;
                        }

                    }
                }
            }
            else if (this.rbFromFile.Checked)
            {
                if (!m_strSourceFile.Equals(""))
                {
                    // The chosen path is passed so the inner dialog starts from that workbook.
                    frmCreateTemplateDialog frm = new frmCreateTemplateDialog(true, m_strSourceFile);
                    m_tempalte = frm.getExcelTemplate();
                    this.Close();
                }
                else
                {
                    MessageBox.Show("请先选择一个Excel文件！");
                }
            }
        }

        /// <summary>
        /// 获取报表
        /// </summary>
        /// <returns></returns>
        private ArrayList getReports()
        {
            // The caller gets a new ArrayList holding the cached reports, so changes to the
            // returned list leave the cache as it was. The first call fetches the reports for the
            // current user id.
            ArrayList retVal = new ArrayList();
            if (m_oReports == null)
            {
                if (m_oEntityUtilitesObject == null)
                    m_oEntityUtilitesObject = DAL.EntityUtilites.getInstance();
                m_oReports = m_oEntityUtilitesObject.getExistTemplateByUserID(null, (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID));
            }
            foreach (Report rep in m_oReports)
            {
                retVal.Add(rep);
            }
            return retVal;
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck. The expansion below is not gated on
        /// radOld.Checked; only the empty-list message is.
        /// </summary>
        private void rdbOld_CheckedChanged(object sender, System.EventArgs e)
        {
            EntityUtilites utilties = EntityUtilites.getInstance();
            IList report = utilties.getExistTemplateByUserID(null, (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID));
            if (report != null && report.Count != 0)
            {
                grpNew.Visible = true;
                // The form grows by the group's height plus a 15-pixel gap. The group sits 15
                // pixels below grpSelect (Y 12 + 100 + 15 = 127), and the buttons sit 10 pixels
                // below it (127 + 213 + 10 = 350).
                this.Height = oldHeight + grpNew.Size.Height + 15;
                grpNew.Location = new System.Drawing.Point(this.grpSelect.Location.X,
                    this.grpSelect.Location.Y + this.grpSelect.Size.Height + 15);
                btnCancle.Location = new System.Drawing.Point(btnCancle.Location.X,
                    this.grpNew.Location.Y + this.grpNew.Size.Height + 10);
                btnOk.Location = new System.Drawing.Point(btnOk.Location.X,
                    btnCancle.Location.Y);
                btnHelp.Location = new System.Drawing.Point(btnHelp.Location.X,
                    btnCancle.Location.Y);
                // Clear resets the selection to -1, so setting index 0 below raises
                // SelectedIndexChanged, which fills the version list.
                cmbTemplateList.Items.Clear();
                foreach (Report rep in report)
                {
                    cmbTemplateList.Items.Add(rep.DbRepName);
                }
                if (cmbTemplateList.Items.Count != 0)
                {
                    cmbTemplateList.SelectedIndex = 0;
                }
                CenterToParent();
            }
            else
            {
                if (radOld.Checked)
                    MessageBox.Show("数据库中没有已经建立的模板,请新建表单模板!", "提示", MessageBoxButtons.OK);
            }
        }

        private void rdbNew_CheckedChanged(object sender, EventArgs e)
        {
            HideVersionInput();
        }

        /// <summary>
        /// Restores the values captured in the constructor and then recenters the form over its
        /// parent.
        /// </summary>
        private void HideVersionInput()
        {
            grpNew.Visible = false;
            this.Height = oldHeight;
            btnCancle.Location = ptCancel;
            btnOk.Location = ptOK;
            btnHelp.Location = ptHelp;
            CenterToParent();
        }

        private void frmCreateTemplateDialogSelectType_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Blocks until the form closes and then returns whatever the OK handler assigned; the
        /// field is still null if nothing was assigned.
        /// </summary>
        internal ExcelTemplate getTempalte()
        {
            this.ShowDialog();
            return m_tempalte;
        }

        private void cboName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the list for reports whose DbRepName equals the selected name. It then
            // focuses the list and selects the first item, so that OK has a selection, and
            // rechecks the typed version against the new list.
            this.lvwVersion.Items.Clear();
            EntityUtilites utilties = EntityUtilites.getInstance();
            IList report = utilties.getExistTemplateByUserID(null, (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID));
            foreach (Report rep in report)
            {
                if (rep.DbRepName.Equals(this.cmbTemplateList.SelectedItem))
                {
                    ShowReportAllVersion(rep);
                }
            }
            if (lvwVersion.Items.Count != 0)
            {
                lvwVersion.Select();
                this.lvwVersion.Items[0].Selected = true;
            }
            ValidateNewVersion();
        }

        private void ShowReportAllVersion(Report report)
        {
            IList repTplDb = EntityUtilites.getInstance().getRepTempByReportID(report.Id);
            if (repTplDb != null && repTplDb.Count != 0)
            {
                int index;
                ListViewItem item;
                foreach (RepTmp repTpl in repTplDb)
                {
                    // Image 0 marks the version whose number equals the report's DbCurVer; every
                    // other version gets image 1.
                    index = 1;
                    if (repTpl.DbVerNo == report.DbCurVer)
                    {
                        index = 0;
                    }
                    item = new ListViewItem(repTpl.DbVerName);
                    item.ImageIndex = index;
                    item.Name = repTpl.Id.ToString();
                    lvwVersion.Items.Add(item);
                    // Tag keeps the whole RepTmp with the item.
                    item.Tag = repTpl;
                }
            }
        }

        private void ShowFileDialog()
        {
            // Reopens the picker on the previous path; a cancelled picker keeps the earlier path.
            if (m_strSourceFile != null && !m_strSourceFile.Equals(""))
            {
                openFileDialog.FileName = m_strSourceFile;
            }
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_strSourceFile = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Click runs on every click, even when the button is already checked, so clicking it again
        /// reopens the file picker.
        /// </summary>
        private void rbFromFile_Click(object sender, EventArgs e)
        {
            if (rbFromFile.Checked)
            {
                HideVersionInput();
                ShowFileDialog();
            }
        }

        private void txtId_TextChanged(object sender, EventArgs e)
        {
            ValidateNewVersion();
        }

        /// <summary>
        /// Runs on every keystroke and on each report change. The comparison is exact and
        /// case-sensitive, one message is shown per matching item, and it only warns; the OK
        /// handler does the blocking check.
        /// </summary>
        private void ValidateNewVersion()
        {
            if (lvwVersion.Items.Count != 0)
            {
                foreach (ListViewItem aver in lvwVersion.Items)
                {
                    if (aver.Text.Equals(txtNewVersion.Text))
                    {
                        MessageBox.Show("该版本号已经存在！", "提示", MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Button positions of the collapsed layout, set in the constructor and restored by
        /// HideVersionInput.
        /// </summary>
        Point ptCancel;
        Point ptOK;
        Point ptHelp;
    }
}
