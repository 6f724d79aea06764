/*
 * Runs a wizard that turns a selected Excel range into a set of repeated data items bound to a
 * database table. getDefItem fills in default title counts and shows the dialog modally over the
 * Excel window. The step-1 buttons store the title mode in buttonFlag, and each Next click is
 * routed by step index. Step 1 fills the table choices, step 2 rebuilds dgrdView for a new,
 * existing or mapped table, and step 3 validates the grid and builds m_ilExcelDefItemList.
 * finishButtonClicked then hands that list to the handler, and m_bCloseFromCloseWindows decides
 * whether closing asks for confirmation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using WizardBase;
using BO.Template;
using DAL;
using DAL.Entity;

namespace UI.Template
{
    public partial class frmMultiDefItem : Form
    {
        /// <summary>
        /// Supplies the current template and the Excel wrapper, and receives the create or cancel
        /// event when the dialog ends.
        /// </summary>
        private ITemplateStrategy_Excel m_oHandler = null;
        /// <summary>
        /// The range the user selected. Every grid address, range clone and row or column count in
        /// the wizard comes from it, and CreateRowColumnStyleDefItemwithNewTable also writes its
        /// style.
        /// </summary>
        private ExcelPositionInfo m_oExcelPosition = null;
        /// <summary>
        /// Cached ID rules, loaded on first use by isIdRule or getFillStd and shared by both.
        /// </summary>
        private IList m_oIdRules;
        /// <summary>
        /// Cached data domains, loaded on the first call to getDataDomains;
        /// CreateDataFieldTypebyDataDomainName searches this list by name.
        /// </summary>
        private IList m_oDataDomains;
        /// <summary>
        /// Cached fill standards, loaded on the first call to getFillStd;
        /// CreateConstraintInfoByName searches this list when a fill-standard entry is chosen.
        /// </summary>
        private IList m_oFillStd;
        /// <summary>
        /// Entity access object; getDefItem and the lazy loaders create it through
        /// EntityUtilites.getInstance when it is still null.
        /// </summary>
        private EntityUtilites m_oEntityUtilitesObject;

        /// <summary>
        /// Filled by HandleMaptoExistTablesChoise with each field's type name, and read when a
        /// field name is picked in the grid so that the type column follows the choice.
        /// </summary>
        private System.Collections.Hashtable htFieldNameTypeDictionary = new System.Collections.Hashtable();  //字段名类型对应
        /// <summary>
        /// Filled by getRowandColum with four entries per call: first row, last row, first column
        /// letters and last column letters. The step-2 range messages read entries 0 to 3.
        /// </summary>
        private System.Collections.ArrayList arrlist = new System.Collections.ArrayList();
        /// <summary>
        /// Items built at step 3. The list is cleared at the start of every step-3 Next, so a
        /// repeated pass does not add items twice, and finishButtonClicked then passes it whole to
        /// the handler.
        /// </summary>
        private IList<ExcelTempDefItem> m_ilExcelDefItemList = new List<ExcelTempDefItem>();

        // flag indicates that whether keep the window open 
        // when exit button clicked
        private bool m_bCloseFromCloseWindows = true;

        /// <summary>
        /// 用于标题模式，是按行，还是按列，还是交叉
        /// </summary>
        private enumExcelPositionInfoStyle buttonFlag = enumExcelPositionInfoStyle.normal;

        /// <summary>
        /// Used for designer construction; m_oHandler and m_oExcelPosition stay null, so getDefItem
        /// needs the other constructor.
        /// </summary>
        public frmMultiDefItem()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// Stores the handler and range used by every later step. Both are dereferenced without
        /// null checks, starting in getDefItem.
        /// </summary>
        public frmMultiDefItem(ITemplateStrategy_Excel tse, ExcelPositionInfo epi)
            : this()
        {
            m_oHandler = tse;
            m_oExcelPosition = epi;
        }

        /// <summary>
        /// 开始完成封装操作的向导
        /// </summary>
        internal void getDefItem()
        {
            // The entity object is needed later by ValidateTableName and ListDataTable, which use
            // it without creating it.
            if (m_oEntityUtilitesObject == null)
                m_oEntityUtilitesObject = EntityUtilites.getInstance();
            txbSelected.Text = m_oExcelPosition.RangeAddress;
            // All four title counts start at 1, meaning one title row above the range or one title
            // column to its left.
            txbLeft1.Text = Convert.ToString(1);
            txbUp1.Text = Convert.ToString(1);
            txbLeft2.Text = Convert.ToString(1);
            txbUp2.Text = Convert.ToString(1);
            // The dialog is modal over the Excel window, so this call returns only after the form
            // has closed.
            ShowDialog(m_oHandler.getExcelAppWrapper().getNativeWindow());
        }

        /// <summary>
        /// 取得表的行列
        /// </summary>
        private void getRowandColum(string address)
        {
            // The address must contain a colon, since both halves are read below.
            string[] temp = address.Split(new char[] { ':' });
            int ileft = new int(), iup = new int(), iright = new int(), idown = new int();

            // Takes the first run of non-digit characters as the column letters; for B3:D9, sleft
            // is B and sright is D.
            Regex rule = new Regex(@"(\D+)"); //匹配不为数字的字符
            string sleft = "";
            string sright = "";

            MatchCollection leftTemp = rule.Matches(temp[0]);
            MatchCollection rightTemp = rule.Matches(temp[1]);

            if (leftTemp.Count > 0)
            {
                sleft = Convert.ToString(leftTemp[0]);
            }
            if (rightTemp.Count > 0)
            {
                sright = Convert.ToString(rightTemp[0]);
            }

            // CalcAddress fills each corner's numbers through the ref arguments. Only iup and
            // idown are kept, because the columns are recorded as letters instead.
            ExcelPositionInfo.CalcAddress(temp[0].ToCharArray(), ref ileft, ref iup);//取得左上角坐标
            ExcelPositionInfo.CalcAddress(temp[1].ToCharArray(), ref iright, ref idown);//取得右下角坐标

            // Appended in this order, which the step-2 error messages rely on when they read
            // entries 0 to 3.
            arrlist.Add(iup);
            arrlist.Add(idown);
            arrlist.Add(sleft);
            arrlist.Add(sright);
        }

        /// <summary>
        /// 按行按钮
        /// </summary>
        private void btnRow_Click(object sender, EventArgs e)
        {
            // Row mode, stored as group, needs at least two rows in the range. With fewer rows
            // only the warning shows, and buttonFlag keeps its value.
            if (m_oExcelPosition.getRowCount() < 2)
            {
                MessageBox.Show("数据区域至少选定两行", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Only the up-count and down-extend controls stay usable; SetFieldStytle reads
                // txbUp1 and CreateRowColumnStyleDefItemwithNewTable reads chkDown1 for this mode.
                buttonFlag = enumExcelPositionInfoStyle.group;

                txbLeft1.Enabled = false;
                txbUp2.Enabled = false;
                txbLeft2.Enabled = false;

                chkRight1.Enabled = false;
                chkDown2.Enabled = false;
                chkRight2.Enabled = false;

                // The light blue back colour marks the chosen mode; Color.Empty returns the other
                // two buttons to their default look.
                btnRow.BackColor = Color.LightBlue;
                btnColumn.BackColor = Color.Empty;
                btnCross.BackColor = Color.Empty;

                txbUp1.Enabled = true;
                chkDown1.Enabled = true;
            }
        }

        /// <summary>
        /// 按列按钮
        /// </summary>
        private void btnColumn_Click(object sender, EventArgs e)
        {
           
            // Column mode needs at least two columns in the range.
            if (m_oExcelPosition.getColumnCount() < 2)
            {
                MessageBox.Show("数据区域至少定义两列", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Only txbLeft1 and chkRight1 stay enabled; they give the title column offset and
                // the right-extend flag for this mode.
                buttonFlag = enumExcelPositionInfoStyle.column;

                txbUp1.Enabled = false;
                chkDown1.Enabled = false;
                txbUp2.Enabled = false;
                chkDown2.Enabled = false;
                txbLeft2.Enabled = false;
                chkRight2.Enabled = false;

                btnColumn.BackColor = Color.LightBlue;
                btnRow.BackColor = Color.Empty;
                btnCross.BackColor = Color.Empty;

                txbLeft1.Enabled = true;
                chkRight1.Enabled = true;
            }
        }

        /// <summary>
        /// 交叉表按钮
        /// </summary>
        private void btnCross_Click(object sender, EventArgs e)
        {
            // Cross mode needs at least two rows and two columns, and a range that starts in
            // neither the first row nor the first column. The checks run in that order, and only
            // the first failure shows its warning.
            if (m_oExcelPosition.getRowCount() < 2)
            {
                MessageBox.Show("数据区域至少选定两行", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (m_oExcelPosition.getColumnCount() < 2)
            {
                MessageBox.Show("数据区域至少定义两列", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (m_oExcelPosition.getStartColumnPostion() == 1 || m_oExcelPosition.getStartRowPostion() == 1)
            {
                MessageBox.Show("选定区域请勿包含行[列]", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Enables only the second set of counts and extend boxes, which the cross
                // addresses and ExtendStyle read.
                buttonFlag = enumExcelPositionInfoStyle.cross;

                txbUp1.Enabled = false;
                chkDown1.Enabled = false;
                txbLeft1.Enabled = false;
                chkRight1.Enabled = false;

                btnCross.BackColor = Color.LightBlue;
                btnRow.BackColor = Color.Empty;
                btnColumn.BackColor = Color.Empty;

                txbUp2.Enabled = true;
                chkDown2.Enabled = true;
                txbLeft2.Enabled = true;
                chkRight2.Enabled = true;
            }
        }

        /// <summary>
        /// 将新定义的数据项添加到数据表格中
        /// </summary>
        private void FillRowbyDataField(DataGridViewRow row, ExcelTempDefItem item)
        {
            // Writes an existing item into a grid row, in the same column order the builders read
            // back: address, field name, type name, required flag and constraint.
            row.Cells[0].Value = item.ExcelPositionInfo.RangeAddress;
            row.Cells[1].Value = item.DBinfo.DataFieldName;
            row.Cells[2].Value = item.DBinfo.DataFieldType.Name;
            row.Cells[3].Value = item.NotNull;

            // The constraint text is rebuilt with the same double-dash prefixes that getFillStd
            // uses, so the cell matches the list format. An item with no constraint leaves the
            // cell empty.
            if (item.ConstraintInfo != null)
            {
                if (isIdRule(item.ConstraintInfo.ConstraintName))
                    row.Cells[4].Value = "自动编号--" + item.ConstraintInfo.ConstraintName;
                else
                    row.Cells[4].Value = "数据规范--" + item.ConstraintInfo.ConstraintName;
            }

        }

        /// <summary>
        /// Reports whether the name matches the DbidName of any cached ID rule, loading the rules
        /// on first use. The comparison is exact and case-sensitive, and a null name throws on
        /// Equals.
        /// </summary>
        private bool isIdRule(String name)
        {
            bool reValue = false;
            if (m_oIdRules == null)
            {
                if (m_oEntityUtilitesObject == null)
                    m_oEntityUtilitesObject = EntityUtilites.getInstance();
                //加载编号
                m_oIdRules = m_oEntityUtilitesObject.getIdRule(null);
            }

            // A linear search that stops at the first match; an empty rule list gives false.
            for (int i = 0; i < m_oIdRules.Count; i++)
            {
                if (name.Equals(((IdRule)(m_oIdRules[i])).DbidName))
                {
                    reValue = true;
                    break;
                }
            }

            return reValue;
        }

        #region Helping Button.

        private void helpButtonClick(object sender, EventArgs e)
        {
            // Opens the help file named in GlobalVariable at the topic that getHelpAdd returns for
            // the given key.
            Help.ShowHelp(this, Utilities.GlobalVariable.ExcelSightHelp,Utilities.GlobalVariable.getHelpAdd("服务管理与登录"));
        }

        #endregion

        #region Step general

        /// <summary>
        /// For all the steps, the process for next button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void wizardMultiDefItem_NextButtonClick(WizardControl sender,
                                                        WizardNextButtonClickEventArgs args)
        {
            #region  点击下一步做的操作
            // Step indexes count the start page as 0, so 1 is the title-mode page, 2 the table
            // page and 3 the field page. Setting args.Cancel keeps the wizard on the current page.
            if (sender.CurrentStepIndex == 1)
            {
                // A mode must be chosen before leaving step 1, because every later builder
                // branches on buttonFlag.
                if (buttonFlag == enumExcelPositionInfoStyle.normal)
                {
                    MessageBox.Show("请选择标题模式", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    args.Cancel = true;
                }
                else if (buttonFlag == enumExcelPositionInfoStyle.cross && (txbUp2.Text.Trim() == "" || txbLeft2.Text.Trim() == ""))
                {
                    // The cross style builds its title addresses from both counts.
                    MessageBox.Show("请输入标题行数和列数", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    args.Cancel = true;
                }
                else
                {
                    // Fills and presets the step-2 choices for the chosen mode. It runs on every
                    // pass through step 1, so going back and changing the mode refreshes the
                    // lists.
                    ListDataTable();

                    
                }
              
            }

            if (sender.CurrentStepIndex == 2)
            {
                // HandleNewTableChoice validates the name and rebuilds the grid only when the name
                // is valid; an invalid name cancels the move.
                if (rbtnNew.Checked)
                {
                    HandleNewTableChoice(args);
                }

                if (rdtnAddtoExistTable.Checked)
                {
                    // Row mode adds to an existing table only when ifRowError, called on that
                    // table's first item, accepts the new range. Otherwise the message shows the
                    // old row span from getRowandColum, and the wizard stays here.
                    if (buttonFlag == enumExcelPositionInfoStyle.group)
                    {
                        IList<ExcelTempDefItem> etd = m_oHandler.getCurrentExcelTemplate().getDefItemListDataTable(cmbExistTables.Text);
                        if (etd.Count != 0)
                        {
                            ExcelTempDefItem e = etd[0];
                            if (!e.ifRowError(m_oExcelPosition))
                            {
                                getRowandColum(e.ExcelPositionInfo.RangeAddress);

                                // arrlist[0] and arrlist[1] are the first and last row numbers of
                                // the existing item's range.
                                MessageBox.Show("错误描述:原数据表行范围为[" + arrlist[0] + "-" + arrlist[1] + "]新定义的区域为[" + m_oExcelPosition.RangeAddress + "]超出了此范围请重新定义",
                                    "来自[定义重复数据项]错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                args.Cancel = true;
                            }
                            else
                            {
                                HandleAddtoExistTableChoice();
                                // On this path the Next of step 3 completes the definition, so the
                                // button is relabelled; the back handler restores the label.
                                wizardMultiDefItem.NextButtonText = "确定(&F)";
                            }
                        }
                    }
                    // Column mode runs the same check on the column span with ifColumnError, and
                    // its message shows the column letters from entries 2 and 3.
                    if (buttonFlag == enumExcelPositionInfoStyle.column)
                    {
                        IList<ExcelTempDefItem> etd = m_oHandler.getCurrentExcelTemplate().getDefItemListDataTable(cmbExistTables.Text);
                        if (etd.Count != 0)
                        {
                            ExcelTempDefItem e = etd[0];
                            if (!e.ifColumnError(m_oExcelPosition))
                            {
                                getRowandColum(e.ExcelPositionInfo.RangeAddress);

                                MessageBox.Show("错误描述:原数据表列范围为[" + arrlist[2] + "-" + arrlist[3] + "]新定义的区域为[" + m_oExcelPosition.RangeAddress + "]超出了此范围请重新定义",
                                    "来自[定义重复数据项]错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                args.Cancel = true;
                            }
                            else
                            {
                                HandleAddtoExistTableChoice();
                                wizardMultiDefItem.NextButtonText = "确定(&F)";
                            }
                        }
                    }
                    // Cross mode skips the span check and prepares the grid directly.
                    if (buttonFlag == enumExcelPositionInfoStyle.cross)
                    {
                        HandleAddtoExistTableChoice();
                        wizardMultiDefItem.NextButtonText = "确定(&F)";
                    }

                  
                }

                //选择已存在的表
                if (rbtnMap.Checked)
                {
                    // Rebuilds the grid so that field names are picked from the fields of the
                    // chosen database table.
                    HandleMaptoExistTablesChoise();

                    wizardMultiDefItem.NextButtonText = "确定(&F)";
                }



            }
            //在第三步中检查检查填写的字段 

            if (sender.CurrentStepIndex == 3)
            {
                // Cleared first so that items from an earlier cancelled or repeated step-3 attempt
                // do not stay in the list.
                m_ilExcelDefItemList.Clear();
                // The new-table path builds the items and lets the wizard move on to the finish
                // page, where rbtnNow is preselected. The finish button then raises the create
                // event.
                if (rbtnNew.Checked)
                {
                    string tableName = txtNewTableName.Text.Trim();
                    rbtnNewChecked(args, tableName);
                    rbtnNow.Checked = true;
                }

                if (rdtnAddtoExistTable.Checked)
                {
                    // For an existing table the items are built here. If validation passed, the
                    // create event is raised and the dialog closes without reaching the finish
                    // page.
                    string tableName = (string)cmbExistTables.SelectedItem;
                    rdtnAddtoExitTableChecked(args, tableName);
                    if (!args.Cancel)
                    {
                        // Cleared before closing so that FormClosing does not ask for cancel
                        // confirmation.
                        m_bCloseFromCloseWindows = false;
                        finishButtonClicked();
                        Close();
                    }
                }

                if (rbtnMap.Checked)
                {
                    // Same flow as the existing-table path, using the table chosen in
                    // cmbMapTables.
                    string tableName = (string)cmbMapTables.SelectedItem;
                    rbtnFiledChecked(args, tableName);
                    if (!args.Cancel)
                    {
                        {
                            m_bCloseFromCloseWindows = false;
                            finishButtonClicked();
                            Close();
                        }
                    }


                }
            }
            #endregion
        }
        #endregion

        #region Helping functions

        /// <summary>
        /// No checking affore.
        /// </summary>
        /// <param name="args"></param>
        /// <param name="tableName"></param>
        private void rbtnNewChecked(WizardNextButtonClickEventArgs args, string tableName)
        {
            // Dispatches on buttonFlag: row and column modes share one builder, and cross mode has
            // its own.
            if (buttonFlag == enumExcelPositionInfoStyle.group || buttonFlag == enumExcelPositionInfoStyle.column)
            {
                rtbnNewCheckedInRowColumnStytle(args, buttonFlag, tableName);
            }

            if (buttonFlag == enumExcelPositionInfoStyle.cross)
            {
                rtbnNewCheckedInCrossStytle(args, tableName);
            }
        }

        private void rtbnNewCheckedInCrossStytle(WizardNextButtonClickEventArgs args, string tableName)
        {
            // Validation starts at row 0, because every grid row belongs to the new table.
            int iStartIndex = 0;
            string errorMsg = ValidateRowDefine(iStartIndex);

            if (errorMsg != "")
            {
                MessageBox.Show(errorMsg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                args.Cancel = true;
            }
            else
            {
                // Cross mode always has exactly three grid rows, built by SetFieldStytle: column
                // titles, row titles, then the data range.
                for (int j = 0; j < 3; j++)
                {
                    DataGridViewRow row = dgrdView.Rows[j];
                    // The order is j + 1, so the three items get orders 1, 2 and 3.
                    ExcelTempDefItem item = CreateCrossStyleDefItem(row, j + 1, tableName);
                    m_ilExcelDefItemList.Add(item);
                }
            }
        }

        private ExcelTempDefItem CreateCrossStyleDefItem(DataGridViewRow row, int iItemOrder, string tableName)
        {
            structDataFieldType ssdt;
            // The type cell is trimmed before the lookup. ValidateRowDefine has already rejected a
            // null type, so the cast gives a string.
            ssdt = CreateDataFieldTypebyDataDomainName(((string)row.Cells[2].Value).Trim());
            ExcelDefItemDBinfo dbinfo = new ExcelDefItemDBinfo(tableName, (string)row.Cells[1].Value, ssdt);

            // Each item gets its own clone of the range at the row's address, plus a fresh unique
            // range name.
            ExcelPositionInfo info = m_oExcelPosition.CloneByAddress((string)row.Cells[0].Value);
            info.RangeName = ExcelPositionInfo.genUniqueRangeName();
            info.ExcelPositionInfoStyle = enumExcelPositionInfoStyle.cross;

            ExcelTempDefItem item = new ExcelTempDefItem((((string)row.Cells[1].Value).Trim()), dbinfo, info, iItemOrder);

            item.Sorted = enumSortedOrder.none;

            // Either extend box makes the item combo, and with neither box ticked it is normal.
            // The two conditions are exact opposites, so one of them always applies.
            if (chkDown2.Checked || chkRight2.Checked)
            {
                item.ExtendStyle = enumExtendStyle.combo;
            }
            if (!chkDown2.Checked && !chkRight2.Checked)
            {
                item.ExtendStyle = enumExtendStyle.normal;
            }

            // The two title rows, at index 0 and 1, are always required; only the data row follows
            // its check box.
            if (row.Index != 2)
            {
                item.NotNull = true;
            }
            if (row.Index == 2)
            {
                // A check box cell that was never touched holds null, which means not required, as
                // does an unticked false; any other value sets NotNull.
                if (row.Cells[3].Value == null || !Convert.ToBoolean(row.Cells[3].Value))
                {
                    item.NotNull = false;
                }
                else
                {
                    item.NotNull = true;
                }
            }
            // A blank or unknown constraint text yields null, and the item then has no constraint.
            ExcelDefItemConstraintInfo c = CreateConstraintInfoByName((string)row.Cells[4].Value);
            item.ConstraintInfo = c;

            return item;
        }

        private void rtbnNewCheckedInRowColumnStytle(WizardNextButtonClickEventArgs args, enumExcelPositionInfoStyle excelPositionInfoStyle, string tableName)
        {
            int iStartIndex = 0;
            // Row and column modes also validate every grid row from 0.
            string errorMsg = ValidateRowDefine(iStartIndex);

            if (errorMsg != "")
            {
                MessageBox.Show(errorMsg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                args.Cancel = true;
            }
            else
            {

                // One item per grid row, ordered from 1. Each grid row stands for one column of
                // the range in row mode, or one row of it in column mode.
                for (int j = 0; j < dgrdView.Rows.Count; j++)
                {
                    DataGridViewRow row = dgrdView.Rows[j];

                    int iItemOrder = j + 1;
                    ExcelTempDefItem item = CreateRowColumnStyleDefItemwithNewTable(row, excelPositionInfoStyle, iItemOrder, tableName);

                    m_ilExcelDefItemList.Add(item);
                }
            }
        }

        /// <summary>
        /// Builds one message that lists every problem found from iStartIndex on: missing field
        /// name, duplicate name, bad name form and missing type. An empty string means the rows are
        /// valid, and callers build items only in that case.
        /// </summary>
        private string ValidateRowDefine(int iStartIndex)
        {
            string strErrorMessage = "";
            for (int i = iStartIndex; i < dgrdView.Rows.Count; i++)
            {
                if (dgrdView.Rows[i].Cells[1].Value == null)
                {

                    strErrorMessage += ((string)dgrdView.Rows[i].Cells[0].Value) + "[字段名]不能为空！\r\n";
                }
                else if (dgrdView.Rows[i].Cells[1].Value != null)
                {
                    // Duplicates are checked against all rows, including rows before iStartIndex,
                    // so a new name may not repeat a field already in an existing table.
                    int rowID2 = 0;//判断字段名是否重复
                    for (; rowID2 < dgrdView.Rows.Count; rowID2++)
                    {
                        if (i != rowID2)
                        {
                            if (dgrdView.Rows[rowID2].Cells[1].Value != null)
                            {
                                if (((string)dgrdView.Rows[i].Cells[1].Value).Trim().Equals(((string)dgrdView.Rows[rowID2].Cells[1].Value).Trim()))
                                {
                                    string strErrorDetailMessage = ((string)dgrdView.Rows[i].Cells[0].Value) + "字段[" + (string)dgrdView.Rows[i].Cells[1].Value + "]被重复定义！\r\n";

                                    // With three rows named qty, row 0 matches rows 1 and 2, but
                                    // its message is added only once. Rows 1 and 2 each get their
                                    // own message, because every message starts with that row's
                                    // address.
                                    if (strErrorMessage.IndexOf(strErrorDetailMessage) == -1)//防止出现的已经存在的错误信息
                                        strErrorMessage += strErrorDetailMessage;
                                }
                            }
                        }
                    }

                    string strTempFieldName = ((string)dgrdView.Rows[i].Cells[1].Value).Trim();
                    // A result of 1 selects the message about the first character, -1 the message
                    // about allowed characters, and 0 adds nothing.
                    if (ExcelDefItemDBinfo.ValidateFieldNameNaming(strTempFieldName) == 1)
                    {
                        strErrorMessage += ((string)dgrdView.Rows[i].Cells[0].Value) + "[字段名]请以中英文或下划线为开头！\r\n";
                    }
                    else if (ExcelDefItemDBinfo.ValidateFieldNameNaming(strTempFieldName) == -1)
                    {
                        strErrorMessage += ((string)dgrdView.Rows[i].Cells[0].Value) + "[字段名]只能包含数字，汉字，字母和下划线！\r\n";
                    }
                    else if (ExcelDefItemDBinfo.ValidateFieldNameNaming(strTempFieldName) == 0)
                    {
                        strErrorMessage += "";
                    }



                }
                // The type check runs for every row, even a row already reported for a missing
                // name.
                if (dgrdView.Rows[i].Cells[2].Value == null)
                {
                    strErrorMessage += ((string)dgrdView.Rows[i].Cells[0].Value) + "[数据类型]不能为空！\r\n";
                }

            }
            return strErrorMessage;
        }

        private ExcelTempDefItem CreateRowColumnStyleDefItemwithNewTable(DataGridViewRow row, enumExcelPositionInfoStyle style, int iItemOrder, string tableName)
        {
            if (row.Cells[2].Value == null)
            {
            }

            structDataFieldType sdt;
            // A type name that matches no data domain yields the default structDataFieldType.
            sdt = CreateDataFieldTypebyDataDomainName((string)row.Cells[2].Value);



            ExcelDefItemDBinfo dbinfo = new ExcelDefItemDBinfo(tableName, (string)row.Cells[1].Value, sdt);

            ExcelPositionInfo info = m_oExcelPosition.CloneByAddress((string)row.Cells[0].Value);
            info.RangeName = ExcelPositionInfo.genUniqueRangeName();
            info.ExcelPositionInfoStyle = style;

            ExcelTempDefItem item = new ExcelTempDefItem((((string)row.Cells[1].Value).Trim()), dbinfo, info, iItemOrder);


            item.Sorted = enumSortedOrder.none;

            // Also writes the style onto the shared m_oExcelPosition, not only onto this item's
            // clone; the value is the same for every call in one pass.
            m_oExcelPosition.ExcelPositionInfoStyle = style;

            if (style == enumExcelPositionInfoStyle.column)
            {
                // The numbers are cast straight to enumExtendStyle. Column mode gives 2 when
                // extending right and row mode gives 1 when extending down, each 0 otherwise, so
                // the enum's numeric values must keep these meanings.
                item.ExtendStyle = (enumExtendStyle)Convert.ToInt32(chkRight1.Checked == true ? 2 : 0);
            }
            else if (style == enumExcelPositionInfoStyle.group)
            {
                item.ExtendStyle = (enumExtendStyle)Convert.ToInt32(chkDown1.Checked == true ? 1 : 0);
            }

            // A null or false required cell means not required; any other value sets NotNull.
            if (row.Cells[3].Value == null || !Convert.ToBoolean(row.Cells[3].Value))
            {
                item.NotNull = false;
            }
            else
            {
                item.NotNull = true;
            }
            ExcelDefItemConstraintInfo c = CreateConstraintInfoByName((string)row.Cells[4].Value);
            item.ConstraintInfo = c;

            return item;
        }

        private void rdtnAddtoExitTableChecked(WizardNextButtonClickEventArgs args, string tableName)
        {
            if (buttonFlag == enumExcelPositionInfoStyle.group)
            {
                // Row mode (group) is handled by rtbnAddtoExitTableCheckedInColumnStytle, which
                // loops over the range's columns. Column mode goes to
                // rbtnAddtoExitTableCheckedInRowStytle, which loops over its rows. Both match how
                // HandleAddtoExistTableChoice built the new rows.
                rtbnAddtoExitTableCheckedInColumnStytle(args, tableName);
            }

            if (buttonFlag == enumExcelPositionInfoStyle.column)
            {
                rbtnAddtoExitTableCheckedInRowStytle(args, tableName);
            }
            if (buttonFlag == enumExcelPositionInfoStyle.cross)
            {
                rbtnAddtoExitTableInCrossStytle(args);
            }

        }

        private void rbtnAddtoExitTableInCrossStytle(WizardNextButtonClickEventArgs args)
        {
            //选择的数据表中含有的字段
            int iOldItemCount = m_oHandler.getCurrentExcelTemplate().getDefItemCountinDataTable((string)cmbExistTables.Text);

            //数据表中的字段从 0 开始，则新定义的也从0开始
            int iStartIndex = iOldItemCount;
            // The first iOldItemCount rows are the table's existing read-only items, so validation
            // starts after them, while duplicates are still checked against them.
            string errorMessage = ValidateRowDefine(iStartIndex);

            if (errorMessage != "")
            {
                MessageBox.Show(errorMessage, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                args.Cancel = true;
            }
            else
            {


                structDataFieldType sdt;
                // The three new rows follow the existing ones. With 4 existing items they are rows
                // 4, 5 and 6 and get orders 5, 6 and 7.
                for (int j = 0; j < 3; j++)
                {
                    sdt = CreateDataFieldTypebyDataDomainName((string)dgrdView.Rows[iOldItemCount + j].Cells[2].Value);

                    // The table name comes from the combo text rather than from a parameter.
                    ExcelDefItemDBinfo dbinfo = new ExcelDefItemDBinfo(cmbExistTables.Text, (string)dgrdView.Rows[iOldItemCount + j].Cells[1].Value, sdt);

                    ExcelPositionInfo info = m_oExcelPosition.CloneByAddress((string)dgrdView.Rows[iOldItemCount + j].Cells[0].Value);
                    info.RangeName = ExcelPositionInfo.genUniqueRangeName();
                    info.ExcelPositionInfoStyle = enumExcelPositionInfoStyle.cross;


                    ExcelTempDefItem item = new ExcelTempDefItem(((string)dgrdView.Rows[iOldItemCount + j].Cells[1].Value).Trim() ,dbinfo, info, iOldItemCount + j + 1);

                    item.Sorted = enumSortedOrder.none;

                    if (chkDown2.Checked || chkRight2.Checked)
                    {
                        item.ExtendStyle = enumExtendStyle.combo;
                    }
                    if (!chkDown2.Checked && !chkRight2.Checked)
                    {
                        item.ExtendStyle = enumExtendStyle.normal;
                    }

                    // This reduces to j != 2: the two title rows are required, and the data row
                    // follows its check box.
                    if (iOldItemCount + j != (iOldItemCount + 2))
                    {
                        item.NotNull = true;
                    }
                    if (iOldItemCount + j == (iOldItemCount + 2))
                    {
                        if (dgrdView.Rows[iOldItemCount + j].Cells[3].Value == null || !Convert.ToBoolean(dgrdView.Rows[iOldItemCount + j].Cells[3].Value))
                        {
                            item.NotNull = false;
                        }
                        else
                        {
                            item.NotNull = true;
                        }
                    }

                    ExcelDefItemConstraintInfo c = CreateConstraintInfoByName((string)dgrdView.Rows[iOldItemCount + j].Cells[4].Value);
                    item.ConstraintInfo = c;


                    m_ilExcelDefItemList.Add(item);
                }
            }
        }

        private void rbtnAddtoExitTableCheckedInRowStytle(WizardNextButtonClickEventArgs args, string tableName)
        {
            //选择的数据表中含有的字段
            int iOldItemCount = m_oHandler.getCurrentExcelTemplate().getDefItemCountinDataTable((string)cmbExistTables.Text);

            //数据表中的字段从 0 开始，则新定义的也从0开始
            int iStartIndex = iOldItemCount;
            string errorMessage = ValidateRowDefine(iStartIndex);

            if (errorMessage != "")
            {
                MessageBox.Show(errorMessage, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                args.Cancel = true;
            }
            else
            {
                // One new grid row per range row, starting right after the existing rows.
                for (int j = 0; j < m_oExcelPosition.getRowCount(); j++)
                {
                    DataGridViewRow row = dgrdView.Rows[iStartIndex + j];

                    //1. how many rows in the old datatable? this number is the start item's order.
                    int iItemOrder = m_oHandler.getCurrentExcelTemplate().getDefItemCountinDataTable((string)cmbExistTables.Text) + j + 1;
                    // The item order continues after the existing items; with 3 existing items and
                    // j = 0, it is 4.
                    ExcelTempDefItem item = CreateRowColumnStyleDefItemwithNewTable(row, enumExcelPositionInfoStyle.column, iItemOrder, tableName);

                    m_ilExcelDefItemList.Add(item);
                }
            }
        }

        private void rtbnAddtoExitTableCheckedInColumnStytle(WizardNextButtonClickEventArgs args, string tableName)
        {
            //选择的数据表中含有的字段
            int iOldItemCount = m_oHandler.getCurrentExcelTemplate().getDefItemCountinDataTable((string)cmbExistTables.Text);

            //数据表中的字段从 0 开始，则新定义的也从0开始
            int iStartIndex = iOldItemCount;
            string errorMessage = ValidateRowDefine(iStartIndex);

            if (errorMessage != "")
            {
                MessageBox.Show(errorMessage, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                args.Cancel = true;
            }
            else
            {
                // One new grid row per range column, each built with the group style.
                for (int j = 0; j < m_oExcelPosition.getColumnCount(); j++)
                {
                    DataGridViewRow row = dgrdView.Rows[iStartIndex + j];

                    //1. how many rows in the old datatable? this number is the start item's order.
                    int iItemOrder = m_oHandler.getCurrentExcelTemplate().getDefItemCountinDataTable((string)cmbExistTables.Text) + j + 1;
                    ExcelTempDefItem item = CreateRowColumnStyleDefItemwithNewTable(row, enumExcelPositionInfoStyle.group, iItemOrder, tableName);

                    m_ilExcelDefItemList.Add(item);
                }
            }
        }

        private void rbtnFiledChecked(WizardNextButtonClickEventArgs args, string tableName)
        {
            //Do like this time
            if (buttonFlag == enumExcelPositionInfoStyle.group || buttonFlag == enumExcelPositionInfoStyle.column)
            {
                // The mapped path reuses the new-table builders; only the table name differs.
                rtbnNewCheckedInRowColumnStytle(args, buttonFlag, tableName);
            }

            if (buttonFlag == enumExcelPositionInfoStyle.cross)
            {
                rbtnFiledCheckedInCrossStytle(args, tableName);
            }
        }

        private void rbtnFiledCheckedInCrossStytle(WizardNextButtonClickEventArgs args, string tableName)
        {
            int iStartIndex = 0;
            string errorMsg = ValidateRowDefine(iStartIndex);

            if (errorMsg != "")
            {
                MessageBox.Show(errorMsg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                args.Cancel = true;
            }
            else
            {
                // The same three fixed rows as in the new-table cross path, ordered 1 to 3.
                for (int j = 0; j < 3; j++)
                {
                    DataGridViewRow row = dgrdView.Rows[j];
                    ExcelTempDefItem item = CreateCrossStyleDefItem(row, j + 1, tableName);
                    m_ilExcelDefItemList.Add(item);
                }
            }
        }

        /// <summary>
        /// Set data grid view to be ready for the selected exist tables;
        /// </summary>
        private void HandleMaptoExistTablesChoise()
        {
            SetFieldStytle(m_oExcelPosition);

            // add a binding source object to the comb box;
            BindingSource bs = new BindingSource();
            TemplateMan tm = TemplateMan.getInstance();
            ArrayList alRealFielda = new ArrayList();


            // Loads the definition of the chosen database table; its DataFieldList supplies the
            // field names offered in column 1.
            TemplateDataTable dataTable = tm.LoadTemplateDataTable((string)cmbMapTables.SelectedItem);
            DataGridViewColumn column1 = new DataGridViewTextBoxColumn();
            DataGridViewComboBoxColumn columnCombo = new DataGridViewComboBoxColumn();
            DataGridViewComboBoxColumn column3 = new DataGridViewComboBoxColumn();
            DataGridViewCheckBoxColumn column4 = new DataGridViewCheckBoxColumn();


            // Columns 1 to 4 are swapped in place by removing and inserting at the same index.
            // Field name becomes a combo, data type a read-only text column filled from the
            // dictionary, then come the required check box and the constraint combo.
            dgrdView.Columns.Remove(dgrdView.Columns[1]);
            dgrdView.Columns.Insert(1, columnCombo);
            dgrdView.Columns[1].HeaderText = "字段名";
            dgrdView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            dgrdView.Columns.Remove(dgrdView.Columns[2]);
            dgrdView.Columns.Insert(2, column1);
            dgrdView.Columns[2].HeaderText = "数据类型";
            dgrdView.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdView.Columns[2].ReadOnly = true;

            dgrdView.Columns.Remove(dgrdView.Columns[3]);
            dgrdView.Columns.Insert(3, column4);
            dgrdView.Columns[3].HeaderText = "必填";
            dgrdView.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            column4.Width = 60;

            dgrdView.Columns.Remove(dgrdView.Columns[4]);
            dgrdView.Columns.Insert(4, column3);
            dgrdView.Columns[4].HeaderText = "填写规范";
            dgrdView.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            column3.Width = 200;

            dgrdView.Rows.Clear();

            // The list starts with an empty entry and skips repeated field names, so each name is
            // offered once.
            alRealFielda.Add("");
            foreach (ExcelDefItemDBinfo dataField in dataTable.DataFieldList)
            {
                if (!alRealFielda.Contains(dataField.DataFieldName))
                {
                    alRealFielda.Add(dataField.DataFieldName);

                    // Remembered so that choosing a field name fills the type column through
                    // frmMultiDefItem_SelectedIndexChanged. The entry is overwritten each time, so
                    // a field name takes the type from the table currently chosen.
                    htFieldNameTypeDictionary[dataField.DataFieldName] = dataField.DataFieldType.Name;
                }
            }

            // Each column receives the list itself; bs only holds it and is reassigned for the
            // next list.
            bs.DataSource = alRealFielda;
            columnCombo.DataSource = bs.DataSource;

            // Lets the field-name combo editor report selection changes to
            // frmMultiDefItem_SelectedIndexChanged.
            dgrdView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView_EditingControlShowing);

            bs.DataSource = getFillStd();
            column3.DataSource = bs.DataSource;

            // Rows from the first SetFieldStytle call were removed by Rows.Clear, so the rows
            // built by this call are the ones that remain. They are made after the columns have
            // their lists, so their combo cells take them (Mono gives a column's list only to the
            // cells made after it is set).
            SetFieldStytle(m_oExcelPosition);
        }

        /// <summary>
        /// Set data grid view to be ready for the selected exist tables;
        /// </summary>
        private void HandleAddtoExistTableChoice()
        {

            // Starts from an empty grid. Column 1 keeps whatever column currently sits at that
            // index and only gets the light blue style.
            dgrdView.Rows.Clear();

            //取得数据表中字段个数
            int iOldItemCount = m_oHandler.getCurrentExcelTemplate().getDefItemCountinDataTable((string)cmbExistTables.Text);


            // Columns 2 to 4 become plain text and check box columns, so the type and constraint
            // lists are attached to single cells of the new rows instead.
            DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
            DataGridViewCheckBoxColumn column4 = new DataGridViewCheckBoxColumn();

            dgrdView.Columns[1].DefaultCellStyle.BackColor = Color.LightBlue;
            dgrdView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            dgrdView.Columns.Remove(dgrdView.Columns[2]);
            dgrdView.Columns.Insert(2, column1);
            dgrdView.Columns[2].HeaderText = "数据类型";
            dgrdView.Columns[2].DefaultCellStyle.BackColor = Color.LightBlue;
            dgrdView.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdView.Columns[2].ReadOnly = false;

            dgrdView.Columns.Remove(dgrdView.Columns[3]);
            dgrdView.Columns.Insert(3, column4);
            dgrdView.Columns[3].HeaderText = "必填";
            dgrdView.Columns[3].DefaultCellStyle.BackColor = Color.LightBlue;
            dgrdView.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            column4.Width = 60;

            dgrdView.Columns.Remove(dgrdView.Columns[4]);
            dgrdView.Columns.Insert(4, column3);
            dgrdView.Columns[4].HeaderText = "填写规范";
            dgrdView.Columns[4].DefaultCellStyle.BackColor = Color.LightBlue;
            dgrdView.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            column3.Width = 200;

            //将数据表的字段添加到表格中
            if (iOldItemCount != 0)
            {
                //如果已存在的数据表的个数大于表格中的行数扩张行数
                if (dgrdView.Rows.Count < iOldItemCount + 1)
                {
                    // After the clear the grid has no rows, so this adds exactly iOldItemCount
                    // rows. With no existing items nothing below runs, and the grid stays empty.
                    dgrdView.Rows.Add(iOldItemCount - dgrdView.Rows.Count);
                }

                IList<ExcelTempDefItem> etd = m_oHandler.getCurrentExcelTemplate().getDefItemListDataTable(cmbExistTables.Text);
                for (int j = 0; j < iOldItemCount; j++)
                {
                    // Existing items fill the first rows in their stored order, and every current
                    // row is then made read-only.
                    FillRowbyDataField(dgrdView.Rows[j], etd[j]);

                }
                for (int j = 0; j < dgrdView.Rows.Count; j++)
                {
                    dgrdView.Rows[j].ReadOnly = true;
                }
                // A template row with combo cells at positions 2 and 4 and a check box at 3. It is
                // cloned for each new row and never added itself.
                DataGridViewRow newEmptyRow = new DataGridViewRow();

                DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
                DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                DataGridViewComboBoxCell cell4 = new DataGridViewComboBoxCell();
                DataGridViewCheckBoxCell cell5 = new DataGridViewCheckBoxCell();
                DataGridViewComboBoxCell cell6 = new DataGridViewComboBoxCell();

                newEmptyRow.Cells.Add(cell1);
                newEmptyRow.Cells.Add(cell2);
                newEmptyRow.Cells.Add(cell4);
                newEmptyRow.Cells.Add(cell5);
                newEmptyRow.Cells.Add(cell6);

                newEmptyRow.Cells[1].ReadOnly = false;
                // Sets the row's own default back colour, which takes precedence over the columns'
                // light blue for this row.
                newEmptyRow.Cells[1].OwningRow.DefaultCellStyle.BackColor = Color.White;

                //set edicabel on constraint info cell;
                // the defined of data type on data grid view can be changed,though its not right;
                newEmptyRow.Cells[2].ReadOnly = false;
                newEmptyRow.Cells[3].ReadOnly = false;
                newEmptyRow.Cells[4].ReadOnly = false;


                BindingSource bs = new BindingSource();
                // Each combo cell gets its list directly: the type list from getDataDomains and
                // the constraint list from getFillStd.
                bs.DataSource = getDataDomains();

                ((DataGridViewComboBoxCell)newEmptyRow.Cells[2]).DataSource = bs.DataSource;

                bs.DataSource = getFillStd();

                ((DataGridViewComboBoxCell)newEmptyRow.Cells[4]).DataSource = bs.DataSource;

                //分不同情况相应设置表格中的各数据

                if (buttonFlag == enumExcelPositionInfoStyle.group)
                {
                    // Inserted right after the existing rows, one per range column in row mode,
                    // with addresses from getNewColumnStytleAddress.
                    for (int j = 0; j < m_oExcelPosition.getColumnCount(); j++)
                    {
                        DataGridViewRow row = (DataGridViewRow)newEmptyRow.Clone();
                        dgrdView.Rows.Insert(iOldItemCount + j, row);

                        dgrdView.Rows[iOldItemCount + j].Cells[0].Value = m_oExcelPosition.getNewColumnStytleAddress(j);
                    }
                }
                if (buttonFlag == enumExcelPositionInfoStyle.column)
                {
                    for (int j = 0; j < m_oExcelPosition.getRowCount(); j++)
                    {
                        DataGridViewRow row = (DataGridViewRow)newEmptyRow.Clone();
                        dgrdView.Rows.Insert(iOldItemCount + j, row);

                        dgrdView.Rows[iOldItemCount + j].Cells[0].Value = m_oExcelPosition.getNewRowStytleAddress(j);
                    }
                }
                if (buttonFlag == enumExcelPositionInfoStyle.cross)
                {
                    // Cross mode adds the same three fixed rows as SetFieldStytle. txbUp2 and
                    // txbLeft2 were checked as non-empty at step 1, and the key filter admits only
                    // digits and backspace.
                    for (int j = 0; j < 3; j++)
                    {
                        DataGridViewRow row = (DataGridViewRow)newEmptyRow.Clone();
                        dgrdView.Rows.Insert(iOldItemCount + j, row);
                        if (j == 0)
                        {
                            dgrdView.Rows[iOldItemCount + j].Cells[0].Value = m_oExcelPosition.getNewCrossStytleAddress(0, Convert.ToInt32(txbUp2.Text),
                                Convert.ToInt32(txbLeft2.Text));
                            dgrdView.Rows[iOldItemCount + j].Cells[1].Value = "列标1";
                            dgrdView.Rows[iOldItemCount + j].Cells[2].Value = "名称或地址";
                            dgrdView.Rows[iOldItemCount + j].Cells[2].ReadOnly = false;
                            dgrdView.Rows[iOldItemCount + j].Cells[3].Value = true;
                            dgrdView.Rows[iOldItemCount + j].Cells[3].ReadOnly = true;

                        }
                        if (j == 1)
                        {
                            dgrdView.Rows[iOldItemCount + j].Cells[0].Value = m_oExcelPosition.getNewCrossStytleAddress(1, Convert.ToInt32(txbUp2.Text),
                                Convert.ToInt32(txbLeft2.Text));
                            dgrdView.Rows[iOldItemCount + j].Cells[1].Value = "行标1";
                            dgrdView.Rows[iOldItemCount + j].Cells[2].Value = "名称或地址";
                            dgrdView.Rows[iOldItemCount + j].Cells[2].ReadOnly = false;
                            dgrdView.Rows[iOldItemCount + j].Cells[3].Value = true;
                            dgrdView.Rows[iOldItemCount + j].Cells[3].ReadOnly = true;
                        }
                        if (j == 2)
                        {
                            dgrdView.Rows[iOldItemCount + j].Cells[0].Value = m_oExcelPosition.RangeAddress;
                            dgrdView.Rows[iOldItemCount + j].Cells[1].Value = "数据";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set data grid view to be ready for the a new tale;
        /// </summary>
        private void HandleNewTableChoice(WizardNextButtonClickEventArgs args)
        {
            // Trims the name, validates it and rebuilds the grid only on success; a failure shows
            // the message and cancels the move.
            string tableName = txtNewTableName.Text.Trim();
            string errInfo = ValidateTableName(tableName);

            if (errInfo != "")
            {
                MessageBox.Show(errInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                args.Cancel = true;
            }
            else
            {
                DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
                DataGridViewComboBoxColumn column2 = new DataGridViewComboBoxColumn();
                DataGridViewCheckBoxColumn column4 = new DataGridViewCheckBoxColumn();
                DataGridViewComboBoxColumn column5 = new DataGridViewComboBoxColumn();

                // Columns 1 to 4 become a text field name, a data type combo, a required check box
                // and a constraint combo.
                dgrdView.Columns.Remove(dgrdView.Columns[1]);
                dgrdView.Columns.Insert(1, column3);
                dgrdView.Columns[1].HeaderText = "字段名";
                dgrdView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

                dgrdView.Columns.Remove(dgrdView.Columns[2]);
                dgrdView.Columns.Insert(2, column2);
                dgrdView.Columns[2].HeaderText = "数据类型";
                dgrdView.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

                dgrdView.Columns.Remove(dgrdView.Columns[3]);
                dgrdView.Columns.Insert(3, column4);
                dgrdView.Columns[3].HeaderText = "必填";
                dgrdView.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                column4.Width = 60;

                dgrdView.Columns.Remove(dgrdView.Columns[4]);
                dgrdView.Columns.Insert(4, column5);
                dgrdView.Columns[4].HeaderText = "填写规范";
                dgrdView.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
                column5.Width = 200;

                dgrdView.Rows.Clear();

                BindingSource bs = new BindingSource();

                bs.DataSource = getDataDomains();
                column2.DataSource = bs.DataSource;


                bs.DataSource = getFillStd();
                column5.DataSource = bs.DataSource;

                // The rows are made after the columns have their lists, so their combo cells
                // take them (Mono gives a column's list only to the cells made after it is set).
                SetFieldStytle(m_oExcelPosition);
            }
        }


        /// <summary>
        /// Returns an empty string for a usable name. Otherwise it returns the first problem found:
        /// an empty name, a bad naming code, or a clash with a database table or a table in the
        /// current template. Comparisons are exact, so a case difference is not a clash.
        /// </summary>
        private string ValidateTableName(String strTableName)
        {
            string errInfo = "";

            if (strTableName == "")
            {
                errInfo = "请填写新数据表名";
                return errInfo;
            }
            else
            {
                if (ExcelDefItemDBinfo.ValidateFieldNameNaming(strTableName) == 1)
                {
                    errInfo = "[新数据表名]请以中英文或下划线为开头！";
                    return errInfo;
                }
                else if (ExcelDefItemDBinfo.ValidateFieldNameNaming(strTableName) == -1)
                {
                    errInfo = "[新数据表名]只能包含数字，汉字，字母和下划线";
                    return errInfo;
                }
                else
                {
                    //disable to define the same or existed table names;
                    IList il = m_oEntityUtilitesObject.getDtName();
                    // getDtName lists the tables known on the database side; the loop returns on
                    // the first equal DbDTName.
                    foreach (DAL.Entity.DataTables obj in il)
                    {
                        if (strTableName == obj.DbDTName)
                        {
                            errInfo = "已定义过名为[" + txtNewTableName.Text + "]的数据表，请选择“对应到以下数据表中字段”，或更换一个不存在的表名 ";
                            return errInfo;
                        }
                    }

                    IList<TemplateDataTable> il2 = m_oHandler.getCurrentExcelTemplate().GetTemplateTables();
                    foreach (TemplateDataTable obj in il2)
                    {
                        if (strTableName == obj.DataTableName)
                        {
                            errInfo = "已定义过名为[" + txtNewTableName.Text + "]的数据表，请选择“对应到以下数据表中字段”，或更换一个不存在的表名 ";
                            return errInfo;
                        }
                    }
                    return errInfo;
                }
            }
        }

        /// <summary>
        /// Fills dgrdView with one row per field for the current mode and reads each field's title
        /// from the sheet.
        /// </summary>
        private void SetFieldStytle(ExcelPositionInfo oEexcelPosition)
        {
            //do the thing ,according to the fired status.

            if (buttonFlag == enumExcelPositionInfoStyle.group)
            {
                // One grid row per range column. Rows are added and then addressed from index 0,
                // so the grid is expected to be empty here.
                for (int row1 = 0; row1 < oEexcelPosition.getColumnCount(); row1++)
                {
                    dgrdView.Rows.Add();
                    dgrdView.Rows[row1].Cells[0].Value = oEexcelPosition.getNewColumnStytleAddress(row1);
                    // Set before the read, then replaced by the title text, or by null when the
                    // read or the count conversion throws.
                    dgrdView.Rows[row1].Cells[1].Value = "placeholder";

                    try
                    {
                        // 标题列的坐标

                        int iRow_Title = oEexcelPosition.Position.Top - Convert.ToInt32(txbUp1.Text.Trim());
                        // The title sits txbUp1 rows above the range, in column Left + row1; with
                        // Top 5 and a count of 1, the title row is 4. An empty count makes
                        // Convert.ToInt32 throw, which leaves the name null for ValidateRowDefine
                        // to report.
                        int iColumn_Title = oEexcelPosition.Position.Left + row1;
                        string sAddress_Title = ExcelPositionInfo.convertToLetter(iColumn_Title) + iRow_Title.ToString();

                        object ojb = m_oHandler.getExcelAppWrapper().getRangeValue(oEexcelPosition.SheetName, sAddress_Title);
                        // Text titles are trimmed; other values, such as numbers, become their
                        // ToString text, and an empty cell gives null.
                        if (ojb is string)
                        {
                            //去掉标题头的空格
                            dgrdView.Rows[row1].Cells[1].Value = ((string)ojb).Trim();
                        }
                        else
                        {
                            dgrdView.Rows[row1].Cells[1].Value = ojb == null ? null : ojb.ToString();
                        }

                       
                    }
                    catch
                    {
                        dgrdView.Rows[row1].Cells[1].Value = null;
                    }


                }
            }
            if (buttonFlag == enumExcelPositionInfoStyle.column)
            {
                dgrdView.Rows.Clear();
                // One grid row per range row, with the title taken txbLeft1 columns to the left in
                // the same row.
                for (int row1 = 0; row1 < m_oExcelPosition.getRowCount(); row1++)
                {
                    dgrdView.Rows.Add();
                    dgrdView.Rows[row1].Cells[0].Value = oEexcelPosition.getNewRowStytleAddress(row1);
                    dgrdView.Rows[row1].Cells[1].Value = "placeholder";
                    try
                    {
                        // 行标题的坐标

                        int iRow_Title = oEexcelPosition.Position.Top + row1;
                        // With Left 3 and a count of 1 the title column is 2, which
                        // convertToLetter turns into letters.
                        int iColumn_Title = oEexcelPosition.Position.Left - Convert.ToInt32(txbLeft1.Text.Trim());
                        string sAddress_Title = ExcelPositionInfo.convertToLetter(iColumn_Title) + iRow_Title.ToString();


                       object ojb = m_oHandler.getExcelAppWrapper().getRangeValue(oEexcelPosition.SheetName, sAddress_Title);

                       if (ojb is string)
                       {
                           //去掉标题头的空格
                           dgrdView.Rows[row1].Cells[1].Value = ((string)ojb).Trim();
                       }
                       else
                       {
                           dgrdView.Rows[row1].Cells[1].Value = ojb == null ? null : ojb.ToString();
                       }

                    }
                    catch
                    {
                        dgrdView.Rows[row1].Cells[1].Value = null;
                    }

                }
            }
            if (buttonFlag == enumExcelPositionInfoStyle.cross)
            {
                dgrdView.Rows.Clear();
                // After the clear this adds exactly three rows.
                dgrdView.Rows.Add(3 - dgrdView.Rows.Count);
                for (int j = 0; j < 3; j++)
                {
                    if (j == 0)
                    {
                        // Rows 0 and 1 hold the column-title and row-title areas computed from the
                        // two cross counts. They get fixed names, a fixed type and a required box
                        // that cannot be unticked; row 2 covers the whole selected range.
                        dgrdView.Rows[j].Cells[0].Value = oEexcelPosition.getNewCrossStytleAddress(0, Convert.ToInt32(txbUp2.Text), Convert.ToInt32(txbLeft2.Text));
                        dgrdView.Rows[j].Cells[1].Value = "列标1";
                        dgrdView.Rows[j].Cells[2].Value = "名称或地址";
                        dgrdView.Rows[j].Cells[2].ReadOnly = false;
                        dgrdView.Rows[j].Cells[3].Value = true;
                        dgrdView.Rows[j].Cells[3].ReadOnly = true;
                    }
                    if (j == 1)
                    {
                        dgrdView.Rows[j].Cells[0].Value = oEexcelPosition.getNewCrossStytleAddress(1, Convert.ToInt32(txbUp2.Text), Convert.ToInt32(txbLeft2.Text));
                        dgrdView.Rows[j].Cells[1].Value = "行标1";
                        dgrdView.Rows[j].Cells[2].Value = "名称或地址";
                        dgrdView.Rows[j].Cells[2].ReadOnly = false;
                        dgrdView.Rows[j].Cells[3].Value = true;
                        dgrdView.Rows[j].Cells[3].ReadOnly = true;
                    }
                    if (j == 2)
                    {
                        dgrdView.Rows[j].Cells[0].Value = oEexcelPosition.RangeAddress;
                        dgrdView.Rows[j].Cells[1].Value = "数据";
                    }
                }
            }
        }

        /// <summary>
        /// Prepares step 2: it defaults to a new table named after the template and fills the two
        /// lists of tables that can be reused.
        /// </summary>
        private void ListDataTable()
        {

            rbtnNew.Checked = true;

            txtNewTableName.Text = m_oHandler.getCurrentExcelTemplate().TemplateName + "_明细";

            #region 如果没有打开的数据表

            //get currently exist tables,and add to combo box in step2;
            cmbExistTables.Items.Clear();

            // Template tables are offered only when some item of the same mode uses them, and each
            // name appears once.
            foreach (object obj in m_oHandler.getCurrentExcelTemplate().DefItemList)
            {
                ExcelTempDefItem item = (ExcelTempDefItem)obj;
                if (item.ExcelPositionInfo.ExcelPositionInfoStyle == buttonFlag && item.DBinfo.DataTableName != null)
                {
                    if (!cmbExistTables.Items.Contains(item.DBinfo.DataTableName))
                    {
                        cmbExistTables.Items.Add(item.DBinfo.DataTableName);
                    }
                }
            }

            #endregion

            #region 如果有数据表

            // With no such table the option is hidden; otherwise the first table is preselected.
            if (cmbExistTables.Items.Count != 0)
            {
                rdtnAddtoExistTable.Visible = true;
                cmbExistTables.Visible = true;
                cmbExistTables.SelectedIndex = 0;
            }
            else
            {
                rdtnAddtoExistTable.Visible = false;
                cmbExistTables.Visible = false;
            }

            #endregion

            //get currently exist tables,and add to combo box in step4;
            #region
            cmbMapTables.Items.Clear();
            // A database table is offered for mapping only when no item of the current template
            // uses it.
            IList tablelist = m_oEntityUtilitesObject.getDtName();
            ArrayList alCurrentTables = new ArrayList();

            foreach (object obj in m_oHandler.getCurrentExcelTemplate().DefItemList)
            {
                ExcelTempDefItem item = (ExcelTempDefItem)obj;
                if (alCurrentTables.Count == 0 || !alCurrentTables.Contains(item.DBinfo.DataTableName))
                {
                    alCurrentTables.Add(item.DBinfo.DataTableName);
                }
            }

            foreach (DAL.Entity.DataTables obj in tablelist)
            {
                if (!alCurrentTables.Contains(obj.DbDTName))
                {
                    cmbMapTables.Items.Add(obj.DbDTName);
                }
            }
            if (cmbMapTables.Items.Count != 0)
            {
                rbtnMap.Visible = true;
                cmbMapTables.Visible = true;
                cmbMapTables.SelectedIndex = 0;
            }
            else
            {
                rbtnMap.Visible = false;
                cmbMapTables.Visible = false;
            }
            #endregion
        }

        #endregion

        // fire the data combo box acitons
        private void dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only combo editors are hooked; text and check box editors are left alone.
            if ((e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl))))
                ((ComboBox)e.Control).SelectedIndexChanged += new EventHandler(frmMultiDefItem_SelectedIndexChanged);
        }

        private void frmMultiDefItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // select the current cell value
            if (dgrdView.CurrentCell.OwningColumn.HeaderText.Equals("字段名"))
            {
                // The column is found by its header, which only the field-name column carries.
                // Picking the empty entry finds no key, so the Hashtable gives null and the type
                // cell is cleared.
                if (((ComboBox)sender).SelectedItem != null)
                {
                    {
                        dgrdView.CurrentCell.OwningRow.Cells[2].Value = htFieldNameTypeDictionary[(string)((ComboBox)sender).SelectedItem];
                    }
                }
            }
        }

        #region Back button

        private void wizardMultiDefItem_BackButtonClick(WizardControl sender,
            WizardClickEventArgs args)
        {
            // deal with current step button text transfer
            if (sender.CurrentStepIndex == 2)
            {

                // Going back from step 2 shows the existing-table option again; ListDataTable sets
                // its visibility afresh on the next Next.
                rdtnAddtoExistTable.Visible = true;
                cmbExistTables.Visible = true;

                
            }

            if (sender.CurrentStepIndex == 3)
            {
                // Leaving step 3 restores the Next label that step 2 changed.
                wizardMultiDefItem.NextButtonText = "下一步(&N)";
            }

        }

        #endregion

        private void dgrdView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Because this handler is attached, the grid shows no default error dialog; a bad
            // value in the required column gets a short format message.
            if (e.ColumnIndex == 3)
            {
                MessageBox.Show("格式错误！");
            }
            if (e.ColumnIndex == 5)
            {
                MessageBox.Show("格式错误！");
            }
        }

        private void wizardMultiDefItem_CancelButtonClick(object sender, EventArgs e)
        {
            // Only a confirmed cancel closes the form. The flag is cleared first so that
            // FormClosing does not ask again, and the handler is told before Close.
            if (CancelandCloseWindow() == true)
            {
                m_bCloseFromCloseWindows = false;

                m_oHandler.HandleEvent(CommonInterface.ConstantString.Event_CancelCreateDefItem, null);

                Close();
            }
        }

        private bool CancelandCloseWindow()
        {
            // Returns true only for Yes; any other answer keeps the wizard open.
            DialogResult BtnYesNoResult = MessageBox.Show("真要取消吗？", "提示",
            MessageBoxButtons.YesNo, MessageBoxIcon.Information);

            // response to the user
            if (BtnYesNoResult == DialogResult.Yes)
            {
                return true;
            }
            // return to the exit wizard animation
            else
                return false;
        }

        private void wizardMultiDefItem_FinishButtonClick(object sender, EventArgs e)
        {
            // Finish on the last page closes without the confirmation prompt and raises the create
            // event with the list built at step 3.
            m_bCloseFromCloseWindows = false;

            finishButtonClicked();
        }

        private void finishButtonClicked()
        {
            //memo all the operations, close the window.
            //at sometime,you have to reset the resource before close the windows.
            Close();
            // Close is called first, and the event is raised afterwards with m_ilExcelDefItemList
            // as the step-3 Next built it.
            m_oHandler.HandleEvent(CommonInterface.ConstantString.Event_CreateDefItem, m_ilExcelDefItemList);
        }

        private void frmMultiDefItem_FormClosing(object sender, FormClosingEventArgs e)
        {
            //and if somewhere goes wrong,this value will also be changed.this checking is for the situation that
            //this window is closed by directly clicking the x at the top right corner.

            if (m_bCloseFromCloseWindows)
            {
                // Reached while the flag is still set, as with the title-bar close button. No
                // cancels the close, and Yes raises the cancel event.
                if (!CancelandCloseWindow())
                {
                    e.Cancel = true;
                }
                else
                {
                    //clean some resource opened by this window;
                    m_oHandler.HandleEvent(CommonInterface.ConstantString.Event_CancelCreateDefItem, null);
                }
            }
        }

        #region 创建相应的字段约束信息
        /// <summary>
        /// 根据选择名字创建一个约束实体
        /// </summary>
        /// <param name="strConstrintName">约束名称</param>
        /// <returns>约束对像</returns>
        private ExcelDefItemConstraintInfo CreateConstraintInfoByName(string strConstrintName)
        {
            // Returns null for null or empty text, for a prefix that matches neither form, and for
            // a fill standard name that is not found.
            ExcelDefItemConstraintInfo c = null;
            if (strConstrintName != null && strConstrintName != "")
            {
                // Entries look like "数据规范--name" or "自动编号--name". Splitting on '-' into at most
                // three parts gives ["数据规范", "", "name"], so the prefix is at index 0 and the whole
                // name at index 2. Every list that feeds column 4 must keep this double-dash form.
                string[] sStrArray = strConstrintName.Split(new char[] { '-' }, 3);
                // Called only so that m_oFillStd is loaded; the returned list is not used.
                getFillStd();//记入填写规范列表值

                if (sStrArray[0].Equals("数据规范"))
                {
                    if (m_oFillStd != null)
                    {
                        foreach (FillStd oFillStd in m_oFillStd)
                        {
                            if (oFillStd.DbStdName.Equals(sStrArray[2]))
                            {
                                c = ExcelDefItemConstraintInfo.LoadFromFillStd(oFillStd);
                                return c;
                            }
                        }
                    }
                }

                //这里自动编号有区别了，每次都是重载的自动编号类型的单元格，所以用不到判断是否重载了单元格
                if (sStrArray[0].Equals("自动编号"))
                {
                    // ID rules are not looked up here; LoadFromIDRule receives the name as given.
                    c = ExcelDefItemConstraintInfo.LoadFromIDRule(sStrArray[2]);
                    return c;
                }
            }

            return c;
        }
        #endregion

        #region 根据选择的数据域创建相应的字段数据域
              
        /// <summary>
        /// 根据选择的数据域创建相应的字段数据域
        /// </summary>
        /// <param name="strDataDomainName">数据域名称</param>
        /// <returns>字段数据域结构</returns>
        private structDataFieldType CreateDataFieldTypebyDataDomainName(string strDataDomainName)
        {
            structDataFieldType sTemp;
            // Starts from the default value, so an unknown name returns it.
            sTemp = default(structDataFieldType);

            // Called only for its side effect of loading m_oDataDomains.
            getDataDomains();

            if (m_oDataDomains != null)
            {
                foreach (DataDomain oDataDomain in m_oDataDomains)
                {
                    //防止重载了编辑框而创建有误
                    if (strDataDomainName.Equals(oDataDomain.DbDomainName))
                        //创建数据域
                    {
                        // The first domain with an exactly equal name wins; the second argument is
                        // passed as 0.
                        sTemp = ExcelDefItemDBinfo.LoadDataFieldTypeFromDB(oDataDomain, 0);
                        break;
                    }
                }
            }

            return sTemp;

        }
        #endregion

        #region 取出所有的数据域和填写规范名字

        private ArrayList getDataDomains()
        {
            // Returns a new list of domain names on every call, while the domains themselves are
            // loaded once.
            ArrayList arrayList = new ArrayList();
            if (m_oDataDomains == null)
            {
                if (m_oEntityUtilitesObject == null)
                    m_oEntityUtilitesObject = EntityUtilites.getInstance();

                //add
                m_oDataDomains = m_oEntityUtilitesObject.getDataDomains(null);
            }

            foreach (DataDomain dataDomain in m_oDataDomains)
            {
                arrayList.Add(dataDomain.DbDomainName);

            }

            return arrayList;
        }

        private ArrayList getFillStd()
        {
            ArrayList arrayList = new ArrayList();
            if (m_oFillStd == null)
            {
                if (m_oEntityUtilitesObject == null)
                    m_oEntityUtilitesObject = EntityUtilites.getInstance();

                //add
                m_oFillStd = m_oEntityUtilitesObject.getFillStd(null);
            }

            // The leading empty entry lets a row have no constraint.
            arrayList.Add("");
            foreach (FillStd fillStd in m_oFillStd)
            {
                // Fill standards appear as 数据规范 followed by a double dash and the name, the form
                // CreateConstraintInfoByName splits.
                arrayList.Add("数据规范--" + fillStd.DbStdName);
            }

            if (m_oIdRules == null)
            {
                if (m_oEntityUtilitesObject == null)
                    m_oEntityUtilitesObject = EntityUtilites.getInstance();

                //add
                m_oIdRules = m_oEntityUtilitesObject.getIdRule(null);
            }


            ///添加自动编号

            foreach (IdRule irItem in m_oIdRules)
            {
                //添加参数设置后，将参数编号隐藏掉
                if (irItem.DbPreDefined != 1)
                {
                    // ID rules whose DbPreDefined equals 1 are left out; the rest appear with the
                    // 自动编号 prefix and a double dash.
                    arrayList.Add("自动编号--" + irItem.DbidName);
                }

            }


            return arrayList;
        }
        #endregion

        private void txbDigit_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits and backspace (char 8) pass; any other key is marked handled and never
            // reaches the box.
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
