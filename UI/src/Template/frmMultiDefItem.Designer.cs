namespace UI.Template
{
    partial class frmMultiDefItem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMultiDefItem));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.wizardMultiDefItem = new WizardBase.WizardControl();
            this.startStep1 = new WizardBase.StartStep();
            this.intermediateStep1 = new WizardBase.IntermediateStep();
            this.gbxTitle = new System.Windows.Forms.GroupBox();
            this.chkRight2 = new System.Windows.Forms.CheckBox();
            this.chkDown2 = new System.Windows.Forms.CheckBox();
            this.chkRight1 = new System.Windows.Forms.CheckBox();
            this.chkDown1 = new System.Windows.Forms.CheckBox();
            this.txbLeft2 = new System.Windows.Forms.TextBox();
            this.txbUp2 = new System.Windows.Forms.TextBox();
            this.txbLeft1 = new System.Windows.Forms.TextBox();
            this.txbUp1 = new System.Windows.Forms.TextBox();
            this.lblUp2 = new System.Windows.Forms.Label();
            this.lblLeft2 = new System.Windows.Forms.Label();
            this.lblLeft1 = new System.Windows.Forms.Label();
            this.lblUp1 = new System.Windows.Forms.Label();
            this.btnCross = new System.Windows.Forms.Button();
            this.btnColumn = new System.Windows.Forms.Button();
            this.btnRow = new System.Windows.Forms.Button();
            this.txbSelected = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.intermediateStep2 = new WizardBase.IntermediateStep();
            this.cmbExistTables = new System.Windows.Forms.ComboBox();
            this.rdtnAddtoExistTable = new System.Windows.Forms.RadioButton();
            this.cmbMapTables = new System.Windows.Forms.ComboBox();
            this.txtNewTableName = new System.Windows.Forms.TextBox();
            this.rbtnMap = new System.Windows.Forms.RadioButton();
            this.rbtnNew = new System.Windows.Forms.RadioButton();
            this.intermediateStep3 = new WizardBase.IntermediateStep();
            this.dgrdView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.lbldefine = new System.Windows.Forms.Label();
            this.lblField = new System.Windows.Forms.Label();
            this.btndel = new System.Windows.Forms.Button();
            this.finishStep2 = new WizardBase.FinishStep();
            this.rbtnAfter = new System.Windows.Forms.RadioButton();
            this.rbtnNow = new System.Windows.Forms.RadioButton();
            this.txbSuccess = new System.Windows.Forms.Label();
            this.finishStep1 = new WizardBase.FinishStep();
            this.intermediateStep1.SuspendLayout();
            this.gbxTitle.SuspendLayout();
            this.intermediateStep2.SuspendLayout();
            this.intermediateStep3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdView)).BeginInit();
            this.finishStep2.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardMultiDefItem
            // 
            this.wizardMultiDefItem.BackButtonEnabled = false;
            this.wizardMultiDefItem.BackButtonText = "上一步(&B)";
            this.wizardMultiDefItem.BackButtonVisible = true;
            this.wizardMultiDefItem.CancelButtonEnabled = true;
            this.wizardMultiDefItem.CancelButtonText = "取消(&C)";
            this.wizardMultiDefItem.CancelButtonVisible = true;
            this.wizardMultiDefItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardMultiDefItem.FinishButtonText = "完 成(&F)";
            this.wizardMultiDefItem.HelpButtonEnabled = true;
            this.wizardMultiDefItem.HelpButtonText = "帮助(&H)";
            this.wizardMultiDefItem.HelpButtonVisible = true;
            this.wizardMultiDefItem.Location = new System.Drawing.Point(0, 0);
            this.wizardMultiDefItem.Name = "wizardMultiDefItem";
            this.wizardMultiDefItem.NextButtonEnabled = true;
            this.wizardMultiDefItem.NextButtonText = "下一步(&N)";
            this.wizardMultiDefItem.NextButtonVisible = true;
            this.wizardMultiDefItem.Size = new System.Drawing.Size(535, 393);
            this.wizardMultiDefItem.WizardSteps.Add(this.startStep1);
            this.wizardMultiDefItem.WizardSteps.Add(this.intermediateStep1);
            this.wizardMultiDefItem.WizardSteps.Add(this.intermediateStep2);
            this.wizardMultiDefItem.WizardSteps.Add(this.intermediateStep3);
            this.wizardMultiDefItem.WizardSteps.Add(this.finishStep2);
            this.wizardMultiDefItem.FinishButtonClick += new System.EventHandler(this.wizardMultiDefItem_FinishButtonClick);
            this.wizardMultiDefItem.NextButtonClick += new WizardBase.WizardNextButtonClickEventHandler(this.wizardMultiDefItem_NextButtonClick);
            this.wizardMultiDefItem.BackButtonClick += new WizardBase.WizardClickEventHandler(this.wizardMultiDefItem_BackButtonClick);
            this.wizardMultiDefItem.CancelButtonClick += new System.EventHandler(this.wizardMultiDefItem_CancelButtonClick);
            this.wizardMultiDefItem.HelpButtonClick += new System.EventHandler(this.helpButtonClick);
            // 
            // startStep1
            // 
            this.startStep1.BindingImage = ((System.Drawing.Image)(resources.GetObject("startStep1.BindingImage")));
            this.startStep1.Icon = ((System.Drawing.Image)(resources.GetObject("startStep1.Icon")));
            this.startStep1.Name = "startStep1";
            this.startStep1.Subtitle = "定义数据项共4步";
            this.startStep1.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startStep1.Title = "欢迎使用定义数据项向导";
            this.startStep1.TitleFont = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            // 
            // intermediateStep1
            // 
            this.intermediateStep1.BindingImage = ((System.Drawing.Image)(resources.GetObject("intermediateStep1.BindingImage")));
            this.intermediateStep1.Controls.Add(this.gbxTitle);
            this.intermediateStep1.Controls.Add(this.txbSelected);
            this.intermediateStep1.Controls.Add(this.lblMessage);
            this.intermediateStep1.Name = "intermediateStep1";
            this.intermediateStep1.Subtitle = "选择标题模式";
            this.intermediateStep1.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.intermediateStep1.Title = "第一步";
            this.intermediateStep1.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // gbxTitle
            // 
            this.gbxTitle.Controls.Add(this.chkRight2);
            this.gbxTitle.Controls.Add(this.chkDown2);
            this.gbxTitle.Controls.Add(this.chkRight1);
            this.gbxTitle.Controls.Add(this.chkDown1);
            this.gbxTitle.Controls.Add(this.txbLeft2);
            this.gbxTitle.Controls.Add(this.txbUp2);
            this.gbxTitle.Controls.Add(this.txbLeft1);
            this.gbxTitle.Controls.Add(this.txbUp1);
            this.gbxTitle.Controls.Add(this.lblUp2);
            this.gbxTitle.Controls.Add(this.lblLeft2);
            this.gbxTitle.Controls.Add(this.lblLeft1);
            this.gbxTitle.Controls.Add(this.lblUp1);
            this.gbxTitle.Controls.Add(this.btnCross);
            this.gbxTitle.Controls.Add(this.btnColumn);
            this.gbxTitle.Controls.Add(this.btnRow);
            this.gbxTitle.Location = new System.Drawing.Point(13, 100);
            this.gbxTitle.Name = "gbxTitle";
            this.gbxTitle.Size = new System.Drawing.Size(509, 236);
            this.gbxTitle.TabIndex = 13;
            this.gbxTitle.TabStop = false;
            this.gbxTitle.Text = "标题模式";
            // 
            // chkRight2
            // 
            this.chkRight2.AutoSize = true;
            this.chkRight2.Location = new System.Drawing.Point(325, 200);
            this.chkRight2.Name = "chkRight2";
            this.chkRight2.Size = new System.Drawing.Size(132, 16);
            this.chkRight2.TabIndex = 14;
            this.chkRight2.Text = "数据区域可向右扩展";
            this.chkRight2.UseVisualStyleBackColor = true;
            // 
            // chkDown2
            // 
            this.chkDown2.AutoSize = true;
            this.chkDown2.Location = new System.Drawing.Point(325, 171);
            this.chkDown2.Name = "chkDown2";
            this.chkDown2.Size = new System.Drawing.Size(132, 16);
            this.chkDown2.TabIndex = 13;
            this.chkDown2.Text = "数据区域可向下扩展";
            this.chkDown2.UseVisualStyleBackColor = true;
            // 
            // chkRight1
            // 
            this.chkRight1.AutoSize = true;
            this.chkRight1.Location = new System.Drawing.Point(325, 111);
            this.chkRight1.Name = "chkRight1";
            this.chkRight1.Size = new System.Drawing.Size(132, 16);
            this.chkRight1.TabIndex = 12;
            this.chkRight1.Text = "数据区域可向右扩展";
            this.chkRight1.UseVisualStyleBackColor = true;
            // 
            // chkDown1
            // 
            this.chkDown1.AutoSize = true;
            this.chkDown1.Location = new System.Drawing.Point(322, 48);
            this.chkDown1.Name = "chkDown1";
            this.chkDown1.Size = new System.Drawing.Size(132, 16);
            this.chkDown1.TabIndex = 11;
            this.chkDown1.Text = "数据区域可向下扩展";
            this.chkDown1.UseVisualStyleBackColor = true;
            // 
            // txbLeft2
            // 
            this.txbLeft2.Location = new System.Drawing.Point(219, 195);
            this.txbLeft2.Name = "txbLeft2";
            this.txbLeft2.Size = new System.Drawing.Size(79, 21);
            this.txbLeft2.TabIndex = 10;
            this.txbLeft2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbDigit_KeyPress);
            // 
            // txbUp2
            // 
            this.txbUp2.Location = new System.Drawing.Point(219, 168);
            this.txbUp2.Name = "txbUp2";
            this.txbUp2.Size = new System.Drawing.Size(79, 21);
            this.txbUp2.TabIndex = 9;
            this.txbUp2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbDigit_KeyPress);
            // 
            // txbLeft1
            // 
            this.txbLeft1.Location = new System.Drawing.Point(219, 109);
            this.txbLeft1.Name = "txbLeft1";
            this.txbLeft1.Size = new System.Drawing.Size(79, 21);
            this.txbLeft1.TabIndex = 8;
            this.txbLeft1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbDigit_KeyPress);
            // 
            // txbUp1
            // 
            this.txbUp1.Location = new System.Drawing.Point(219, 43);
            this.txbUp1.Name = "txbUp1";
            this.txbUp1.Size = new System.Drawing.Size(79, 21);
            this.txbUp1.TabIndex = 7;
            this.txbUp1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbDigit_KeyPress);
            // 
            // lblUp2
            // 
            this.lblUp2.AutoSize = true;
            this.lblUp2.Location = new System.Drawing.Point(124, 175);
            this.lblUp2.Name = "lblUp2";
            this.lblUp2.Size = new System.Drawing.Size(89, 12);
            this.lblUp2.TabIndex = 6;
            this.lblUp2.Text = "上方标题行数：";
            // 
            // lblLeft2
            // 
            this.lblLeft2.AutoSize = true;
            this.lblLeft2.Location = new System.Drawing.Point(124, 198);
            this.lblLeft2.Name = "lblLeft2";
            this.lblLeft2.Size = new System.Drawing.Size(89, 12);
            this.lblLeft2.TabIndex = 5;
            this.lblLeft2.Text = "左侧标题列数：";
            // 
            // lblLeft1
            // 
            this.lblLeft1.AutoSize = true;
            this.lblLeft1.Location = new System.Drawing.Point(124, 118);
            this.lblLeft1.Name = "lblLeft1";
            this.lblLeft1.Size = new System.Drawing.Size(89, 12);
            this.lblLeft1.TabIndex = 4;
            this.lblLeft1.Text = "左侧标题列数：";
            // 
            // lblUp1
            // 
            this.lblUp1.AutoSize = true;
            this.lblUp1.Location = new System.Drawing.Point(124, 46);
            this.lblUp1.Name = "lblUp1";
            this.lblUp1.Size = new System.Drawing.Size(89, 12);
            this.lblUp1.TabIndex = 3;
            this.lblUp1.Text = "上方标题行数：";
            this.lblUp1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbDigit_KeyPress);
            // 
            // btnCross
            // 
            this.btnCross.Location = new System.Drawing.Point(34, 165);
            this.btnCross.Name = "btnCross";
            this.btnCross.Size = new System.Drawing.Size(75, 58);
            this.btnCross.TabIndex = 2;
            this.btnCross.Text = "交叉表";
            this.btnCross.UseVisualStyleBackColor = true;
            this.btnCross.Click += new System.EventHandler(this.btnCross_Click);
            // 
            // btnColumn
            // 
            this.btnColumn.Location = new System.Drawing.Point(34, 95);
            this.btnColumn.Name = "btnColumn";
            this.btnColumn.Size = new System.Drawing.Size(75, 58);
            this.btnColumn.TabIndex = 1;
            this.btnColumn.Text = "按列";
            this.btnColumn.UseVisualStyleBackColor = true;
            this.btnColumn.Click += new System.EventHandler(this.btnColumn_Click);
            // 
            // btnRow
            // 
            this.btnRow.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRow.Location = new System.Drawing.Point(34, 23);
            this.btnRow.Name = "btnRow";
            this.btnRow.Size = new System.Drawing.Size(75, 58);
            this.btnRow.TabIndex = 0;
            this.btnRow.Text = "按行";
            this.btnRow.UseVisualStyleBackColor = true;
            this.btnRow.Click += new System.EventHandler(this.btnRow_Click);
            // 
            // txbSelected
            // 
            this.txbSelected.Location = new System.Drawing.Point(131, 73);
            this.txbSelected.Name = "txbSelected";
            this.txbSelected.Size = new System.Drawing.Size(180, 21);
            this.txbSelected.TabIndex = 12;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(15, 76);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(89, 12);
            this.lblMessage.TabIndex = 11;
            this.lblMessage.Text = "选中数据区域：";
            // 
            // intermediateStep2
            // 
            this.intermediateStep2.BindingImage = ((System.Drawing.Image)(resources.GetObject("intermediateStep2.BindingImage")));
            this.intermediateStep2.Controls.Add(this.cmbExistTables);
            this.intermediateStep2.Controls.Add(this.rdtnAddtoExistTable);
            this.intermediateStep2.Controls.Add(this.cmbMapTables);
            this.intermediateStep2.Controls.Add(this.txtNewTableName);
            this.intermediateStep2.Controls.Add(this.rbtnMap);
            this.intermediateStep2.Controls.Add(this.rbtnNew);
            this.intermediateStep2.Name = "intermediateStep2";
            this.intermediateStep2.Subtitle = "选择保存的数据库表";
            this.intermediateStep2.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.intermediateStep2.Title = "第二步";
            this.intermediateStep2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmbExistTables
            // 
            this.cmbExistTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExistTables.FormattingEnabled = true;
            this.cmbExistTables.Location = new System.Drawing.Point(41, 194);
            this.cmbExistTables.Name = "cmbExistTables";
            this.cmbExistTables.Size = new System.Drawing.Size(314, 20);
            this.cmbExistTables.TabIndex = 15;
            // 
            // rdtnAddtoExistTable
            // 
            this.rdtnAddtoExistTable.AutoSize = true;
            this.rdtnAddtoExistTable.Location = new System.Drawing.Point(27, 172);
            this.rdtnAddtoExistTable.Name = "rdtnAddtoExistTable";
            this.rdtnAddtoExistTable.Size = new System.Drawing.Size(131, 16);
            this.rdtnAddtoExistTable.TabIndex = 14;
            this.rdtnAddtoExistTable.TabStop = true;
            this.rdtnAddtoExistTable.Text = "添加到以下数据表：";
            this.rdtnAddtoExistTable.UseVisualStyleBackColor = true;
            // 
            // cmbMapTables
            // 
            this.cmbMapTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMapTables.FormattingEnabled = true;
            this.cmbMapTables.Location = new System.Drawing.Point(41, 278);
            this.cmbMapTables.Name = "cmbMapTables";
            this.cmbMapTables.Size = new System.Drawing.Size(314, 20);
            this.cmbMapTables.TabIndex = 11;
            // 
            // txtNewTableName
            // 
            this.txtNewTableName.Location = new System.Drawing.Point(41, 114);
            this.txtNewTableName.Name = "txtNewTableName";
            this.txtNewTableName.Size = new System.Drawing.Size(314, 21);
            this.txtNewTableName.TabIndex = 10;
            // 
            // rbtnMap
            // 
            this.rbtnMap.AutoSize = true;
            this.rbtnMap.Location = new System.Drawing.Point(27, 256);
            this.rbtnMap.Name = "rbtnMap";
            this.rbtnMap.Size = new System.Drawing.Size(167, 16);
            this.rbtnMap.TabIndex = 9;
            this.rbtnMap.TabStop = true;
            this.rbtnMap.Text = "对应到以下数据表中字段：";
            this.rbtnMap.UseVisualStyleBackColor = true;
            // 
            // rbtnNew
            // 
            this.rbtnNew.AutoSize = true;
            this.rbtnNew.Location = new System.Drawing.Point(27, 92);
            this.rbtnNew.Name = "rbtnNew";
            this.rbtnNew.Size = new System.Drawing.Size(155, 16);
            this.rbtnNew.TabIndex = 8;
            this.rbtnNew.TabStop = true;
            this.rbtnNew.Text = "组成新数据表，命名为：";
            this.rbtnNew.UseVisualStyleBackColor = true;
            // 
            // intermediateStep3
            // 
            this.intermediateStep3.BindingImage = ((System.Drawing.Image)(resources.GetObject("intermediateStep3.BindingImage")));
            this.intermediateStep3.Controls.Add(this.dgrdView);
            this.intermediateStep3.Controls.Add(this.lbldefine);
            this.intermediateStep3.Controls.Add(this.lblField);
            this.intermediateStep3.Controls.Add(this.btndel);
            this.intermediateStep3.Name = "intermediateStep3";
            this.intermediateStep3.Subtitle = "定义对应的字段";
            this.intermediateStep3.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.intermediateStep3.Title = "第三步";
            this.intermediateStep3.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // dgrdView
            // 
            this.dgrdView.AllowUserToAddRows = false;
            this.dgrdView.AllowUserToDeleteRows = false;
            this.dgrdView.AllowUserToResizeColumns = false;
            this.dgrdView.AllowUserToResizeRows = false;
            this.dgrdView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.dgrdView.Location = new System.Drawing.Point(6, 88);
            this.dgrdView.Name = "dgrdView";
            this.dgrdView.RowHeadersVisible = false;
            this.dgrdView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgrdView.RowTemplate.Height = 23;
            this.dgrdView.Size = new System.Drawing.Size(526, 233);
            this.dgrdView.TabIndex = 19;
            this.dgrdView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgrdView_DataError);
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
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column3.Width = 78;
            // 
            // Column4
            // 
            this.Column4.FillWeight = 60F;
            this.Column4.HeaderText = "必填";
            this.Column4.MinimumWidth = 10;
            this.Column4.Name = "Column4";
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column4.Width = 60;
            // 
            // Column5
            // 
            this.Column5.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column5.DropDownWidth = 2;
            this.Column5.FillWeight = 200F;
            this.Column5.HeaderText = "填写规范";
            this.Column5.Name = "Column5";
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column5.Width = 200;
            // 
            // lbldefine
            // 
            this.lbldefine.AutoSize = true;
            this.lbldefine.Location = new System.Drawing.Point(7, 73);
            this.lbldefine.Name = "lbldefine";
            this.lbldefine.Size = new System.Drawing.Size(65, 12);
            this.lbldefine.TabIndex = 18;
            this.lbldefine.Text = "字段定义：";
            // 
            // lblField
            // 
            this.lblField.AutoSize = true;
            this.lblField.Location = new System.Drawing.Point(34, 63);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(0, 12);
            this.lblField.TabIndex = 17;
            // 
            // btndel
            // 
            this.btndel.Location = new System.Drawing.Point(4, 322);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(75, 23);
            this.btndel.TabIndex = 15;
            this.btndel.Text = "删除(&D)";
            this.btndel.UseVisualStyleBackColor = true;
            this.btndel.Visible = false;
            // 
            // finishStep2
            // 
            this.finishStep2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("finishStep2.BackgroundImage")));
            this.finishStep2.Controls.Add(this.rbtnAfter);
            this.finishStep2.Controls.Add(this.rbtnNow);
            this.finishStep2.Controls.Add(this.txbSuccess);
            this.finishStep2.Name = "finishStep2";
            // 
            // rbtnAfter
            // 
            this.rbtnAfter.AutoSize = true;
            this.rbtnAfter.Location = new System.Drawing.Point(60, 145);
            this.rbtnAfter.Name = "rbtnAfter";
            this.rbtnAfter.Size = new System.Drawing.Size(83, 16);
            this.rbtnAfter.TabIndex = 9;
            this.rbtnAfter.TabStop = true;
            this.rbtnAfter.Text = "以后再创建";
            this.rbtnAfter.UseVisualStyleBackColor = true;
            // 
            // rbtnNow
            // 
            this.rbtnNow.AutoSize = true;
            this.rbtnNow.Location = new System.Drawing.Point(60, 123);
            this.rbtnNow.Name = "rbtnNow";
            this.rbtnNow.Size = new System.Drawing.Size(83, 16);
            this.rbtnNow.TabIndex = 8;
            this.rbtnNow.TabStop = true;
            this.rbtnNow.Text = "现在就创建";
            this.rbtnNow.UseVisualStyleBackColor = true;
            // 
            // txbSuccess
            // 
            this.txbSuccess.AutoSize = true;
            this.txbSuccess.Location = new System.Drawing.Point(30, 91);
            this.txbSuccess.Name = "txbSuccess";
            this.txbSuccess.Size = new System.Drawing.Size(377, 12);
            this.txbSuccess.TabIndex = 7;
            this.txbSuccess.Text = "您已经成功地定义了数据表和数据项，是否在应用数据库中创建此表？";
            // 
            // finishStep1
            // 
            this.finishStep1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("finishStep1.BackgroundImage")));
            this.finishStep1.Name = "finishStep1";
            // 
            // frmMultiDefItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 393);
            this.Controls.Add(this.wizardMultiDefItem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMultiDefItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "定义重复数据项";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMultiDefItem_FormClosing);
            this.intermediateStep1.ResumeLayout(false);
            this.intermediateStep1.PerformLayout();
            this.gbxTitle.ResumeLayout(false);
            this.gbxTitle.PerformLayout();
            this.intermediateStep2.ResumeLayout(false);
            this.intermediateStep2.PerformLayout();
            this.intermediateStep3.ResumeLayout(false);
            this.intermediateStep3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdView)).EndInit();
            this.finishStep2.ResumeLayout(false);
            this.finishStep2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardBase.WizardControl wizardMultiDefItem;
        private WizardBase.StartStep startStep1;
        private WizardBase.IntermediateStep intermediateStep1;
        private System.Windows.Forms.GroupBox gbxTitle;
        private System.Windows.Forms.CheckBox chkRight2;
        private System.Windows.Forms.CheckBox chkDown2;
        private System.Windows.Forms.CheckBox chkRight1;
        private System.Windows.Forms.CheckBox chkDown1;
        private System.Windows.Forms.TextBox txbLeft2;
        private System.Windows.Forms.TextBox txbUp2;
        private System.Windows.Forms.TextBox txbLeft1;
        private System.Windows.Forms.TextBox txbUp1;
        private System.Windows.Forms.Label lblUp2;
        private System.Windows.Forms.Label lblLeft2;
        private System.Windows.Forms.Label lblLeft1;
        private System.Windows.Forms.Label lblUp1;
        private System.Windows.Forms.Button btnCross;
        private System.Windows.Forms.Button btnColumn;
        private System.Windows.Forms.Button btnRow;
        private System.Windows.Forms.TextBox txbSelected;
        private System.Windows.Forms.Label lblMessage;
        private WizardBase.IntermediateStep intermediateStep2;
        private WizardBase.FinishStep finishStep2;
        private System.Windows.Forms.ComboBox cmbMapTables;
        private System.Windows.Forms.TextBox txtNewTableName;
        private System.Windows.Forms.RadioButton rbtnMap;
        private System.Windows.Forms.RadioButton rbtnNew;
        private WizardBase.IntermediateStep intermediateStep3;
        private System.Windows.Forms.Label lblField;
        private System.Windows.Forms.Button btndel;
        private System.Windows.Forms.Label lbldefine;
        private System.Windows.Forms.RadioButton rbtnAfter;
        private System.Windows.Forms.RadioButton rbtnNow;
        private System.Windows.Forms.Label txbSuccess;
        private System.Windows.Forms.ComboBox cmbExistTables;
        private System.Windows.Forms.RadioButton rdtnAddtoExistTable;
        private System.Windows.Forms.DataGridView dgrdView;
        private WizardBase.FinishStep finishStep1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column4;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column5;
    }
}
