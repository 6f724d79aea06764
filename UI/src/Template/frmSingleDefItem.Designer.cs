namespace UI.Template
{
    partial class frmSingleDefItem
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSingleDefItem));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.wizardControl = new WizardBase.WizardControl();
            this.startStep = new WizardBase.StartStep();
            this.intermediateStep1 = new WizardBase.IntermediateStep();
            this.txtname = new System.Windows.Forms.TextBox();
            this.btnDown = new System.Windows.Forms.Button();
            this.lblMessage1 = new System.Windows.Forms.Label();
            this.btnHand = new System.Windows.Forms.Button();
            this.lblMessage2 = new System.Windows.Forms.Label();
            this.btnRight = new System.Windows.Forms.Button();
            this.lblMessage3 = new System.Windows.Forms.Label();
            this.btnleft = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.intermediateStep2 = new WizardBase.IntermediateStep();
            this.cmbExistTable = new System.Windows.Forms.ComboBox();
            this.cmbMapTable = new System.Windows.Forms.ComboBox();
            this.rdtnAddtoExistTable = new System.Windows.Forms.RadioButton();
            this.rbtnMapToField = new System.Windows.Forms.RadioButton();
            this.txbName = new System.Windows.Forms.TextBox();
            this.rbtnNewtable = new System.Windows.Forms.RadioButton();
            this.intermediateStep3 = new WizardBase.IntermediateStep();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.dgrdVies = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.finishStep = new WizardBase.FinishStep();
            this.rbtnAfter = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.rbtnNow = new System.Windows.Forms.RadioButton();
            this.intermediateStep1.SuspendLayout();
            this.intermediateStep2.SuspendLayout();
            this.intermediateStep3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdVies)).BeginInit();
            this.finishStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.BackButtonEnabled = false;
            this.wizardControl.BackButtonText = "上一步(&B)";
            this.wizardControl.BackButtonVisible = true;
            this.wizardControl.CancelButtonEnabled = true;
            this.wizardControl.CancelButtonText = "取消(&C)";
            this.wizardControl.CancelButtonVisible = true;
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.FinishButtonText = "完成(&F)";
            this.wizardControl.HelpButtonEnabled = true;
            this.wizardControl.HelpButtonText = "帮助(&H)";
            this.wizardControl.HelpButtonVisible = true;
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.NextButtonEnabled = true;
            this.wizardControl.NextButtonText = "下一步(&N)";
            this.wizardControl.NextButtonVisible = true;
            this.wizardControl.Size = new System.Drawing.Size(535, 393);
            this.wizardControl.WizardSteps.Add(this.startStep);
            this.wizardControl.WizardSteps.Add(this.intermediateStep1);
            this.wizardControl.WizardSteps.Add(this.intermediateStep2);
            this.wizardControl.WizardSteps.Add(this.intermediateStep3);
            this.wizardControl.WizardSteps.Add(this.finishStep);
            this.wizardControl.FinishButtonClick += new System.EventHandler(this.wizardControl_FinishButtonClick);
            this.wizardControl.NextButtonClick += new WizardBase.WizardNextButtonClickEventHandler(this.wizardControl_NextButtonClick);
            this.wizardControl.BackButtonClick += new WizardBase.WizardClickEventHandler(this.wizardControl_BackButtonClick);
            this.wizardControl.CancelButtonClick += new System.EventHandler(this.wizardControl_CancelButtonClick);
            this.wizardControl.HelpButtonClick += new System.EventHandler(this.wizardControl_HelpButtonClick);
            // 
            // startStep
            // 
            this.startStep.BindingImage = ((System.Drawing.Image)(resources.GetObject("startStep.BindingImage")));
            this.startStep.Icon = ((System.Drawing.Image)(resources.GetObject("startStep.Icon")));
            this.startStep.Name = "startStep";
            this.startStep.Subtitle = "定义数据项共4步";
            this.startStep.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startStep.Title = "欢迎使用定义数据项向导";
            this.startStep.TitleFont = new System.Drawing.Font("Verdana", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // intermediateStep1
            // 
            this.intermediateStep1.BindingImage = ((System.Drawing.Image)(resources.GetObject("intermediateStep1.BindingImage")));
            this.intermediateStep1.Controls.Add(this.txtname);
            this.intermediateStep1.Controls.Add(this.btnDown);
            this.intermediateStep1.Controls.Add(this.lblMessage1);
            this.intermediateStep1.Controls.Add(this.btnHand);
            this.intermediateStep1.Controls.Add(this.lblMessage2);
            this.intermediateStep1.Controls.Add(this.btnRight);
            this.intermediateStep1.Controls.Add(this.lblMessage3);
            this.intermediateStep1.Controls.Add(this.btnleft);
            this.intermediateStep1.Controls.Add(this.btnUp);
            this.intermediateStep1.Name = "intermediateStep1";
            this.intermediateStep1.Subtitle = "选择命名方式";
            this.intermediateStep1.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.intermediateStep1.Title = "第一步";
            this.intermediateStep1.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // txtname
            // 
            this.txtname.Location = new System.Drawing.Point(148, 79);
            this.txtname.Name = "txtname";
            this.txtname.Size = new System.Drawing.Size(255, 21);
            this.txtname.TabIndex = 22;
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(301, 204);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(52, 47);
            this.btnDown.TabIndex = 21;
            this.btnDown.Text = "下方单元命名";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // lblMessage1
            // 
            this.lblMessage1.AutoSize = true;
            this.lblMessage1.Location = new System.Drawing.Point(33, 82);
            this.lblMessage1.Name = "lblMessage1";
            this.lblMessage1.Size = new System.Drawing.Size(77, 12);
            this.lblMessage1.TabIndex = 14;
            this.lblMessage1.Text = "选中单元格：";
            // 
            // btnHand
            // 
            this.btnHand.Location = new System.Drawing.Point(301, 160);
            this.btnHand.Name = "btnHand";
            this.btnHand.Size = new System.Drawing.Size(52, 47);
            this.btnHand.TabIndex = 20;
            this.btnHand.Text = "手工命名";
            this.btnHand.UseVisualStyleBackColor = true;
            this.btnHand.Click += new System.EventHandler(this.btnHand_Click);
            // 
            // lblMessage2
            // 
            this.lblMessage2.AutoSize = true;
            this.lblMessage2.Location = new System.Drawing.Point(33, 128);
            this.lblMessage2.Name = "lblMessage2";
            this.lblMessage2.Size = new System.Drawing.Size(185, 12);
            this.lblMessage2.TabIndex = 15;
            this.lblMessage2.Text = "请选择如何用相邻单元格的内容为";
            // 
            // btnRight
            // 
            this.btnRight.Location = new System.Drawing.Point(351, 160);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(52, 47);
            this.btnRight.TabIndex = 19;
            this.btnRight.Text = "右侧单元命名";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // lblMessage3
            // 
            this.lblMessage3.AutoSize = true;
            this.lblMessage3.Location = new System.Drawing.Point(33, 143);
            this.lblMessage3.Name = "lblMessage3";
            this.lblMessage3.Size = new System.Drawing.Size(89, 12);
            this.lblMessage3.TabIndex = 16;
            this.lblMessage3.Text = "选定的字段命名";
            // 
            // btnleft
            // 
            this.btnleft.Location = new System.Drawing.Point(251, 160);
            this.btnleft.Name = "btnleft";
            this.btnleft.Size = new System.Drawing.Size(52, 47);
            this.btnleft.TabIndex = 18;
            this.btnleft.Text = "左侧单元命名";
            this.btnleft.UseVisualStyleBackColor = true;
            this.btnleft.Click += new System.EventHandler(this.btnleft_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(301, 114);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(52, 47);
            this.btnUp.TabIndex = 17;
            this.btnUp.Text = "上方单元命名";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // intermediateStep2
            // 
            this.intermediateStep2.BindingImage = ((System.Drawing.Image)(resources.GetObject("intermediateStep2.BindingImage")));
            this.intermediateStep2.Controls.Add(this.cmbExistTable);
            this.intermediateStep2.Controls.Add(this.cmbMapTable);
            this.intermediateStep2.Controls.Add(this.rdtnAddtoExistTable);
            this.intermediateStep2.Controls.Add(this.rbtnMapToField);
            this.intermediateStep2.Controls.Add(this.txbName);
            this.intermediateStep2.Controls.Add(this.rbtnNewtable);
            this.intermediateStep2.Name = "intermediateStep2";
            this.intermediateStep2.Subtitle = "选择保存的数据库表";
            this.intermediateStep2.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.intermediateStep2.Title = "第二步";
            this.intermediateStep2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmbExistTable
            // 
            this.cmbExistTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExistTable.FormattingEnabled = true;
            this.cmbExistTable.Location = new System.Drawing.Point(60, 189);
            this.cmbExistTable.Name = "cmbExistTable";
            this.cmbExistTable.Size = new System.Drawing.Size(314, 20);
            this.cmbExistTable.TabIndex = 13;
            // 
            // cmbMapTable
            // 
            this.cmbMapTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMapTable.FormattingEnabled = true;
            this.cmbMapTable.Location = new System.Drawing.Point(60, 271);
            this.cmbMapTable.Name = "cmbMapTable";
            this.cmbMapTable.Size = new System.Drawing.Size(314, 20);
            this.cmbMapTable.TabIndex = 13;
            // 
            // rdtnAddtoExistTable
            // 
            this.rdtnAddtoExistTable.AutoSize = true;
            this.rdtnAddtoExistTable.Location = new System.Drawing.Point(46, 167);
            this.rdtnAddtoExistTable.Name = "rdtnAddtoExistTable";
            this.rdtnAddtoExistTable.Size = new System.Drawing.Size(131, 16);
            this.rdtnAddtoExistTable.TabIndex = 12;
            this.rdtnAddtoExistTable.TabStop = true;
            this.rdtnAddtoExistTable.Text = "添加到以下数据表：";
            this.rdtnAddtoExistTable.UseVisualStyleBackColor = true;
            // 
            // rbtnMapToField
            // 
            this.rbtnMapToField.AutoSize = true;
            this.rbtnMapToField.Location = new System.Drawing.Point(46, 249);
            this.rbtnMapToField.Name = "rbtnMapToField";
            this.rbtnMapToField.Size = new System.Drawing.Size(167, 16);
            this.rbtnMapToField.TabIndex = 12;
            this.rbtnMapToField.TabStop = true;
            this.rbtnMapToField.Text = "对应到以下数据表中字段：";
            this.rbtnMapToField.UseVisualStyleBackColor = true;
            // 
            // txbName
            // 
            this.txbName.Location = new System.Drawing.Point(62, 106);
            this.txbName.Name = "txbName";
            this.txbName.Size = new System.Drawing.Size(312, 21);
            this.txbName.TabIndex = 3;
            // 
            // rbtnNewtable
            // 
            this.rbtnNewtable.AutoSize = true;
            this.rbtnNewtable.Location = new System.Drawing.Point(46, 84);
            this.rbtnNewtable.Name = "rbtnNewtable";
            this.rbtnNewtable.Size = new System.Drawing.Size(155, 16);
            this.rbtnNewtable.TabIndex = 2;
            this.rbtnNewtable.TabStop = true;
            this.rbtnNewtable.Text = "组成新数据表，命名为：";
            this.rbtnNewtable.UseVisualStyleBackColor = true;
            // 
            // intermediateStep3
            // 
            this.intermediateStep3.BindingImage = ((System.Drawing.Image)(resources.GetObject("intermediateStep3.BindingImage")));
            this.intermediateStep3.Controls.Add(this.btnDelete);
            this.intermediateStep3.Controls.Add(this.lblMessage);
            this.intermediateStep3.Controls.Add(this.dgrdVies);
            this.intermediateStep3.Name = "intermediateStep3";
            this.intermediateStep3.Subtitle = "定义对应的字段";
            this.intermediateStep3.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.intermediateStep3.Title = "第三步";
            this.intermediateStep3.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(8, 327);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 9;
            this.btnDelete.Text = "删除(&D)";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(7, 73);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(65, 12);
            this.lblMessage.TabIndex = 8;
            this.lblMessage.Text = "字段定义：";
            // 
            // dgrdVies
            // 
            this.dgrdVies.AllowUserToAddRows = false;
            this.dgrdVies.AllowUserToDeleteRows = false;
            this.dgrdVies.AllowUserToResizeColumns = false;
            this.dgrdVies.AllowUserToResizeRows = false;
            this.dgrdVies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdVies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.dgrdVies.Location = new System.Drawing.Point(9, 88);
            this.dgrdVies.Name = "dgrdVies";
            this.dgrdVies.RowHeadersVisible = false;
            this.dgrdVies.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgrdVies.RowTemplate.Height = 23;
            this.dgrdVies.Size = new System.Drawing.Size(526, 233);
            this.dgrdVies.TabIndex = 7;
            this.dgrdVies.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgrdViesDataError);
            // 
            // Column1
            // 
            this.Column1.FillWeight = 80F;
            this.Column1.HeaderText = "区域";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.FillWeight = 120F;
            this.Column2.HeaderText = "字段名";
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle1.NullValue = null;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column3.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column3.HeaderText = "数据类型";
            this.Column3.Items.AddRange(new object[] {
            "dsfdf",
            "asdfa"});
            this.Column3.Name = "Column3";
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.Width = 59;
            // 
            // Column4
            // 
            this.Column4.FillWeight = 60F;
            this.Column4.HeaderText = "必填";
            this.Column4.MinimumWidth = 10;
            this.Column4.Name = "Column4";
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column5
            // 
            this.Column5.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column5.FillWeight = 140F;
            this.Column5.HeaderText = "填写规范";
            this.Column5.Name = "Column5";
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column5.Width = 200;
            // 
            // finishStep
            // 
            this.finishStep.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("finishStep.BackgroundImage")));
            this.finishStep.Controls.Add(this.rbtnAfter);
            this.finishStep.Controls.Add(this.label1);
            this.finishStep.Controls.Add(this.rbtnNow);
            this.finishStep.Name = "finishStep";
            // 
            // rbtnAfter
            // 
            this.rbtnAfter.AutoSize = true;
            this.rbtnAfter.Location = new System.Drawing.Point(60, 145);
            this.rbtnAfter.Name = "rbtnAfter";
            this.rbtnAfter.Size = new System.Drawing.Size(83, 16);
            this.rbtnAfter.TabIndex = 9;
            this.rbtnAfter.Text = "以后再创建";
            this.rbtnAfter.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(377, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "您已经成功地定义了数据表和数据项，是否在应用数据库中创建此表？";
            // 
            // rbtnNow
            // 
            this.rbtnNow.AutoSize = true;
            this.rbtnNow.Checked = true;
            this.rbtnNow.Location = new System.Drawing.Point(60, 123);
            this.rbtnNow.Name = "rbtnNow";
            this.rbtnNow.Size = new System.Drawing.Size(83, 16);
            this.rbtnNow.TabIndex = 8;
            this.rbtnNow.TabStop = true;
            this.rbtnNow.Text = "现在就创建";
            this.rbtnNow.UseVisualStyleBackColor = true;
            // 
            // frmSingleDefItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 393);
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSingleDefItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "定义数据项";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSingleDefItem_FormClosing);
            this.intermediateStep1.ResumeLayout(false);
            this.intermediateStep1.PerformLayout();
            this.intermediateStep2.ResumeLayout(false);
            this.intermediateStep2.PerformLayout();
            this.intermediateStep3.ResumeLayout(false);
            this.intermediateStep3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdVies)).EndInit();
            this.finishStep.ResumeLayout(false);
            this.finishStep.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardBase.WizardControl wizardControl;
        private WizardBase.StartStep startStep;
        private WizardBase.IntermediateStep intermediateStep1;
        private WizardBase.IntermediateStep intermediateStep2;
        private WizardBase.FinishStep finishStep;
        private System.Windows.Forms.TextBox txtname;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Label lblMessage1;
        private System.Windows.Forms.Button btnHand;
        private System.Windows.Forms.Label lblMessage2;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.Label lblMessage3;
        private System.Windows.Forms.Button btnleft;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.TextBox txbName;
        private System.Windows.Forms.RadioButton rbtnNewtable;
        private WizardBase.IntermediateStep intermediateStep3;
        private System.Windows.Forms.DataGridView dgrdVies;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.RadioButton rbtnAfter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbtnNow;
        private System.Windows.Forms.ComboBox cmbExistTable;
        private System.Windows.Forms.ComboBox cmbMapTable;
        private System.Windows.Forms.RadioButton rdtnAddtoExistTable;
        private System.Windows.Forms.RadioButton rbtnMapToField;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column4;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column5;
    }
}
