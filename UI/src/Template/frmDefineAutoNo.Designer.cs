namespace UI.Template
{
    partial class frmDefineAutoNo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDefineAutoNo));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chk_reset = new System.Windows.Forms.CheckBox();
            this.chk_save = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmb_use = new System.Windows.Forms.ComboBox();
            this.txt_example = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_start = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_size = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtn_yyyymm = new System.Windows.Forms.RadioButton();
            this.rbtn_yymm = new System.Windows.Forms.RadioButton();
            this.rbtn_yy = new System.Windows.Forms.RadioButton();
            this.rbtn_yyyy = new System.Windows.Forms.RadioButton();
            this.rbtn_yyyymmdd = new System.Windows.Forms.RadioButton();
            this.rbtn_yymmdd = new System.Windows.Forms.RadioButton();
            this.rbtn_none = new System.Windows.Forms.RadioButton();
            this.txt_prefix = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_number = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgrd_reuse = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_help = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrd_reuse)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(3, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(390, 370);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chk_reset);
            this.tabPage2.Controls.Add(this.chk_save);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.txt_example);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.txt_start);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.txt_size);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.txt_prefix);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.txt_number);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(382, 345);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "基本信息";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // chk_reset
            // 
            this.chk_reset.AutoSize = true;
            this.chk_reset.Location = new System.Drawing.Point(109, 246);
            this.chk_reset.Name = "chk_reset";
            this.chk_reset.Size = new System.Drawing.Size(96, 16);
            this.chk_reset.TabIndex = 13;
            this.chk_reset.Text = "重设起始编号";
            this.chk_reset.UseVisualStyleBackColor = true;
            // 
            // chk_save
            // 
            this.chk_save.AutoSize = true;
            this.chk_save.Location = new System.Drawing.Point(109, 224);
            this.chk_save.Name = "chk_save";
            this.chk_save.Size = new System.Drawing.Size(168, 16);
            this.chk_save.TabIndex = 12;
            this.chk_save.Text = "新编号在保存报表时才产生";
            this.chk_save.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmb_use);
            this.groupBox2.Location = new System.Drawing.Point(15, 268);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(348, 57);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "高级设置";
            // 
            // cmb_use
            // 
            this.cmb_use.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_use.FormattingEnabled = true;
            this.cmb_use.Items.AddRange(new object[] {
            "不可重用",
            "当天可重用",
            "当月可重用",
            "任意可重用"});
            this.cmb_use.Location = new System.Drawing.Point(96, 23);
            this.cmb_use.Name = "cmb_use";
            this.cmb_use.Size = new System.Drawing.Size(183, 20);
            this.cmb_use.TabIndex = 0;
            // 
            // txt_example
            // 
            this.txt_example.Location = new System.Drawing.Point(108, 197);
            this.txt_example.Name = "txt_example";
            this.txt_example.Size = new System.Drawing.Size(255, 21);
            this.txt_example.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 197);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "样例：";
            // 
            // txt_start
            // 
            this.txt_start.Location = new System.Drawing.Point(279, 168);
            this.txt_start.Name = "txt_start";
            this.txt_start.Size = new System.Drawing.Size(86, 21);
            this.txt_start.TabIndex = 8;
            this.txt_start.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_start_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(204, 171);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "起始序号：";
            // 
            // txt_size
            // 
            this.txt_size.Location = new System.Drawing.Point(108, 171);
            this.txt_size.Name = "txt_size";
            this.txt_size.Size = new System.Drawing.Size(84, 21);
            this.txt_size.TabIndex = 6;
            this.txt_size.TextChanged += new System.EventHandler(this.txt_size_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 171);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "顺序号位数：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtn_yyyymm);
            this.groupBox1.Controls.Add(this.rbtn_yymm);
            this.groupBox1.Controls.Add(this.rbtn_yy);
            this.groupBox1.Controls.Add(this.rbtn_yyyy);
            this.groupBox1.Controls.Add(this.rbtn_yyyymmdd);
            this.groupBox1.Controls.Add(this.rbtn_yymmdd);
            this.groupBox1.Controls.Add(this.rbtn_none);
            this.groupBox1.Location = new System.Drawing.Point(16, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(349, 106);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "日期部分格式";
            // 
            // rbtn_yyyymm
            // 
            this.rbtn_yyyymm.AutoSize = true;
            this.rbtn_yyyymm.Location = new System.Drawing.Point(182, 39);
            this.rbtn_yyyymm.Name = "rbtn_yyyymm";
            this.rbtn_yyyymm.Size = new System.Drawing.Size(59, 16);
            this.rbtn_yyyymm.TabIndex = 6;
            this.rbtn_yyyymm.TabStop = true;
            this.rbtn_yyyymm.Text = "YYYYMM";
            this.rbtn_yyyymm.UseVisualStyleBackColor = true;
            this.rbtn_yyyymm.Click += new System.EventHandler(this.rbtn_yyyymm_Click);
            // 
            // rbtn_yymm
            // 
            this.rbtn_yymm.AutoSize = true;
            this.rbtn_yymm.Location = new System.Drawing.Point(93, 39);
            this.rbtn_yymm.Name = "rbtn_yymm";
            this.rbtn_yymm.Size = new System.Drawing.Size(47, 16);
            this.rbtn_yymm.TabIndex = 5;
            this.rbtn_yymm.TabStop = true;
            this.rbtn_yymm.Text = "YYMM";
            this.rbtn_yymm.UseVisualStyleBackColor = true;
            this.rbtn_yymm.Click += new System.EventHandler(this.rbtn_yymm_Click);
            // 
            // rbtn_yy
            // 
            this.rbtn_yy.AutoSize = true;
            this.rbtn_yy.Location = new System.Drawing.Point(93, 83);
            this.rbtn_yy.Name = "rbtn_yy";
            this.rbtn_yy.Size = new System.Drawing.Size(35, 16);
            this.rbtn_yy.TabIndex = 4;
            this.rbtn_yy.TabStop = true;
            this.rbtn_yy.Text = "YY";
            this.rbtn_yy.UseVisualStyleBackColor = true;
            this.rbtn_yy.Click += new System.EventHandler(this.rbtn_yy_Click);
            // 
            // rbtn_yyyy
            // 
            this.rbtn_yyyy.AutoSize = true;
            this.rbtn_yyyy.Location = new System.Drawing.Point(182, 83);
            this.rbtn_yyyy.Name = "rbtn_yyyy";
            this.rbtn_yyyy.Size = new System.Drawing.Size(47, 16);
            this.rbtn_yyyy.TabIndex = 3;
            this.rbtn_yyyy.TabStop = true;
            this.rbtn_yyyy.Text = "YYYY";
            this.rbtn_yyyy.UseVisualStyleBackColor = true;
            this.rbtn_yyyy.Click += new System.EventHandler(this.rbtn_yyyy_Click);
            // 
            // rbtn_yyyymmdd
            // 
            this.rbtn_yyyymmdd.AutoSize = true;
            this.rbtn_yyyymmdd.Location = new System.Drawing.Point(182, 61);
            this.rbtn_yyyymmdd.Name = "rbtn_yyyymmdd";
            this.rbtn_yyyymmdd.Size = new System.Drawing.Size(71, 16);
            this.rbtn_yyyymmdd.TabIndex = 2;
            this.rbtn_yyyymmdd.TabStop = true;
            this.rbtn_yyyymmdd.Text = "YYYYMMDD";
            this.rbtn_yyyymmdd.UseVisualStyleBackColor = true;
            this.rbtn_yyyymmdd.Click += new System.EventHandler(this.rbtn_yyyymmdd_Click);
            // 
            // rbtn_yymmdd
            // 
            this.rbtn_yymmdd.AutoSize = true;
            this.rbtn_yymmdd.Location = new System.Drawing.Point(93, 61);
            this.rbtn_yymmdd.Name = "rbtn_yymmdd";
            this.rbtn_yymmdd.Size = new System.Drawing.Size(59, 16);
            this.rbtn_yymmdd.TabIndex = 1;
            this.rbtn_yymmdd.TabStop = true;
            this.rbtn_yymmdd.Text = "YYMMDD";
            this.rbtn_yymmdd.UseVisualStyleBackColor = true;
            this.rbtn_yymmdd.Click += new System.EventHandler(this.rbtn_yymmdd_Click);
            // 
            // rbtn_none
            // 
            this.rbtn_none.AutoSize = true;
            this.rbtn_none.Location = new System.Drawing.Point(93, 17);
            this.rbtn_none.Name = "rbtn_none";
            this.rbtn_none.Size = new System.Drawing.Size(83, 16);
            this.rbtn_none.TabIndex = 0;
            this.rbtn_none.TabStop = true;
            this.rbtn_none.Text = "无日期部分";
            this.rbtn_none.UseVisualStyleBackColor = true;
            this.rbtn_none.Click += new System.EventHandler(this.rbtn_none_Click);
            // 
            // txt_prefix
            // 
            this.txt_prefix.Location = new System.Drawing.Point(109, 28);
            this.txt_prefix.Name = "txt_prefix";
            this.txt_prefix.Size = new System.Drawing.Size(256, 21);
            this.txt_prefix.TabIndex = 3;
            this.txt_prefix.TextChanged += new System.EventHandler(this.txt_prefix_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "字头：";
            // 
            // txt_number
            // 
            this.txt_number.Location = new System.Drawing.Point(109, 3);
            this.txt_number.Name = "txt_number";
            this.txt_number.Size = new System.Drawing.Size(256, 21);
            this.txt_number.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "流水号名：";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgrd_reuse);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(382, 345);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "可重用的废号";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgrd_reuse
            // 
            this.dgrd_reuse.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrd_reuse.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dgrd_reuse.Enabled = false;
            this.dgrd_reuse.Location = new System.Drawing.Point(3, 3);
            this.dgrd_reuse.Name = "dgrd_reuse";
            this.dgrd_reuse.RowTemplate.Height = 23;
            this.dgrd_reuse.Size = new System.Drawing.Size(376, 346);
            this.dgrd_reuse.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "作废编号";
            this.Column1.Name = "Column1";
            this.Column1.Width = 150;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "产生时间";
            this.Column2.Name = "Column2";
            this.Column2.Width = 150;
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(142, 381);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 25);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Text = "确定(&O)";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(226, 381);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.Text = "取消(&C)";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_help
            // 
            this.btn_help.Location = new System.Drawing.Point(310, 381);
            this.btn_help.Name = "btn_help";
            this.btn_help.Size = new System.Drawing.Size(75, 25);
            this.btn_help.TabIndex = 3;
            this.btn_help.Text = "帮助(&H)";
            this.btn_help.UseVisualStyleBackColor = true;
            this.btn_help.Click += new System.EventHandler(this.btn_help_Click);
            // 
            // frmDefineAutoNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 416);
            this.Controls.Add(this.btn_help);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDefineAutoNo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "定义自动编号";
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrd_reuse)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox txt_prefix;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_number;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtn_none;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_size;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbtn_yyyymm;
        private System.Windows.Forms.RadioButton rbtn_yymm;
        private System.Windows.Forms.RadioButton rbtn_yy;
        private System.Windows.Forms.RadioButton rbtn_yyyy;
        private System.Windows.Forms.RadioButton rbtn_yyyymmdd;
        private System.Windows.Forms.RadioButton rbtn_yymmdd;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmb_use;
        private System.Windows.Forms.TextBox txt_example;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_start;
        private System.Windows.Forms.CheckBox chk_reset;
        private System.Windows.Forms.CheckBox chk_save;
        private System.Windows.Forms.DataGridView dgrd_reuse;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_help;
    }
}
