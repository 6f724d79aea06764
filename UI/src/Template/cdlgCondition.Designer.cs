namespace UI.Template
{
    partial class cdlgCondition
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cdlgCondition));
            this.dbrdCondition = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColContrast = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colValue1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.cbbox_Relation = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dbrdCondition)).BeginInit();
            this.SuspendLayout();
            // 
            // dbrdCondition
            // 
            this.dbrdCondition.AllowUserToAddRows = false;
            this.dbrdCondition.AllowUserToResizeColumns = false;
            this.dbrdCondition.AllowUserToResizeRows = false;
            this.dbrdCondition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dbrdCondition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.ColContrast,
            this.colValue1,
            this.colValue2});
            this.dbrdCondition.Location = new System.Drawing.Point(12, 12);
            this.dbrdCondition.Name = "dbrdCondition";
            this.dbrdCondition.RowHeadersVisible = false;
            this.dbrdCondition.RowTemplate.Height = 23;
            this.dbrdCondition.Size = new System.Drawing.Size(465, 180);
            this.dbrdCondition.TabIndex = 0;
            this.dbrdCondition.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dbrdCondition_RowValidating);
            this.dbrdCondition.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dbrdCondition_CellEnter);
            // 
            // colName
            // 
            this.colName.Frozen = true;
            this.colName.HeaderText = "字段名";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colName.Width = 150;
            // 
            // ColContrast
            // 
            this.ColContrast.Frozen = true;
            this.ColContrast.HeaderText = "比较符";
            this.ColContrast.Items.AddRange(new object[] {
            "等于",
            "大于",
            "大于或等于",
            "小于",
            "小于或等于",
            "不等于",
            "介于",
            "形如",
            "取值",
            "空值"});
            this.ColContrast.Name = "ColContrast";
            this.ColContrast.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColContrast.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colValue1
            // 
            this.colValue1.Frozen = true;
            this.colValue1.HeaderText = "取值一";
            this.colValue1.Name = "colValue1";
            this.colValue1.ReadOnly = true;
            // 
            // colValue2
            // 
            this.colValue2.Frozen = true;
            this.colValue2.HeaderText = "取值二";
            this.colValue2.Name = "colValue2";
            this.colValue2.ReadOnly = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConfirm.Location = new System.Drawing.Point(270, 198);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(65, 25);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确定(&O)";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(341, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(412, 198);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(65, 25);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // cbbox_Relation
            // 
            this.cbbox_Relation.FormattingEnabled = true;
            this.cbbox_Relation.Items.AddRange(new object[] {
            "并且",
            "或者"});
            this.cbbox_Relation.Location = new System.Drawing.Point(83, 201);
            this.cbbox_Relation.Name = "cbbox_Relation";
            this.cbbox_Relation.Size = new System.Drawing.Size(59, 20);
            this.cbbox_Relation.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 204);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "条件关系：";
            // 
            // cdlgCondition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 226);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbbox_Relation);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.dbrdCondition);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cdlgCondition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "筛选条件设置";
            this.Load += new System.EventHandler(this.cdlgCondition_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dbrdCondition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColContrast;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue2;
        private System.Windows.Forms.ComboBox cbbox_Relation;
        private System.Windows.Forms.Label label1;
    }
}
