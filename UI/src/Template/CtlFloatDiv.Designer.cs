namespace UI.Template
{
    partial class CtlFloatDiv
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStripFloatDiv = new System.Windows.Forms.ToolStrip();
            this.tsbAddAttach = new System.Windows.Forms.ToolStripButton();
            this.tsbEditAttach = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteAttach = new System.Windows.Forms.ToolStripButton();
            this.tsbDownload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.dgvAttachments = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colFilename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFilesize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.toolStripFloatDiv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttachments)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStripFloatDiv);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(296, 29);
            this.panel1.TabIndex = 0;
            // 
            // toolStripFloatDiv
            // 
            this.toolStripFloatDiv.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.toolStripFloatDiv.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddAttach,
            this.tsbEditAttach,
            this.tsbDeleteAttach,
            this.tsbDownload,
            this.toolStripSeparator1,
            this.tsLabel,
            this.toolStripSeparator2,
            this.tsbExit});
            this.toolStripFloatDiv.Location = new System.Drawing.Point(0, 0);
            this.toolStripFloatDiv.Name = "toolStripFloatDiv";
            this.toolStripFloatDiv.Size = new System.Drawing.Size(296, 25);
            this.toolStripFloatDiv.TabIndex = 0;
            this.toolStripFloatDiv.Text = "toolStrip1";
            // 
            // tsbAddAttach
            // 
            this.tsbAddAttach.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddAttach.Image = global::UI.Properties.Resources.AddAttach;
            this.tsbAddAttach.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddAttach.Name = "tsbAddAttach";
            this.tsbAddAttach.Size = new System.Drawing.Size(23, 22);
            this.tsbAddAttach.Text = "添加新附件";
            this.tsbAddAttach.Click += new System.EventHandler(this.tsbAddAttach_Click);
            // 
            // tsbEditAttach
            // 
            this.tsbEditAttach.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEditAttach.Image = global::UI.Properties.Resources.EditAttach;
            this.tsbEditAttach.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditAttach.Name = "tsbEditAttach";
            this.tsbEditAttach.Size = new System.Drawing.Size(23, 22);
            this.tsbEditAttach.Text = "编辑选择的附件";
            this.tsbEditAttach.Click += new System.EventHandler(this.tsbEditAttach_Click);
            // 
            // tsbDeleteAttach
            // 
            this.tsbDeleteAttach.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteAttach.Image = global::UI.Properties.Resources.DeleteAttach;
            this.tsbDeleteAttach.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteAttach.Name = "tsbDeleteAttach";
            this.tsbDeleteAttach.Size = new System.Drawing.Size(23, 22);
            this.tsbDeleteAttach.Text = "删除选择的附件";
            this.tsbDeleteAttach.Click += new System.EventHandler(this.tsbDeleteAttach_Click);
            // 
            // tsbDownload
            // 
            this.tsbDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDownload.Image = global::UI.Properties.Resources.DownAttach;
            this.tsbDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDownload.Name = "tsbDownload";
            this.tsbDownload.Size = new System.Drawing.Size(23, 22);
            this.tsbDownload.Text = "下载选择的附件";
            this.tsbDownload.Click += new System.EventHandler(this.tsbDownload_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsLabel
            // 
            this.tsLabel.Name = "tsLabel";
            this.tsLabel.Size = new System.Drawing.Size(107, 22);
            this.tsLabel.Text = "共有 0 个附件";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbExit
            // 
            this.tsbExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExit.Image = global::UI.Properties.Resources.Close;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(23, 22);
            this.tsbExit.Text = "关闭此浮动层";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // dgvAttachments
            // 
            this.dgvAttachments.AllowUserToAddRows = false;
            this.dgvAttachments.AllowUserToDeleteRows = false;
            this.dgvAttachments.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAttachments.BackgroundColor = System.Drawing.Color.White;
            this.dgvAttachments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAttachments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIcon,
            this.colFilename,
            this.colFilesize});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAttachments.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAttachments.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvAttachments.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvAttachments.Location = new System.Drawing.Point(0, 29);
            this.dgvAttachments.Name = "dgvAttachments";
            this.dgvAttachments.ReadOnly = true;
            this.dgvAttachments.RowHeadersVisible = false;
            this.dgvAttachments.RowHeadersWidth = 25;
            this.dgvAttachments.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvAttachments.RowTemplate.Height = 32;
            this.dgvAttachments.RowTemplate.ReadOnly = true;
            this.dgvAttachments.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAttachments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvAttachments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAttachments.Size = new System.Drawing.Size(296, 174);
            this.dgvAttachments.TabIndex = 1;
            this.dgvAttachments.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAttachments_CellDoubleClick);
            // 
            // colIcon
            // 
            this.colIcon.FillWeight = 50.25381F;
            this.colIcon.HeaderText = "类型";
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            // 
            // colFilename
            // 
            this.colFilename.FillWeight = 124.8731F;
            this.colFilename.HeaderText = "文件名称";
            this.colFilename.Name = "colFilename";
            this.colFilename.ReadOnly = true;
            // 
            // colFilesize
            // 
            this.colFilesize.FillWeight = 124.8731F;
            this.colFilesize.HeaderText = "文件大小";
            this.colFilesize.Name = "colFilesize";
            this.colFilesize.ReadOnly = true;
            // 
            // CtlFloatDiv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.dgvAttachments);
            this.Controls.Add(this.panel1);
            this.Name = "CtlFloatDiv";
            this.Size = new System.Drawing.Size(296, 203);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStripFloatDiv.ResumeLayout(false);
            this.toolStripFloatDiv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttachments)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.Controls.DataGridViewX dgvAttachments;
        private System.Windows.Forms.ToolStrip toolStripFloatDiv;
        private System.Windows.Forms.ToolStripButton tsbAddAttach;
        private System.Windows.Forms.ToolStripButton tsbEditAttach;
        private System.Windows.Forms.ToolStripButton tsbDeleteAttach;
        private System.Windows.Forms.ToolStripButton tsbDownload;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tsLabel;
        private System.Windows.Forms.DataGridViewImageColumn colIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFilename;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFilesize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
