namespace UI.Template
{
    partial class frmSelectMultiDataTable
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectMultiDataTable));
            this.gbxAll = new System.Windows.Forms.GroupBox();
            this.tvwDataTable = new System.Windows.Forms.TreeView();
            this.ilSmall = new System.Windows.Forms.ImageList(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.lstAllTables = new System.Windows.Forms.ListBox();
            this.btnCanSelect = new System.Windows.Forms.Label();
            this.lstSelectedTable = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnUnSelect = new System.Windows.Forms.Button();
            this.btnUnSelectAll = new System.Windows.Forms.Button();
            this.gbxRelation = new System.Windows.Forms.GroupBox();
            this.cmbDynamic = new System.Windows.Forms.ComboBox();
            this.dgrwRelation = new System.Windows.Forms.DataGridView();
            this.表1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.字段1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.操作符 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.表2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.字段2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAddJoinRelation = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.gbxAll.SuspendLayout();
            this.gbxRelation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrwRelation)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxAll
            // 
            this.gbxAll.Controls.Add(this.tvwDataTable);
            this.gbxAll.Controls.Add(this.label3);
            this.gbxAll.Controls.Add(this.lstAllTables);
            this.gbxAll.Controls.Add(this.btnCanSelect);
            this.gbxAll.Controls.Add(this.lstSelectedTable);
            this.gbxAll.Controls.Add(this.label1);
            this.gbxAll.Controls.Add(this.btnSelectAll);
            this.gbxAll.Controls.Add(this.btnSelect);
            this.gbxAll.Controls.Add(this.btnUnSelect);
            this.gbxAll.Controls.Add(this.btnUnSelectAll);
            this.gbxAll.Location = new System.Drawing.Point(6, 3);
            this.gbxAll.Name = "gbxAll";
            this.gbxAll.Size = new System.Drawing.Size(645, 285);
            this.gbxAll.TabIndex = 0;
            this.gbxAll.TabStop = false;
            this.gbxAll.Text = "全部数据表";
            // 
            // tvwDataTable
            // 
            this.tvwDataTable.HideSelection = false;
            this.tvwDataTable.ImageIndex = 0;
            this.tvwDataTable.ImageList = this.ilSmall;
            this.tvwDataTable.Location = new System.Drawing.Point(6, 33);
            this.tvwDataTable.Name = "tvwDataTable";
            this.tvwDataTable.SelectedImageIndex = 0;
            this.tvwDataTable.Size = new System.Drawing.Size(199, 244);
            this.tvwDataTable.TabIndex = 15;
            this.tvwDataTable.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwDataTable_AfterSelect);
            // 
            // ilSmall
            // 
            this.ilSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSmall.ImageStream")));
            this.ilSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.ilSmall.Images.SetKeyName(0, "folder.bmp");
            this.ilSmall.Images.SetKeyName(1, "page_white_visualstudio.png");
            this.ilSmall.Images.SetKeyName(2, "report.png");
            this.ilSmall.Images.SetKeyName(3, "ICON2.bmp");
            this.ilSmall.Images.SetKeyName(4, "folder_page.bmp");
            this.ilSmall.Images.SetKeyName(5, "script.png");
            this.ilSmall.Images.SetKeyName(6, "page_world.png");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "数据表分类";
            // 
            // lstAllTables
            // 
            this.lstAllTables.FormattingEnabled = true;
            this.lstAllTables.ItemHeight = 12;
            this.lstAllTables.Location = new System.Drawing.Point(211, 33);
            this.lstAllTables.Name = "lstAllTables";
            this.lstAllTables.Size = new System.Drawing.Size(180, 244);
            this.lstAllTables.TabIndex = 13;
            this.lstAllTables.DoubleClick += new System.EventHandler(this.lstAllTables_DoubleClick);
            this.lstAllTables.Click += new System.EventHandler(this.lstAllTables_Click);
            // 
            // btnCanSelect
            // 
            this.btnCanSelect.AutoSize = true;
            this.btnCanSelect.Location = new System.Drawing.Point(211, 19);
            this.btnCanSelect.Name = "btnCanSelect";
            this.btnCanSelect.Size = new System.Drawing.Size(65, 12);
            this.btnCanSelect.TabIndex = 12;
            this.btnCanSelect.Text = "可选数据表";
            // 
            // lstSelectedTable
            // 
            this.lstSelectedTable.FormattingEnabled = true;
            this.lstSelectedTable.ItemHeight = 12;
            this.lstSelectedTable.Location = new System.Drawing.Point(460, 33);
            this.lstSelectedTable.Name = "lstSelectedTable";
            this.lstSelectedTable.Size = new System.Drawing.Size(179, 244);
            this.lstSelectedTable.TabIndex = 11;
            this.lstSelectedTable.DoubleClick += new System.EventHandler(this.lstSelectedTable_DoubleClick);
            this.lstSelectedTable.Click += new System.EventHandler(this.lstSelectedTable_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(458, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "已选择的数据表";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Enabled = false;
            this.btnSelectAll.Location = new System.Drawing.Point(397, 79);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(58, 23);
            this.btnSelectAll.TabIndex = 6;
            this.btnSelectAll.Text = ">>";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Enabled = false;
            this.btnSelect.Location = new System.Drawing.Point(397, 108);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(58, 23);
            this.btnSelect.TabIndex = 7;
            this.btnSelect.Text = ">";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnUnSelect
            // 
            this.btnUnSelect.Enabled = false;
            this.btnUnSelect.Location = new System.Drawing.Point(397, 137);
            this.btnUnSelect.Name = "btnUnSelect";
            this.btnUnSelect.Size = new System.Drawing.Size(58, 23);
            this.btnUnSelect.TabIndex = 8;
            this.btnUnSelect.Text = "<";
            this.btnUnSelect.UseVisualStyleBackColor = true;
            this.btnUnSelect.Click += new System.EventHandler(this.btnUnSelect_Click);
            // 
            // btnUnSelectAll
            // 
            this.btnUnSelectAll.Enabled = false;
            this.btnUnSelectAll.Location = new System.Drawing.Point(397, 166);
            this.btnUnSelectAll.Name = "btnUnSelectAll";
            this.btnUnSelectAll.Size = new System.Drawing.Size(58, 23);
            this.btnUnSelectAll.TabIndex = 9;
            this.btnUnSelectAll.Text = "<<";
            this.btnUnSelectAll.UseVisualStyleBackColor = true;
            this.btnUnSelectAll.Click += new System.EventHandler(this.btnUnSelectAll_Click);
            // 
            // gbxRelation
            // 
            this.gbxRelation.Controls.Add(this.cmbDynamic);
            this.gbxRelation.Controls.Add(this.dgrwRelation);
            this.gbxRelation.Location = new System.Drawing.Point(6, 294);
            this.gbxRelation.Name = "gbxRelation";
            this.gbxRelation.Size = new System.Drawing.Size(645, 156);
            this.gbxRelation.TabIndex = 0;
            this.gbxRelation.TabStop = false;
            this.gbxRelation.Text = "表间关系";
            // 
            // cmbDynamic
            // 
            this.cmbDynamic.DropDownHeight = 100;
            this.cmbDynamic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDynamic.FormattingEnabled = true;
            this.cmbDynamic.IntegralHeight = false;
            this.cmbDynamic.ItemHeight = 12;
            this.cmbDynamic.Location = new System.Drawing.Point(26, 42);
            this.cmbDynamic.Name = "cmbDynamic";
            this.cmbDynamic.Size = new System.Drawing.Size(112, 20);
            this.cmbDynamic.TabIndex = 17;
            this.cmbDynamic.Visible = false;
            this.cmbDynamic.Leave += new System.EventHandler(this.cmbDynamic_Leave);
            // 
            // dgrwRelation
            // 
            this.dgrwRelation.AllowUserToAddRows = false;
            this.dgrwRelation.AllowUserToDeleteRows = false;
            this.dgrwRelation.AllowUserToResizeRows = false;
            this.dgrwRelation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrwRelation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.表1,
            this.字段1,
            this.操作符,
            this.表2,
            this.字段2});
            this.dgrwRelation.Location = new System.Drawing.Point(6, 20);
            this.dgrwRelation.Name = "dgrwRelation";
            this.dgrwRelation.RowHeadersWidth = 20;
            this.dgrwRelation.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgrwRelation.RowTemplate.Height = 23;
            this.dgrwRelation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgrwRelation.Size = new System.Drawing.Size(633, 127);
            this.dgrwRelation.TabIndex = 16;
            this.dgrwRelation.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrwRelation_RowEnter);
            this.dgrwRelation.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrwRelation_CellClick);
            // 
            // 表1
            // 
            this.表1.HeaderText = "表1";
            this.表1.Name = "表1";
            this.表1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.表1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.表1.Width = 140;
            // 
            // 字段1
            // 
            this.字段1.HeaderText = "字段1";
            this.字段1.Name = "字段1";
            this.字段1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.字段1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.字段1.Width = 150;
            // 
            // 操作符
            // 
            this.操作符.HeaderText = "";
            this.操作符.Name = "操作符";
            this.操作符.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.操作符.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.操作符.Width = 30;
            // 
            // 表2
            // 
            this.表2.HeaderText = "表2";
            this.表2.Name = "表2";
            this.表2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.表2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.表2.Width = 150;
            // 
            // 字段2
            // 
            this.字段2.HeaderText = "字段2";
            this.字段2.Name = "字段2";
            this.字段2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.字段2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.字段2.Width = 140;
            // 
            // btnAddJoinRelation
            // 
            this.btnAddJoinRelation.Enabled = false;
            this.btnAddJoinRelation.Location = new System.Drawing.Point(6, 460);
            this.btnAddJoinRelation.Name = "btnAddJoinRelation";
            this.btnAddJoinRelation.Size = new System.Drawing.Size(75, 23);
            this.btnAddJoinRelation.TabIndex = 1;
            this.btnAddJoinRelation.Text = "增加关联";
            this.btnAddJoinRelation.UseVisualStyleBackColor = true;
            this.btnAddJoinRelation.Click += new System.EventHandler(this.btnAddJoinRelation_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(88, 460);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除关联";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(414, 460);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定(&O)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(495, 460);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(&A)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(576, 460);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 5;
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // frmSelectMultiDataTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(657, 489);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAddJoinRelation);
            this.Controls.Add(this.gbxRelation);
            this.Controls.Add(this.gbxAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectMultiDataTable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择数据表";
            this.Load += new System.EventHandler(this.frmSelectMultiDataTable_Load);
            this.gbxAll.ResumeLayout(false);
            this.gbxAll.PerformLayout();
            this.gbxRelation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrwRelation)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbxAll;
        private System.Windows.Forms.TreeView tvwDataTable;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lstAllTables;
        private System.Windows.Forms.Label btnCanSelect;
        private System.Windows.Forms.ListBox lstSelectedTable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnUnSelect;
        private System.Windows.Forms.Button btnUnSelectAll;
        private System.Windows.Forms.GroupBox gbxRelation;
        private System.Windows.Forms.DataGridView dgrwRelation;
        private System.Windows.Forms.Button btnAddJoinRelation;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ImageList ilSmall;
        private System.Windows.Forms.ComboBox cmbDynamic;
        private System.Windows.Forms.DataGridViewTextBoxColumn 表1;
        private System.Windows.Forms.DataGridViewTextBoxColumn 字段1;
        private System.Windows.Forms.DataGridViewTextBoxColumn 操作符;
        private System.Windows.Forms.DataGridViewTextBoxColumn 表2;
        private System.Windows.Forms.DataGridViewTextBoxColumn 字段2;
    }
}
