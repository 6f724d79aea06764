namespace UI.Template
{
    partial class frmOutDateBase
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOutDateBase));
            this.labelDSType = new System.Windows.Forms.Label();
            this.labelDSName = new System.Windows.Forms.Label();
            this.labeServer = new System.Windows.Forms.Label();
            this.labelDataBaseName = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_testLink = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.rbtnAssignAccount = new System.Windows.Forms.RadioButton();
            this.rbtnNoAccount = new System.Windows.Forms.RadioButton();
            this.rtxDataBaseName = new System.Windows.Forms.RichTextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancle = new System.Windows.Forms.Button();
            this.btn_help = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.labelFile = new System.Windows.Forms.Label();
            this.txtDBName = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDSType
            // 
            this.labelDSType.AutoSize = true;
            this.labelDSType.Location = new System.Drawing.Point(23, 18);
            this.labelDSType.Name = "labelDSType";
            this.labelDSType.Size = new System.Drawing.Size(71, 12);
            this.labelDSType.TabIndex = 0;
            this.labelDSType.Text = "数据源类型:";
            // 
            // labelDSName
            // 
            this.labelDSName.AutoSize = true;
            this.labelDSName.Location = new System.Drawing.Point(23, 50);
            this.labelDSName.Name = "labelDSName";
            this.labelDSName.Size = new System.Drawing.Size(71, 12);
            this.labelDSName.TabIndex = 1;
            this.labelDSName.Text = "数据源名称:";
            // 
            // labeServer
            // 
            this.labeServer.AutoSize = true;
            this.labeServer.Location = new System.Drawing.Point(23, 80);
            this.labeServer.Name = "labeServer";
            this.labeServer.Size = new System.Drawing.Size(47, 12);
            this.labeServer.TabIndex = 2;
            this.labeServer.Text = "服务器:";
            // 
            // labelDataBaseName
            // 
            this.labelDataBaseName.AutoSize = true;
            this.labelDataBaseName.Location = new System.Drawing.Point(24, 111);
            this.labelDataBaseName.Name = "labelDataBaseName";
            this.labelDataBaseName.Size = new System.Drawing.Size(71, 12);
            this.labelDataBaseName.TabIndex = 3;
            this.labelDataBaseName.Text = "数据库名称:";
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(247, 80);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(35, 12);
            this.labelPort.TabIndex = 4;
            this.labelPort.Text = "端口:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(126, 41);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(232, 21);
            this.txtName.TabIndex = 2;
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(126, 77);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(105, 21);
            this.txtServer.TabIndex = 3;
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
            "SQL Server",
            "Access",
            "Sybase",
            "Oracle"});
            this.cboType.Location = new System.Drawing.Point(126, 10);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(232, 20);
            this.cboType.TabIndex = 1;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_testLink);
            this.groupBox1.Controls.Add(this.txtPassword);
            this.groupBox1.Controls.Add(this.txtAccount);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.rbtnAssignAccount);
            this.groupBox1.Controls.Add(this.rbtnNoAccount);
            this.groupBox1.Location = new System.Drawing.Point(26, 253);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(332, 120);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "登录帐户";
            // 
            // btn_testLink
            // 
            this.btn_testLink.Location = new System.Drawing.Point(248, 74);
            this.btn_testLink.Name = "btn_testLink";
            this.btn_testLink.Size = new System.Drawing.Size(76, 23);
            this.btn_testLink.TabIndex = 10;
            this.btn_testLink.Text = "测试链接";
            this.btn_testLink.UseVisualStyleBackColor = true;
            this.btn_testLink.Click += new System.EventHandler(this.btn_testLink_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(102, 85);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(119, 21);
            this.txtPassword.TabIndex = 9;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new System.Drawing.Point(102, 58);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new System.Drawing.Size(119, 21);
            this.txtAccount.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(37, 85);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 14;
            this.label7.Text = "登录密码:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(37, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "登录帐户:";
            // 
            // rbtnAssignAccount
            // 
            this.rbtnAssignAccount.AutoSize = true;
            this.rbtnAssignAccount.Location = new System.Drawing.Point(6, 42);
            this.rbtnAssignAccount.Name = "rbtnAssignAccount";
            this.rbtnAssignAccount.Size = new System.Drawing.Size(95, 16);
            this.rbtnAssignAccount.TabIndex = 7;
            this.rbtnAssignAccount.TabStop = true;
            this.rbtnAssignAccount.Text = "指定登录帐户";
            this.rbtnAssignAccount.UseVisualStyleBackColor = true;
            this.rbtnAssignAccount.CheckedChanged += new System.EventHandler(this.rbtnAssignAccount_CheckedChanged);
            // 
            // rbtnNoAccount
            // 
            this.rbtnNoAccount.AutoSize = true;
            this.rbtnNoAccount.Location = new System.Drawing.Point(6, 20);
            this.rbtnNoAccount.Name = "rbtnNoAccount";
            this.rbtnNoAccount.Size = new System.Drawing.Size(83, 16);
            this.rbtnNoAccount.TabIndex = 6;
            this.rbtnNoAccount.TabStop = true;
            this.rbtnNoAccount.Text = "无登录帐户";
            this.rbtnNoAccount.UseVisualStyleBackColor = true;
            this.rbtnNoAccount.CheckedChanged += new System.EventHandler(this.rbtnNoAccount_CheckedChanged);
            // 
            // rtxDataBaseName
            // 
            this.rtxDataBaseName.Location = new System.Drawing.Point(25, 157);
            this.rtxDataBaseName.Name = "rtxDataBaseName";
            this.rtxDataBaseName.ReadOnly = true;
            this.rtxDataBaseName.Size = new System.Drawing.Size(331, 90);
            this.rtxDataBaseName.TabIndex = 11;
            this.rtxDataBaseName.Text = "";
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(122, 379);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 11;
            this.btn_OK.Text = "确定(&O)";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancle
            // 
            this.btn_Cancle.Location = new System.Drawing.Point(203, 379);
            this.btn_Cancle.Name = "btn_Cancle";
            this.btn_Cancle.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancle.TabIndex = 12;
            this.btn_Cancle.Text = "取消(&C)";
            this.btn_Cancle.UseVisualStyleBackColor = true;
            this.btn_Cancle.Click += new System.EventHandler(this.btn_Cancle_Click);
            // 
            // btn_help
            // 
            this.btn_help.Location = new System.Drawing.Point(284, 379);
            this.btn_help.Name = "btn_help";
            this.btn_help.Size = new System.Drawing.Size(75, 23);
            this.btn_help.TabIndex = 13;
            this.btn_help.Text = "帮助(&H)";
            this.btn_help.UseVisualStyleBackColor = true;
            this.btn_help.Click += new System.EventHandler(this.btn_help_Click);
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(126, 77);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(198, 21);
            this.txtFile.TabIndex = 3;
            this.txtFile.Visible = false;
            this.txtFile.TextChanged += new System.EventHandler(this.txtFile_TextChanged);
            // 
            // labelFile
            // 
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new System.Drawing.Point(23, 80);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(59, 12);
            this.labelFile.TabIndex = 17;
            this.labelFile.Text = "数据文件:";
            this.labelFile.Visible = false;
            // 
            // txtDBName
            // 
            this.txtDBName.Location = new System.Drawing.Point(126, 108);
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.Size = new System.Drawing.Size(234, 21);
            this.txtDBName.TabIndex = 5;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "mdb";
            this.openFileDialog.Filter = "Access Files(*.mdb)|*.mdb";
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Location = new System.Drawing.Point(328, 77);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(30, 21);
            this.btnOpenFile.TabIndex = 19;
            this.btnOpenFile.Text = "...";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(295, 77);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(65, 21);
            this.txtPort.TabIndex = 4;
            this.txtPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPort_KeyPress);
            // 
            // frmOutDateBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 414);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.txtDBName);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btn_help);
            this.Controls.Add(this.btn_Cancle);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.rtxDataBaseName);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.labelDataBaseName);
            this.Controls.Add(this.labeServer);
            this.Controls.Add(this.labelDSName);
            this.Controls.Add(this.labelDSType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOutDateBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "注册外部数据源";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelDSType;
        private System.Windows.Forms.Label labelDSName;
        private System.Windows.Forms.Label labeServer;
        private System.Windows.Forms.Label labelDataBaseName;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtnAssignAccount;
        private System.Windows.Forms.RadioButton rbtnNoAccount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RichTextBox rtxDataBaseName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtAccount;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancle;
        private System.Windows.Forms.Button btn_help;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.TextBox txtDBName;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Button btn_testLink;
    }
}
