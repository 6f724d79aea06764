/*
 * Runs a modal dialog that defines a data-retrieval calculator on an Excel template, either by
 * editing an existing one or by creating a new one. EditCalculator or
 * CreateCalculator(ExcelTemplate) seeds working lists of source tables, join expressions and fill
 * expressions, then blocks in ShowDialog. While it is open, the three numbered buttons hand those
 * lists and the filter string to sub-dialogs, and each return calls RefreshDescription to rebuild
 * and color the summary text. On OK, ValidateInput must return an empty string before
 * CreateCalculator(string) writes the lists, filter, display options and triggers into the
 * calculator that the entry method returns. Save-as clones the calculator, applies the form state
 * to the clone and appends it to the template's calculator list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BO.Template;

namespace UI.Template
{
    /// <summary>
    /// 数据检索公式定义窗口
    /// </summary>
    public partial class frmCalculatorDefineRetrive : Form
    {
        //当前模板对象
        private ExcelTemplate m_oCurrentTemplate;
        //要新建的公式对象或者要编辑的公式对象
        private ExcelDataCalculator m_oCurrentCalculator;

        //设置选择的来源数据表结构列表
        private IList<TemplateDataTable> m_oSourceTables;

        //设置连接条件结构列表
        private IList<structJoinExpression> m_oJoinList;

        //设置填充表达式列表
        private IList<ExcelDataCalculatorFillerExpression> m_oFillExpression;

        //筛选条件表达式字符串
        private string m_strFilterExpression;

        //富文本字符串
        private string m_strRichTextString;

        public frmCalculatorDefineRetrive()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 在编辑模式下显示编辑窗口
        /// </summary>
        /// <param name="ec"></param>
        /// <returns></returns>
        internal ExcelDataCalculator EditCalculator(ExcelTemplate exceltemplate, ExcelDataCalculator ec)
        {
            // Edit mode: the passed calculator is the target that OK writes into and that is
            // returned.
            m_oCurrentCalculator = ec;
            m_oCurrentTemplate = exceltemplate;

            // Each working list is a new container filled from the calculator's list, so the
            // sub-dialogs work on these copies and the calculator's own lists are replaced only
            // when CreateCalculator(string) runs; a null list on the calculator leaves an empty
            // working list.
            m_oSourceTables = new List<TemplateDataTable>();
            if (m_oCurrentCalculator.SourceTableList != null)
            {
                foreach (TemplateDataTable ttf in m_oCurrentCalculator.SourceTableList)
                {
                    m_oSourceTables.Add(ttf);
                }
            }

            m_oJoinList = new List<structJoinExpression>();
            if (m_oCurrentCalculator.JoinExpressionList != null)
            {
                foreach (structJoinExpression s in m_oCurrentCalculator.JoinExpressionList)
                {
                    m_oJoinList.Add(s);
                }
            }

            m_oFillExpression = new List<ExcelDataCalculatorFillerExpression>();
            if (m_oCurrentCalculator.CalculateExpressionList != null)
            {
                foreach (ExcelDataCalculatorFillerExpression key in m_oCurrentCalculator.CalculateExpressionList)
                {
                    m_oFillExpression.Add(key);
                }
            }

            // A null filter is accepted here, because ShowFilterText treats null and empty alike
            // and adds no filter line.
            m_strFilterExpression = m_oCurrentCalculator.FilterString;

            // Replaces the designer title, whereas CreateCalculator(ExcelTemplate) appends to it.
            this.Text = " 编辑: " + ec.CalculatorName;
            txtName.Text = ec.CalculatorName;

            // Zero means "show all results". Any other value, e.g. 20, puts 20 in the box and
            // selects "show first N", mirroring how CreateCalculator(string) writes
            // ShowResultNumber back.
            if (ec.ShowResultNumber != 0)
            {
                txtNumber.Text = ec.ShowResultNumber.ToString();
                rbtnListBefore.Checked = true;
                rbtnListAllResult.Checked = false;
            }
            else
            {
                rbtnListAllResult.Checked = true;
                rbtnListBefore.Checked = false;
            }

            // The designer leaves both boxes unchecked, so only true values need setting here.
            if (ec.IsDistinctShow)
                chkListOnceofSameItem.Checked = true;
            if (ec.AppHide)
                chkHidewhenApplication.Checked = true;

            //判断并选中选项
            foreach (enumCalculateTrigger enumevent in m_oCurrentCalculator.CalculateTriggerList)
            {
                // Each stored trigger checks its box, using the same pairing that
                // CreateCalculator(string) reads back, including FillingAgain to chkViewFill;
                // values not listed leave every box as it is.
                switch (enumevent)
                {
                    //手工执行
                    case enumCalculateTrigger.Manual:
                        chkManual.Checked = true;
                        break;
                    //筛选条件改变
                    case enumCalculateTrigger.Condition:
                        chkSelectChange.Checked = true;
                        break;
                    //首次填充
                    case enumCalculateTrigger.FirstFilling:
                        chkFirstFill.Checked = true;
                        break;
                    //修改或办理
                    case enumCalculateTrigger.ModifyFilling:
                        chkModifyFill.Checked = true;
                        break;
                    //重新填充
                    case enumCalculateTrigger.FillingAgain:
                        chkViewFill.Checked = true;
                        break;
                }
            }

            // Save-as is offered only in edit mode; the designer keeps the button hidden and
            // disabled for a new calculator.
            if (m_oCurrentCalculator != null)
            {
                btnSaveAs.Visible = true;
                btnSaveAs.Enabled = true;
            }
            // The saved RTF is loaded first, but RefreshDescription then replaces the text from
            // the working lists. If the calculator has no source tables, the box is emptied and
            // the prompt appears before the dialog opens.
            rtbDescription.Rtf = ec.CalculatorDesc;
            RefreshDescription();
            // Blocks until the form closes; OK, Cancel and Save-as change the fields in the
            // meantime.
            this.ShowDialog();

            // Returns the calculator OK wrote into. After a Save-as this is the clone, not the
            // calculator passed in; after a plain Cancel it is the passed calculator with none of
            // the form's edits written to it.
            return m_oCurrentCalculator;
        }

        /// <summary>
        /// 在新建模式下显示编辑窗口
        /// </summary>
        /// <returns></returns>
        internal ExcelDataCalculator CreateCalculator(ExcelTemplate oCurrentTemplate)
        {
            // New mode: m_oCurrentCalculator stays null until OK creates it.
            m_oCurrentTemplate = oCurrentTemplate;

            // Lists are created only if missing, so calling this again on the same form instance
            // keeps the earlier working lists.
            if (m_oSourceTables == null) m_oSourceTables = new List<TemplateDataTable>();

            if (m_oJoinList == null) m_oJoinList = new List<structJoinExpression>();

            if (m_oFillExpression == null) m_oFillExpression = new List<ExcelDataCalculatorFillerExpression>();

            // Appends to the designer title, giving "定义公式 新建公式: ".
            this.Text += " 新建公式: ";
            this.ShowDialog();

            // Null when the dialog closed without a valid OK, because in this mode only
            // CreateCalculator(string) creates the object.
            return m_oCurrentCalculator;
        }

        /// <summary>
        /// 点击来源数据按钮： 设置来源数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSource_Click(object sender, EventArgs e)
        {
            frmSelectMultiDataTable frmDataTable = new frmSelectMultiDataTable();
            // No return value is read. The summary is rebuilt from m_oSourceTables and m_oJoinList
            // afterwards, and an empty table list clears it and shows the prompt.
            frmDataTable.ShowEditDialog(m_oSourceTables, m_oJoinList);
            RefreshDescription();
        }

        /// <summary>
        /// 更新公式描述
        /// </summary>
        private void RefreshDescription()
        {
            //取得来源表内容和关联表达式内容
            string strSourceTable = ShowSourceTableText();

            // ShowSourceTableText must run first because it resets m_strRichTextString. The join,
            // filter and fill helpers then append to it in that order, which fixes the summary's
            // line order.
            if (strSourceTable != "")
            {
                //如果有来源表同时，就有表间连接
                IList<string> arrJoinText = ShowJoinExpressText();
                string strFilter = ShowFilterText();
                IList<string> arrFillerText = ShowFillerText();

                //描述赋值
                rtbDescription.Text = m_strRichTextString;

                //给定义的符号着色
                StyleTextinRichTextBox(strSourceTable, Color.Red);

                // Coloring starts only after the whole text is assigned, because setting Text
                // discards earlier formatting; each piece is found by searching the current text.
                foreach (string strJoin in arrJoinText)
                {
                    StyleTextinRichTextBox(strJoin, Color.DarkMagenta);
                }
                StyleTextinRichTextBox(strFilter, Color.Green);
                foreach (string strFill in arrFillerText)
                {
                    StyleTextinRichTextBox(strFill, Color.Blue);
                }
            }
            else
            {
                // With no source tables the cached and shown summary are both emptied and the user
                // is prompted.
                m_strRichTextString = "";
                rtbDescription.Text = m_strRichTextString;
                MessageBox.Show("请选择数据表！", "提示...", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 生成填充表达式描述
        /// </summary>
        /// <returns></returns>
        private IList<string> ShowFillerText()
        {
            // Builds one line per fill expression as "source  --->(operation)  field (order)".
            // Each line is collected for coloring and also appended as one block to
            // m_strRichTextString; an empty list returns with nothing appended.
            IList<string> arrFillers = new List<string>();

            if (m_oFillExpression != null && m_oFillExpression.Count != 0)
            {
                string _strFillExpresion = "";
                string _strbiaoshi = "";
                string _curstrFillExpresion;
                foreach (ExcelDataCalculatorFillerExpression fillExpress in m_oFillExpression)
                {
                    if (fillExpress.DestField != null)
                    {
                        // The bracketed table name is taken from each expression that has a
                        // DestField, so the last such expression decides the table named in the
                        // header.
                        _curstrFillExpresion = fillExpress.SourceExpress + "  --->(" + fillExpress.CalculateOperationName() + ")  "
                + fillExpress.DestField.DataFieldName + " (" + fillExpress.DisplayOrderName() + ")";
                        _strbiaoshi = "<" + fillExpress.DestField.DataTableName + ">";

                        _strFillExpresion += _curstrFillExpresion + Environment.NewLine;
                        arrFillers.Add(_curstrFillExpresion);
                    }
                    else
                    {
                        //目标字段不存在
                        _curstrFillExpresion = fillExpress.SourceExpress + "  --->(" + fillExpress.CalculateOperationName() + ")  " 
                            + "不存在的字段！ (" + fillExpress.DisplayOrderName() + ")";

                        // An expression without a DestField still gets a line, with a
                        // missing-field message in place of the field name, and leaves the table
                        // name unchanged.
                        _strFillExpresion += _curstrFillExpresion + Environment.NewLine;
                        arrFillers.Add(_curstrFillExpresion);
                    }
                }
                // The bracketed table name is added last so that it is colored blue in the header
                // as well.
                arrFillers.Add(_strbiaoshi);
                // Drops the final line break; the 2 is the length of Environment.NewLine ("\r\n"),
                // so "a\r\nb\r\n" becomes "a\r\nb".
                _strFillExpresion = _strFillExpresion.Substring(0, _strFillExpresion.Length - 2);

                // Produces a header such as "按以下方式填入<T1>:" followed by the expression lines.
                string _strFiller = "按以下方式填入" + _strbiaoshi + ":" + Environment.NewLine + _strFillExpresion;

                m_strRichTextString += _strFiller;

            }

            return arrFillers;
        }

        /// <summary>
        /// 生成筛选条件描述
        /// </summary>
        /// <returns></returns>
        private string ShowFilterText()
        {
            // Null or empty filters add nothing and return an empty string. Otherwise the filter
            // becomes one indented bracketed line, e.g. "x>1" gives "    <数据筛选: x>1>".
            if (m_strFilterExpression != null && !m_strFilterExpression.Equals(""))
            {
                string _strFilter = "    <数据筛选: " + m_strFilterExpression + ">";//根据筛选条件表达式

                m_strRichTextString += _strFilter + Environment.NewLine;
                return _strFilter;
            }
            else
                return "";
        }

        /// <summary>
        /// 生成表达式描述
        /// </summary>
        /// <returns></returns>
        private IList<string> ShowJoinExpressText()
        {
            // The first join opens the bracket with its label, and later joins are indented and
            // prefixed with 并且. Op is written between the fields with no spaces, so joins
            // A.id=B.id and B.k=C.k end the block with "B.k=C.k>" and a line break.
            IList<string> arrJoins = new List<string>();

            if (m_oJoinList != null && m_oJoinList.Count != 0)
            {
                string _strJoinExpresion = "";
                string _strOneJoinExpresion, _strJoinStringAdd;
                foreach (structJoinExpression join in m_oJoinList)
                {
                    // _strJoinExpresion is empty only before the first join, because every line
                    // added to it is non-empty.
                    if (_strJoinExpresion == "")
                    {
                        _strOneJoinExpresion = "    <表间关联: " + join.LeftTable + "." + join.LeftField +
                            join.Op + join.RightTable + "." + join.RightField;
                        _strJoinExpresion = _strOneJoinExpresion + Environment.NewLine;
                        arrJoins.Add(_strOneJoinExpresion);
                    }
                    else
                    {
                        _strOneJoinExpresion = "            并且 " + join.LeftTable + "." + join.LeftField +
                            join.Op + join.RightTable + "." + join.RightField;
                        _strJoinExpresion += _strOneJoinExpresion + Environment.NewLine;
                        arrJoins.Add(_strOneJoinExpresion);
                    }

                }
                // Removes the last "\r\n" so that the closing bracket sits on the last condition's
                // line.
                _strJoinExpresion = _strJoinExpresion.Substring(0, _strJoinExpresion.Length - 2);
                _strJoinStringAdd = _strJoinExpresion + ">" + Environment.NewLine;

                m_strRichTextString += _strJoinStringAdd;
            }
            return arrJoins;
        }

        /// <summary>
        /// 生成来源数据表描述
        /// </summary>
        /// <returns></returns>
        private string ShowSourceTableText()
        {
            // Joins the table names with commas and drops the trailing one, so T1 and T2 give
            // "T1,T2". Unlike the other helpers, this one assigns m_strRichTextString and starts a
            // fresh summary. It returns only the names, so only they are colored red.
            if (m_oSourceTables != null && m_oSourceTables.Count != 0)
            {
                string _srrSouceTable = "";
                foreach (TemplateDataTable key in m_oSourceTables)
                {
                    _srrSouceTable += key.DataTableName;
                    _srrSouceTable += ",";
                }
                _srrSouceTable = _srrSouceTable.Substring(0, _srrSouceTable.Length - 1);

                string _strContext = "提取<" + _srrSouceTable + ">中满足下列条件的数据:" + Environment.NewLine;
                m_strRichTextString = _strContext;
                return _srrSouceTable;
            }
            else
                return "";

        }

        /// <summary>
        /// 设置输入框的输入风格（着色处理）
        /// </summary>
        /// <returns></returns>
        private void StyleTextinRichTextBox(string strStyleString, Color cColor)
        {
            // IndexOf finds only the first match, so repeated text is colored only at its first
            // occurrence, and text that is not found is skipped. The range is selected and then
            // recolored, leaving the selection on the last colored piece.
            int _index = rtbDescription.Text.IndexOf(strStyleString);
            if (_index == -1) return;

            rtbDescription.SelectionStart = _index;
            rtbDescription.SelectionLength = strStyleString.Length;
            rtbDescription.SelectionColor = cColor;
        }

        /// <summary>
        /// 点击筛选条件按钮：设置筛选条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Filtering needs at least one source table. The expression editor gets every template
            // table, the selected sources and the current filter, and whatever string it returns
            // becomes the new filter.
            if (m_oSourceTables.Count != 0)
            {
                frmExpression frmExpressionEdit = new frmExpression();

                IList<TemplateDataTable> oDataTable = m_oCurrentTemplate.GetTemplateTables();//读取Template表和表列
                m_strFilterExpression = frmExpressionEdit.ShowEditDialog(oDataTable, m_oSourceTables,
                    m_strFilterExpression, "Bool", m_oCurrentTemplate.ConvertArrayListToIList());
                RefreshDescription();
            }
            else
            {
                MessageBox.Show("请先选择数据表！", "提醒...");
            }

        }

        /// <summary>
        /// 点击填充公式按钮：设置填充公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFill_Click(object sender, EventArgs e)
        {
            // Fill rules need source tables and at least one data definition item on the template.
            // The checks run in that order, so with neither present only the table prompt appears.
            if (m_oSourceTables.Count == 0)
            {
                MessageBox.Show("请先选择数据表！", "提示...");
            }
            else if (m_oCurrentTemplate.DefItemList.Count == 0)
            {
                MessageBox.Show("请先定义数据定义项！", "提示...");
            }
            else
            {
                frmCalculatorDefineRetriveFillType frmFill = new frmCalculatorDefineRetriveFillType();
                IList<TemplateDataTable> oStdTable = m_oCurrentTemplate.GetTemplateTables();
                // The return value is not used; the summary is redrawn from m_oFillExpression
                // afterwards.
                frmFill.ShowEditDialog(m_oCurrentTemplate, oStdTable,m_oSourceTables, m_oFillExpression);
                RefreshDescription();
            }
        }

        /// <summary>
        /// 点击取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without calling CreateCalculator(string) leaves the target calculator
            // unwritten and, in new mode, null.
            this.Close();
        }

        /// <summary>
        /// 点击确认按钮：设置数据检索公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // ValidateInput returns the first failed check's message, or an empty string when
            // every check passes.
            string _strStructure = ValidateInput();

            if (_strStructure == "")
            {
                //在窗口关闭前，先判断是不是正确的操作了；
                //然后这个东西才会发生影响
                //当前的操作会直接影响当前公式编辑，而不是生成一个新的公式对象；

                CreateCalculator(txtName.Text);
                this.Close();
            }
            else
            {
                MessageBox.Show(_strStructure);
            }
        }

        /// <summary>
        /// 把用户在窗口输入的信息赋值给要创建的公式对象
        /// </summary>
        /// <param name="strCalcName"></param>
        private void CreateCalculator(string strCalcName)
        {
            //如果没有此公式，新建一个；否则将改变的属性赋值与公式
            if (m_oCurrentCalculator == null)
            {
                // New calculators are always typed Retrive; an existing calculator keeps its type
                // and is only renamed.
                m_oCurrentCalculator = new ExcelDataCalculator(strCalcName);
                m_oCurrentCalculator.CalculateType = enumCalculateType.Retrive;
            }
            else
            {
                m_oCurrentCalculator.CalculatorName = strCalcName;
            }
            //设置来源数据
            if (m_oSourceTables != null && m_oSourceTables.Count != 0)
            {
                // Source tables are replaced only when the working list has entries; on the OK
                // path, ValidateInput has already required at least one.
                m_oCurrentCalculator.SourceTableList.Clear();
                foreach (TemplateDataTable key in m_oSourceTables)
                {
                    m_oCurrentCalculator.SourceTableList.Add(key);
                }
            }
            //设置表间连接
            if (m_oJoinList != null && m_oJoinList.Count != 0)
            {
                // The join list is cleared in both branches, so removing every join in the dialog
                // also empties the calculator's join list.
                if (m_oCurrentCalculator.JoinExpressionList != null)
                {
                    m_oCurrentCalculator.JoinExpressionList.Clear();
                }
                foreach (structJoinExpression join in m_oJoinList)
                {
                    m_oCurrentCalculator.JoinExpressionList.Add(join);
                }
            }
            else
            {
                if (m_oCurrentCalculator.JoinExpressionList != null)
                {
                    m_oCurrentCalculator.JoinExpressionList.Clear();
                }
            }
            //设置填充表达式
            if (m_oFillExpression != null && m_oFillExpression.Count != 0)
            {
                // Like source tables, fill expressions are replaced only when some exist; on the
                // OK path, ValidateInput rejects an empty list.
                m_oCurrentCalculator.CalculateExpressionList.Clear();

                foreach (ExcelDataCalculatorFillerExpression key in m_oFillExpression)
                {
                    m_oCurrentCalculator.CalculateExpressionList.Add(key);
                }
            }

            //设置筛选表达式
            m_oCurrentCalculator.FilterString = m_strFilterExpression;
            //设置：描述数据
            m_oCurrentCalculator.CalculatorDesc = rtbDescription.Rtf;
            //设置其它信息
            if (rbtnListAllResult.Checked) m_oCurrentCalculator.ShowResultNumber = 0;

            // The key filter blocks typed non-digits, and ValidateInput (OK) and btnSaveAs_Click
            // reject a box that Convert.ToInt32 cannot read before they get here.
            if (rbtnListBefore.Checked) m_oCurrentCalculator.ShowResultNumber = Convert.ToInt32(txtNumber.Text);

            // Both flags are written explicitly, so unchecking a box clears a value that was true.
            if (chkListOnceofSameItem.Checked) m_oCurrentCalculator.IsDistinctShow = true;
            else m_oCurrentCalculator.IsDistinctShow = false;

            if (chkHidewhenApplication.Checked) m_oCurrentCalculator.AppHide = true;
            else m_oCurrentCalculator.AppHide = false;

            //create or edit the calculate event when executing the method
            m_oCurrentCalculator.CalculateTriggerList.Clear();

            // The trigger list was just cleared, so it ends up holding exactly the checked boxes,
            // in this fixed order.
            if (chkManual.Checked) m_oCurrentCalculator.CalculateTriggerList.Add(enumCalculateTrigger.Manual);
            if (chkSelectChange.Checked) m_oCurrentCalculator.CalculateTriggerList.Add(enumCalculateTrigger.Condition);
            if (chkFirstFill.Checked) m_oCurrentCalculator.CalculateTriggerList.Add(enumCalculateTrigger.FirstFilling);
            if (chkModifyFill.Checked) m_oCurrentCalculator.CalculateTriggerList.Add(enumCalculateTrigger.ModifyFilling);
            if (chkViewFill.Checked) m_oCurrentCalculator.CalculateTriggerList.Add(enumCalculateTrigger.FillingAgain);
        }

        /// <summary>
        /// 验证用户在窗口是否输入完整
        /// </summary>
        /// <returns></returns>
        private string ValidateInput()
        {
            // Checks run in this order: name, trigger, duplicate name, source tables, fill
            // expressions, count. Only the first failure's message is returned.
            if (txtName.Text.Equals("")) return "请输入公式名称";
            else if (!chkFirstFill.Checked && !chkSelectChange.Checked && !chkViewFill.Checked
                && !chkModifyFill.Checked && !chkManual.Checked)
            {
                return "请选中一种应用方式！";
            }
            else
            {
                //公式不能同名
                string strdcname = IsCalculatorNameDuplicated(m_oCurrentCalculator, txtName.Text);
                int nNumber;
                if (strdcname != "") return strdcname;
                else if (m_oSourceTables == null || m_oSourceTables.Count == 0)
                    return "请选择源数据表！";
                else if (m_oFillExpression == null || (m_oFillExpression != null && m_oFillExpression.Count == 0))
                {
                    return "请选择填充方式！";
                }
                else if (rbtnListBefore.Checked && !int.TryParse(txtNumber.Text, out nNumber))
                {
                    // TryParse rejects an empty box and values outside the int range, e.g.
                    // "99999999999". "0" passes and is stored as 0, which EditCalculator later
                    // shows as "show all".
                    return "请输入正确的显示条数！";
                }
                else return "";
            }
        }

        /// <summary>
        /// 判断公式名称重复时的返回字符串方法
        /// </summary>
        /// <param name="oCurrentCalculator"></param>
        /// <param name="strCalName"></param>
        /// <returns></returns>
        private string IsCalculatorNameDuplicated(ExcelDataCalculator oCurrentCalculator, string strCalName)
        {
            // Each template calculator is compared by exact, case-sensitive equality. When
            // editing, a name equal to the edited calculator's current name is allowed, so keeping
            // "A" while editing "A" passes but typing an existing "B" fails; with a null
            // calculator, any match fails.
            foreach (ExcelDataCalculator key in m_oCurrentTemplate.TemplateCalculatorList)
            {
                if (oCurrentCalculator != null)
                {
                    if (key.CalculatorName.Equals(strCalName) &&
                        !oCurrentCalculator.CalculatorName.Equals(key.CalculatorName))
                    {
                        return "公式名称重复！";
                    }
                }
                else
                {
                    if (key.CalculatorName.Equals(strCalName))
                    {
                        return "公式名称重复！";
                    }
                }
            }
            // An empty string means no other calculator uses the name.
            return "";
        }

        /// <summary>
        /// 在输入框只输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only 0–9 and backspace pass; setting Handled discards any other typed character.
            if (((e.KeyChar <= '9') && (e.KeyChar >= '0')) || e.KeyChar == '\b')//0~9
            {
            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// 点击另存为新按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            //在编辑模式中保存编辑好的公式
            if (m_oCurrentCalculator != null)
            {
                InputBoxResult oResult = InputBox.Show("请输入新公式的名称！", "输入框", "新公式的名称");

                // Any result other than OK leaves everything unchanged.
                if (oResult.ReturnCode != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    if (oResult.Text == "")
                    {
                        MessageBox.Show("公式名不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    //公式重名验证
                    string strdcname = IsCalculatorNameDuplicated(null, oResult.Text);
                    // Passing null makes every existing name count as a duplicate, including the
                    // edited calculator's own name.
                    if (strdcname != "")
                    {
                        MessageBox.Show(strdcname, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Repeats the count check from ValidateInput, because Save-as skips that
                    // method.
                    int nNumber;
                    if (rbtnListBefore.Checked && !int.TryParse(txtNumber.Text, out nNumber))
                    {
                        MessageBox.Show("请输入正确的显示条数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    //复制新建对象
                    ExcelDataCalculator oNewCalculator = m_oCurrentCalculator.Clone();
                    oNewCalculator.CalculatorName = oResult.Text;

                    // From here the clone is the target: CreateCalculator(string) writes the form
                    // state into it, a later OK edits it, and EditCalculator returns it.
                    m_oCurrentCalculator = oNewCalculator;

                    //重新创建新公式
                    CreateCalculator(oResult.Text);
                    m_oCurrentTemplate.TemplateCalculatorList.Add(m_oCurrentCalculator);

                    // ExcutedOrder becomes the clone's index at the end of the list: with 3
                    // calculators before the Add, the clone sits at index 3 and gets 3.
                    m_oCurrentCalculator.ExcutedOrder = m_oCurrentTemplate.TemplateCalculatorList.Count - 1;

                    // Showing the new name means a later OK keeps the clone's name, and
                    // IsCalculatorNameDuplicated accepts it as the calculator's own name.
                    txtName.Text = oResult.Text;
                }
            }
        }


    }
}
