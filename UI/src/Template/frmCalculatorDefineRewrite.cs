/*
 * Provides a modal dialog that creates or edits a rewrite-type ExcelDataCalculator: it takes a
 * destination table, a source expression for each field, an optional Bool filter and an
 * open-or-save trigger. Callers enter through EditCalculator or CreateCalculator, which fill the
 * trigger combo and then block in ShowDialog. The grid is the working state: column 0 holds the
 * field name, column 1 holds the expression or the placeholder text "双击构造表达式...", and each row's
 * Tag holds its ExcelDefItemDBinfo. Saving turns every row whose column 1 is not the placeholder
 * into an Assign expression, then stores the filter, the trigger and a generated description on
 * the calculator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BO.Template;

namespace UI.Template
{
    /// <summary>
    /// 单元格填充器定义
    /// </summary>
    public class frmCalculatorDefineRewrite : Form
    {
        private GroupBox gbxRewrite;
        private Label lblUse;
        private Label lblRewrite;
        private Label lblName;
        private Button btnSelectTable;
        private ComboBox cboUse;
        private TextBox txtSelectTableName;
        private TextBox txtName;
        private Button btnSave;
        private Button btnSaveAs;
        private Button btnCancel;
        private Label lblSelect;
        private Label lblData;
        private DataGridView dgrdRewrite;
        private Button btnFilter;
        private Button btnExpression;
        private Button btnHelp;
        private TextBox txtFilter;
        /// <summary>
        /// Grid column 0 shows the destination field name; its header text is also this field's
        /// name.
        /// </summary>
        private DataGridViewTextBoxColumn 回写字段;
        /// <summary>
        /// Grid column 1 shows the source expression, or the placeholder text while no expression
        /// has been built.
        /// </summary>
        private DataGridViewTextBoxColumn 提取数据;
        private Button btnEmpty;

        private IContainer components = null;

        /// <summary>
        /// 当前模板
        /// </summary>
        private ExcelTemplate m_oCurrentTemplate;

        /// <summary>
        /// 当前公式
        /// </summary>
        private ExcelDataCalculator m_oCurrentCalculator;

        /// <summary>
        /// 筛选条件表达式
        /// </summary>
        private string m_strFilterExpression;

        /// <summary>
        /// 数据表
        /// </summary>
        private TemplateDataTable m_oDestTable;

        /// <summary>
        /// 公式表达式 
        /// </summary>
        private IList<ExcelDataCalculatorFillerExpression> m_alCalculateExpressionList;

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmCalculatorDefineRewrite()
        {
            // Must run before EditCalculator or CreateCalculator, because both of those write into
            // the controls it creates.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid uses EditProgrammatically and blocks user row add and delete,
        /// so rows and cells change only through FillDataGridWithDataTable,
        /// ShowEditExpressionDialog and btnEmpty_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCalculatorDefineRewrite));
            this.gbxRewrite = new GroupBox();
            this.btnSelectTable = new Button();
            this.cboUse = new ComboBox();
            this.txtSelectTableName = new TextBox();
            this.txtName = new TextBox();
            this.lblUse = new Label();
            this.lblRewrite = new Label();
            this.lblName = new Label();
            this.btnSave = new Button();
            this.btnSaveAs = new Button();
            this.btnCancel = new Button();
            this.lblSelect = new Label();
            this.lblData = new Label();
            this.dgrdRewrite = new DataGridView();
            this.回写字段 = new DataGridViewTextBoxColumn();
            this.提取数据 = new DataGridViewTextBoxColumn();
            this.btnFilter = new Button();
            this.btnExpression = new Button();
            this.btnHelp = new Button();
            this.txtFilter = new TextBox();
            this.btnEmpty = new Button();
            this.gbxRewrite.SuspendLayout();
            ((ISupportInitialize)(this.dgrdRewrite)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxRewrite
            // 
            this.gbxRewrite.Controls.Add(this.btnSelectTable);
            this.gbxRewrite.Controls.Add(this.cboUse);
            this.gbxRewrite.Controls.Add(this.txtSelectTableName);
            this.gbxRewrite.Controls.Add(this.txtName);
            this.gbxRewrite.Controls.Add(this.lblUse);
            this.gbxRewrite.Controls.Add(this.lblRewrite);
            this.gbxRewrite.Controls.Add(this.lblName);
            this.gbxRewrite.Location = new Point(6, 7);
            this.gbxRewrite.Name = "gbxRewrite";
            this.gbxRewrite.Size = new Size(416, 110);
            this.gbxRewrite.TabIndex = 0;
            this.gbxRewrite.TabStop = false;
            this.gbxRewrite.Text = "基本信息";
            // 
            // btnSelectTable
            // 
            this.btnSelectTable.Location = new Point(364, 45);
            this.btnSelectTable.Name = "btnSelectTable";
            this.btnSelectTable.Size = new Size(33, 23);
            this.btnSelectTable.TabIndex = 6;
            this.btnSelectTable.Text = "...";
            this.btnSelectTable.UseVisualStyleBackColor = true;
            this.btnSelectTable.Click += new EventHandler(this.btnSelectTable_Click);
            // 
            // cboUse
            // 
            this.cboUse.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUse.FormattingEnabled = true;
            this.cboUse.Location = new Point(89, 78);
            this.cboUse.Name = "cboUse";
            this.cboUse.Size = new Size(308, 20);
            this.cboUse.TabIndex = 5;
            // 
            // txtSelectTableName
            // 
            this.txtSelectTableName.Location = new Point(89, 47);
            this.txtSelectTableName.Name = "txtSelectTableName";
            this.txtSelectTableName.ReadOnly = true;
            this.txtSelectTableName.Size = new Size(262, 21);
            this.txtSelectTableName.TabIndex = 4;
            // 
            // txtName
            // 
            this.txtName.Location = new Point(89, 18);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(308, 21);
            this.txtName.TabIndex = 3;
            // 
            // lblUse
            // 
            this.lblUse.AutoSize = true;
            this.lblUse.Location = new Point(10, 81);
            this.lblUse.Name = "lblUse";
            this.lblUse.Size = new Size(53, 12);
            this.lblUse.TabIndex = 2;
            this.lblUse.Text = "应用时机";
            // 
            // lblRewrite
            // 
            this.lblRewrite.AutoSize = true;
            this.lblRewrite.Location = new Point(9, 50);
            this.lblRewrite.Name = "lblRewrite";
            this.lblRewrite.Size = new Size(65, 12);
            this.lblRewrite.TabIndex = 1;
            this.lblRewrite.Text = "回写数据表";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(10, 21);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(53, 12);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "公式名称";
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(428, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(90, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Enabled = false;
            this.btnSaveAs.Location = new Point(428, 70);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new Size(90, 23);
            this.btnSaveAs.TabIndex = 8;
            this.btnSaveAs.Text = "另存为新公式";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(428, 41);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消(&A)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblSelect
            // 
            this.lblSelect.AutoSize = true;
            this.lblSelect.Location = new Point(6, 126);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new Size(59, 12);
            this.lblSelect.TabIndex = 10;
            this.lblSelect.Text = "筛选条件:";
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new Point(3, 234);
            this.lblData.Name = "lblData";
            this.lblData.Size = new Size(71, 12);
            this.lblData.TabIndex = 12;
            this.lblData.Text = "回写数据项:";
            // 
            // dgrdRewrite
            // 
            this.dgrdRewrite.AllowUserToAddRows = false;
            this.dgrdRewrite.AllowUserToDeleteRows = false;
            this.dgrdRewrite.AllowUserToResizeColumns = false;
            this.dgrdRewrite.AllowUserToResizeRows = false;
            this.dgrdRewrite.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdRewrite.Columns.AddRange(new DataGridViewColumn[] {
            this.回写字段,
            this.提取数据});
            this.dgrdRewrite.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgrdRewrite.Location = new Point(6, 251);
            this.dgrdRewrite.Name = "dgrdRewrite";
            this.dgrdRewrite.RowHeadersVisible = false;
            this.dgrdRewrite.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgrdRewrite.RowTemplate.Height = 23;
            this.dgrdRewrite.Size = new Size(416, 155);
            this.dgrdRewrite.TabIndex = 13;
            this.dgrdRewrite.CellDoubleClick += new DataGridViewCellEventHandler(this.dgrdRewrite_CellDoubleClick);
            // 
            // 回写字段
            // 
            this.回写字段.HeaderText = "回写字段";
            this.回写字段.Name = "回写字段";
            this.回写字段.Resizable = DataGridViewTriState.False;
            this.回写字段.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.回写字段.Width = 140;
            // 
            // 提取数据
            // 
            this.提取数据.HeaderText = "提取数据";
            this.提取数据.Name = "提取数据";
            this.提取数据.Resizable = DataGridViewTriState.False;
            this.提取数据.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.提取数据.Width = 250;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new Point(428, 141);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(90, 23);
            this.btnFilter.TabIndex = 14;
            this.btnFilter.Text = "筛选条件...";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            // 
            // btnExpression
            // 
            this.btnExpression.Location = new Point(428, 251);
            this.btnExpression.Name = "btnExpression";
            this.btnExpression.Size = new Size(90, 23);
            this.btnExpression.TabIndex = 15;
            this.btnExpression.Text = "表达式...";
            this.btnExpression.UseVisualStyleBackColor = true;
            this.btnExpression.Click += new EventHandler(this.btnExpression_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new Point(428, 383);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(90, 23);
            this.btnHelp.TabIndex = 16;
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new Point(6, 141);
            this.txtFilter.Multiline = true;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.ReadOnly = true;
            this.txtFilter.Size = new Size(416, 83);
            this.txtFilter.TabIndex = 17;
            // 
            // btnEmpty
            // 
            this.btnEmpty.Location = new Point(428, 280);
            this.btnEmpty.Name = "btnEmpty";
            this.btnEmpty.Size = new Size(90, 23);
            this.btnEmpty.TabIndex = 15;
            this.btnEmpty.Text = "清空";
            this.btnEmpty.UseVisualStyleBackColor = true;
            this.btnEmpty.Click += new EventHandler(this.btnEmpty_Click);
            // 
            // frmCalculatorDefineRewrite
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(523, 413);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnEmpty);
            this.Controls.Add(this.btnExpression);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.dgrdRewrite);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.lblSelect);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbxRewrite);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ImeMode.On;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalculatorDefineRewrite";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "回写公式";
            this.gbxRewrite.ResumeLayout(false);
            this.gbxRewrite.PerformLayout();
            ((ISupportInitialize)(this.dgrdRewrite)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 选择数据表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectTable_Click(object sender, EventArgs e)
        {
            frmSelectTemplateDataTable form = new frmSelectTemplateDataTable();
            string strTable = "";
            // Passes the current table name as the preselection, or an empty string when no table
            // is chosen yet.
            if (m_oDestTable != null)
            {
                strTable = m_oDestTable.DataTableName;
            }
            TemplateDataTable destTable = form.ShowEditDialog(strTable);
            // A null result means the picker was cancelled, so nothing changes.
            if (destTable != null)
            {
                txtSelectTableName.Text = destTable.DataTableName;
                // The grid is rebuilt only when a table with a different name is picked, and it is
                // rebuilt with bShowExpression false. This drops every built expression and gives
                // each field the placeholder. Picking the same table again keeps the current
                // edits.
                if (m_oDestTable == null || !destTable.DataTableName.Equals(m_oDestTable.DataTableName))
                {
                    m_oDestTable = destTable;
                    FillDataGridWithDataTable(false);
                }
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching any calculator. After CreateCalculator this leaves
            // m_oCurrentCalculator null, so the caller gets null.
            this.Close();
        }

        /// <summary>
        /// 修改回写公式
        /// </summary>
        /// <param name="oExceltemplate"></param>
        /// <param name="oExcelDataCalculator"></param>
        internal void EditCalculator(ExcelTemplate oExceltemplate,ExcelDataCalculator oExcelDataCalculator)
        {
            m_oCurrentTemplate = oExceltemplate;
            // The passed calculator itself is edited in place; btnSave_Click writes to it only
            // when validation succeeds.
            m_oCurrentCalculator = oExcelDataCalculator;
            txtName.Text = m_oCurrentCalculator.CalculatorName;
            m_oDestTable = m_oCurrentCalculator.DestDataTable;
            if (m_oDestTable != null) txtSelectTableName.Text = m_oDestTable.DataTableName;
            m_alCalculateExpressionList = new List<ExcelDataCalculatorFillerExpression>();
            if (m_oCurrentCalculator.CalculateExpressionList != null)
            {
                foreach (ExcelDataCalculatorFillerExpression express in m_oCurrentCalculator.CalculateExpressionList)
                {
                    
                    m_alCalculateExpressionList.Add(express);
                }
            }
            // true lists the stored expressions first, then appends any destination-table fields
            // that have no row yet.
            FillDataGridWithDataTable(true);
            m_strFilterExpression = m_oCurrentCalculator.FilterString;
            txtFilter.Text = m_strFilterExpression;
            // The combo always holds exactly two items: index 0 is the open trigger and index 1 is
            // the save trigger. btnSave_Click later maps the combo text back through
            // CalculateTriggerValue.
            cboUse.Items.Add(ExcelDataCalculator.CalculateTriggerName(enumCalculateTrigger.OpenTemplateFile));
            cboUse.Items.Add(ExcelDataCalculator.CalculateTriggerName(enumCalculateTrigger.SaveTemplateFile));
            cboUse.SelectedIndex=0;
            if (m_oCurrentCalculator.CalculateTriggerList!=null)
            {
                // When several triggers are stored, the last recognised one sets the selection.
                // Other trigger values leave index 0 selected.
                foreach (enumCalculateTrigger tri in m_oCurrentCalculator.CalculateTriggerList)
                {
                    switch (tri)
                    {
                        case enumCalculateTrigger.OpenTemplateFile:
                            cboUse.SelectedIndex=0;
                            break;
                        case enumCalculateTrigger.SaveTemplateFile:
                            cboUse.SelectedIndex=1;
                            break;
                        default:
                            break;
                    }
                }
            }
            // Blocks until the form closes.
            this.ShowDialog();
        }

        /// <summary>
        /// 新建回写公式
        /// </summary>
        /// <param name="oCurrentTemplate"></param>
        /// <returns></returns>
        internal ExcelDataCalculator CreateCalculator(ExcelTemplate oCurrentTemplate)
        {
            m_oCurrentTemplate = oCurrentTemplate;
            // Only created if still null, so the list survives if this instance is reused.
            if (m_alCalculateExpressionList == null) m_alCalculateExpressionList = new List<ExcelDataCalculatorFillerExpression>();
            cboUse.Items.Add(ExcelDataCalculator.CalculateTriggerName(enumCalculateTrigger.OpenTemplateFile));
            cboUse.Items.Add(ExcelDataCalculator.CalculateTriggerName(enumCalculateTrigger.SaveTemplateFile));
            cboUse.SelectedIndex = 0;
            this.ShowDialog();
            // Returns null when the dialog closes without a successful save. Otherwise it returns
            // the calculator that btnSave_Click built.
            return m_oCurrentCalculator;
        }

        /// <summary>
        /// 刷新Grid
        /// </summary>
        private void FillDataGridWithDataTable(bool bShowExpression)
        {
            // Rebuilds the grid in two passes. The optional first pass adds rows for stored
            // expressions; the second adds each table field not already named in column 0.
            // Example: stored expressions for A and B and table fields A, B, C give rows A and B
            // with their expressions, then C with the placeholder.
            dgrdRewrite.Rows.Clear();
            if (bShowExpression)
            {
                if (m_oCurrentCalculator != null)
                {
                    foreach (ExcelDataCalculatorFillerExpression express in m_oCurrentCalculator.CalculateExpressionList)
                    {
                        // An expression with no DestField shows the placeholder in column 0 and
                        // gets a null Tag. ShowEditExpressionDialog therefore refuses to edit that
                        // row.
                        if (express.DestField != null)
                        {
                            dgrdRewrite.Rows.Add();
                            dgrdRewrite.Rows[dgrdRewrite.Rows.Count - 1].Cells[0].Value = express.DestField.DataFieldName;
                            dgrdRewrite.Rows[dgrdRewrite.Rows.Count - 1].Cells[1].Value = express.SourceExpress;
                            dgrdRewrite.Rows[dgrdRewrite.Rows.Count - 1].Tag = express.DestField;
                        }
                        else
                        {
                            dgrdRewrite.Rows.Add();
                            dgrdRewrite.Rows[dgrdRewrite.Rows.Count - 1].Cells[0].Value = "双击构造表达式...";
                            dgrdRewrite.Rows[dgrdRewrite.Rows.Count - 1].Cells[1].Value = express.SourceExpress;
                            dgrdRewrite.Rows[dgrdRewrite.Rows.Count - 1].Tag = express.DestField;
                        }
                    }
                }
            }
            if (m_oDestTable != null)
            {
                // Duplicates are found by an exact name match against column 0. Every row added
                // here sets column 0, so the ToString call below always has a value.
                foreach (ExcelDefItemDBinfo dbInfo in m_oDestTable.DataFieldList)
                {
                    bool isExist=false;
                    if (dgrdRewrite.Rows.Count!=0)
                    {
                        foreach (DataGridViewRow row in dgrdRewrite.Rows)
                        {
                            if (row.Cells[0].Value.ToString().Equals(dbInfo.DataFieldName))
                            {
                                isExist = true;
                            }
                        }
                    }
                    if (!isExist)
                    {
                        dgrdRewrite.Rows.Add();
                        dgrdRewrite.Rows[dgrdRewrite.Rows.Count - 1].Cells[0].Value = dbInfo.DataFieldName;
                        dgrdRewrite.Rows[dgrdRewrite.Rows.Count - 1].Cells[1].Value = "双击构造表达式...";
                        // The Tag carries the field object that btnSave_Click later stores as the
                        // expression's DestField.
                        dgrdRewrite.Rows[dgrdRewrite.Rows.Count - 1].Tag = dbInfo;
                    }
                }
            }
        }

        /// <summary>
        /// 编辑&amp;增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExpression_Click(object sender, EventArgs e)
        {
            ShowEditExpressionDialog();
        }

        /// <summary>
        /// 显示编辑表达式窗口
        /// </summary>
        private void ShowEditExpressionDialog()
        {
            // Editing needs a destination table with at least one field; otherwise the user sees a
            // prompt instead.
            if (m_oDestTable != null && m_oDestTable.DataFieldList.Count != 0)
            {
                // The editor gets every template table, plus the destination table on its own as
                // the current table.
                IList<TemplateDataTable> alDataTable = m_oCurrentTemplate.GetTemplateTables();
                IList<TemplateDataTable> alCurrentDataTable = new List<TemplateDataTable>();
                alCurrentDataTable.Add(m_oDestTable);
                ExcelDefItemDBinfo dbInfo = (ExcelDefItemDBinfo)dgrdRewrite.CurrentRow.Tag;
                // Rows with a null Tag cannot be edited, and return silently.
                if (dbInfo == null) return;
                // The field's inner type is passed to the editor as the expected result type.
                string destType = dbInfo.getInnerType();
                string expression = (string)dgrdRewrite.CurrentRow.Cells[1].Value;
                // The placeholder is turned into an empty string so the editor opens blank.
                if (expression.Equals("双击构造表达式...")) expression = "";
                frmExpression form = new frmExpression();
                string returnStr = form.ShowEditDialog(alDataTable, alCurrentDataTable, expression, destType,m_oCurrentTemplate.ConvertArrayListToIList());
                // A null or empty result leaves the cell unchanged, so this path cannot clear an
                // expression; btnEmpty_Click does that.
                if (returnStr != null && !returnStr.Equals("")) dgrdRewrite.CurrentRow.Cells[1].Value = returnStr;
            }else
            {
                MessageBox.Show("请选择回写数据表！", "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 筛选条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            if(m_oDestTable!=null)
            {
                frmExpression form = new frmExpression();
                IList<TemplateDataTable> alDataTable = m_oCurrentTemplate.GetTemplateTables();
                IList<TemplateDataTable> alCurrentDataTable = new List<TemplateDataTable>();
                alCurrentDataTable.Add(m_oDestTable);
                // The filter uses the expected type "Bool". The editor's return value replaces the
                // stored filter whatever it is, and is shown in the read-only text box.
                m_strFilterExpression = form.ShowEditDialog(alDataTable, alCurrentDataTable, m_strFilterExpression, "Bool",m_oCurrentTemplate.ConvertArrayListToIList());
                txtFilter.Text = m_strFilterExpression;
            }else
            {
                MessageBox.Show("请选择回写数据表！", "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // ValidateInput returns an empty string on success, or the first error message.
            string errMsg = ValidateInput();
            if (errMsg == "")
            {
                // On the create path the calculator is created only at the first successful save,
                // and it is marked as Rewrite.
                if (m_oCurrentCalculator == null)
                {
                    m_oCurrentCalculator = new ExcelDataCalculator(txtName.Text);
                    m_oCurrentCalculator.CalculateType = enumCalculateType.Rewrite;
                }
                m_oCurrentCalculator.CalculatorName = txtName.Text;
                if (m_oDestTable != null) m_oCurrentCalculator.DestDataTable = m_oDestTable;
                else
                    MessageBox.Show("请选择回写数据表！");
                // The expression list is rebuilt from scratch from the grid. Rows still holding
                // the placeholder are skipped, and the rest become Assign expressions with trimmed
                // source text.
                m_oCurrentCalculator.CalculateExpressionList.Clear();
                if (dgrdRewrite != null && dgrdRewrite.Rows.Count != 0)
                {
                    foreach (DataGridViewRow row in dgrdRewrite.Rows)
                    {
                        if (!row.Cells[1].Value.ToString().Equals("双击构造表达式..."))
                        {
                            ExcelDataCalculatorFillerExpression express = new ExcelDataCalculatorFillerExpression();
                            express.DestField = (ExcelDefItemDBinfo)row.Tag;
                            express.CalculateOperation = enumCalculateOperation.Assign;
                            express.SourceExpress = ((string)row.Cells[1].Value).Trim();
                            m_oCurrentCalculator.CalculateExpressionList.Add(express);
                        }
                    }
                }
                m_oCurrentCalculator.FilterString = m_strFilterExpression;
                // The trigger list is replaced with the single trigger chosen in the combo.
                m_oCurrentCalculator.CalculateTriggerList.Clear();
                m_oCurrentCalculator.CalculateTriggerList.Add(ExcelDataCalculator.CalculateTriggerValue(cboUse.Text));
                // The description is built from the grid, the combo and the filter as they stand
                // at save time.
                string description=CreateDescription();
                m_oCurrentCalculator.CalculatorDesc = description;
                // Closing here ends ShowDialog, and CreateCalculator then returns the saved
                // calculator.
                this.Close();
            }
            else
            {
                MessageBox.Show(errMsg);
            }
        }

        /// <summary>
        /// 创建描述
        /// </summary>
        /// <returns></returns>
        private string CreateDescription()
        {
            string description = "";
            // Example: trigger text X, table T, filter F and one row A = e give "X 刷新 <T>
            // 满足如下条件的数据:\r\n    F\r\n刷新方法:\r\nA = e".
            description = cboUse.SelectedItem.ToString() + " ";
            // Relies on m_oDestTable being set. ValidateInput's table-name check reflects this,
            // because the table text box is filled whenever m_oDestTable is assigned.
            description += "刷新 <"+m_oDestTable.DataTableName+"> 满足如下条件的数据:\r\n";
            // Null and empty filters add no filter line.
            if(m_strFilterExpression!=null&&!m_strFilterExpression.Equals(""))
            {
                description += "    " + m_strFilterExpression + "\r\n";
            }
            description += "刷新方法:\r\n";
            if (dgrdRewrite != null && dgrdRewrite.Rows.Count != 0)
            {
                foreach (DataGridViewRow row in dgrdRewrite.Rows)
                {
                    if (!row.Cells[1].Value.ToString().Equals("双击构造表达式..."))
                    {
                        description += row.Cells[0].Value.ToString().Trim()
                                        + " = "
                                        + row.Cells[1].Value.ToString().Trim()
                                        + "\r\n";
                    }
                }
            }
            // Strips the trailing "\r\n". At least one "\r\n" is always appended above, so the
            // length is at least 2.
            description = description.Substring(0, description.Length - 2);
            return description;
        }

        /// <summary>
        /// 校验用户输入
        /// </summary>
        /// <returns></returns>
        private string ValidateInput()
        {
            // The checks run in order: the name, then the table, then name uniqueness within the
            // template, then at least one built expression.
            if (txtName.Text.Equals("")) return "请输入公式名称！";
            else if (txtSelectTableName.Text.Equals("")) return "请选择回写数据表！";
            else
            {
                foreach (ExcelDataCalculator calculator in m_oCurrentTemplate.TemplateCalculatorList)
                {
                    // A matching name is allowed only when it belongs to the very calculator being
                    // edited, compared with Equals. On the create path any match fails.
                    if (calculator.CalculatorName.Equals(txtName.Text))
                    {
                        if(m_oCurrentCalculator!=null)
                        {
                            if (!calculator.Equals(m_oCurrentCalculator))
                            {
                                return "公式名称重复！";
                            }
                        }else
                        {
                            return "公式名称重复！";
                        }
                    }
                }
                // An empty grid skips this check, so it passes.
                if (dgrdRewrite != null && dgrdRewrite.Rows.Count != 0)
                {
                    bool isExist = false;
                    foreach (DataGridViewRow row in dgrdRewrite.Rows)
                    {
                        if (!row.Cells[1].Value.ToString().Equals("双击构造表达式...")) isExist = true;
                    }
                    // The check fails when every row still shows the placeholder.
                    if (!isExist) return "请输入回写数据项！";
                }
                return "";
            }
        }

        /// <summary>
        /// 编辑&amp;增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgrdRewrite_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on any cell opens the editor for the current row, the same as the
            // expression button.
            ShowEditExpressionDialog();
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEmpty_Click(object sender, EventArgs e)
        {
            if (dgrdRewrite.CurrentRow != null)
            {
                // Resetting the cell to the placeholder makes btnSave_Click and CreateDescription
                // skip this row.
                dgrdRewrite.CurrentRow.Cells[1].Value = "双击构造表达式...";
            }
        }
    }
}
