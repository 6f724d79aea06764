/*
 * Runs a dialog for defining a formula on an Excel template: a name box, a timing combo and a
 * content box, plus buttons that open modal sub-dialogs for filter conditions, fill type and
 * advanced options. CreateCalculator stores the template, shows the form modally and, once it
 * closes, returns the value in m_oCurrentCalculator; EditCalculator only shows the form modally.
 * The results of the sub-dialogs are not read back here.
 */
using System;
using System.Windows.Forms;
using BO.Template;
using Utilities;
using DAL.Entity;
using DAL;
using System.Data.SqlClient;

namespace UI.Template
{
    public class frmCalculatorDefineCreater : Form
    {
        private Button btnHelp;
        private Button btnCancel;
        private Button btnSaveNew;
        private Button btnSave;
        private Button btnOption;
        private Button btnFill;
        private Button btnSelect;
        private Label LblContent;
        private GroupBox gbxSelect;
        private ComboBox cboUse;
        private TextBox txtName;
        private Label lblUse;
        private Label lblName;
        private RichTextBox rtbDescription;

        /// <summary>
        /// 清除正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, which is the explicit
            // Dispose path; the finalizer path skips them and only calls the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalculatorDefineCreater));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSaveNew = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOption = new System.Windows.Forms.Button();
            this.btnFill = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.LblContent = new System.Windows.Forms.Label();
            this.gbxSelect = new System.Windows.Forms.GroupBox();
            this.cboUse = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblUse = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.rtbDescription = new System.Windows.Forms.RichTextBox();
            this.gbxSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(422, 331);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(94, 23);
            this.btnHelp.TabIndex = 22;
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(422, 302);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 23);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "取消(&A)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSaveNew
            // 
            this.btnSaveNew.Location = new System.Drawing.Point(422, 41);
            this.btnSaveNew.Name = "btnSaveNew";
            this.btnSaveNew.Size = new System.Drawing.Size(94, 23);
            this.btnSaveNew.TabIndex = 20;
            this.btnSaveNew.Text = "另存为新公式";
            this.btnSaveNew.UseVisualStyleBackColor = true;
            this.btnSaveNew.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(422, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(94, 23);
            this.btnSave.TabIndex = 19;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnOption
            // 
            this.btnOption.Location = new System.Drawing.Point(422, 168);
            this.btnOption.Name = "btnOption";
            this.btnOption.Size = new System.Drawing.Size(94, 23);
            this.btnOption.TabIndex = 18;
            this.btnOption.Text = "高级选项(&V)";
            this.btnOption.UseVisualStyleBackColor = true;
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // btnFill
            // 
            this.btnFill.Location = new System.Drawing.Point(422, 139);
            this.btnFill.Name = "btnFill";
            this.btnFill.Size = new System.Drawing.Size(94, 23);
            this.btnFill.TabIndex = 17;
            this.btnFill.Text = "2: 填充方式";
            this.btnFill.UseVisualStyleBackColor = true;
            this.btnFill.Click += new System.EventHandler(this.btnFill_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(422, 110);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(94, 23);
            this.btnSelect.TabIndex = 16;
            this.btnSelect.Text = "1: 筛选条件";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // LblContent
            // 
            this.LblContent.AutoSize = true;
            this.LblContent.Location = new System.Drawing.Point(4, 91);
            this.LblContent.Name = "LblContent";
            this.LblContent.Size = new System.Drawing.Size(65, 12);
            this.LblContent.TabIndex = 14;
            this.LblContent.Text = "公式内容：";
            // 
            // gbxSelect
            // 
            this.gbxSelect.Controls.Add(this.cboUse);
            this.gbxSelect.Controls.Add(this.txtName);
            this.gbxSelect.Controls.Add(this.lblUse);
            this.gbxSelect.Controls.Add(this.lblName);
            this.gbxSelect.Location = new System.Drawing.Point(6, 5);
            this.gbxSelect.Name = "gbxSelect";
            this.gbxSelect.Size = new System.Drawing.Size(410, 76);
            this.gbxSelect.TabIndex = 13;
            this.gbxSelect.TabStop = false;
            // 
            // cboUse
            // 
            this.cboUse.FormattingEnabled = true;
            this.cboUse.Location = new System.Drawing.Point(88, 44);
            this.cboUse.Name = "cboUse";
            this.cboUse.Size = new System.Drawing.Size(209, 20);
            this.cboUse.TabIndex = 3;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(88, 14);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(302, 21);
            this.txtName.TabIndex = 2;
            // 
            // lblUse
            // 
            this.lblUse.AutoSize = true;
            this.lblUse.Location = new System.Drawing.Point(10, 47);
            this.lblUse.Name = "lblUse";
            this.lblUse.Size = new System.Drawing.Size(53, 12);
            this.lblUse.TabIndex = 1;
            this.lblUse.Text = "应用时机";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(10, 17);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(53, 12);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "公式名称";
            // 
            // rtbDescription
            // 
            this.rtbDescription.Location = new System.Drawing.Point(6, 112);
            this.rtbDescription.Name = "rtbDescription";
            this.rtbDescription.Size = new System.Drawing.Size(410, 242);
            this.rtbDescription.TabIndex = 23;
            this.rtbDescription.Text = "";
            // 
            // frmCalculatorDefineCreater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 361);
            this.Controls.Add(this.rtbDescription);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveNew);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnOption);
            this.Controls.Add(this.btnFill);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.LblContent);
            this.Controls.Add(this.gbxSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalculatorDefineCreater";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "公式--新建报表";
            this.gbxSelect.ResumeLayout(false);
            this.gbxSelect.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set by CreateCalculator before the modal loop starts, so handlers that run while the
        /// dialog is open can see the template.
        /// </summary>
        private ExcelTemplate m_oCurrentTemplate;
        /// <summary>
        /// CreateCalculator hands this value back after the dialog closes.
        /// </summary>
        private ExcelDataCalculator m_oCurrentCalculator;

        public frmCalculatorDefineCreater()
        {
            InitializeComponent();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Each click builds a fresh dialog and blocks this form until it closes.
            frmEnterOption frm = new frmEnterOption();
            frm.ShowDialog();
        }

        private void btnFill_Click(object sender, EventArgs e)
        {
            frmCalculatorDefineRetriveFillType frm = new frmCalculatorDefineRetriveFillType();
            frm.ShowDialog(); 
        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            frmCalculatorDefineCreaterAdvanceSetting frm = new frmCalculatorDefineCreaterAdvanceSetting();
            frm.ShowDialog(); 
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 打开编辑公式
        /// </summary>
        /// <param name="m_exceltemplate">模板</param>
        /// <param name="ec">公式</param>
        internal void EditCalculator(ExcelTemplate m_exceltemplate, ExcelDataCalculator ec)
        {
            // ShowDialog blocks until this form closes.
            this.ShowDialog();
        }

        /// <summary>
        /// 添加公式
        /// </summary>
        /// <param name="oCurrentTemplate"></param>
        /// <returns></returns>
        internal ExcelDataCalculator CreateCalculator(ExcelTemplate oCurrentTemplate)
        {
            // The template is stored before ShowDialog because ShowDialog does not return until
            // the form is closed.
            m_oCurrentTemplate = oCurrentTemplate;
            this.ShowDialog();
            // Read only after the modal loop ends, so it reflects whatever was assigned while the
            // form was open.
            return m_oCurrentCalculator;
        }
    }
}
