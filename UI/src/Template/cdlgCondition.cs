/*
 * Lets the user attach a comparison and one or two values to each field row of a grid, checks each
 * row against the database type stored for that field, and turns the filled rows into
 * conditionSelect entries plus an AND/OR flag. The caller fills column 0 with "table.field" names;
 * on Load, fillConditionList snapshots whatever is already entered into conditionList. Row
 * validation and cell entry keep columns 1 to 3 consistent with the chosen operator, and they
 * clear bad input rather than holding the user on the row. OK rebuilds conditionList and relation
 * and hides the form; Cancel restores the grid from conditionList and hides it, so the same
 * instance and its last accepted state can be shown again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
namespace UI.Template
{
    public partial class cdlgCondition : System.Windows.Forms.Form
    {
        public cdlgCondition()
        {
            InitializeComponent();
            // tblCurrent starts empty and is overwritten with the table part of the current row's
            // name each time a row is validated.
            tblCurrent = "";
            cbbox_Relation.SelectedIndex = 0;
        }

        /// <summary>
        /// Column layout the rest of the code relies on: 0 is the read-only "table.field" name, 1
        /// the operator, 2 the first value, and 3 the second value, which only "介于" uses.
        /// </summary>
        public DataGridView dbrdCondition;

        #region 变量

        #region int 空间计数
        public int loadCount;
        #endregion

        #region 自定义查询变量
        /// <summary>
        /// Accepted conditions, one entry per filled row; fillConditionList rebuilds it and
        /// recoverDbrdCondition reads it back to undo edits on Cancel.
        /// </summary>
        public System.Collections.ArrayList conditionList = new System.Collections.ArrayList();
        public System.Data.DataSet dstCondition = new System.Data.DataSet();
        public string dataType;
        public string tblCurrent;
        public System.Collections.ArrayList tblCurrentList = new System.Collections.ArrayList();
        DAL.EntityUtilites m_oEntityUtilitesObject;
        #endregion

        #region 查询条件关系
        /// <summary>
        /// True when the first relation item was selected at OK and false otherwise; only
        /// btnConfirm_Click sets it.
        /// </summary>
        public bool relation;
        #endregion
        #endregion
        #region 按键事件
        /// <summary>
        /// Hides instead of closing so the caller can read relation and conditionList and show the
        /// same dialog again; the designer also gives this button DialogResult.OK.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            relation = cbbox_Relation.SelectedIndex == 0;
            fillConditionList();
            this.Visible = false;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(this, "确定取消吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (dr == DialogResult.OK)
            {
                // Grid edits made since the last OK are discarded by rebuilding every row from
                // conditionList.
                recoverDbrdCondition();
                this.Visible = false;
            }

        } 
        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, Utilities.GlobalVariable.ExcelSightHelp, Utilities.GlobalVariable.getHelpAdd("数据库型下拉列表"));
        }
        #endregion
         
        /// <summary>
        /// A row is taken when its first value is non-blank, or when its operator is "空值", which
        /// needs no value; value2 is copied only when present and otherwise left empty. Column 0 is
        /// read without a null check, so it must hold a value on every qualifying row. The list is
        /// cleared first, so afterwards it mirrors the grid at the moment of the call.
        /// </summary>
        private void fillConditionList()
        {
            conditionSelect aCondition = new conditionSelect();
            conditionList.Clear();
            for (int i = 0; i < dbrdCondition.Rows.Count; i++)
            {
                if (dbrdCondition.Rows[i].Cells[2].Value != null && dbrdCondition.Rows[i].Cells[2].Value.ToString().Trim() != "")
                {
                    aCondition.field = dbrdCondition.Rows[i].Cells[0].Value.ToString().Trim();
                    aCondition.contrastChar = dbrdCondition.Rows[i].Cells[1].Value.ToString().Trim();
                    aCondition.value1 = dbrdCondition.Rows[i].Cells[2].Value.ToString().Trim();
                    aCondition.value2 = "";
                    if(dbrdCondition.Rows[i].Cells[3].Value != null)
                        aCondition.value2 = dbrdCondition.Rows[i].Cells[3].Value.ToString().Trim();
                    conditionList.Add(aCondition);
                }
                // Validation clears and locks the value of a "空值" row, so this second check is
                // what records such rows.
                if (dbrdCondition.Rows[i].Cells[1].Value != null)
                {
                    if (dbrdCondition.Rows[i].Cells[1].Value.ToString().Equals("空值"))
                    {
                        aCondition.field = dbrdCondition.Rows[i].Cells[0].Value.ToString().Trim();
                        aCondition.contrastChar = dbrdCondition.Rows[i].Cells[1].Value.ToString().Trim();
                        aCondition.value1 = "";
                        aCondition.value2 = "";
                        conditionList.Add(aCondition);
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when gridInput converts to the .NET type named by allowType, and false
        /// after a warning when the conversion throws; for example, "12a" with "System.Int32"
        /// fails. "System.String" always passes, and an unrecognised type name shows an error box
        /// but still returns true.
        /// </summary>
        private bool isInputRight(string gridInput, string allowType)
        {
            try
            {
                switch (allowType)
                {
                    case "System.Int32":
                        Convert.ToInt32(gridInput);
                        break;
                    case "System.Double":
                        Convert.ToDouble(gridInput);
                        break;
                    case "System.DateTime":
                        Convert.ToDateTime(gridInput);
                        break;
                    case "System.String":
                        Convert.ToString(gridInput);
                        break;
                    default:
                        MessageBox.Show("出错了！");
                        break;
                }
                return true;
            }
            catch
            {
                MessageBox.Show(this, "输入出错", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
           
        }
        /// <summary>
        /// Runs when focus leaves a row. It splits column 0 at '.' into table and field name, takes
        /// the first result of getDataTableId from the entity utilities singleton, and hands that
        /// metadata to ValidateRow. Column 0 must contain a dot, or the [1] index throws. e.Cancel
        /// is never set, so the row is always left and bad input is cleared instead.
        /// </summary>
        private void dbrdCondition_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            bool conTrastFlag = true;
            m_oEntityUtilitesObject = DAL.EntityUtilites.getInstance();
            
            string type = "";
            string column = "";
            string dbName = "";
           
            // 属性名
            column = (string)dbrdCondition.CurrentRow.Cells[0].Value;
            dbName = column.Split(new Char[] { '.' })[1];
            tblCurrent = column.Split(new Char[] { '.' })[0];
            DAL.Entity.DataTables dataTable = (DAL.Entity.DataTables)(m_oEntityUtilitesObject.getDataTableId(tblCurrent))[0];
            ValidateRow(ref conTrastFlag, dataTable, ref type,dbName);
        }

        /// <summary>
        /// Derives the field's .NET type from its database type, then enforces the operator rules
        /// on the current row in this order: value1 must parse, "介于" needs both bounds, "空值" drops
        /// value1, and value2 is kept only for "介于", where it must parse and be no smaller than
        /// value1. A failed check resets the operator and both values to null. The dataType
        /// parameter receives the caller's local and hides the class field of the same name.
        /// </summary>
        private void ValidateRow(ref bool contrastFlag,DAL.Entity.DataTables datatables, ref string dataType,string sName)
        {
           
                for (int i = 0; i < (datatables.DateFields.Count); i++)
                {
                    if (sName.Equals(((DAL.Entity.DataField)datatables.DateFields[i]).DbFldName))
                    {
                        // 数据类型
                        string type = "";
                        // A field bound to a data domain (Id not 0) takes the domain's database
                        // type; any other field uses its own.
                        if (((DAL.Entity.DataField)datatables.DateFields[i]).DataDomain.Id != 0)
                            type = ((DAL.Entity.DataField)datatables.DateFields[i]).DataDomain.DbInnerType;
                        else
                            type = ((DAL.Entity.DataField)datatables.DateFields[i]).DbInnerType;
                        // 如果是decimal类型          
                        if (type.Contains("decimal"))
                            dataType = "System.Double";
                        // 如果是datetime类型 
                        if (type.Contains("datetime"))
                            dataType = "System.DateTime";
                        // 如果是char,varchar类型 
                        if (type.Contains("char"))
                            dataType = "System.String";
                        // 如果是个int类型 
                        if (type.Contains("int"))
                            dataType = "System.Int32";
                        break;
                    }
                }
                // 当取值不为空时，进行取值输入验证
                if (dbrdCondition.CurrentRow.Cells[2].Value != null)
                {
                    if (!isInputRight(dbrdCondition.CurrentRow.Cells[2].Value.ToString().Trim(), dataType))
                    {
                        dbrdCondition.CurrentRow.Cells[1].Value = null;
                        dbrdCondition.CurrentRow.Cells[2].Value = null;
                        dbrdCondition.CurrentRow.Cells[3].Value = null;
                    }
                }
                // 当联合条件为介于时
                if (dbrdCondition.CurrentRow.Cells[1].Value != null && dbrdCondition.CurrentRow.Cells[2].Value != null)
                {
                    string value1 = "";
                    string value2 = "";
                    bool compareBool = true;
                    if (dbrdCondition.CurrentRow.Cells[1].Value.ToString().Equals("介于"))
                    {
                        // A null second value makes ToString throw, which is caught and handled
                        // the same as a blank bound.
                        try
                        {
                            value1 = dbrdCondition.CurrentRow.Cells[2].Value.ToString().Trim();
                            value2 = dbrdCondition.CurrentRow.Cells[3].Value.ToString().Trim();
                        }
                        catch
                        {
                            compareBool = false;
                        }

                        // 介于输入错误
                        if (!compareBool || value1.Equals("") || value2.Equals(""))
                        {
                            MessageBox.Show(this, "介于比较上下限输入出错", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dbrdCondition.CurrentRow.Cells[1].Value = null;
                            dbrdCondition.CurrentRow.Cells[2].Value = null;
                            dbrdCondition.CurrentRow.Cells[3].Value = null;
                        }
                    }
                }
                if (dbrdCondition.CurrentRow.Cells[2].Value != null)
                {
                    if (dbrdCondition.CurrentRow.Cells[1].Value != null)
                    {
                        // "空值" compares against no value, so any entered value is removed and the
                        // cell locked.
                        if (dbrdCondition.CurrentRow.Cells[1].Value.ToString().Equals("空值"))
                        {
                            dbrdCondition.CurrentRow.Cells[2].Value = null;
                            dbrdCondition.CurrentRow.Cells[2].ReadOnly = true;
                        }
                    }
                }
                if (dbrdCondition.CurrentRow.Cells[3].Value != null)
                {
                    if (dbrdCondition.CurrentRow.Cells[1].Value != null)
                    {
                        // A second value only has meaning for "介于"; for any other operator it is
                        // dropped, the cell is locked and validation ends here. When the operator
                        // is null, the value still goes on to be checked below.
                        if (!(dbrdCondition.CurrentRow.Cells[1].Value.ToString() == "介于"))
                        {
                            dbrdCondition.CurrentRow.Cells[3].Value = null;
                            dbrdCondition.CurrentRow.Cells[3].ReadOnly = true;
                            return;
                        }
                    }
                    if (!isInputRight(dbrdCondition.CurrentRow.Cells[3].Value.ToString().Trim(), dataType))
                    {
                        dbrdCondition.CurrentRow.Cells[1].Value = null;
                        dbrdCondition.CurrentRow.Cells[2].Value = null;
                        dbrdCondition.CurrentRow.Cells[3].Value = null;
                    }
                    else
                    {
                        // The upper bound must be at least the lower bound: with System.Int32,
                        // value1 "10" and value2 "5" give 5 >= 10, which is false, so the warning
                        // shows and the row is reset. Strings are not compared.
                        switch (dataType)
                        {
                            case "System.Int32":
                                contrastFlag = Convert.ToInt32(dbrdCondition.CurrentRow.Cells[3].Value.ToString().Trim()) >= Convert.ToInt32(dbrdCondition.CurrentRow.Cells[2].Value.ToString().Trim());
                                break;
                            case "System.Double":
                                contrastFlag = Convert.ToDouble(dbrdCondition.CurrentRow.Cells[3].Value.ToString().Trim()) >= Convert.ToDouble(dbrdCondition.CurrentRow.Cells[2].Value.ToString().Trim());
                                break;
                            case "System.DateTime":
                                contrastFlag = Convert.ToDateTime(dbrdCondition.CurrentRow.Cells[3].Value.ToString().Trim()) >= Convert.ToDateTime(dbrdCondition.CurrentRow.Cells[2].Value.ToString().Trim());
                                break;
                            default:
                                contrastFlag = true;
                                break;
                        }
                        if (!contrastFlag)
                        {
                            MessageBox.Show(this, "介于比较上下限输入出错", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dbrdCondition.CurrentRow.Cells[1].Value = null;
                            dbrdCondition.CurrentRow.Cells[2].Value = null;
                            dbrdCondition.CurrentRow.Cells[3].Value = null;
                        }
                    }
                    return;
                }
         }
        /// <summary>
        /// Sets whether the value cells can be edited when one of them is entered. Both stay locked
        /// while no operator is chosen or the operator is "空值"; otherwise value1 is unlocked, and
        /// value2 too but only for "介于" once value1 is filled. Nothing here locks value2 again for
        /// other operators; ValidateRow does that when it drops the value.
        /// </summary>
        private void dbrdCondition_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 || e.ColumnIndex==3)
            {
                if (dbrdCondition.CurrentRow.Cells[1].Value != null)
                {
                    if (dbrdCondition.CurrentRow.Cells[1].Value.ToString().Equals("空值"))
                    {
                        dbrdCondition.CurrentRow.Cells[2].ReadOnly = true;
                        dbrdCondition.CurrentRow.Cells[3].ReadOnly = true;
                    }
                    else
                    {
                        dbrdCondition.CurrentRow.Cells[2].ReadOnly = false;
                        if (dbrdCondition.CurrentRow.Cells[1].Value.ToString().Equals("介于") && dbrdCondition.CurrentRow.Cells[2].Value!=null)
                        {
                            dbrdCondition.CurrentRow.Cells[3].ReadOnly = false;
                        }
                    }
                }
                else
                {
                    dbrdCondition.CurrentRow.Cells[2].ReadOnly = true;
                    dbrdCondition.CurrentRow.Cells[3].ReadOnly = true;
                }
            }

            
        }
        /// <summary>
        /// Snapshots the grid as the caller prepared it, so a Cancel before any OK restores that
        /// starting state.
        /// </summary>
        private void cdlgCondition_Load(object sender, EventArgs e)
        {
            fillConditionList();
           
        }
        /// <summary>
        /// 不保存修改内容，恢复到last包容器内容
        /// </summary>
        private void recoverDbrdCondition()
        {
            //根据conditionList恢复dbrdCondition的内容      
            for (int i = 0; i < dbrdCondition.Rows.Count; i++)
            {
                //设置初始值
                dbrdCondition.Rows[i].Cells[1].Value = null;
                dbrdCondition.Rows[i].Cells[2].Value = null;
                dbrdCondition.Rows[i].Cells[3].Value = null;
                // Each row is first cleared and then refilled from every saved condition whose
                // field matches column 0, so rows without a saved condition end up empty. value1
                // is restored unless the operator is "空值", and value2 only for "介于".
                for (int j = 0; j < conditionList.Count; j++)
                {
                    if (dbrdCondition.Rows[i].Cells[0].Value.ToString().Equals(((conditionSelect)conditionList[j]).field.ToString()))
                    {
                        dbrdCondition.Rows[i].Cells[1].Value = ((conditionSelect)conditionList[j]).contrastChar.ToString();
                        if(((conditionSelect)conditionList[j]).contrastChar.ToString()!="空值")
                        {
                            dbrdCondition.Rows[i].Cells[2].Value = ((conditionSelect)conditionList[j]).value1.ToString();
                            if (((conditionSelect)conditionList[j]).contrastChar.ToString().Equals("介于"))
                                dbrdCondition.Rows[i].Cells[3].Value = ((conditionSelect)conditionList[j]).value2.ToString();
                        }
                    }
                }
            }
        }
    }
}
