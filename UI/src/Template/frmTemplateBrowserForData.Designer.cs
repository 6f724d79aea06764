using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DAL.Entity;
using DevComponents.DotNetBar;

namespace UI.Template
{
    partial class frmTemplateBrowserForData
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("全部");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemplateBrowserForData));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnhel = new System.Windows.Forms.Button();
            this.btncancle = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.tvwTemplateDirectory = new System.Windows.Forms.TreeView();
            this.ilSmall = new System.Windows.Forms.ImageList(this.components);
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.cbkPickaFile = new System.Windows.Forms.CheckBox();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.dgvTemplate = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // btnhel
            // 
            this.btnhel.Location = new System.Drawing.Point(562, 325);
            this.btnhel.Name = "btnhel";
            this.btnhel.Size = new System.Drawing.Size(75, 23);
            this.btnhel.TabIndex = 8;
            this.btnhel.Text = "帮助(&H)";
            this.btnhel.UseVisualStyleBackColor = true;
            this.btnhel.Click += new System.EventHandler(this.btnhel_Click);
            // 
            // btncancle
            // 
            this.btncancle.Location = new System.Drawing.Point(481, 325);
            this.btncancle.Name = "btncancle";
            this.btncancle.Size = new System.Drawing.Size(75, 23);
            this.btncancle.TabIndex = 9;
            this.btncancle.Text = "取消(&C)";
            this.btncancle.UseVisualStyleBackColor = true;
            this.btncancle.Click += new System.EventHandler(this.btncancle_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Enabled = false;
            this.btnOpen.Location = new System.Drawing.Point(400, 325);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 7;
            this.btnOpen.Text = "开始(&O)";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // tvwTemplateDirectory
            // 
            this.tvwTemplateDirectory.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvwTemplateDirectory.HideSelection = false;
            this.tvwTemplateDirectory.ImageIndex = 0;
            this.tvwTemplateDirectory.ImageList = this.ilSmall;
            this.tvwTemplateDirectory.Location = new System.Drawing.Point(0, 0);
            this.tvwTemplateDirectory.Name = "tvwTemplateDirectory";
            treeNode1.Checked = true;
            treeNode1.Name = "节点0";
            treeNode1.NodeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            treeNode1.StateImageKey = "(无)";
            treeNode1.Text = "全部";
            this.tvwTemplateDirectory.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.tvwTemplateDirectory.SelectedImageIndex = 0;
            this.tvwTemplateDirectory.Size = new System.Drawing.Size(215, 360);
            this.tvwTemplateDirectory.TabIndex = 5;
            this.tvwTemplateDirectory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwTemplateDirectory_AfterSelect);
            // 
            // ilSmall
            // 
            this.ilSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSmall.ImageStream")));
            this.ilSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.ilSmall.Images.SetKeyName(0, "ICON2.bmp");
            this.ilSmall.Images.SetKeyName(1, "ICON1.bmp");
            this.ilSmall.Images.SetKeyName(2, "111.jpg");
            this.ilSmall.Images.SetKeyName(3, "222.jpg");
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(221, 298);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(422, 21);
            this.txtFileName.TabIndex = 11;
            // 
            // cbkPickaFile
            // 
            this.cbkPickaFile.AutoSize = true;
            this.cbkPickaFile.Location = new System.Drawing.Point(221, 276);
            this.cbkPickaFile.Name = "cbkPickaFile";
            this.cbkPickaFile.Size = new System.Drawing.Size(96, 16);
            this.cbkPickaFile.TabIndex = 12;
            this.cbkPickaFile.Text = "选择一个文件";
            this.cbkPickaFile.UseVisualStyleBackColor = true;
            this.cbkPickaFile.CheckedChanged += new System.EventHandler(this.cbkPickaFile_CheckedChanged);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Enabled = false;
            this.btnOpenFile.Location = new System.Drawing.Point(610, 273);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(33, 23);
            this.btnOpenFile.TabIndex = 13;
            this.btnOpenFile.Text = "...";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "xls";
            this.openFileDialog.Filter = "Excel文件|*.xls";
            // 
            // dgvTemplate
            // 
            this.dgvTemplate.AllowUserToAddRows = false;
            this.dgvTemplate.AllowUserToDeleteRows = false;
            this.dgvTemplate.AllowUserToResizeRows = false;
            this.dgvTemplate.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvTemplate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTemplate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTemplate.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTemplate.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvTemplate.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvTemplate.Location = new System.Drawing.Point(221, 12);
            this.dgvTemplate.Name = "dgvTemplate";
            this.dgvTemplate.RowHeadersWidth = 21;
            this.dgvTemplate.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvTemplate.RowTemplate.Height = 23;
            this.dgvTemplate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTemplate.Size = new System.Drawing.Size(422, 258);
            this.dgvTemplate.TabIndex = 14;
            this.dgvTemplate.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTemplateRow_RowEnter);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "模板名称";
            this.Column1.Name = "Column1";
            this.Column1.Width = 78;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "模板编号";
            this.Column2.Name = "Column2";
            this.Column2.Width = 78;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "类型";
            this.Column3.Name = "Column3";
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.Width = 54;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "工作流";
            this.Column4.Name = "Column4";
            this.Column4.Width = 66;
            // 
            // frmTemplateBrowserForData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 360);
            this.Controls.Add(this.tvwTemplateDirectory);
            this.Controls.Add(this.dgvTemplate);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.cbkPickaFile);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.btnhel);
            this.Controls.Add(this.btncancle);
            this.Controls.Add(this.btnOpen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTemplateBrowserForData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "请指定一个模板";
            this.Load += new System.EventHandler(this.frmTemplateBrowserForData_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmTemplateBrowserForData_HelpButtonClicked);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnhel;
        private System.Windows.Forms.Button btncancle;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.TreeView tvwTemplateDirectory;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.CheckBox cbkPickaFile;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ImageList ilSmall;
        private DevComponents.DotNetBar.Controls.DataGridViewX dgvTemplate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;

    }
}
