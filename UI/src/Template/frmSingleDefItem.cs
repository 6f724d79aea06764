/*
 * Runs a wizard that turns a set of selected Excel positions into data-item definitions and hands
 * them to the template handler as an event. getDefItem must open it: it fetches the entity
 * utilities singleton that later steps use, fills step one with the joined addresses, and shows
 * the form modally over the Excel window. The Next handler drives the steps. Step one demands a
 * field-naming choice and lists tables, step two rebuilds the five-column grid for the chosen
 * storage option, and step three validates the rows and turns each into an ExcelTempDefItem. The
 * finished list goes out with Event_CreateDefItem, while cancelling or a confirmed window close
 * sends Event_CancelCreateDefItem; a flag makes closes started by the code skip the confirmation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BO.Template;
using DAL.Entity;
using Utilities;
using CommonInterface;

using BO;
using DAL;
using System.Collections;
namespace UI.Template
{
    public partial class frmSingleDefItem : Form
    {
        //指定定义项在Excel中的位置
        private IList<ExcelPositionInfo> m_ilExcelPositionList = new List<ExcelPositionInfo>();
        //创建的定义
        private IList<ExcelTempDefItem> m_ilCreateDefItemList = new List<ExcelTempDefItem>();

        /// <summary>
        /// The handler is used three ways: as the source of the current template, as the owner of
        /// the dialog through its Excel wrapper, and, cast to ICommonEventHandler, as the receiver
        /// of the create and cancel events, so the object passed in must support both roles.
        /// </summary>
        private ITemplateStrategy_Excel m_oHandler;

        /// <summary>
        /// Maps a field name to its data type name; DefineMapToFieldColumns fills it from the
        /// chosen server table and the field-name combo handler reads it to fill column 2.
        /// </summary>
        private Hashtable ht = new Hashtable();

        /// <summary>
        /// Lazily loaded lists of data domains, fill standards and ID rules; each is fetched on
        /// first need and then reused by every lookup on this form, so changes made on the server
        /// while the wizard is open are not picked up.
        /// </summary>
        private IList m_oDataDomains;
        private IList m_oFillStd;
        private IList m_oIdRules;

        /// <summary>
        /// Fetched from EntityUtilites.getInstance on first use; getDefItem sets it, and
        /// ListDataTables and the step-two name check use it without a null check, so getDefItem
        /// must run before the wizard steps.
        /// </summary>
        private EntityUtilites m_oEntityUtilitesObject;

        /// <summary>
        /// 响应此窗体正常关闭的事件标志
        /// </summary>
        private Boolean m_bCloseFromCloseWindows = true;

        /// <summary>
        /// 字段命名方式
        /// </summary>
        private enumNameStyle m_oFieldNameOption = enumNameStyle.nsNull;


        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public frmSingleDefItem()
        {
            // Builds the five wizard steps (start, naming, table choice, field grid, finish),
            // whose indexes 0 to 4 the Next and Back handlers compare against.
            InitializeComponent();
        }

        /// <summary>
        /// The positions are copied into the form's own list, so later additions to or removals
        /// from the caller's list do not change which rows the wizard builds.
        /// </summary>
        public frmSingleDefItem(ITemplateStrategy_Excel tse, IList<ExcelPositionInfo> alExcelPositionList)
            :this()
        {
            m_oHandler = tse;

            foreach (ExcelPositionInfo epi in alExcelPositionList)
            {
                m_ilExcelPositionList.Add(epi);
            }
        }

        /// <summary>
        /// 调用定义数据项向导的过程
        /// </summary>
        internal void getDefItem()
        {
            if (m_oEntityUtilitesObject == null) m_oEntityUtilitesObject = EntityUtilites.getInstance();

            string address = "";

            if (m_ilExcelPositionList != null && m_ilExcelPositionList.Count != 0)
            {
                foreach (ExcelPositionInfo position in m_ilExcelPositionList)
                {
                    // Each address gets a trailing comma and the last one is cut off afterwards;
                    // for positions A1 and C3 the text becomes "A1,C3," and then "A1,C3". With no
                    // positions the loop is skipped and the box stays empty.
                    address += position.RangeAddress+",";
                }

                address = address.Substring(0, address.Length-1);
            }

            // The joined addresses appear in the step-one box; the modal show that follows blocks
            // until the form closes, with the Excel window as owner.
            txtname.Text = address;

            //模式窗口
            this.ShowDialog(m_oHandler.getExcelAppWrapper().getNativeWindow());
        }



        #region 接收窗体事件
        /// <summary>
        /// 完成定义数据项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl_FinishButtonClick(object sender, EventArgs e)
        {
            //设置响应此窗体正常关闭的事件标志,让事件不被响应
            m_bCloseFromCloseWindows = false;
            // The flag is cleared before Close so FormClosing neither asks for confirmation nor
            // sends the cancel event; the created list is sent after Close has been called.
            this.Close();

            //发射消息ConstantString.Event_CreateDefItem
            //用来创建数据项
            ((ICommonEventHandler)m_oHandler).HandleEvent(ConstantString.Event_CreateDefItem, m_ilCreateDefItemList);
        }

        /// <summary>
        /// “取消”定义数据项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl_CancelButtonClick(object sender, EventArgs e)
        {
            // Only a Yes in the confirmation box cancels; the flag is cleared first so the Close
            // below does not ask a second time in FormClosing.
            if (CancelandCloseWindow())
            {
                //设置响应此窗体正常关闭的事件标志,让事件不被响应
                m_bCloseFromCloseWindows = false;

                //发射消息ConstantString.Event_CancelCreateDefItem
                //用来告诉模板处理中心，取消了定义数据项
                ((ICommonEventHandler)m_oHandler).HandleEvent(ConstantString.Event_CancelCreateDefItem, null);

                this.Close();
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSingleDefItem_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is true only for closes the code did not start, such as the title-bar
            // button; those get the same confirmation, and a No keeps the form open through
            // e.Cancel while a Yes sends the cancel event just as the Cancel button does.
            if (m_bCloseFromCloseWindows)
            {
                if (!(CancelandCloseWindow()))
                {
                    e.Cancel = true;
                }
                else
                {
                    ((ICommonEventHandler)m_oHandler).HandleEvent(ConstantString.Event_CancelCreateDefItem, null);
                }
            }
        }

        /// <summary>
        /// 确定取消
        /// </summary>
        /// <returns></returns>
        private Boolean CancelandCloseWindow()
        {
            // Yes returns true and No returns false; the box offers no other buttons.
            DialogResult result = System.Windows.Forms.MessageBox.Show("真要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 按字段的上方单元内容命名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Each of the five naming buttons just records its style here; nothing is shown until
            // step two, where getAroundCellInfo uses the style to prefill each row's field name in
            // the new-table and existing-table grids. Step one refuses Next while the style is
            // still nsNull.
            m_oFieldNameOption = enumNameStyle.nsUp;
        }

        /// <summary>
        /// 按字段的下方单元内容命名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            m_oFieldNameOption = enumNameStyle.nsDown;
        }

        /// <summary>
        /// 按字段的左侧单元内容命名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnleft_Click(object sender, EventArgs e)
        {
            m_oFieldNameOption = enumNameStyle.nsLeft;
        }

        /// <summary>
        /// 按字段的右侧单元内容命名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRight_Click(object sender, EventArgs e)
        {
            m_oFieldNameOption = enumNameStyle.nsRight;
        }

        /// <summary>
        /// 字段名手工定义
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHand_Click(object sender, EventArgs e)
        {
            m_oFieldNameOption = enumNameStyle.nsUserDefine;
        }

        /// <summary>
        /// 已经定义过数据项的单元格，加载到“定义数据项”表格里
        /// </summary>
        /// <param name="row"></param>
        /// <param name="item"></param>
        private void FillRowbyDataField(DataGridViewRow row, ExcelTempDefItem item)
        {
            // Fills a row of an already defined item: column 0 the address, 1 the field name, 2
            // the type name as text with the type object kept in the cell Tag, 3 the required
            // flag. The row gets no row Tag, so CreateDefItemByRow would return null for it; the
            // existing-table path skips these rows by index.
            row.Cells[0].Value = item.ExcelPositionInfo.RangeAddress;
            row.Cells[1].Value = item.DBinfo.DataFieldName;
            row.Cells[2].Value = item.DBinfo.DataFieldType.Name;
            row.Cells[2].Tag = item.DBinfo.DataFieldType;
            row.Cells[3].Value = item.NotNull;

            if (item.ConstraintInfo != null)
            {
                // The prefix matches the wording of the getFillStd choices, so the text reads like
                // a dropdown entry; an item without constraint info leaves column 4 empty.
                if (isIdRule(item.ConstraintInfo.ConstraintName))
                {
                    row.Cells[4].Value = "自动编号--" + item.ConstraintInfo.ConstraintName;
                }
                else
                {
                    row.Cells[4].Value = "数据规范--" + item.ConstraintInfo.ConstraintName; ;
                }
            }
        }

        /// <summary>
        /// Compares the name with each ID rule's DbidName, case-sensitively, stopping at the first
        /// match; the rules are loaded once and shared with getFillStd. A name that matches no rule
        /// is shown as a fill standard by FillRowbyDataField.
        /// </summary>
        private Boolean isIdRule(String name)
        {
            Boolean result = false;

            if (m_oIdRules == null)
            {
                if (m_oEntityUtilitesObject == null) m_oEntityUtilitesObject = EntityUtilites.getInstance();

                m_oIdRules = m_oEntityUtilitesObject.getIdRule(null);
            }

            for (int i = 0; i < m_oIdRules.Count; i++)
            {
                if (name.Equals(((IdRule)m_oIdRules[i]).DbidName))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl_HelpButtonClick(object sender, EventArgs e)
        {
            // Opens the help file named by GlobalVariable.ExcelSightHelp at the topic
            // GlobalVariable returns for the single-item page.
            System.Windows.Forms.Help.ShowHelp(this, GlobalVariable.ExcelSightHelp, GlobalVariable.getHelpAdd("定义单一数据项"));
        }

        /// <summary>
        /// 指定向导窗口各个环节的处理工作
        /// Step 0: 缺省值初始化定义数据项向导
        /// Step 1：选择字段名命名方式
        /// Step 2：选择定义的数据表
        /// Step 3：定义字段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void wizardControl_NextButtonClick(WizardBase.WizardControl sender, WizardBase.WizardNextButtonClickEventArgs args)
        {
            // Index 1 is the naming step; passing it also fills both table lists and resets the
            // table choice, so going back to step one and pressing Next again replaces any table
            // name typed earlier.
            if (sender.CurrentStepIndex == 1)
            {
                if (m_oFieldNameOption == enumNameStyle.nsNull)
                {
                    System.Windows.Forms.MessageBox.Show("请选择字段命名方式", "定义单一数据项，第[1]步", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    args.Cancel = true;

                    return;
                }

                ListDataTables();
            }


            // The three radio buttons share step two's panel and so form one group, which means at
            // most one of the branches below runs. Each branch clears the rows first and rebuilds
            // columns 1 to 4, since the options need different cell types.
            if (sender.CurrentStepIndex == 2)
            {
                if (rbtnNewtable.Checked)
                {
                    this.dgrdVies.Rows.Clear();

                    //校验表名正确性
                    if (this.txbName.Text == "")
                    {
                        System.Windows.Forms.MessageBox.Show("请填写新数据表名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        args.Cancel = true;
                        this.txbName.Focus();
                        return;
                    }

                    //校验表名是否已经定义重名表
                    //1.数据字典表里出现数据表名称是否已经被占用
                    IList DDTableCol = m_oEntityUtilitesObject.getDtName();

                    // Two name checks follow, both with exact, case-sensitive string comparison:
                    // against tables in the server's data dictionary and against tables already
                    // defined in this template. For example "Orders" is refused if either source
                    // has "Orders", but "orders" passes.
                    String TableName = this.txbName.Text;

                    foreach (DataTables table in DDTableCol)
                    {
                        if (TableName == table.DbDTName)
                        {
                            System.Windows.Forms.MessageBox.Show("已定义过名为[" + TableName + "]的数据表，请选择“对应到以下数据表中字段”，或更换一个不存在的表名 ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            args.Cancel = true;

                            return;
                        }
                    }

                    // The same message is used for a clash inside the template as for a clash on
                    // the server.
                    IList<TemplateDataTable> IT = m_oHandler.getCurrentExcelTemplate().GetTemplateTables();
                    //2.在Excel中是否和别的重名
                    foreach (TemplateDataTable tempTable in IT)
                    {
                        if (TableName == tempTable.DataTableName)
                        {
                            String exception = "已定义过名为[" + TableName + "]的数据表，请选择“对应到以下数据表中字段”，或更换一个不存在的表名 ";

                            System.Windows.Forms.MessageBox.Show(exception, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            args.Cancel = true;

                            return;
                        }
                    }
                    
                    //定义表头结构
                    DefineNewtableColumns();

                    //将要创建的定义项按表格1没行，InsertData
                    foreach (ExcelPositionInfo epi in m_ilExcelPositionList)
                    {
                        // One grid row per selected position, in the order they were passed to the
                        // constructor.
                        FillDataGridRowWithNewTable(epi);
                    }
                }

                if (rdtnAddtoExistTable.Checked)
                {
                    this.dgrdVies.Rows.Clear();

                    DefineAddtoExistTableColumns();

                    // The number of items the template already stores for the chosen table decides
                    // how many leading rows show those items; the same count is fetched again in
                    // step three to skip them.
                    int existDefItemCount = m_oHandler.getCurrentExcelTemplate().getDefItemCountinDataTable(this.cmbExistTable.Text);

                    if (existDefItemCount != 0)
                    {
                        if (this.dgrdVies.Rows.Count < existDefItemCount + 1)
                        {
                            // After Clear the grid has no rows, since users cannot add rows, so
                            // this adds exactly existDefItemCount blank rows; with 3 existing
                            // items rows 0 to 2 are created and filled below.
                            this.dgrdVies.Rows.Add(existDefItemCount - this.dgrdVies.Rows.Count);
                        }

                        IList<ExcelTempDefItem> existDefItemList = m_oHandler.getCurrentExcelTemplate().getDefItemListDataTable(this.cmbExistTable.Text);

                        if (existDefItemList.Count != 0)
                        {
                            for (int i = 0; i < existDefItemList.Count; i++)
                            {
                                FillRowbyDataField(this.dgrdVies.Rows[i], existDefItemList[i]);
                                // The existing items' rows are locked, not the columns: Mono keeps
                                // a read-only column's cells read-only whatever the cell says.
                                this.dgrdVies.Rows[i].ReadOnly = true;
                            }
                        }
                    }

                    // With this option step three closes the form itself, so the Next button is
                    // relabelled as a confirm button; Back from step three restores the label.
                    wizardControl.NextButtonText = "确定(&F)";

                    // New positions go after the existing rows; with 3 existing items and 2
                    // positions they are inserted at indexes 3 and 4.
                    int insertstart = this.dgrdVies.Rows.Count;

                    foreach (ExcelPositionInfo epi in m_ilExcelPositionList)
                    {
                        FillDataGridViewRowExistTable(epi, insertstart);
                        insertstart += 1;
                    }
                }

                if (rbtnMapToField.Checked)
                {
                    //重新定义DataGridView的列结构
                    this.dgrdVies.Rows.Clear();

                    //定义表头的3句
                    DefineMapToFieldColumns();

                    foreach (ExcelPositionInfo epi in m_ilExcelPositionList)
                    {
                        // Map rows hold only the address and the position in Tag; field name and
                        // type come from the combo the user picks.
                        FillDataGridRowMaptoTableOption(epi);
                    }

                    wizardControl.NextButtonText = "确定(&F)";
                }
            }


            // Index 3 is the field grid. The list is emptied first so that a Next repeated after
            // failed validation does not keep items from the earlier attempt. For a new table the
            // wizard goes on to the finish step and Finish sends the list; the other two options
            // send it and close here once validation passes.
            if (sender.CurrentStepIndex == 3)
            {
                m_ilCreateDefItemList.Clear();
                if (rbtnNewtable.Checked)
                {
                    //产生定义结果
                    CreateDefItemwithNewTableOption(args);
                }

                if (rdtnAddtoExistTable.Checked)
                {
                    CreateDefItemwithAddtoExistTableOption(args);

                    //发射消息Event_CreateDefItem，用来创建数据项
                    if (!args.Cancel)
                    {
                        //设置响应此窗体正常关闭的事件标志,让事件不被响应
                        m_bCloseFromCloseWindows = false;
                        // Same order as in the Finish handler: clear the flag, close, then send
                        // the items.
                        this.Close();

                        ((ICommonEventHandler)m_oHandler).HandleEvent(ConstantString.Event_CreateDefItem, m_ilCreateDefItemList);
                    }
                }

                if (rbtnMapToField.Checked)
                {
                    CreateDefItemwithMaptoFieldOption(args);

                    //发射消息Event_CreateDefItem,用来创建数据项
                    //创键定义项
                    //创建一个新数据表
                    //创建模板关系
                    if (!args.Cancel)
                    {
                        //设置响应此窗体正常关闭的事件标志,让事件不被响应
                        m_bCloseFromCloseWindows = false;
                        this.Close();

                        ((ICommonEventHandler)m_oHandler).HandleEvent(ConstantString.Event_CreateDefItem, m_ilCreateDefItemList);
                    }
                }
            }
        }

        /// <summary>
        /// 定义“定义数据项”表格列：新数据表方式
        /// </summary>
        private void DefineNewtableColumns()
        {
            //定义新数据表方式下字段名对应的列
            DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
            
            //定义新数据表方式下字段必填对应的列
            DataGridViewCheckBoxColumn column3 = new DataGridViewCheckBoxColumn();

            //定义新数据表方式下数据类型对应的列
            DataGridViewComboBoxColumn column2 = new DataGridViewComboBoxColumn();

            //定义新数据表方式下填写规范内容列
            DataGridViewComboBoxColumn column4 = new DataGridViewComboBoxColumn();

            // Column 0, the read-only address column, is never replaced. Each of columns 1 to 4 is
            // removed and a fresh column inserted at the same index, so the indexes used elsewhere
            // (1 field name, 2 type, 3 required, 4 rule) stay valid whichever option built the
            // grid last.
            this.dgrdVies.Columns.Remove(this.dgrdVies.Columns[1]);
            this.dgrdVies.Columns.Insert(1, column1);
            this.dgrdVies.Columns[1].HeaderText = "字段名";
            this.dgrdVies.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            this.dgrdVies.Columns.Remove(this.dgrdVies.Columns[2]);
            this.dgrdVies.Columns.Insert(2, column2);
            this.dgrdVies.Columns[2].HeaderText = "数据类型";
            this.dgrdVies.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            this.dgrdVies.Columns.Remove(this.dgrdVies.Columns[3]);
            this.dgrdVies.Columns.Insert(3, column3);
            this.dgrdVies.Columns[3].HeaderText = "必填";
            this.dgrdVies.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            column3.Width = 60;

            this.dgrdVies.Columns.Remove(this.dgrdVies.Columns[4]);
            this.dgrdVies.Columns.Insert(4, column4);
            this.dgrdVies.Columns[4].HeaderText = "填写规范";
            this.dgrdVies.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            column4.Width = 200;
        }

        /// <summary>
        /// 定义DataGridView列:[添加到已有数据表] 业务
        /// </summary>
        private void DefineAddtoExistTableColumns()
        {
            //数据类型对应的列
            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
            //填写规范对应的列
            DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
            //字段必填对应的列
            DataGridViewCheckBoxColumn column4 = new DataGridViewCheckBoxColumn();


            //设置已经定义过的数据属性显示为不可修改
            this.dgrdVies.Columns[1].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
            // Column 1 is kept; the rows of the existing items are made read-only.
            this.dgrdVies.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column 1 is not replaced here, so it keeps whichever column was there before. These
            // text and checkbox columns fit the rows showing existing items as plain text; the new
            // rows added by FillDataGridViewRowExistTable carry their own combo cells. The light
            // blue column colour marks the existing rows, and new rows override it with a white
            // row style.
            this.dgrdVies.Columns.Remove(this.dgrdVies.Columns[2]);
            this.dgrdVies.Columns.Insert(2, column2);
            this.dgrdVies.Columns[2].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
            this.dgrdVies.Columns[2].HeaderText = "数据类型";
            this.dgrdVies.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            this.dgrdVies.Columns.Remove(this.dgrdVies.Columns[3]);
            // The variable named column4 is the checkbox and goes to index 3, while column3, a
            // text column, goes to index 4 for the rule text.
            this.dgrdVies.Columns.Insert(3, column4);
            this.dgrdVies.Columns[3].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
            this.dgrdVies.Columns[3].HeaderText = "必填";
            this.dgrdVies.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            column4.Width = 60;

            this.dgrdVies.Columns.Remove(this.dgrdVies.Columns[4]);
            this.dgrdVies.Columns.Insert(4, column3);
            this.dgrdVies.Columns[4].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
            this.dgrdVies.Columns[4].HeaderText = "填写规范";
            this.dgrdVies.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            column3.Width = 200;
        }

        /// <summary>
        /// 定义“定义数据项”表格列：对应到已有数据表字段方式
        /// </summary>
        private void DefineMapToFieldColumns()
        {
            // Field names come from the server table picked in cmbMapTable, loaded through the
            // TemplateMan singleton.
            TemplateMan tmObject = TemplateMan.getInstance();

            //绑定要输入数据的下拉框数据源
            BindingSource bindingSource1 = new BindingSource();
            // Holds the distinct field names of that table and becomes the dropdown of the
            // field-name column.
            ArrayList typeCollection1 = new ArrayList();

            //数据类型对应的列
            DataGridViewColumn column2 = new DataGridViewTextBoxColumn();

            //字段名对应的列
            DataGridViewComboBoxColumn column3 = new DataGridViewComboBoxColumn();

            //填写规范内容列
            DataGridViewComboBoxColumn column5 = new DataGridViewComboBoxColumn();

            //字段必填对应的列
            DataGridViewCheckBoxColumn chekcolumn4 = new DataGridViewCheckBoxColumn();


            this.dgrdVies.Columns.Remove(this.dgrdVies.Columns[1]);
            this.dgrdVies.Columns.Insert(1,column3);
            this.dgrdVies.Columns[1].HeaderText = "字段名";
            this.dgrdVies.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            // The type column is read-only because its value is filled from ht when a field name
            // is chosen.
            column2.ReadOnly = true;
            this.dgrdVies.Columns.Remove(this.dgrdVies.Columns[2]);
            this.dgrdVies.Columns.Insert(2, column2);
            this.dgrdVies.Columns[2].HeaderText = "数据类型";
            this.dgrdVies.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            this.dgrdVies.Columns.Remove(this.dgrdVies.Columns[3]);
            this.dgrdVies.Columns.Insert(3, chekcolumn4);
            this.dgrdVies.Columns[3].HeaderText = "必填";
            this.dgrdVies.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            chekcolumn4.Width = 60;

            this.dgrdVies.Columns.Remove(this.dgrdVies.Columns[4]);
            this.dgrdVies.Columns.Insert(4, column5);
            this.dgrdVies.Columns[4].HeaderText = "填写规范";
            this.dgrdVies.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            column5.Width = 200;

            //取得下拉框要选择的数据，用字段名选择
            TemplateDataTable table = tmObject.LoadTemplateDataTable((String)cmbMapTable.SelectedItem);

            // Within one table a repeated field name is listed once and keeps the type of its
            // first occurrence.
            foreach (ExcelDefItemDBinfo bo in table.DataFieldList)
            {
                if(!typeCollection1.Contains(bo.DataFieldName))
                {
                    typeCollection1.Add(bo.DataFieldName);
                    // The entry is overwritten each time, so a field name takes the type from
                    // the table currently chosen.
                    ht[bo.DataFieldName] = bo.DataFieldType.Name;
                }
            }

            //绑定要输入数据的下拉框数据源
            bindingSource1.DataSource = typeCollection1;

            //绑定下拉框Combobox的数据源：可选择的字段名
            column3.DataSource = bindingSource1.DataSource;

            // Picking in a combo editor of the grid then runs
            // frmSingleDefItem_SelectedIndexChanged, which copies the field's type into column 2.
            this.dgrdVies.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView_EditingControlShowing);

            // The BindingSource's DataSource is read back right after each assignment, so the
            // field-name column keeps its list and the rule column gets the fill-standard list
            // even though the same BindingSource is reused.
            ArrayList iltgy = getFillStd();

            bindingSource1.DataSource = iltgy;

            column5.DataSource = bindingSource1.DataSource;
        }

        /// <summary>
        /// 显示切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only combo editors are hooked; text and checkbox editors are ignored. The type check
            // is exact, so a subclass of the combo editor would not match.
            if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                ((ComboBox)e.Control).SelectedIndexChanged += new EventHandler(frmSingleDefItem_SelectedIndexChanged);
        }

        /// <summary>
        /// 切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frmSingleDefItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The column is found by header text rather than index, so only the 字段名 combo sets the
            // type; the rule combo, which uses the same editor type, leaves column 2 alone.
            if (this.dgrdVies.CurrentCell.OwningColumn.HeaderText.Equals("字段名"))
            {
                if ((String)((ComboBox)sender).SelectedItem != null)
                {
                    // The type is read from ht by the chosen field name; a name not in ht gives
                    // null, which ValidateMaptoFieldRow then reports as a missing type.
                    this.dgrdVies.CurrentRow.Cells[2].Value = ht[(String)((ComboBox)sender).SelectedItem];
                }
            }
        }

        /// <summary>
        /// 全局显示出错信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgrdViesDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Column 3 holds the required checkbox, and a value it cannot convert raises this
            // event. Because the event has a handler, the grid does not show its own error dialog
            // for any column.
            if (e.ColumnIndex == 3)
            {
                MessageBox.Show("格式错误！");
            }

            if (e.ColumnIndex == 5)
            {
                MessageBox.Show("格式错误！");
            }
        }

        /// <summary>
        /// 获取服务器端数据域
        /// </summary>
        /// <returns></returns>
        private ArrayList getDataDomains()
        {
            // A fresh list of domain names is built on every call, while the domain objects come
            // from the cache; CreateDataFieldTypebyDataDomainName calls this only to make sure the
            // cache is loaded.
            ArrayList typeCollection = new ArrayList();

            if (m_oDataDomains == null)
            {
                if (m_oEntityUtilitesObject == null) m_oEntityUtilitesObject = EntityUtilites.getInstance();

                m_oDataDomains = m_oEntityUtilitesObject.getDataDomains(null);
            }

            foreach (DataDomain bo in m_oDataDomains)
            {
                typeCollection.Add(bo.DbDomainName);
            }

            return typeCollection;
        }

        /// <summary>
        /// 获取服务器端填写规范
        /// </summary>
        /// <returns></returns>
        private ArrayList getFillStd()
        {
            // Builds the choices for the rule column: an empty entry, then each fill standard,
            // then the ID rules.
            ArrayList typeCollection = new ArrayList();

            if (m_oFillStd == null)
            {
                if (m_oEntityUtilitesObject == null) m_oEntityUtilitesObject = EntityUtilites.getInstance();

                m_oFillStd = m_oEntityUtilitesObject.getFillStd(null);
            }

            // The empty first entry lets a row have no rule; CreateConstraintInfoByName returns
            // null for it.
            typeCollection.Add("");

            foreach (FillStd bo in m_oFillStd)
            {
                // The prefixes "数据规范--" and "自动编号--" are split off again by
                // CreateConstraintInfoByName, so they must stay in exactly this form.
                typeCollection.Add("数据规范--" + bo.DbStdName);
            }

            if (m_oIdRules == null)
            {
                if (m_oEntityUtilitesObject == null) m_oEntityUtilitesObject = EntityUtilites.getInstance();

                m_oIdRules = m_oEntityUtilitesObject.getIdRule(null);
            }

            foreach (IdRule bo in m_oIdRules)
            {
                // ID rules whose DbPreDefined equals 1 are left out of the choices.
                if (bo.DbPreDefined != 1)
                {
                    typeCollection.Add("自动编号--" + bo.DbidName);
                }
            }

            return typeCollection;
        }

        /// <summary>
        /// 返回上一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void wizardControl_BackButtonClick(WizardBase.WizardControl sender, WizardBase.WizardClickEventArgs args)
        {
            // Leaving step three restores the Next label changed by the existing-table and map
            // options.
            if (sender.CurrentStepIndex == 3)
            {
                wizardControl.NextButtonText = "下一步(&N)";
            }
        }
        #endregion


        #region 业务逻辑
        /// <summary>
        /// 已经指定的属于模板已有数据的EXCEL属性位置映射到数据表格中来
        /// 选择对应到已有数据表字段的时候，做此操作
        /// </summary>
        /// <param name="epi">要增入到数据表格的一个Excel中属性所在的位置变量</param>
        private void FillDataGridRowMaptoTableOption(ExcelPositionInfo epi)
        {
            // The row's Tag holds the position; CreateDefItemByRow needs it and returns null for
            // an untagged row.
            this.dgrdVies.Rows.Add();

            this.dgrdVies.Rows[dgrdVies.Rows.Count - 1].Cells[0].Value = epi.RangeAddress;
            this.dgrdVies.Rows[dgrdVies.Rows.Count - 1].Tag = epi;
        }

        /// <summary>
        /// 映射添加到"已经生成的数据表"表中来
        /// </summary>
        /// <param name="epi">要添加的Excel中的属性</param>
        private void FillDataGridViewRowExistTable(ExcelPositionInfo epi, Int32 iInsertIndex)
        {
            // The row is built cell by cell so that its type and rule cells are combo cells and
            // its required cell a checkbox, even though the existing-table columns at those
            // indexes are text columns.
            DataGridViewRow gridRow = new DataGridViewRow();

            DataGridViewTextBoxCell gridtxtCell = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell gridtxtCell1 = new DataGridViewTextBoxCell();
            DataGridViewComboBoxCell gridcbxCell = new DataGridViewComboBoxCell();
            DataGridViewCheckBoxCell gridchkCell = new DataGridViewCheckBoxCell();
            DataGridViewComboBoxCell gridcbxCell1 = new DataGridViewComboBoxCell();

            gridRow.Cells.Add(gridtxtCell);
            gridRow.Cells.Add(gridtxtCell1);
            gridRow.Cells.Add(gridcbxCell);
            gridRow.Cells.Add(gridchkCell);
            gridRow.Cells.Add(gridcbxCell1);
            gridRow.Tag=epi;

            // Insert places the row at the given index; the caller passes Rows.Count and then
            // increasing indexes, so the new rows follow the existing ones in position order.
            this.dgrdVies.Rows.Insert(iInsertIndex, gridRow);

            this.dgrdVies.Rows[iInsertIndex].Cells[0].Value = epi.RangeAddress;

            //初始化新添加字段的区域名
            this.dgrdVies.Rows[iInsertIndex].Cells[1].Value = epi.getAroundCellInfo(m_oFieldNameOption);
            // Only the rows of the existing items are read-only, so the newly added rows can be
            // edited.
            this.dgrdVies.Rows[iInsertIndex].Cells[1].ReadOnly = false;

            // The row's own default style overrides the light blue column style, so the new
            // editable rows stand apart from the read-only existing ones.
            this.dgrdVies.Rows[iInsertIndex].Cells[1].OwningRow.DefaultCellStyle.BackColor = System.Drawing.Color.White;

            this.dgrdVies.Rows[iInsertIndex].Cells[2].ReadOnly = false;

            this.dgrdVies.Rows[iInsertIndex].Cells[3].ReadOnly = false;

            this.dgrdVies.Rows[iInsertIndex].Cells[4].ReadOnly = false;

            //绑定下拉框数据源
            BindingSource Typebinding = new BindingSource();

            //绑定下拉框Combobox的数据源：数据类型
            ArrayList Typell = getDataDomains();
            // Each cell gets its own list: getDataDomains and getFillStd build a new ArrayList per
            // call, and the DataSource is read back right after each assignment.
            Typebinding.DataSource = Typell;

            ((DataGridViewComboBoxCell)this.dgrdVies.Rows[iInsertIndex].Cells[2]).DataSource = Typebinding.DataSource;

            ArrayList illlg = getFillStd();

            Typebinding.DataSource = illlg;
            ((DataGridViewComboBoxCell)this.dgrdVies.Rows[iInsertIndex].Cells[4]).DataSource = Typebinding.DataSource;
        }

        /// <summary>
        /// 已经指定的属于模板已有数据的EXCEL属性位置映射到数据表格中来
        /// 选定字段名为所在单元格的内容
        /// 仅定义单个数据项向导过程，创建新数据表的时候，做此操作
        /// </summary>
        /// <param name="epi">要增入到数据表格的一个Excel中属性所在的位置变量</param>
        private void FillDataGridRowWithNewTable(ExcelPositionInfo epi)
        {
            //绑定下拉框数据源
            BindingSource Typebinding = new BindingSource();

            //绑定下拉框Combobox的数据源：数据类型
            ArrayList Typell = getDataDomains();
            Typebinding.DataSource = Typell;

            // The check guards the cast; DefineNewtableColumns puts combo columns at indexes 2 and
            // 4 before this runs. The data sources are set again for every position, each time
            // with newly built lists.
            if (dgrdVies.Columns[2] is DataGridViewComboBoxColumn)
            {
                DataGridViewComboBoxColumn dgvCmbx = (DataGridViewComboBoxColumn)dgrdVies.Columns[2];
                dgvCmbx.DataSource = Typebinding.DataSource;
            }

            ArrayList illlg = getFillStd();

            Typebinding.DataSource = illlg;

            if (dgrdVies.Columns[4] is DataGridViewComboBoxColumn)
            {
                DataGridViewComboBoxColumn dgvCmbx = (DataGridViewComboBoxColumn)dgrdVies.Columns[4];
                dgvCmbx.DataSource = Typebinding.DataSource;
            }

            // The row is added after the columns have their lists, so its combo cells take them
            // (Mono gives a column's list only to the cells made after it is set).
            this.dgrdVies.Rows.Add();

            // Column 0 shows the address and the Tag keeps the position for CreateDefItemByRow;
            // column 1 is then prefilled from the cells around the position according to the
            // naming style, and the user can still edit it.
            this.dgrdVies.Rows[dgrdVies.Rows.Count - 1].Cells[0].Value = epi.RangeAddress;
            this.dgrdVies.Rows[dgrdVies.Rows.Count - 1].Tag = epi;

            //初始化新添加字段的区域名
            this.dgrdVies.Rows[dgrdVies.Rows.Count - 1].Cells[1].Value = epi.getAroundCellInfo(m_oFieldNameOption);
        }


        /// <summary>
        /// 定义单个数据项向导过程，仅有选择数据表的过程
        /// 创建定义项
        /// </summary>
        /// <param name="args"></param>
        private void CreateDefItemwithMaptoFieldOption(WizardBase.WizardNextButtonClickEventArgs args)
        {
            //校验定义字段的行的字段名非空，数据类型非空
            String exceptiontxt1 = ValidateMaptoFieldRow();

            // ValidateMaptoFieldRow returns an empty string when every row has a field name and a
            // type, and otherwise one line per missing value; any message cancels the step so the
            // user stays on the grid.
            if (exceptiontxt1 != "")
            {
                System.Windows.Forms.MessageBox.Show(exceptiontxt1, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                args.Cancel = true;
            }
            else
            {
                foreach (DataGridViewRow gridRow in this.dgrdVies.Rows)
                {
                    ExcelTempDefItem edi = CreateDefItemByRow(gridRow);

                    // Replaces the table name CreateDefItemByRow took from the new-table box with
                    // the mapped server table.
                    edi.DBinfo.DataTableName = cmbMapTable.Text;

                    if (edi == null) System.Windows.Forms.MessageBox.Show("创建定义项出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        m_ilCreateDefItemList.Add(edi);
                }
            }
        }

        /// <summary>
        /// 校验映射到字段情况是否合乎规范
        /// </summary>
        /// <returns></returns>
        private String ValidateMaptoFieldRow()
        {
            // For rows A1 and B2 without field names the text collects "A1未指定字段名…\r\n" and
            // "B2未指定字段名…\r\n" in row order.
            String exceptiontext = "";

            foreach (DataGridViewRow gridRow in this.dgrdVies.Rows)
            {
                if (gridRow.Cells[1].Value == null)
                {
                    exceptiontext += (String)gridRow.Cells[0].Value + "未指定字段名，请在[字段名]处选择.\r\n";

                }

                if (gridRow.Cells[2].Value == null)
                {
                    exceptiontext += (String)gridRow.Cells[0].Value + "未指定字段名类型，请在[数据类型]处选择.\r\n";
                    
                }
            }

            // Cutting two characters removes the final "\r\n" that every message line ends with.
            if (exceptiontext != "") exceptiontext = exceptiontext.Substring(0, exceptiontext.Length - 2);

            return exceptiontext;
        }

        /// <summary>
        /// 定义多个数据项向导过程：选择保存范围项为【已经生成的数据表】限定，【添加到已有数据表】
        /// </summary>
        /// <param name="args">向导里程碑传进来的参数(表示Next)</param>
        private void CreateDefItemwithAddtoExistTableOption(WizardBase.WizardNextButtonClickEventArgs args)
        {
            // Rows before this count are the existing items shown in step two, so validation and
            // creation both start after them.
            int existDefItemCount = m_oHandler.getCurrentExcelTemplate().getDefItemCountinDataTable(this.cmbExistTable.Text);

            String infor = ValidateFieldName(existDefItemCount);

            if (infor != "")
            {
                // The message ends with "\r\n", which is cut before showing.
                infor = infor.Substring(0, infor.Length - 2);
                System.Windows.Forms.MessageBox.Show(infor, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                args.Cancel = true;
            }
            else
            {
                //从表格中取出要加到现有DataTable中去的定义项数据结构
                for (int i = existDefItemCount; i < dgrdVies.Rows.Count; i++)
                {
                    DataGridViewRow gridRow = dgrdVies.Rows[i];

                    ExcelTempDefItem edi = CreateDefItemByRow(gridRow);

                    // Every new item is stored in the chosen existing table instead of the name in
                    // the new-table box.
                    edi.DBinfo.DataTableName = cmbExistTable.Text;

                    if (edi == null) System.Windows.Forms.MessageBox.Show("创建定义项出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        m_ilCreateDefItemList.Add(edi);
                }
            }
        }

        /// <summary>
        /// 定义多个数据项向导过程，选择选项为【在当前文档定义一个新数据表】
        /// </summary>
        /// <param name="args">向导里程碑传进来的参数(表示Next)</param>
        private void CreateDefItemwithNewTableOption(WizardBase.WizardNextButtonClickEventArgs args)
        {
            //校验定义项行字段非空，重复性等逻辑
            String exceptiontxt = ValidateFieldName(0);

            // Starting at 0 checks every row, since with the new-table option all rows are new.
            if (exceptiontxt != "")
            {
                exceptiontxt = exceptiontxt.Substring(0, exceptiontxt.Length - 2);
                System.Windows.Forms.MessageBox.Show(exceptiontxt, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                args.Cancel = true;
            }
            else
            {
                // Each item's table name is the text of the new-table box, set in
                // CreateDefItemByRow.
                foreach (DataGridViewRow gridRow in this.dgrdVies.Rows)
                {
                    ExcelTempDefItem edi = CreateDefItemByRow(gridRow);

                    if (edi == null) System.Windows.Forms.MessageBox.Show("创建定义项出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        m_ilCreateDefItemList.Add(edi);
                }
            }
        }

        /// <summary>
        /// 确保正确，校验Row里的数据
        /// </summary>
        /// <param name="iNewItemIndex">新数据项新增列索引，此新增列从索引开始检查字段是否重复</param>
        /// <returns></returns>
        private String ValidateFieldName(int iNewItemIndex)
        {
            // Each row from iNewItemIndex on is checked for a valid field name, for a name shared
            // with any other row, and for a missing type. Duplicates are compared against all
            // rows, existing ones included, so a new field cannot reuse an existing field's name.
            String exceptiontext = "";

            for (int i = iNewItemIndex; i < this.dgrdVies.Rows.Count; i++)
            {
                DataGridViewRow gridRow = this.dgrdVies.Rows[i];

                String invalidinfo = ValidateFieldName((string)gridRow.Cells[1].Value);

                if (invalidinfo != "")
                {
                    exceptiontext += (String)gridRow.Cells[0].Value + "的" + invalidinfo + "！\r\n";
                }

                if (gridRow.Cells[1].Value != null)
                {
                    for (int j = 0; j < this.dgrdVies.Rows.Count; j++)
                    {
                        if (i != j)
                        {
                            DataGridViewRow gridRow1 = this.dgrdVies.Rows[j];
                            if (gridRow1.Cells[1].Value != null)
                            {
                                if (((String)gridRow1.Cells[1].Value).Equals((String)gridRow.Cells[1].Value))
                                {
                                    String exceptionText = (String)gridRow.Cells[0].Value + "字段[" + (String)gridRow1.Cells[1].Value + "]被重复定义！\r\n";
                                    // The duplicate message names this row's address and the
                                    // field, so a row matching several others adds it once; with
                                    // A1, B1 and C1 all named "code", A1 gets one message and B1
                                    // and C1 their own.
                                    if (exceptiontext.IndexOf(exceptionText) == -1)
                                        exceptiontext += exceptionText;
                                }
                            }
                        }
                    }
                }


                if (this.dgrdVies.Rows[i].Cells[2].Value == null)
                {
                    exceptiontext += (String)gridRow.Cells[0].Value + "[数据类型]不能为空！\r\n";
                }
            }

            return exceptiontext;
        }

        /// <summary>
        /// 校验字段命名是否规范
        /// </summary>
        /// <param name="strFieldName">待校验的字段名</param>
        /// <returns></returns>
        String ValidateFieldName(String strFieldName)
        {
            // A null name gives the not-empty message; the concatenated null adds nothing to the
            // text.
            if (strFieldName == null)
            {
                return "[字段名]" + strFieldName + "不能为空";
            }

            // The name is trimmed before the naming check, so leading or trailing spaces do not
            // fail it.
            String strFieldName1 = strFieldName.Trim();

            // ValidateFieldNameNaming's results map to messages: 1 to the one about the first
            // character, -1 to the one about allowed characters, and 0 to success; any other value
            // also counts as valid.
            if (ExcelDefItemDBinfo.ValidateFieldNameNaming(strFieldName1) == 1)
            {
                return "[字段名]" + strFieldName + "请以中英文或下划线为开头！";
            }

            else if (ExcelDefItemDBinfo.ValidateFieldNameNaming(strFieldName1) == -1)
            {
                return "[字段名]" + strFieldName + "只能包含数字，汉字，字母和下划线";
            }

            else if (ExcelDefItemDBinfo.ValidateFieldNameNaming(strFieldName1) == 0)
            {
                return "";
            }

            return "";
        }

        /// <summary>
        /// 根据表格一行生成Excel中的一个定义项
        /// </summary>
        /// <param name="oGridRow">定义项定义向导表格中的表格每行的数据结构</param>
        /// <returns>数据表定义向导中的一行，表示Excel中的一个定义项</returns>
        private ExcelTempDefItem CreateDefItemByRow(DataGridViewRow oGridRow)
        {
            // Only rows with a position in Tag become items; the new unique range name and the
            // data-store style are set on the position object the row holds.
            if (oGridRow.Tag != null)
            {
                ExcelPositionInfo oEPositionInfo = (ExcelPositionInfo)oGridRow.Tag;

                //产生唯一的区域名
                oEPositionInfo.RangeName = ExcelPositionInfo.genUniqueRangeName();
                oEPositionInfo.ExcelPositionInfoStyle = enumExcelPositionInfoStyle.epiStyle_DataStore;

                // The type is looked up by the domain name in column 2; a name matching no domain
                // gives a default structDataFieldType.
                structDataFieldType sT = CreateDataFieldTypebyDataDomainName((String)oGridRow.Cells[2].Value);

                // The table name here is the new-table box's text; the existing-table and map
                // paths replace it afterwards.
                ExcelDefItemDBinfo oEDIDbInfo = new ExcelDefItemDBinfo(txbName.Text, (String)oGridRow.Cells[1].Value, sT);

                // The last argument is the template's current item count plus one, for example 5
                // when the template holds 4 items; the item name is the trimmed field name.
                ExcelTempDefItem aItem = new ExcelTempDefItem(((String)oGridRow.Cells[1].Value).Trim(), oEDIDbInfo,
                                                            oEPositionInfo, m_oHandler.getCurrentExcelTemplate().DefItemList.Count + 1);
                //显示为取消排序
                aItem.Sorted = enumSortedOrder.slUnSorted;

                // A required cell that was never touched holds null, and it or an unticked false gives
                // NotNull false.
                if (oGridRow.Cells[3].Value == null || !Convert.ToBoolean(oGridRow.Cells[3].Value))
                {
                    aItem.NotNull = false;
                }
                else
                {
                    aItem.NotNull = true;
                }

                // Column 4 holds the chosen rule text; null or empty text gives no constraint.
                ExcelDefItemConstraintInfo oConstraintInfo = CreateConstraintInfoByName((String)oGridRow.Cells[4].Value);

                aItem.ConstraintInfo = oConstraintInfo;

                return aItem;
            }
            return null;

        }

        /// <summary>
        /// 1.列出当前Workbook中所有Datatables的名字(这个名字由当前EXCEL文档所有"已定义的数据项"列出)
        /// 2.从服务器端检索出已经存在的数据表
        /// </summary>
        private void ListDataTables()
        {
            // Step two opens on the new-table option with a default name made of the template name
            // plus "_主表"; for a template named Sales the box shows "Sales_主表".
            rbtnNewtable.Checked = true;

            this.txbName.Text = m_oHandler.getCurrentExcelTemplate().TemplateName + "_主表";

            //l.已经生成的数据表
            this.cmbExistTable.Items.Clear();
            // Only the tables of items whose positions pass IsSingle are offered, each name once.
            foreach (ExcelTempDefItem edi in m_oHandler.getCurrentExcelTemplate().DefItemList)
            {
                if (edi.ExcelPositionInfo.IsSingle())//此处增加过滤，原则是保存范围中数据要完全等同
                {
                    if(!this.cmbExistTable.Items.Contains(edi.DBinfo.DataTableName))
                    {
                        this.cmbExistTable.Items.Add(edi.DBinfo.DataTableName);
                    }
                }
            }

            // With no such table the existing-table option and its list are hidden; otherwise the
            // first table is selected, so cmbExistTable.Text is not empty while the option is
            // shown.
            if (this.cmbExistTable.Items.Count != 0)
            {
                this.rdtnAddtoExistTable.Visible = true;
                this.cmbExistTable.Visible = true;
                this.cmbExistTable.SelectedIndex = 0;
            }
            else
            {
                this.rdtnAddtoExistTable.Visible = false;
                this.cmbExistTable.Visible = false;
            }

            //2.服务器上已经存在的数据表
            //从服务器端获得数据表
            this.cmbMapTable.Items.Clear();
            IList DDTableCol = m_oEntityUtilitesObject.getDtName();

            // Server tables are offered for mapping only when they are not already offered as
            // template tables, so one name does not appear in both lists.
            foreach (DataTables table in DDTableCol)
            {
                //对于已经生成的数据表咱们就不再显示
                if(!this.cmbExistTable.Items.Contains(table.DbDTName))
                this.cmbMapTable.Items.Add(table.DbDTName);
            }

            // The map option is hidden when no server table is left; otherwise the first is
            // selected, because DefineMapToFieldColumns loads the table from
            // cmbMapTable.SelectedItem.
            if (this.cmbMapTable.Items.Count != 0)
            {
                this.rbtnMapToField.Visible = true;
                this.cmbMapTable.Visible = true;
                this.cmbMapTable.SelectedIndex = 0;
            }
            else
            {
                this.rbtnMapToField.Visible = false;
                this.cmbMapTable.Visible = false;
            }
        }

        /// <summary>
        /// Turns a rule choice from column 4 back into constraint info; null or empty text, or an
        /// unknown prefix, gives null.
        /// </summary>
        private ExcelDefItemConstraintInfo CreateConstraintInfoByName(String strConstrintName)
        {
            ExcelDefItemConstraintInfo confo = null;

            if (strConstrintName != null && strConstrintName != "")
            {
                // The choice text has the form "数据规范--name" or "自动编号--name". Splitting on '-'
                // into at most three parts gives the prefix, an empty string and the whole name, so
                // the name is at index 2. For example "自动编号--OrderNo" splits into "自动编号", ""
                // and "OrderNo".
                String[] result = strConstrintName.Split(new char[] { '-' }, 3);

                // Called only so that m_oFillStd is loaded; the returned list is not used.
                getFillStd();

                if (result[0].Equals("数据规范"))
                {
                    if (m_oFillStd != null)
                    {
                        // The fill standard is found by exact name; with no match the method falls
                        // through and returns null.
                        foreach (FillStd fillOb in m_oFillStd)
                        {
                            if (fillOb.DbStdName.Equals(result[2]))
                            {
                                confo = ExcelDefItemConstraintInfo.LoadFromFillStd(fillOb);
                                return confo;
                            }
                        }
                    }
                }

                if (result[0].Equals("自动编号"))
                {
                    // An ID rule is loaded by its name alone, without a lookup in the cached
                    // rules.
                    confo = ExcelDefItemConstraintInfo.LoadFromIDRule(result[2]);
                    return confo;
                }
            }

            return confo;
        }

        /// <summary>
        /// 根据数据域名字获取数据域类型
        /// </summary>
        /// <param name="strDataDomainName"></param>
        /// <returns></returns>
        private structDataFieldType CreateDataFieldTypebyDataDomainName(String strDataDomainName)
        {
            // Starts from a default value, which is returned when no domain matches.
            structDataFieldType epi;

            epi = new structDataFieldType();

            // Called only to load m_oDataDomains.
            getDataDomains();

            if (m_oDataDomains != null)
            {
                foreach (DataDomain dd in m_oDataDomains)
                {
                    if (strDataDomainName.Equals(dd.DbDomainName))
                    {
                        epi = ExcelDefItemDBinfo.LoadDataFieldTypeFromDB(dd, 0);

                        break;
                    }
                }
            }

            return epi;
        }
        #endregion


    }
}
