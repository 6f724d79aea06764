namespace UI.Template
{
    partial class frmCalculatorDefineRetrive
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalculatorDefineRetrive));
            this.lblName = new System.Windows.Forms.Label();
            this.lblFormula = new System.Windows.Forms.Label();
            this.bgxUse = new System.Windows.Forms.GroupBox();
            this.chkModifyFill = new System.Windows.Forms.CheckBox();
            this.chkManual = new System.Windows.Forms.CheckBox();
            this.chkViewFill = new System.Windows.Forms.CheckBox();
            this.chkFirstFill = new System.Windows.Forms.CheckBox();
            this.chkSelectChange = new System.Windows.Forms.CheckBox();
            this.gbxList = new System.Windows.Forms.GroupBox();
            this.chkHidewhenApplication = new System.Windows.Forms.CheckBox();
            this.chkListOnceofSameItem = new System.Windows.Forms.CheckBox();
            this.lblData = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.rbtnListAllResult = new System.Windows.Forms.RadioButton();
            this.rbtnListBefore = new System.Windows.Forms.RadioButton();
            this.btnSource = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.btnFill = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.rtbDescription = new System.Windows.Forms.RichTextBox();
            this.bgxUse.SuspendLayout();
            this.gbxList.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(9, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(53, 12);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "公式名称";
            // 
            // lblFormula
            // 
            this.lblFormula.AutoSize = true;
            this.lblFormula.Location = new System.Drawing.Point(9, 165);
            this.lblFormula.Name = "lblFormula";
            this.lblFormula.Size = new System.Drawing.Size(59, 12);
            this.lblFormula.TabIndex = 1;
            this.lblFormula.Text = "公式内容:";
            // 
            // bgxUse
            // 
            this.bgxUse.Controls.Add(this.chkModifyFill);
            this.bgxUse.Controls.Add(this.chkManual);
            this.bgxUse.Controls.Add(this.chkViewFill);
            this.bgxUse.Controls.Add(this.chkFirstFill);
            this.bgxUse.Controls.Add(this.chkSelectChange);
            this.bgxUse.Location = new System.Drawing.Point(9, 29);
            this.bgxUse.Name = "bgxUse";
            this.bgxUse.Size = new System.Drawing.Size(301, 127);
            this.bgxUse.TabIndex = 2;
            this.bgxUse.TabStop = false;
            this.bgxUse.Text = "应用公式";
            // 
            // chkModifyFill
            // 
            this.chkModifyFill.AutoSize = true;
            this.chkModifyFill.Location = new System.Drawing.Point(17, 60);
            this.chkModifyFill.Name = "chkModifyFill";
            this.chkModifyFill.Size = new System.Drawing.Size(192, 16);
            this.chkModifyFill.TabIndex = 3;
            this.chkModifyFill.Text = "打开后自动执行（修改或办理）";
            this.chkModifyFill.UseVisualStyleBackColor = true;
            // 
            // chkManual
            // 
            this.chkManual.AutoSize = true;
            this.chkManual.Location = new System.Drawing.Point(17, 100);
            this.chkManual.Name = "chkManual";
            this.chkManual.Size = new System.Drawing.Size(72, 16);
            this.chkManual.TabIndex = 3;
            this.chkManual.Text = "手动执行";
            this.chkManual.UseVisualStyleBackColor = true;
            // 
            // chkViewFill
            // 
            this.chkViewFill.AutoSize = true;
            this.chkViewFill.Location = new System.Drawing.Point(17, 80);
            this.chkViewFill.Name = "chkViewFill";
            this.chkViewFill.Size = new System.Drawing.Size(144, 16);
            this.chkViewFill.TabIndex = 2;
            this.chkViewFill.Text = "打开后自动执行(查看)";
            this.chkViewFill.UseVisualStyleBackColor = true;
            // 
            // chkFirstFill
            // 
            this.chkFirstFill.AutoSize = true;
            this.chkFirstFill.Location = new System.Drawing.Point(17, 40);
            this.chkFirstFill.Name = "chkFirstFill";
            this.chkFirstFill.Size = new System.Drawing.Size(168, 16);
            this.chkFirstFill.TabIndex = 1;
            this.chkFirstFill.Text = "打开后自动执行(初始填报)";
            this.chkFirstFill.UseVisualStyleBackColor = true;
            // 
            // chkSelectChange
            // 
            this.chkSelectChange.AutoSize = true;
            this.chkSelectChange.Location = new System.Drawing.Point(17, 20);
            this.chkSelectChange.Name = "chkSelectChange";
            this.chkSelectChange.Size = new System.Drawing.Size(144, 16);
            this.chkSelectChange.TabIndex = 0;
            this.chkSelectChange.Text = "筛选条件改变自动执行";
            this.chkSelectChange.UseVisualStyleBackColor = true;
            // 
            // gbxList
            // 
            this.gbxList.Controls.Add(this.chkHidewhenApplication);
            this.gbxList.Controls.Add(this.chkListOnceofSameItem);
            this.gbxList.Controls.Add(this.lblData);
            this.gbxList.Controls.Add(this.txtNumber);
            this.gbxList.Controls.Add(this.rbtnListAllResult);
            this.gbxList.Controls.Add(this.rbtnListBefore);
            this.gbxList.Location = new System.Drawing.Point(316, 29);
            this.gbxList.Name = "gbxList";
            this.gbxList.Size = new System.Drawing.Size(242, 127);
            this.gbxList.TabIndex = 4;
            this.gbxList.TabStop = false;
            this.gbxList.Text = "显示公式";
            // 
            // chkHidewhenApplication
            // 
            this.chkHidewhenApplication.AutoSize = true;
            this.chkHidewhenApplication.Location = new System.Drawing.Point(18, 98);
            this.chkHidewhenApplication.Name = "chkHidewhenApplication";
            this.chkHidewhenApplication.Size = new System.Drawing.Size(156, 16);
            this.chkHidewhenApplication.TabIndex = 9;
            this.chkHidewhenApplication.Text = "手工应用时隐藏公式内容";
            this.chkHidewhenApplication.UseVisualStyleBackColor = true;
            // 
            // chkListOnceofSameItem
            // 
            this.chkListOnceofSameItem.AutoSize = true;
            this.chkListOnceofSameItem.Location = new System.Drawing.Point(18, 76);
            this.chkListOnceofSameItem.Name = "chkListOnceofSameItem";
            this.chkListOnceofSameItem.Size = new System.Drawing.Size(132, 16);
            this.chkListOnceofSameItem.TabIndex = 8;
            this.chkListOnceofSameItem.Text = "重复数据只显示一次";
            this.chkListOnceofSameItem.UseVisualStyleBackColor = true;
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(131, 45);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(41, 12);
            this.lblData.TabIndex = 5;
            this.lblData.Text = "条数据";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(82, 40);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(42, 21);
            this.txtNumber.TabIndex = 7;
            this.txtNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // rbtnListAllResult
            // 
            this.rbtnListAllResult.AutoSize = true;
            this.rbtnListAllResult.Checked = true;
            this.rbtnListAllResult.Location = new System.Drawing.Point(18, 20);
            this.rbtnListAllResult.Name = "rbtnListAllResult";
            this.rbtnListAllResult.Size = new System.Drawing.Size(119, 16);
            this.rbtnListAllResult.TabIndex = 5;
            this.rbtnListAllResult.TabStop = true;
            this.rbtnListAllResult.Text = "显示全部查询数据";
            this.rbtnListAllResult.UseVisualStyleBackColor = true;
            // 
            // rbtnListBefore
            // 
            this.rbtnListBefore.AutoSize = true;
            this.rbtnListBefore.Location = new System.Drawing.Point(18, 43);
            this.rbtnListBefore.Name = "rbtnListBefore";
            this.rbtnListBefore.Size = new System.Drawing.Size(59, 16);
            this.rbtnListBefore.TabIndex = 6;
            this.rbtnListBefore.Text = "显示前";
            this.rbtnListBefore.UseVisualStyleBackColor = true;
            // 
            // btnSource
            // 
            this.btnSource.Location = new System.Drawing.Point(452, 184);
            this.btnSource.Name = "btnSource";
            this.btnSource.Size = new System.Drawing.Size(108, 23);
            this.btnSource.TabIndex = 11;
            this.btnSource.Text = "1：来源数据";
            this.btnSource.UseVisualStyleBackColor = true;
            this.btnSource.Click += new System.EventHandler(this.btnSource_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(452, 213);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(108, 23);
            this.btnFilter.TabIndex = 12;
            this.btnFilter.Text = "2：筛选条件";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnFill
            // 
            this.btnFill.Location = new System.Drawing.Point(452, 242);
            this.btnFill.Name = "btnFill";
            this.btnFill.Size = new System.Drawing.Size(108, 23);
            this.btnFill.TabIndex = 13;
            this.btnFill.Text = "3：填充公式";
            this.btnFill.UseVisualStyleBackColor = true;
            this.btnFill.Click += new System.EventHandler(this.btnFill_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(452, 394);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(108, 23);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "确定(&O)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Enabled = false;
            this.btnSaveAs.Location = new System.Drawing.Point(452, 365);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(108, 23);
            this.btnSaveAs.TabIndex = 15;
            this.btnSaveAs.Text = "另存为新公式";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Visible = false;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(452, 423);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消(&A)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(452, 450);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(108, 23);
            this.btnHelp.TabIndex = 17;
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(74, 6);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(236, 21);
            this.txtName.TabIndex = 18;
            // 
            // rtbDescription
            // 
            this.rtbDescription.Location = new System.Drawing.Point(9, 186);
            this.rtbDescription.Name = "rtbDescription";
            this.rtbDescription.ReadOnly = true;
            this.rtbDescription.Size = new System.Drawing.Size(437, 287);
            this.rtbDescription.TabIndex = 19;
            this.rtbDescription.Text = "";
            // 
            // frmCalculatorDefineRetrive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 485);
            this.Controls.Add(this.rtbDescription);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnFill);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.btnSource);
            this.Controls.Add(this.gbxList);
            this.Controls.Add(this.bgxUse);
            this.Controls.Add(this.lblFormula);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalculatorDefineRetrive";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "定义公式";
            this.bgxUse.ResumeLayout(false);
            this.bgxUse.PerformLayout();
            this.gbxList.ResumeLayout(false);
            this.gbxList.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblFormula;
        private System.Windows.Forms.GroupBox bgxUse;
        private System.Windows.Forms.CheckBox chkManual;
        private System.Windows.Forms.CheckBox chkViewFill;
        private System.Windows.Forms.CheckBox chkFirstFill;
        private System.Windows.Forms.CheckBox chkSelectChange;
        private System.Windows.Forms.GroupBox gbxList;
        private System.Windows.Forms.CheckBox chkHidewhenApplication;
        private System.Windows.Forms.CheckBox chkListOnceofSameItem;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.RadioButton rbtnListAllResult;
        private System.Windows.Forms.RadioButton rbtnListBefore;
        private System.Windows.Forms.Button btnSource;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnFill;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox chkModifyFill;
        private System.Windows.Forms.RichTextBox rtbDescription;
    }
}
