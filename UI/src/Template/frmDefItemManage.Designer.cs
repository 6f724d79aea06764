namespace UI.Template
{
    partial class frmDefItemManage
    {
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDefItemManage));
            this.gbxDefined = new System.Windows.Forms.GroupBox();
            this.cmbExtendStyle = new System.Windows.Forms.ComboBox();
            this.btnDeleteTable = new System.Windows.Forms.Button();
            this.btnCreateTable = new System.Windows.Forms.Button();
            this.btnEditTable = new System.Windows.Forms.Button();
            this.btnUpTable = new System.Windows.Forms.Button();
            this.btnDownTable = new System.Windows.Forms.Button();
            this.dgrdTable = new System.Windows.Forms.DataGridView();
            this.表名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.所在工作表 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.是否已创建 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.样式 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.向下扩展 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.向右扩展 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.隐藏 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupFields = new System.Windows.Forms.GroupBox();
            this.cmbFieldType = new System.Windows.Forms.ComboBox();
            this.btnDelfield = new System.Windows.Forms.Button();
            this.tctlAdd = new System.Windows.Forms.TabControl();
            this.tpField = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.txtTreeFilter = new System.Windows.Forms.TextBox();
            this.lblRule = new System.Windows.Forms.Label();
            this.rbtnDescend = new System.Windows.Forms.RadioButton();
            this.rbtnNone = new System.Windows.Forms.RadioButton();
            this.btnExpress = new System.Windows.Forms.Button();
            this.rbtnAscend = new System.Windows.Forms.RadioButton();
            this.lblTree = new System.Windows.Forms.Label();
            this.cboContrainst = new System.Windows.Forms.ComboBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.btnCancelModify = new System.Windows.Forms.Button();
            this.btnEditfield = new System.Windows.Forms.Button();
            this.btnLocate = new System.Windows.Forms.Button();
            this.btnDownField = new System.Windows.Forms.Button();
            this.btnUpField = new System.Windows.Forms.Button();
            this.dgdField = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.gbxDefined.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdTable)).BeginInit();
            this.groupFields.SuspendLayout();
            this.tctlAdd.SuspendLayout();
            this.tpField.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgdField)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxDefined
            // 
            this.gbxDefined.Controls.Add(this.cmbExtendStyle);
            this.gbxDefined.Controls.Add(this.btnDeleteTable);
            this.gbxDefined.Controls.Add(this.btnCreateTable);
            this.gbxDefined.Controls.Add(this.btnEditTable);
            this.gbxDefined.Controls.Add(this.btnUpTable);
            this.gbxDefined.Controls.Add(this.btnDownTable);
            this.gbxDefined.Controls.Add(this.dgrdTable);
            this.gbxDefined.Location = new System.Drawing.Point(6, 8);
            this.gbxDefined.Name = "gbxDefined";
            this.gbxDefined.Size = new System.Drawing.Size(558, 150);
            this.gbxDefined.TabIndex = 0;
            this.gbxDefined.TabStop = false;
            this.gbxDefined.Text = "已定义的数据表：";
            // 
            // cmbExtendStyle
            // 
            this.cmbExtendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExtendStyle.FormattingEnabled = true;
            this.cmbExtendStyle.Items.AddRange(new object[] {
            "",
            "向下"});
            this.cmbExtendStyle.Location = new System.Drawing.Point(344, 45);
            this.cmbExtendStyle.Name = "cmbExtendStyle";
            this.cmbExtendStyle.Size = new System.Drawing.Size(64, 20);
            this.cmbExtendStyle.TabIndex = 7;
            this.cmbExtendStyle.Visible = false;
            this.cmbExtendStyle.Leave += new System.EventHandler(this.cmbExtendStyle_Leave);
            this.cmbExtendStyle.SelectedValueChanged += new System.EventHandler(this.cmbExtendStyle_SelectedValueChanged);
            // 
            // btnDeleteTable
            // 
            this.btnDeleteTable.Enabled = false;
            this.btnDeleteTable.Location = new System.Drawing.Point(471, 18);
            this.btnDeleteTable.Name = "btnDeleteTable";
            this.btnDeleteTable.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteTable.TabIndex = 1;
            this.btnDeleteTable.Text = "删除表";
            this.btnDeleteTable.UseVisualStyleBackColor = true;
            this.btnDeleteTable.Click += new System.EventHandler(this.btnDeleteTable_Click);
            // 
            // btnCreateTable
            // 
            this.btnCreateTable.Enabled = false;
            this.btnCreateTable.Location = new System.Drawing.Point(471, 43);
            this.btnCreateTable.Name = "btnCreateTable";
            this.btnCreateTable.Size = new System.Drawing.Size(75, 23);
            this.btnCreateTable.TabIndex = 2;
            this.btnCreateTable.Text = "创建表";
            this.btnCreateTable.UseVisualStyleBackColor = true;
            this.btnCreateTable.Click += new System.EventHandler(this.btnCreateTable_Click);
            // 
            // btnEditTable
            // 
            this.btnEditTable.Enabled = false;
            this.btnEditTable.Location = new System.Drawing.Point(471, 68);
            this.btnEditTable.Name = "btnEditTable";
            this.btnEditTable.Size = new System.Drawing.Size(75, 23);
            this.btnEditTable.TabIndex = 3;
            this.btnEditTable.Text = "修改表";
            this.btnEditTable.UseVisualStyleBackColor = true;
            this.btnEditTable.Click += new System.EventHandler(this.btnEditTable_Click);
            // 
            // btnUpTable
            // 
            this.btnUpTable.Enabled = false;
            this.btnUpTable.Location = new System.Drawing.Point(471, 94);
            this.btnUpTable.Name = "btnUpTable";
            this.btnUpTable.Size = new System.Drawing.Size(75, 23);
            this.btnUpTable.TabIndex = 4;
            this.btnUpTable.Text = "上移↑";
            this.btnUpTable.UseVisualStyleBackColor = true;
            // 
            // btnDownTable
            // 
            this.btnDownTable.Enabled = false;
            this.btnDownTable.Location = new System.Drawing.Point(471, 120);
            this.btnDownTable.Name = "btnDownTable";
            this.btnDownTable.Size = new System.Drawing.Size(75, 23);
            this.btnDownTable.TabIndex = 5;
            this.btnDownTable.Text = "下移↓";
            this.btnDownTable.UseVisualStyleBackColor = true;
            // 
            // dgrdTable
            // 
            this.dgrdTable.AllowUserToAddRows = false;
            this.dgrdTable.AllowUserToDeleteRows = false;
            this.dgrdTable.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgrdTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.表名,
            this.所在工作表,
            this.是否已创建,
            this.样式,
            this.向下扩展,
            this.向右扩展,
            this.隐藏});
            this.dgrdTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgrdTable.Location = new System.Drawing.Point(5, 19);
            this.dgrdTable.MultiSelect = false;
            this.dgrdTable.Name = "dgrdTable";
            this.dgrdTable.RowHeadersVisible = false;
            this.dgrdTable.RowHeadersWidth = 20;
            this.dgrdTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgrdTable.RowTemplate.Height = 23;
            this.dgrdTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgrdTable.Size = new System.Drawing.Size(460, 124);
            this.dgrdTable.TabIndex = 1;
            this.dgrdTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdTable_CellValueChanged);
            this.dgrdTable.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgrdTable_CellMouseClick);
            this.dgrdTable.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdTable_RowEnter);
            this.dgrdTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdTable_CellContentClick);
            // 
            // 表名
            // 
            this.表名.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.表名.HeaderText = "表名";
            this.表名.Name = "表名";
            this.表名.ReadOnly = true;
            this.表名.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 所在工作表
            // 
            this.所在工作表.HeaderText = "所在工作表";
            this.所在工作表.Name = "所在工作表";
            this.所在工作表.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.所在工作表.Visible = false;
            // 
            // 是否已创建
            // 
            this.是否已创建.HeaderText = "是否已创建";
            this.是否已创建.Name = "是否已创建";
            this.是否已创建.ReadOnly = true;
            this.是否已创建.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.是否已创建.Width = 90;
            // 
            // 样式
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.样式.DefaultCellStyle = dataGridViewCellStyle2;
            this.样式.HeaderText = "样式";
            this.样式.Name = "样式";
            this.样式.ReadOnly = true;
            this.样式.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.样式.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.样式.Width = 60;
            // 
            // 向下扩展
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.向下扩展.DefaultCellStyle = dataGridViewCellStyle3;
            this.向下扩展.HeaderText = "向下扩展";
            this.向下扩展.Name = "向下扩展";
            this.向下扩展.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.向下扩展.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.向下扩展.Width = 60;
            // 
            // 向右扩展
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.向右扩展.DefaultCellStyle = dataGridViewCellStyle4;
            this.向右扩展.HeaderText = "向右扩展";
            this.向右扩展.Name = "向右扩展";
            this.向右扩展.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.向右扩展.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.向右扩展.Width = 60;
            // 
            // 隐藏
            // 
            this.隐藏.HeaderText = "隐藏";
            this.隐藏.Name = "隐藏";
            this.隐藏.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.隐藏.Visible = false;
            this.隐藏.Width = 35;
            // 
            // groupFields
            // 
            this.groupFields.Controls.Add(this.cmbFieldType);
            this.groupFields.Controls.Add(this.btnDelfield);
            this.groupFields.Controls.Add(this.tctlAdd);
            this.groupFields.Controls.Add(this.btnCancelModify);
            this.groupFields.Controls.Add(this.btnEditfield);
            this.groupFields.Controls.Add(this.btnLocate);
            this.groupFields.Controls.Add(this.btnDownField);
            this.groupFields.Controls.Add(this.btnUpField);
            this.groupFields.Controls.Add(this.dgdField);
            this.groupFields.Location = new System.Drawing.Point(6, 164);
            this.groupFields.Name = "groupFields";
            this.groupFields.Size = new System.Drawing.Size(683, 256);
            this.groupFields.TabIndex = 0;
            this.groupFields.TabStop = false;
            this.groupFields.Text = "[B1_主表]字段定义：";
            // 
            // cmbFieldType
            // 
            this.cmbFieldType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFieldType.FormattingEnabled = true;
            this.cmbFieldType.Location = new System.Drawing.Point(321, 71);
            this.cmbFieldType.Name = "cmbFieldType";
            this.cmbFieldType.Size = new System.Drawing.Size(102, 20);
            this.cmbFieldType.TabIndex = 7;
            this.cmbFieldType.Visible = false;
            this.cmbFieldType.Leave += new System.EventHandler(this.cmbFieldType_Leave);
            this.cmbFieldType.SelectedValueChanged += new System.EventHandler(this.cmbFieldType_SelectedValueChanged);
            // 
            // btnDelfield
            // 
            this.btnDelfield.Enabled = false;
            this.btnDelfield.Location = new System.Drawing.Point(390, 21);
            this.btnDelfield.Name = "btnDelfield";
            this.btnDelfield.Size = new System.Drawing.Size(75, 23);
            this.btnDelfield.TabIndex = 6;
            this.btnDelfield.Text = "删除字段";
            this.btnDelfield.UseVisualStyleBackColor = true;
            this.btnDelfield.Click += new System.EventHandler(this.btnDelfield_Click);
            // 
            // tctlAdd
            // 
            this.tctlAdd.Controls.Add(this.tpField);
            this.tctlAdd.Enabled = false;
            this.tctlAdd.Location = new System.Drawing.Point(472, 13);
            this.tctlAdd.Name = "tctlAdd";
            this.tctlAdd.SelectedIndex = 0;
            this.tctlAdd.Size = new System.Drawing.Size(204, 234);
            this.tctlAdd.TabIndex = 0;
            // 
            // tpField
            // 
            this.tpField.Controls.Add(this.button1);
            this.tpField.Controls.Add(this.txtTreeFilter);
            this.tpField.Controls.Add(this.lblRule);
            this.tpField.Controls.Add(this.rbtnDescend);
            this.tpField.Controls.Add(this.rbtnNone);
            this.tpField.Controls.Add(this.btnExpress);
            this.tpField.Controls.Add(this.rbtnAscend);
            this.tpField.Controls.Add(this.lblTree);
            this.tpField.Controls.Add(this.cboContrainst);
            this.tpField.Controls.Add(this.lblSort);
            this.tpField.Location = new System.Drawing.Point(4, 21);
            this.tpField.Name = "tpField";
            this.tpField.Padding = new System.Windows.Forms.Padding(3);
            this.tpField.Size = new System.Drawing.Size(196, 209);
            this.tpField.TabIndex = 0;
            this.tpField.Text = "附加属性-";
            this.tpField.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(4, 78);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(152, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = "字段填报与浏览权限...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // txtTreeFilter
            // 
            this.txtTreeFilter.Location = new System.Drawing.Point(4, 184);
            this.txtTreeFilter.Multiline = true;
            this.txtTreeFilter.Name = "txtTreeFilter";
            this.txtTreeFilter.Size = new System.Drawing.Size(186, 18);
            this.txtTreeFilter.TabIndex = 8;
            this.txtTreeFilter.Visible = false;
            // 
            // lblRule
            // 
            this.lblRule.AutoSize = true;
            this.lblRule.Location = new System.Drawing.Point(1, 37);
            this.lblRule.Name = "lblRule";
            this.lblRule.Size = new System.Drawing.Size(155, 12);
            this.lblRule.TabIndex = 7;
            this.lblRule.Text = "填写规范：---------------";
            // 
            // rbtnDescend
            // 
            this.rbtnDescend.AutoSize = true;
            this.rbtnDescend.Location = new System.Drawing.Point(115, 18);
            this.rbtnDescend.Name = "rbtnDescend";
            this.rbtnDescend.Size = new System.Drawing.Size(47, 16);
            this.rbtnDescend.TabIndex = 6;
            this.rbtnDescend.TabStop = true;
            this.rbtnDescend.Text = "降序";
            this.rbtnDescend.UseVisualStyleBackColor = true;
            this.rbtnDescend.Visible = false;
            this.rbtnDescend.CheckedChanged += new System.EventHandler(this.rbtnDescend_CheckedChanged);
            // 
            // rbtnNone
            // 
            this.rbtnNone.AutoSize = true;
            this.rbtnNone.Location = new System.Drawing.Point(12, 18);
            this.rbtnNone.Name = "rbtnNone";
            this.rbtnNone.Size = new System.Drawing.Size(35, 16);
            this.rbtnNone.TabIndex = 5;
            this.rbtnNone.TabStop = true;
            this.rbtnNone.Text = "无";
            this.rbtnNone.UseVisualStyleBackColor = true;
            this.rbtnNone.Visible = false;
            this.rbtnNone.CheckedChanged += new System.EventHandler(this.rbtnNone_CheckedChanged);
            // 
            // btnExpress
            // 
            this.btnExpress.Enabled = false;
            this.btnExpress.Location = new System.Drawing.Point(115, 158);
            this.btnExpress.Name = "btnExpress";
            this.btnExpress.Size = new System.Drawing.Size(75, 23);
            this.btnExpress.TabIndex = 3;
            this.btnExpress.Text = "表达式...";
            this.btnExpress.UseVisualStyleBackColor = true;
            this.btnExpress.Visible = false;
            this.btnExpress.Click += new System.EventHandler(this.btnExpress_Click);
            // 
            // rbtnAscend
            // 
            this.rbtnAscend.AutoSize = true;
            this.rbtnAscend.Location = new System.Drawing.Point(62, 18);
            this.rbtnAscend.Name = "rbtnAscend";
            this.rbtnAscend.Size = new System.Drawing.Size(47, 16);
            this.rbtnAscend.TabIndex = 4;
            this.rbtnAscend.TabStop = true;
            this.rbtnAscend.Text = "升序";
            this.rbtnAscend.UseVisualStyleBackColor = true;
            this.rbtnAscend.Visible = false;
            this.rbtnAscend.CheckedChanged += new System.EventHandler(this.rbtnAscend_CheckedChanged);
            // 
            // lblTree
            // 
            this.lblTree.AutoSize = true;
            this.lblTree.Location = new System.Drawing.Point(3, 169);
            this.lblTree.Name = "lblTree";
            this.lblTree.Size = new System.Drawing.Size(89, 12);
            this.lblTree.TabIndex = 2;
            this.lblTree.Text = "树型筛选条件：";
            this.lblTree.Visible = false;
            // 
            // cboContrainst
            // 
            this.cboContrainst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboContrainst.FormattingEnabled = true;
            this.cboContrainst.Location = new System.Drawing.Point(4, 52);
            this.cboContrainst.Name = "cboContrainst";
            this.cboContrainst.Size = new System.Drawing.Size(186, 20);
            this.cboContrainst.TabIndex = 1;
            this.cboContrainst.SelectedValueChanged += new System.EventHandler(this.cboContrainst_SelectedValueChanged);
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(2, 1);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(155, 12);
            this.lblSort.TabIndex = 0;
            this.lblSort.Text = "排序：-------------------";
            this.lblSort.Visible = false;
            // 
            // btnCancelModify
            // 
            this.btnCancelModify.Enabled = false;
            this.btnCancelModify.Location = new System.Drawing.Point(309, 21);
            this.btnCancelModify.Name = "btnCancelModify";
            this.btnCancelModify.Size = new System.Drawing.Size(75, 23);
            this.btnCancelModify.TabIndex = 5;
            this.btnCancelModify.Text = "撤销修改";
            this.btnCancelModify.UseVisualStyleBackColor = true;
            this.btnCancelModify.Click += new System.EventHandler(this.btnCancelModify_Click);
            // 
            // btnEditfield
            // 
            this.btnEditfield.Enabled = false;
            this.btnEditfield.Location = new System.Drawing.Point(228, 21);
            this.btnEditfield.Name = "btnEditfield";
            this.btnEditfield.Size = new System.Drawing.Size(75, 23);
            this.btnEditfield.TabIndex = 5;
            this.btnEditfield.Text = "修改字段";
            this.btnEditfield.UseVisualStyleBackColor = true;
            this.btnEditfield.Click += new System.EventHandler(this.btnEditfield_Click);
            // 
            // btnLocate
            // 
            this.btnLocate.Enabled = false;
            this.btnLocate.Location = new System.Drawing.Point(133, 21);
            this.btnLocate.Name = "btnLocate";
            this.btnLocate.Size = new System.Drawing.Size(58, 23);
            this.btnLocate.TabIndex = 4;
            this.btnLocate.Text = "定位";
            this.btnLocate.UseVisualStyleBackColor = true;
            this.btnLocate.Click += new System.EventHandler(this.btnLocate_Click);
            // 
            // btnDownField
            // 
            this.btnDownField.Enabled = false;
            this.btnDownField.Location = new System.Drawing.Point(69, 21);
            this.btnDownField.Name = "btnDownField";
            this.btnDownField.Size = new System.Drawing.Size(58, 23);
            this.btnDownField.TabIndex = 4;
            this.btnDownField.Text = "下移↓";
            this.btnDownField.UseVisualStyleBackColor = true;
            this.btnDownField.Click += new System.EventHandler(this.btnDownField_Click);
            // 
            // btnUpField
            // 
            this.btnUpField.Enabled = false;
            this.btnUpField.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUpField.Location = new System.Drawing.Point(6, 21);
            this.btnUpField.Name = "btnUpField";
            this.btnUpField.Size = new System.Drawing.Size(58, 23);
            this.btnUpField.TabIndex = 3;
            this.btnUpField.Text = "上移↑";
            this.btnUpField.UseVisualStyleBackColor = true;
            this.btnUpField.Click += new System.EventHandler(this.btnUpField_Click);
            // 
            // dgdField
            // 
            this.dgdField.AllowUserToAddRows = false;
            this.dgdField.AllowUserToDeleteRows = false;
            this.dgdField.AllowUserToResizeColumns = false;
            this.dgdField.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgdField.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgdField.ColumnHeadersHeight = 20;
            this.dgdField.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgdField.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column10,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column9,
            this.Column8});
            this.dgdField.Location = new System.Drawing.Point(6, 50);
            this.dgdField.Name = "dgdField";
            this.dgdField.RowHeadersWidth = 21;
            this.dgdField.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgdField.RowTemplate.Height = 23;
            this.dgdField.Size = new System.Drawing.Size(459, 197);
            this.dgdField.TabIndex = 2;
            this.dgdField.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgdField_CellValueChanged);
            this.dgdField.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgdField_Scroll);
            this.dgdField.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgdField_CellMouseClick);
            this.dgdField.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgdField_RowEnter);
            this.dgdField.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgdField_RowPostPaint);
            this.dgdField.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgdField_DataError);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "主键";
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.Width = 35;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "工作表";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 80;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "区域";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 80;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "字段名";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "数据类型";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "必填";
            this.Column5.Name = "Column5";
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column5.Width = 35;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "隐藏";
            this.Column6.Name = "Column6";
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column6.Visible = false;
            this.Column6.Width = 35;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "清空";
            this.Column7.Name = "Column7";
            this.Column7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column7.Visible = false;
            this.Column7.Width = 35;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "排序";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column9.Visible = false;
            this.Column9.Width = 35;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "填写规范";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 200;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(597, 27);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "返回(&X)";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(597, 65);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // frmDefItemManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 426);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.groupFields);
            this.Controls.Add(this.gbxDefined);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDefItemManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "管理数据表";
            this.gbxDefined.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdTable)).EndInit();
            this.groupFields.ResumeLayout(false);
            this.tctlAdd.ResumeLayout(false);
            this.tpField.ResumeLayout(false);
            this.tpField.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgdField)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbxDefined;
        private System.Windows.Forms.GroupBox groupFields;
        private System.Windows.Forms.Button btnDelfield;
        private System.Windows.Forms.Button btnEditfield;
        private System.Windows.Forms.Button btnDownField;
        private System.Windows.Forms.Button btnUpField;
        private System.Windows.Forms.DataGridView dgdField;
        private System.Windows.Forms.TabControl tctlAdd;
        private System.Windows.Forms.TabPage tpField;
        private System.Windows.Forms.DataGridView dgrdTable;
        private System.Windows.Forms.Button btnDeleteTable;
        private System.Windows.Forms.Button btnCreateTable;
        private System.Windows.Forms.Button btnEditTable;
        private System.Windows.Forms.Button btnUpTable;
        private System.Windows.Forms.Button btnDownTable;
        private System.Windows.Forms.Label lblSort;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.RadioButton rbtnAscend;
        private System.Windows.Forms.Label lblRule;
        private System.Windows.Forms.RadioButton rbtnDescend;
        private System.Windows.Forms.RadioButton rbtnNone;
        private System.Windows.Forms.Button btnExpress;
        private System.Windows.Forms.Label lblTree;
        private System.Windows.Forms.ComboBox cboContrainst;
        private System.Windows.Forms.TextBox txtTreeFilter;
        private System.Windows.Forms.ComboBox cmbFieldType;
        private System.Windows.Forms.Button btnCancelModify;
        private System.Windows.Forms.Button btnLocate;
        private System.Windows.Forms.ComboBox cmbExtendStyle;
        private System.Windows.Forms.DataGridViewTextBoxColumn 表名;
        private System.Windows.Forms.DataGridViewTextBoxColumn 所在工作表;
        private System.Windows.Forms.DataGridViewCheckBoxColumn 是否已创建;
        private System.Windows.Forms.DataGridViewTextBoxColumn 样式;
        private System.Windows.Forms.DataGridViewTextBoxColumn 向下扩展;
        private System.Windows.Forms.DataGridViewTextBoxColumn 向右扩展;
        private System.Windows.Forms.DataGridViewCheckBoxColumn 隐藏;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column6;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
    }
}
