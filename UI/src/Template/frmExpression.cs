/*
 * Shows a modal dialog in which the user builds an expression text from table fields, report
 * cells, functions and operator buttons. ShowEditDialog stores the table and item collections in
 * fields, fills the category list and blocks in ShowDialog until OK or Cancel closes the form. It
 * then returns m_strExpression. Picking a category refills the tree. Double-clicking a node or
 * pressing an operator button inserts text at the caret through AddFunctionToExpression.
 * Validation builds a fresh validator from the same collections, registering names in the same
 * formats the tree shows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BO.Template.Expression;
using BO.Template;
using Utilities;

namespace UI.Template
{
    /// <summary>
    /// 表达式定义窗体
    /// </summary>
    public class frmExpression : Form
    {
        /// <summary>
        /// 表达式
        /// </summary>
        private string m_strExpression;

        /// <summary>
        /// 来源表对象（模板中可用的来源表集合）
        /// </summary>
        private IList<TemplateDataTable> m_oSourceTables;
        /// <summary>
        /// 模板表对象（当前模板中的模板表集合）
        /// </summary>
        private IList<TemplateDataTable> m_oTemplateTables;
        /// <summary>
        /// 定义项目集合
        /// </summary>
        private IList<ExcelTempDefItem> m_ilDefItemList;
        /// <summary>
        /// 返回值类型
        /// </summary>
        private string m_strReturnValueType;
        /// <summary>
        /// Owns the image list created in InitializeComponent so that Dispose can release it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TreeView tvwVariable;
        private Label lblType;
        private Label lblOption;
        private Label lblExplain;
        private Label lblExpression;
        private Button btnOk;
        private Button btnCancel;
        private Button btnValidate;
        private Button btnHelp;
        private TextBox txtDescription;
        private Label lblOptor;
        private Button btnBracket;
        private Button btnPower;
        private Button btnDivide;
        private Button btnMultiply;
        private Button btnSub;
        private Button btnAdd;
        private Button btnDissatisfy;
        private Button btnOr;
        private Button btnAnd;
        private Button btnBetween;
        private Button btnBelong;
        private Button btnLike;
        private Button btnUnequal;
        private Button btnLEqual;
        private Button btnLess;
        private Button btnGEqual;
        private Button btnGrater;
        private Button btnEqual;
        /// <summary>
        /// Holds source table names wrapped in angle brackets, then the "&lt;本报表&gt;" entry, then
        /// function type names without brackets; the leading '&lt;' is what
        /// lstData_SelectedValueChanged branches on.
        /// </summary>
        private ListBox lstData;
        private ImageList ilSmall;
        private RichTextBox txtExpression;

        /// <summary>
        /// The collections stay null until ShowEditDialog assigns them, so event handlers that read
        /// them assume the form was opened through that method.
        /// </summary>
        public frmExpression()
        {
            InitializeComponent();
        }

        #region Button 事件
        /// <summary>
        /// 确定按钮事件，获取用户输入的内容
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Stores the trimmed text, which ShowEditDialog returns once ShowDialog comes back
            // after this Close.
            m_strExpression = txtExpression.Text.Trim();
            Close();
        }

        /// <summary>
        /// 验证表达式，通过验证时返回“”，否则返回错误信息
        /// </summary>
        private string ValidateExpression(string strExpression)
        {
            // A new validator is built on every call, so fields are registered again each time and
            // none carry over between validations.
            ExpressionValidater ev = new ExpressionValidater();

            InitDataBaseFields(ev);
            // The return type requested by the caller of ShowEditDialog is passed along, so the
            // same text can pass for one type and fail for another; an empty string means it
            // passed.
            string strErrMessage = ev.ValidateExpression(strExpression, m_strReturnValueType);
            if (strErrMessage.Equals(""))
                return "";
            else
                return strErrMessage;
        }
        /// <summary>
        /// 初始化验证器中可用的数据字段
        /// </summary>
        /// <param name="ev"></param>
        private void InitDataBaseFields(ExpressionValidater ev)
        {
            string strFieldName;
            foreach (ExcelTempDefItem dItem in m_ilDefItemList)
            {
                // The key has the same format as the tree node text built for "<本报表>" in
                // lstData_SelectedValueChanged. For example, sheet "S1" and field "Qty" give
                // "本报表.S1:Qty", so a name inserted from the tree is known to the validator.
                strFieldName = "本报表." + dItem.ExcelPositionInfo.SheetName + ":" + dItem.DBinfo.DataFieldName;
                // Several items can share a sheet and field name; only the first one registers,
                // with its type.
                if (!ev.DataBaseFields.Contains(strFieldName))
                {
                    ev.DataBaseFields.Add(strFieldName, dItem.DBinfo.getCSharpType());
                }
            }

            foreach (TemplateDataTable oTable in m_oSourceTables)
            {
                foreach (ExcelDefItemDBinfo dbinfo in oTable.DataFieldList)
                {
                    // This matches the "<table>.<field>" node text of a source table, e.g.
                    // "T.Price".
                    strFieldName = dbinfo.DataTableName + "." + dbinfo.DataFieldName;
                    if (!ev.DataBaseFields.Contains(strFieldName))
                        ev.DataBaseFields.Add(strFieldName, dbinfo.getCSharpType());
                }
            }
            //加入系统变量
            IList<structFunction> features = FucntionsCollection.getAllFunctionsList();
            // Of all functions, only those whose Type is "系统变量" are registered, as plain names
            // typed by their ResultType; other functions are not added as fields.
            foreach (structFunction structure in features)
            {
                if (structure.Type.Equals("系统变量"))
                {
                    ev.DataBaseFields.Add(structure.Name, structure.ResultType);
                }
            }
        } 
        /// <summary>
        /// 取消按钮事件，退出该窗体
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves m_strExpression unchanged, so the caller gets back the initial expression or
            // the text that last passed validation.
            Close();
        }
        #endregion

        /// <summary>
        /// 模板的树型表显示，初始化数据显示
        /// </summary>
        /// <returns></returns>
        internal string ShowEditDialog(IList<TemplateDataTable> oTemplateTables, IList<TemplateDataTable> oSourceTable, string strExpression, string strReturnValueType, IList<ExcelTempDefItem> ilDefItemList)
        {
            m_strReturnValueType = strReturnValueType;
            m_oTemplateTables = oTemplateTables;
            m_oSourceTables = oSourceTable;
            m_strExpression = strExpression;
            m_oSourceTables = oSourceTable;
            m_ilDefItemList = ilDefItemList;

            //输入的公式
            txtExpression.Text = m_strExpression;

            // The order in the list is source tables first, then the own-report entry, then
            // function types. Index 0 is therefore the first source table, or "<本报表>" when there
            // are no source tables.
            foreach (TemplateDataTable oTable in m_oSourceTables)
            {
                lstData.Items.Add("<" + oTable.DataTableName + ">");
            }
            lstData.Items.Add("<本报表>");
            IList<string> types = FucntionsCollection.getAllFunctionType();
            foreach (string ts in types)
            {
                lstData.Items.Add(ts);
            }

            // Setting the index raises SelectedValueChanged, which fills the tree before the
            // dialog appears; the list always holds at least "<本报表>", so index 0 exists.
            lstData.SelectedIndex = 0;

            // Blocks until btnOk_Click or btnCancel_Click closes the form.
            this.ShowDialog();
            return m_strExpression;
        }

        /// <summary>
        /// 选择不同类型数据后树型控件变化
        /// </summary>
        private void lstData_SelectedValueChanged(object sender, EventArgs e)
        {
            // The tree and the description are rebuilt from scratch on every selection change.
            tvwVariable.Nodes.Clear();
            txtDescription.Text = "";
            if (lstData.SelectedItem.ToString().StartsWith("<"))
            {
                if (lstData.SelectedItem.ToString().Equals("<本报表>"))
                {
                    foreach (ExcelTempDefItem dItem in m_ilDefItemList)
                    {
                        // Node text is also the exact text inserted into the expression on
                        // double-click, so it must match the validator key format.
                        TreeNode node = new TreeNode("本报表." + dItem.ExcelPositionInfo.SheetName + ":" + dItem.DBinfo.DataFieldName);
                        tvwVariable.Nodes.Add(node);
                        // The tag lets tvwVariable_AfterSelect show the field's type name.
                        node.Tag = dItem.DBinfo;
                    }
                }
                else
                {
                    foreach (TemplateDataTable oTable in m_oSourceTables)
                    {
                        if (lstData.SelectedItem != null && lstData.SelectedItem.ToString().StartsWith("<"))
                        {
                            // Strips the first and last characters, e.g. "<Orders>" becomes
                            // "Orders", which is then compared with each table name.
                            string tableName = lstData.SelectedItem.ToString().Substring(1, lstData.SelectedItem.ToString().Length - 2);
                            if (oTable.DataTableName.Equals(tableName))
                            {
                                foreach (ExcelDefItemDBinfo dbic in oTable.DataFieldList)
                                {
                                    TreeNode node = new TreeNode(dbic.DataTableName + "." + dbic.DataFieldName);
                                    tvwVariable.Nodes.Add(node);
                                    node.Tag = dbic;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                IList<structFunction> features = FucntionsCollection.getAllFunctionsList();
                foreach (structFunction structure in features)
                {
                    // The selected item is a function type string here, so only functions of that
                    // type become nodes; each carries its structFunction as tag.
                    if (structure.Type.Equals(lstData.SelectedItem))
                    {
                        TreeNode node = new TreeNode(structure.Name);
                        node.Tag = structure;
                        tvwVariable.Nodes.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// 变量双击事件，将选中变量插入文本框类
        /// </summary>
        private void tvwVariable_DoubleClick(object sender, EventArgs e)
        {
            // A double-click that leaves no node selected inserts nothing.
            if (tvwVariable.SelectedNode == null)
                return;
            // The tag is passed so that a function name with a <placeholder> can have that
            // placeholder selected after insertion.
            AddFunctionToExpression(tvwVariable.SelectedNode.Text, tvwVariable.SelectedNode.Tag);
        }
        #region 操作符函数插入文本框
        /// <summary>
        /// Every operator handler inserts its own button caption, e.g. "并且" or "&lt;&gt;", so
        /// changing a button's Text changes what goes into the expression.
        /// </summary>
        private void btnBracket_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnPower_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnDivide_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnMultiply_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnSub_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnBetween_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnBelong_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnLike_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnUnequal_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnLEqual_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnLess_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnGEqual_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnGrater_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnEqual_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnDissatisfy_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnOr_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void btnAnd_Click(object sender, EventArgs e)
        {
            AddFunctionToExpression(((Button)sender).Text);
        }

        private void AddFunctionToExpression(string strFunction)
        {
            AddFunctionToExpression(strFunction,null);
        }
        /// <summary>
        /// 将操作符或函数添加到Text
        /// </summary>
        private void AddFunctionToExpression(string strFunction,object oTag)
        {
            if (txtExpression.SelectedText == null)
            {
                txtExpression.Text += strFunction;
            }
            else
            {
                // When the selection or caret reaches the end of the text, a space is put in
                // front. For example, with "A" and the caret at 1, pressing "+" gives "A +";
                // inserts in the middle get no space.
                if (txtExpression.SelectionStart + txtExpression.SelectionLength == txtExpression.TextLength)
                {
                    strFunction = " " + strFunction;
                }
                // Recorded before the replacement because assigning SelectedText moves the caret
                // past the inserted text.
                int selstart = txtExpression.SelectionStart;
                // Replaces any selected text, or inserts at the caret when nothing is selected.
                txtExpression.SelectedText = strFunction;
                if (oTag is structFunction)
                {
                    structFunction oStrFun = (structFunction)oTag;
                    string sIfContent = "";
                    // Only the first '<' and first '>' count, and both must exist in that order;
                    // otherwise no placeholder is selected.
                    int nIndexL = oStrFun.Name.IndexOf("<");
                    int nIndexR = oStrFun.Name.IndexOf(">");
                    if (nIndexL > -1 && nIndexR > -1 && nIndexR>nIndexL)
                    {
                        sIfContent = oStrFun.Name.Substring(nIndexL + 1, nIndexR - nIndexL - 1);
                        // The offsets are found in the function name and added to the insertion
                        // start recorded above, allowing for any leading space. For example, with a
                        // name whose '<' is at index 2 and whose placeholder is 1 character long,
                        // inserted after a space, the selection begins at selstart + 3 and covers
                        // 3 characters.
                        txtExpression.Select(selstart + strFunction.Length - oStrFun.Name.Length + nIndexL, sIfContent.Length+2);
                        // Focus returns to the editor so the selected placeholder is shown and
                        // typing replaces it.
                        txtExpression.Focus();
                    }
                }
            }
            // Any insertion enables OK, which the designer starts disabled.
            btnOk.Enabled = true;
        }
        #endregion
        /// <summary>
        /// 验证按钮事件
        /// </summary>
        private void btnInspect_Click(object sender, EventArgs e)
        {
            // An empty expression is not validated and shows no message.
            if (txtDescription.Text != null && txtExpression.Text != "")
            {
                string strValidateInfo = ValidateExpression(txtExpression.Text);
                if (strValidateInfo == "")
                {
                    MessageBox.Show("验证通过", "表达式验证结果");
                    // The untrimmed text is stored on success, so a later Cancel still returns
                    // this validated text.
                    m_strExpression = txtExpression.Text;
                }
                else
                    MessageBox.Show(strValidateInfo, "表达式验证结果");

            }
        } 
        /// <summary>
        /// 表达式中文本改变时确定按钮变为可用
        /// </summary>
        private void txtExpression_TextChanged(object sender, EventArgs e)
        {
            // Any edit, including one typed by hand, enables OK.
            btnOk.Enabled = true;
        }

        /// <summary>
        /// 选择节点时说明域的内容变化
        /// </summary>
        private void tvwVariable_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Function nodes show their description. Field nodes show their field's type name,
            // from either a source table or the own report.
            if (e.Node.Tag is structFunction)
            {
                structFunction sruFun = (structFunction)e.Node.Tag;
                txtDescription.Text = sruFun.Description;
            }
            else if (e.Node.Tag is ExcelDefItemDBinfo)
            {
                ExcelDefItemDBinfo dbInfo = (ExcelDefItemDBinfo)e.Node.Tag;
                txtDescription.Text = dbInfo.DataFieldType.Name;
            }
        }
        /// <summary>
        /// Releases the container-owned components, such as the image list, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExpression));
            this.tvwVariable = new System.Windows.Forms.TreeView();
            this.ilSmall = new System.Windows.Forms.ImageList(this.components);
            this.lblType = new System.Windows.Forms.Label();
            this.lblOption = new System.Windows.Forms.Label();
            this.lblExplain = new System.Windows.Forms.Label();
            this.lblExpression = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnValidate = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblOptor = new System.Windows.Forms.Label();
            this.btnBracket = new System.Windows.Forms.Button();
            this.btnPower = new System.Windows.Forms.Button();
            this.btnDivide = new System.Windows.Forms.Button();
            this.btnMultiply = new System.Windows.Forms.Button();
            this.btnSub = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDissatisfy = new System.Windows.Forms.Button();
            this.btnOr = new System.Windows.Forms.Button();
            this.btnAnd = new System.Windows.Forms.Button();
            this.btnBetween = new System.Windows.Forms.Button();
            this.btnBelong = new System.Windows.Forms.Button();
            this.btnLike = new System.Windows.Forms.Button();
            this.btnUnequal = new System.Windows.Forms.Button();
            this.btnLEqual = new System.Windows.Forms.Button();
            this.btnLess = new System.Windows.Forms.Button();
            this.btnGEqual = new System.Windows.Forms.Button();
            this.btnGrater = new System.Windows.Forms.Button();
            this.btnEqual = new System.Windows.Forms.Button();
            this.lstData = new System.Windows.Forms.ListBox();
            this.txtExpression = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // tvwVariable
            // 
            this.tvwVariable.HideSelection = false;
            this.tvwVariable.ImageIndex = 0;
            this.tvwVariable.ImageList = this.ilSmall;
            this.tvwVariable.Location = new System.Drawing.Point(238, 27);
            this.tvwVariable.Name = "tvwVariable";
            this.tvwVariable.SelectedImageIndex = 0;
            this.tvwVariable.ShowNodeToolTips = true;
            this.tvwVariable.Size = new System.Drawing.Size(325, 172);
            this.tvwVariable.TabIndex = 3;
            this.tvwVariable.DoubleClick += new System.EventHandler(this.tvwVariable_DoubleClick);
            this.tvwVariable.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwVariable_AfterSelect);
            // 
            // ilSmall
            // 
            this.ilSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSmall.ImageStream")));
            this.ilSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.ilSmall.Images.SetKeyName(0, "shape_align_left.png");
            this.ilSmall.Images.SetKeyName(1, "script.png");
            this.ilSmall.Images.SetKeyName(2, "folder.bmp");
            this.ilSmall.Images.SetKeyName(3, "page_white_visualstudio.png");
            this.ilSmall.Images.SetKeyName(4, "report.png");
            this.ilSmall.Images.SetKeyName(5, "ICON2.bmp");
            this.ilSmall.Images.SetKeyName(6, "folder_page.bmp");
            this.ilSmall.Images.SetKeyName(7, "page_world.png");
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(5, 9);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(65, 12);
            this.lblType.TabIndex = 4;
            this.lblType.Text = "可用数据项";
            // 
            // lblOption
            // 
            this.lblOption.AutoSize = true;
            this.lblOption.Location = new System.Drawing.Point(236, 12);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(101, 12);
            this.lblOption.TabIndex = 5;
            this.lblOption.Text = "可选操作符及函数";
            // 
            // lblExplain
            // 
            this.lblExplain.AutoSize = true;
            this.lblExplain.Location = new System.Drawing.Point(237, 203);
            this.lblExplain.Name = "lblExplain";
            this.lblExplain.Size = new System.Drawing.Size(29, 12);
            this.lblExplain.TabIndex = 6;
            this.lblExplain.Text = "说明";
            // 
            // lblExpression
            // 
            this.lblExpression.AutoSize = true;
            this.lblExpression.Location = new System.Drawing.Point(5, 291);
            this.lblExpression.Name = "lblExpression";
            this.lblExpression.Size = new System.Drawing.Size(41, 12);
            this.lblExpression.TabIndex = 7;
            this.lblExpression.Text = "表达式";
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(245, 452);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "确定(&O)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(326, 452);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消(&A)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnValidate
            // 
            this.btnValidate.Location = new System.Drawing.Point(408, 452);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(75, 23);
            this.btnValidate.TabIndex = 10;
            this.btnValidate.Text = "验证(&V)";
            this.btnValidate.UseVisualStyleBackColor = true;
            this.btnValidate.Click += new System.EventHandler(this.btnInspect_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(489, 452);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 11;
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // txtDescription
            // 
            this.txtDescription.Enabled = false;
            this.txtDescription.Location = new System.Drawing.Point(238, 219);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(325, 63);
            this.txtDescription.TabIndex = 37;
            // 
            // lblOptor
            // 
            this.lblOptor.AutoSize = true;
            this.lblOptor.Location = new System.Drawing.Point(5, 202);
            this.lblOptor.Name = "lblOptor";
            this.lblOptor.Size = new System.Drawing.Size(65, 12);
            this.lblOptor.TabIndex = 56;
            this.lblOptor.Text = "常用操作符";
            // 
            // btnBracket
            // 
            this.btnBracket.Location = new System.Drawing.Point(146, 217);
            this.btnBracket.Name = "btnBracket";
            this.btnBracket.Size = new System.Drawing.Size(28, 22);
            this.btnBracket.TabIndex = 55;
            this.btnBracket.Text = "()";
            this.btnBracket.UseVisualStyleBackColor = true;
            this.btnBracket.Click += new System.EventHandler(this.btnBracket_Click);
            // 
            // btnPower
            // 
            this.btnPower.Location = new System.Drawing.Point(118, 217);
            this.btnPower.Name = "btnPower";
            this.btnPower.Size = new System.Drawing.Size(28, 22);
            this.btnPower.TabIndex = 54;
            this.btnPower.Text = "^";
            this.btnPower.UseVisualStyleBackColor = true;
            this.btnPower.Click += new System.EventHandler(this.btnPower_Click);
            // 
            // btnDivide
            // 
            this.btnDivide.Location = new System.Drawing.Point(90, 217);
            this.btnDivide.Name = "btnDivide";
            this.btnDivide.Size = new System.Drawing.Size(28, 22);
            this.btnDivide.TabIndex = 53;
            this.btnDivide.Text = "/";
            this.btnDivide.UseVisualStyleBackColor = true;
            this.btnDivide.Click += new System.EventHandler(this.btnDivide_Click);
            // 
            // btnMultiply
            // 
            this.btnMultiply.Location = new System.Drawing.Point(62, 217);
            this.btnMultiply.Name = "btnMultiply";
            this.btnMultiply.Size = new System.Drawing.Size(28, 22);
            this.btnMultiply.TabIndex = 52;
            this.btnMultiply.Text = "*";
            this.btnMultiply.UseVisualStyleBackColor = true;
            this.btnMultiply.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnSub
            // 
            this.btnSub.Location = new System.Drawing.Point(34, 217);
            this.btnSub.Name = "btnSub";
            this.btnSub.Size = new System.Drawing.Size(28, 22);
            this.btnSub.TabIndex = 51;
            this.btnSub.Text = "-";
            this.btnSub.UseVisualStyleBackColor = true;
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(6, 217);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(28, 22);
            this.btnAdd.TabIndex = 50;
            this.btnAdd.Text = "+";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDissatisfy
            // 
            this.btnDissatisfy.Location = new System.Drawing.Point(180, 259);
            this.btnDissatisfy.Name = "btnDissatisfy";
            this.btnDissatisfy.Size = new System.Drawing.Size(53, 23);
            this.btnDissatisfy.TabIndex = 49;
            this.btnDissatisfy.Text = "不满足";
            this.btnDissatisfy.UseVisualStyleBackColor = true;
            this.btnDissatisfy.Click += new System.EventHandler(this.btnDissatisfy_Click);
            // 
            // btnOr
            // 
            this.btnOr.Location = new System.Drawing.Point(180, 238);
            this.btnOr.Name = "btnOr";
            this.btnOr.Size = new System.Drawing.Size(53, 22);
            this.btnOr.TabIndex = 48;
            this.btnOr.Text = "或者";
            this.btnOr.UseVisualStyleBackColor = true;
            this.btnOr.Click += new System.EventHandler(this.btnOr_Click);
            // 
            // btnAnd
            // 
            this.btnAnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAnd.Location = new System.Drawing.Point(180, 217);
            this.btnAnd.Name = "btnAnd";
            this.btnAnd.Size = new System.Drawing.Size(53, 22);
            this.btnAnd.TabIndex = 47;
            this.btnAnd.Text = "并且";
            this.btnAnd.UseVisualStyleBackColor = true;
            this.btnAnd.Click += new System.EventHandler(this.btnAnd_Click);
            // 
            // btnBetween
            // 
            this.btnBetween.Location = new System.Drawing.Point(118, 259);
            this.btnBetween.Name = "btnBetween";
            this.btnBetween.Size = new System.Drawing.Size(56, 23);
            this.btnBetween.TabIndex = 46;
            this.btnBetween.Text = "介于";
            this.btnBetween.UseVisualStyleBackColor = true;
            this.btnBetween.Click += new System.EventHandler(this.btnBetween_Click);
            // 
            // btnBelong
            // 
            this.btnBelong.Location = new System.Drawing.Point(62, 259);
            this.btnBelong.Name = "btnBelong";
            this.btnBelong.Size = new System.Drawing.Size(56, 23);
            this.btnBelong.TabIndex = 45;
            this.btnBelong.Text = "属于";
            this.btnBelong.UseVisualStyleBackColor = true;
            this.btnBelong.Click += new System.EventHandler(this.btnBelong_Click);
            // 
            // btnLike
            // 
            this.btnLike.Location = new System.Drawing.Point(6, 259);
            this.btnLike.Name = "btnLike";
            this.btnLike.Size = new System.Drawing.Size(56, 23);
            this.btnLike.TabIndex = 44;
            this.btnLike.Text = "形如";
            this.btnLike.UseVisualStyleBackColor = true;
            this.btnLike.Click += new System.EventHandler(this.btnLike_Click);
            // 
            // btnUnequal
            // 
            this.btnUnequal.Location = new System.Drawing.Point(146, 238);
            this.btnUnequal.Name = "btnUnequal";
            this.btnUnequal.Size = new System.Drawing.Size(28, 22);
            this.btnUnequal.TabIndex = 43;
            this.btnUnequal.Text = "<>";
            this.btnUnequal.UseVisualStyleBackColor = true;
            this.btnUnequal.Click += new System.EventHandler(this.btnUnequal_Click);
            // 
            // btnLEqual
            // 
            this.btnLEqual.Location = new System.Drawing.Point(118, 238);
            this.btnLEqual.Name = "btnLEqual";
            this.btnLEqual.Size = new System.Drawing.Size(28, 22);
            this.btnLEqual.TabIndex = 42;
            this.btnLEqual.Text = "<=";
            this.btnLEqual.UseVisualStyleBackColor = true;
            this.btnLEqual.Click += new System.EventHandler(this.btnLEqual_Click);
            // 
            // btnLess
            // 
            this.btnLess.Location = new System.Drawing.Point(90, 238);
            this.btnLess.Name = "btnLess";
            this.btnLess.Size = new System.Drawing.Size(28, 22);
            this.btnLess.TabIndex = 41;
            this.btnLess.Text = "<";
            this.btnLess.UseVisualStyleBackColor = true;
            this.btnLess.Click += new System.EventHandler(this.btnLess_Click);
            // 
            // btnGEqual
            // 
            this.btnGEqual.Location = new System.Drawing.Point(62, 238);
            this.btnGEqual.Name = "btnGEqual";
            this.btnGEqual.Size = new System.Drawing.Size(28, 22);
            this.btnGEqual.TabIndex = 40;
            this.btnGEqual.Text = ">=";
            this.btnGEqual.UseVisualStyleBackColor = true;
            this.btnGEqual.Click += new System.EventHandler(this.btnGEqual_Click);
            // 
            // btnGrater
            // 
            this.btnGrater.Location = new System.Drawing.Point(34, 238);
            this.btnGrater.Name = "btnGrater";
            this.btnGrater.Size = new System.Drawing.Size(28, 22);
            this.btnGrater.TabIndex = 39;
            this.btnGrater.Text = ">";
            this.btnGrater.UseVisualStyleBackColor = true;
            this.btnGrater.Click += new System.EventHandler(this.btnGrater_Click);
            // 
            // btnEqual
            // 
            this.btnEqual.Location = new System.Drawing.Point(6, 238);
            this.btnEqual.Name = "btnEqual";
            this.btnEqual.Size = new System.Drawing.Size(28, 22);
            this.btnEqual.TabIndex = 38;
            this.btnEqual.Text = "=";
            this.btnEqual.UseVisualStyleBackColor = true;
            this.btnEqual.Click += new System.EventHandler(this.btnEqual_Click);
            // 
            // lstData
            // 
            this.lstData.FormattingEnabled = true;
            this.lstData.ItemHeight = 12;
            this.lstData.Location = new System.Drawing.Point(6, 27);
            this.lstData.Name = "lstData";
            this.lstData.Size = new System.Drawing.Size(226, 172);
            this.lstData.TabIndex = 57;
            this.lstData.SelectedValueChanged += new System.EventHandler(this.lstData_SelectedValueChanged);
            // 
            // txtExpression
            // 
            this.txtExpression.Location = new System.Drawing.Point(7, 306);
            this.txtExpression.Name = "txtExpression";
            this.txtExpression.Size = new System.Drawing.Size(556, 140);
            this.txtExpression.TabIndex = 58;
            this.txtExpression.Text = "";
            this.txtExpression.TextChanged += new System.EventHandler(this.txtExpression_TextChanged);
            // 
            // frmExpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 481);
            this.Controls.Add(this.txtExpression);
            this.Controls.Add(this.lstData);
            this.Controls.Add(this.lblOptor);
            this.Controls.Add(this.btnBracket);
            this.Controls.Add(this.btnPower);
            this.Controls.Add(this.btnDivide);
            this.Controls.Add(this.btnMultiply);
            this.Controls.Add(this.btnSub);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDissatisfy);
            this.Controls.Add(this.btnOr);
            this.Controls.Add(this.btnAnd);
            this.Controls.Add(this.btnBetween);
            this.Controls.Add(this.btnBelong);
            this.Controls.Add(this.btnLike);
            this.Controls.Add(this.btnUnequal);
            this.Controls.Add(this.btnLEqual);
            this.Controls.Add(this.btnLess);
            this.Controls.Add(this.btnGEqual);
            this.Controls.Add(this.btnGrater);
            this.Controls.Add(this.btnEqual);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnValidate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblExpression);
            this.Controls.Add(this.lblExplain);
            this.Controls.Add(this.lblOption);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.tvwVariable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExpression";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "输入表达式";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
