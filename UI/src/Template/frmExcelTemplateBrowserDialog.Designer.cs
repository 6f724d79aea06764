namespace UI.Template
{
    partial class frmExcelTemplateBrowserDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExcelTemplateBrowserDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tvwTemplateDirectory = new System.Windows.Forms.TreeView();
            this.ilSmall = new System.Windows.Forms.ImageList(this.components);
            this.lvwTemplateVersion = new System.Windows.Forms.ListView();
            this.ilLarge = new System.Windows.Forms.ImageList(this.components);
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnOsave = new System.Windows.Forms.Button();
            this.btncancle = new System.Windows.Forms.Button();
            this.btnhel = new System.Windows.Forms.Button();
            this.btnChange = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.dataSet1 = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dgvTemplate = new System.Windows.Forms.DataGridView();
            this.报表名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.报表编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.类型 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.模板ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnTemplatePriority = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplate)).BeginInit();
            this.SuspendLayout();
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
            this.tvwTemplateDirectory.Size = new System.Drawing.Size(180, 374);
            this.tvwTemplateDirectory.TabIndex = 0;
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
            // lvwTemplateVersion
            // 
            this.lvwTemplateVersion.LargeImageList = this.ilLarge;
            this.lvwTemplateVersion.Location = new System.Drawing.Point(186, 282);
            this.lvwTemplateVersion.MultiSelect = false;
            this.lvwTemplateVersion.Name = "lvwTemplateVersion";
            this.lvwTemplateVersion.Size = new System.Drawing.Size(369, 81);
            this.lvwTemplateVersion.TabIndex = 2;
            this.lvwTemplateVersion.UseCompatibleStateImageBehavior = false;
            this.lvwTemplateVersion.SelectedIndexChanged += new System.EventHandler(this.lvwTemplateVersion_SelectedIndexChanged);
            // 
            // ilLarge
            // 
            this.ilLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLarge.ImageStream")));
            this.ilLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.ilLarge.Images.SetKeyName(0, "111.jpg");
            this.ilLarge.Images.SetKeyName(1, "222.jpg");
            // 
            // btnOpen
            // 
            this.btnOpen.Enabled = false;
            this.btnOpen.Location = new System.Drawing.Point(561, 10);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 3;
            this.btnOpen.Text = "打开(&O)";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnDel
            // 
            this.btnDel.Enabled = false;
            this.btnDel.Location = new System.Drawing.Point(561, 38);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "删除(&D)";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(561, 66);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 3;
            this.btnNew.Text = "新建(&N)";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnOsave
            // 
            this.btnOsave.Enabled = false;
            this.btnOsave.Location = new System.Drawing.Point(561, 175);
            this.btnOsave.Name = "btnOsave";
            this.btnOsave.Size = new System.Drawing.Size(75, 23);
            this.btnOsave.TabIndex = 3;
            this.btnOsave.Text = "另存模板";
            this.btnOsave.UseVisualStyleBackColor = true;
            this.btnOsave.Visible = false;
            this.btnOsave.Click += new System.EventHandler(this.btnOsave_Click);
            // 
            // btncancle
            // 
            this.btncancle.Location = new System.Drawing.Point(561, 95);
            this.btncancle.Name = "btncancle";
            this.btncancle.Size = new System.Drawing.Size(75, 23);
            this.btncancle.TabIndex = 3;
            this.btncancle.Text = "取消";
            this.btncancle.UseVisualStyleBackColor = true;
            this.btncancle.Click += new System.EventHandler(this.btncancle_Click);
            // 
            // btnhel
            // 
            this.btnhel.Location = new System.Drawing.Point(558, 340);
            this.btnhel.Name = "btnhel";
            this.btnhel.Size = new System.Drawing.Size(75, 23);
            this.btnhel.TabIndex = 3;
            this.btnhel.Text = "帮助(&H)";
            this.btnhel.UseVisualStyleBackColor = true;
            this.btnhel.Click += new System.EventHandler(this.btnhel_Click);
            // 
            // btnChange
            // 
            this.btnChange.Enabled = false;
            this.btnChange.Location = new System.Drawing.Point(558, 311);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(75, 23);
            this.btnChange.TabIndex = 3;
            this.btnChange.Text = "更改属性";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(558, 282);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 3;
            this.btnStop.Text = "版本停用";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Visible = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3});
            this.dataTable1.TableName = "Table1";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "Column1";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "Column2";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "Column3";
            // 
            // dgvTemplate
            // 
            this.dgvTemplate.AllowUserToAddRows = false;
            this.dgvTemplate.AllowUserToDeleteRows = false;
            this.dgvTemplate.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dgvTemplate.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTemplate.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvTemplate.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dgvTemplate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTemplate.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTemplate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTemplate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.报表名称,
            this.报表编号,
            this.类型,
            this.模板ID});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTemplate.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTemplate.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvTemplate.Location = new System.Drawing.Point(186, 11);
            this.dgvTemplate.MultiSelect = false;
            this.dgvTemplate.Name = "dgvTemplate";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTemplate.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTemplate.RowHeadersVisible = false;
            this.dgvTemplate.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.dgvTemplate.RowTemplate.Height = 23;
            this.dgvTemplate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTemplate.ShowEditingIcon = false;
            this.dgvTemplate.Size = new System.Drawing.Size(369, 265);
            this.dgvTemplate.TabIndex = 4;
            this.dgvTemplate.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTemplate_RowEnter);
            // 
            // 报表名称
            // 
            this.报表名称.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.报表名称.FillWeight = 153.3332F;
            this.报表名称.HeaderText = "报表名称";
            this.报表名称.Name = "报表名称";
            // 
            // 报表编号
            // 
            this.报表编号.FillWeight = 76.14214F;
            this.报表编号.HeaderText = "报表编号";
            this.报表编号.Name = "报表编号";
            this.报表编号.Width = 76;
            // 
            // 类型
            // 
            this.类型.FillWeight = 70.52466F;
            this.类型.HeaderText = "类型";
            this.类型.Name = "类型";
            this.类型.Width = 52;
            // 
            // 模板ID
            // 
            this.模板ID.HeaderText = "模板ID";
            this.模板ID.Name = "模板ID";
            this.模板ID.Visible = false;
            // 
            // btnTemplatePriority
            // 
            this.btnTemplatePriority.Location = new System.Drawing.Point(561, 204);
            this.btnTemplatePriority.Name = "btnTemplatePriority";
            this.btnTemplatePriority.Size = new System.Drawing.Size(75, 23);
            this.btnTemplatePriority.TabIndex = 3;
            this.btnTemplatePriority.Text = "权限变更";
            this.btnTemplatePriority.UseVisualStyleBackColor = true;
            this.btnTemplatePriority.Visible = false;
            this.btnTemplatePriority.Click += new System.EventHandler(this.btnTemplatePriority_Click);
            // 
            // frmExcelTemplateBrowserDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 374);
            this.Controls.Add(this.dgvTemplate);
            this.Controls.Add(this.btnhel);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnTemplatePriority);
            this.Controls.Add(this.btncancle);
            this.Controls.Add(this.btnOsave);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lvwTemplateVersion);
            this.Controls.Add(this.tvwTemplateDirectory);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExcelTemplateBrowserDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "模板浏览";
            this.Load += new System.EventHandler(this.frmExcelTemplateBrowserDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Collections.IList m_ilAllReport = null;
        private string m_strSelectedTemplateID = null;      // 返回选择的模板ID
        private DAL.EntityUtilites m_oEntityUtilites;
        private System.Windows.Forms.TreeView tvwTemplateDirectory;
        private System.Windows.Forms.ListView lvwTemplateVersion;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnOsave;
        private System.Windows.Forms.Button btncancle;
        private System.Windows.Forms.Button btnhel;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Button btnStop;
        private System.Data.DataSet dataSet1;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Windows.Forms.DataGridView dgvTemplate;
        private System.Windows.Forms.ImageList ilSmall;
        private System.Windows.Forms.ImageList ilLarge;
        private System.Windows.Forms.DataGridViewTextBoxColumn 报表名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 报表编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 类型;
        private System.Windows.Forms.DataGridViewTextBoxColumn 模板ID;
        private System.Windows.Forms.Button btnTemplatePriority;

        private UIManager m_umUIManagerObject = UIManager.getInstance();
    }
}
