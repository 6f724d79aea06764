using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UI.Template
{
    partial class frmCalculatorDefineRetriveFillType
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalculatorDefineRetriveFillType));
            this.lblFill = new System.Windows.Forms.Label();
            this.lblFillType = new System.Windows.Forms.Label();
            this.cboFillTable = new System.Windows.Forms.ComboBox();
            this.dgrdFillExpression = new System.Windows.Forms.DataGridView();
            this.提取数据=new DataGridViewTextBoxColumn();
            this.操作 = new DataGridViewTextBoxColumn();
            this.目的字段 = new DataGridViewTextBoxColumn();
            this.排序 = new DataGridViewTextBoxColumn();
            this.btnExpression = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.cmbDynamic = new System.Windows.Forms.ComboBox();
            this.btnEmpty = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdFillExpression)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFill
            // 
            this.lblFill.AutoSize = true;
            this.lblFill.Location = new System.Drawing.Point(3, 9);
            this.lblFill.Name = "lblFill";
            this.lblFill.Size = new System.Drawing.Size(77, 12);
            this.lblFill.TabIndex = 0;
            this.lblFill.Text = "填充数据表：";
            // 
            // lblFillType
            // 
            this.lblFillType.AutoSize = true;
            this.lblFillType.Location = new System.Drawing.Point(6, 51);
            this.lblFillType.Name = "lblFillType";
            this.lblFillType.Size = new System.Drawing.Size(65, 12);
            this.lblFillType.TabIndex = 1;
            this.lblFillType.Text = "填充方式：";
            // 
            // cboFillTable
            // 
            this.cboFillTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFillTable.FormattingEnabled = true;
            this.cboFillTable.Location = new System.Drawing.Point(6, 24);
            this.cboFillTable.Name = "cboFillTable";
            this.cboFillTable.Size = new System.Drawing.Size(462, 20);
            this.cboFillTable.TabIndex = 2;
            this.cboFillTable.SelectedValueChanged += cboFill_SelectedValueChanged;
            // 
            // dgrdFillExpression
            // 
            this.dgrdFillExpression.AllowUserToAddRows = false;
            this.dgrdFillExpression.AllowUserToDeleteRows = false;
            this.dgrdFillExpression.AllowUserToResizeColumns=false;
            this.dgrdFillExpression.AllowUserToResizeRows=false;
            this.dgrdFillExpression.ColumnHeadersHeightSizeMode=System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdFillExpression.Columns.AddRange(new DataGridViewColumn[]{提取数据,操作,目的字段,排序});
            this.dgrdFillExpression.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgrdFillExpression.Location = new System.Drawing.Point(6, 66);
            this.dgrdFillExpression.Name = "dgrdFillExpression";
            this.dgrdFillExpression.RowHeadersVisible = false;
            this.dgrdFillExpression.RowHeadersWidth = 20;
            this.dgrdFillExpression.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgrdFillExpression.RowTemplate.Height = 23;
            this.dgrdFillExpression.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgrdFillExpression.Size = new System.Drawing.Size(462, 340);
            this.dgrdFillExpression.TabIndex = 3;
            this.dgrdFillExpression.Scroll += dgrdFillExpression_Scroll;
            this.dgrdFillExpression.RowEnter += dgrdFillExpression_RowEnter;
            this.dgrdFillExpression.CellDoubleClick += dgrdFillType_CellDoubleClick;
            this.dgrdFillExpression.CellClick += dgrdFillType_CellClick;
            // 
            // 提取数据
            //
            this.提取数据.HeaderText = "提取数据...";
            this.提取数据.Name = "提取数据";
            this.提取数据.ReadOnly=true;
            this.提取数据.SortMode=DataGridViewColumnSortMode.NotSortable;
            this.提取数据.Width = 185;
            //
            //操作
            //
            this.操作.HeaderText="操作";
            this.操作.Name="操作";
            this.操作.ReadOnly = true;
            this.操作.Resizable = DataGridViewTriState.False;
            this.操作.SortMode=DataGridViewColumnSortMode.NotSortable;
            this.操作.Width = 80;
            // 
            // 目的字段
            // 
            this.目的字段.HeaderText="目的字段";
            this.目的字段.Name="目的字段";
            this.目的字段.ReadOnly = true;
            this.目的字段.Resizable = DataGridViewTriState.False;
            this.目的字段.SortMode=DataGridViewColumnSortMode.NotSortable;
            this.目的字段.Width = 120;
            // 
            // 排序
            // 
            this.排序.HeaderText="排序";
            this.排序.Name="排序";
            this.排序.ReadOnly = true;
            this.排序.Resizable = DataGridViewTriState.False;
            this.排序.SortMode=DataGridViewColumnSortMode.NotSortable;
            this.排序.Width = 70;
            // 
            // btnExpression
            // 
            this.btnExpression.Enabled = false;
            this.btnExpression.Location = new System.Drawing.Point(474, 67);
            this.btnExpression.Name = "btnExpression";
            this.btnExpression.Size = new System.Drawing.Size(92, 23);
            this.btnExpression.TabIndex = 4;
            this.btnExpression.Text = "表达式...";
            this.btnExpression.UseVisualStyleBackColor = true;
            this.btnExpression.Click += new System.EventHandler(this.btnExpression_Click);
            // 
            // btnUp
            // 
            this.btnUp.Enabled = false;
            this.btnUp.Location = new System.Drawing.Point(474, 122);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(92, 23);
            this.btnUp.TabIndex = 5;
            this.btnUp.Text = "上移";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(474, 149);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(92, 23);
            this.btnNext.TabIndex = 6;
            this.btnNext.Text = "下移";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(474, 327);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(92, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "确定(&O)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(474, 356);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消(&A)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(474, 385);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(92, 23);
            this.btnHelp.TabIndex = 9;
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // cmbDynamic
            // 
            this.cmbDynamic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDynamic.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cmbDynamic.FormattingEnabled = true;
            this.cmbDynamic.Location = new System.Drawing.Point(11, 87);
            this.cmbDynamic.Name = "cmbDynamic";
            this.cmbDynamic.Size = new System.Drawing.Size(119, 22);
            this.cmbDynamic.TabIndex = 10;
            this.cmbDynamic.Visible = false;
            this.cmbDynamic.Leave += cmbDynamic_Leave;
            // 
            // btnEmpty
            // 
            this.btnEmpty.Enabled = false;
            this.btnEmpty.Location = new System.Drawing.Point(474, 95);
            this.btnEmpty.Name = "btnEmpty";
            this.btnEmpty.Size = new System.Drawing.Size(92, 23);
            this.btnEmpty.TabIndex = 5;
            this.btnEmpty.Text = "清空";
            this.btnEmpty.UseVisualStyleBackColor = true;
            this.btnEmpty.Click += new System.EventHandler(this.btnEmpty_Click);
            // 
            // frmCalculatorDefineRetriveFillType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 415);
            this.Controls.Add(this.cmbDynamic);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnEmpty);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnExpression);
            this.Controls.Add(this.dgrdFillExpression);
            this.Controls.Add(this.cboFillTable);
            this.Controls.Add(this.lblFillType);
            this.Controls.Add(this.lblFill);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalculatorDefineRetriveFillType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "定义填充方式";
            ((System.ComponentModel.ISupportInitialize)(this.dgrdFillExpression)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblFill;
        private Label lblFillType;
        private ComboBox cboFillTable;
        private DataGridView dgrdFillExpression;
        private Button btnExpression;
        private Button btnUp;
        private Button btnNext;
        private Button btnOk;
        private Button btnCancel;
        private Button btnHelp;
        private ComboBox cmbDynamic;
        private DataGridViewTextBoxColumn 提取数据;
        private DataGridViewTextBoxColumn 操作;
        private DataGridViewTextBoxColumn 目的字段;
        private DataGridViewTextBoxColumn 排序;
        private Button btnEmpty;
    }
}
