/*
 * Shows a modal dialog that registers a table from an external data source, or edits one already
 * registered, together with its column settings and per-user grants. The parameterless constructor
 * plus showDataTableInfo(tableName, ...) reads the column list through a stored procedure query.
 * The DataTables constructor plus showDataTableInfo(DataTables) fills the grids from the stored
 * fields and grants instead, and isloadDataTables records which pair was used. Both paths fill the
 * permission grid from the users of the first job found for role id 3, keeping m_oUser in row
 * order. On OK the grids are validated, CreateDataTables turns them into one DataTables entity
 * with fields and grants, and SaveFunction or UpdataFunction writes it through EntityUtilites.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DAL;
using System.Collections;
using DAL.Entity;

namespace UI.Template
{
    public class frmDataTableInfo : Form
    {
        /// <summary>
        /// Rows returned by getTableStruct, each a Hashtable keyed by column metadata names; null
        /// when the query failed.
        /// </summary>
        private IList listTableStruct;      //表结构
        /// <summary>
        /// Set by the show methods to the users of the first role-3 job. Row i of the permission
        /// grid stands for m_oUser[i], which CreateDtDesignAcl and GenerateDtDesignAcl rely on.
        /// </summary>
        private IList m_oUser;              //将所有的用户全部取出
        /// <summary>
        /// Every job getJob last received for role id 3; only the first one's users are used.
        /// </summary>
        private IList m_oJob;               //通过角色取出所需要的用户
        /// <summary>
        /// Set by showDataTableInfo(String, String, String) or by the edit constructor;
        /// CreateDataTables copies it into Dbcatalog and DbrefName.
        /// </summary>
        private String m_ocatalog;          //用来存储数据源中选的数据库
        /// <summary>
        /// Last domain list read by getDataDomains; the combo column and the name lookup in
        /// CreateDataField work from copies of it.
        /// </summary>
        private IList m_oDataDomains;
        /// <summary>
        /// Stored grants that no longer have a check mark, filled by CreateDtDesignAcl in edit mode.
        /// </summary>
        private ArrayList m_oRemovedAcls = new ArrayList();
        /// <summary>
        /// Set the same way as m_ocatalog; CreateDataTables copies it into DbDSName and the first
        /// part of DbrefName.
        /// </summary>
        private String m_oDSName;           //数据源名称
        /// <summary>
        /// Null until CreateDataTables runs in register mode; in edit mode it is the passed entity,
        /// which CreateDataTables changes in place and returns.
        /// </summary>
        private DataTables m_oDataTable;            //要新注册的数据表
        /// <summary>
        /// Scratch slot that GenerateDtDesignAcl and CreateDtDesignAcl overwrite for every grant
        /// built, so it only holds the last one.
        /// </summary>
        private DtDesignAcl m_oDtDesignAcl;         //数据表的使用权限,包括提取和回写
        /// <summary>
        /// Scratch slot for the field being built or updated in CreateDataField.
        /// </summary>
        private DataField m_oDataField;             //数据表的字段
        /// <summary>
        /// Holds the result of the last CreateDtDesignAcl, the grants to add. It is kept as a
        /// field rather than a local.
        /// </summary>
        private ArrayList all = new ArrayList();
        /// <summary>
        /// Fetched lazily by getDataDomains or getJob. Both constructors call getDataDomains, so it
        /// is set before SaveFunction or UpdataFunction use it.
        /// </summary>
        private EntityUtilites m_oEntityUtilitesObject;  //访问数据库从对象
        /// <summary>
        /// True only when the form was built from an existing DataTables. btn_Ok_Click,
        /// CreateDataField, CreateDtDesignAcl and CreateDataTables branch on it to update instead
        /// of register.
        /// </summary>
        private bool isloadDataTables = false;

        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label label1;
        private Label label2;
        private TextBox txtTableName;
        private TextBox txtViewName;
        private Button btn_Ok;
        private Button btn_Cancle;
        private Button btn_Help;
        private DataGridView dataGridViewRowInfo;
        private DataGridView dataGridViewTableUseRight;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewCheckBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewCheckBoxColumn Column5;
        private DataGridViewComboBoxColumn Column9;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewCheckBoxColumn Column7;
        private DataGridViewCheckBoxColumn Column8;

        /// <summary>
        /// Register mode: this constructor only loads the domain names into the system-type combo
        /// column. The data source, catalog and table arrive later through
        /// showDataTableInfo(String, String, String).
        /// </summary>
        public frmDataTableInfo()
        {
            InitializeComponent();
            ArrayList al = getDataDomains();

            // The combo column lists names only; CreateDataField maps the chosen name back to a
            // DataDomain with getDataDomains(al, name).
            Column9.DataSource = getDataDomianName(al);
        }
        /// <summary>
        /// Edit mode: besides the combo names, keeps the entity and its data source and catalog.
        /// showDataTableInfo(DataTables) does not set them, and CreateDataTables needs them for
        /// DbrefName.
        /// </summary>
        public frmDataTableInfo(DataTables dt)
        {
            InitializeComponent();
            m_oDataTable = dt;
            ArrayList al = getDataDomains();

            Column9.DataSource = getDataDomianName(al);
            isloadDataTables = true;
            m_ocatalog = dt.Dbcatalog;
            m_oDSName = dt.DbDSName;
        }
        
        /// <summary>
        /// Fills both grids for a table not yet registered, then blocks in ShowDialog until the
        /// dialog closes. The table name box is disabled so the real name cannot be changed.
        /// </summary>
        public void showDataTableInfo(String tableName, String outDataSourceName, String outDataBaseName)
        {
            m_ocatalog = outDataBaseName;
            m_oDSName = outDataSourceName;
            this.txtTableName.Text = tableName;
            this.txtTableName.Enabled = false;
            // The display name starts with the data source and an underscore. CreateDataTables
            // takes DbDSName from the data source name kept here, not from the display name.
            this.txtViewName.Text = outDataSourceName + "_" + this.txtTableName.Text;
            // A null result from a failed query leaves the column grid unfilled.
            this.listTableStruct = getTableStruct(tableName, outDataSourceName);
            int i;                //循环计数器

            //处理数据表的结构
            if (listTableStruct != null && listTableStruct.Count != 0)
            {
                // Only the missing rows are added: with 0 rows and 7 columns, Add(7) runs. Rows
                // beyond the column count are not removed.
                if (this.dataGridViewRowInfo.Rows.Count < listTableStruct.Count)
                {
                    this.dataGridViewRowInfo.Rows.Add(listTableStruct.Count - this.dataGridViewRowInfo.Rows.Count);
                }
                // Row i takes the metadata of column i in the order the procedure returned them;
                // CreateDataField later uses this row index as DbFldNo.
                for (i = 0; i < listTableStruct.Count; i++)
                {
                    this.FillRowByTableStruct(this.dataGridViewRowInfo.Rows[i], listTableStruct[i]);
                }
             }

            //获取用户  
            ArrayList al=getJob();
            
            // Needs at least one job for role 3; the users of the first job become the designers
            // who can be granted access.
            Job j=(Job)al[0];
            m_oUser = j.Users;
            
            //处理数据表使用权限
            if (m_oUser != null && m_oUser.Count != 0)
            {                
                // One row per user, in m_oUser order.
                if (this.dataGridViewTableUseRight.Rows.Count < m_oUser.Count)
                {
                    this.dataGridViewTableUseRight.Rows.Add(m_oUser.Count - this.dataGridViewTableUseRight.Rows.Count);
                }
                for (i = 0; i < m_oUser.Count; i++)
                {
                    this.FillRowByUser(this.dataGridViewTableUseRight.Rows[i], (User)m_oUser[i]);
                }
            }
            // Modal: OK and Cancel both close the form, which returns control here.
            this.ShowDialog();
        }

        /// <summary>
        /// 得到数据提取域
        /// </summary>
        private ArrayList getDataDomains()
        {
            // Copies the domains into a fresh ArrayList so callers can index it; a null query
            // result gives an empty list.
            ArrayList al = new ArrayList();
            if (m_oEntityUtilitesObject == null)
                m_oEntityUtilitesObject = EntityUtilites.getInstance();
            m_oDataDomains = m_oEntityUtilitesObject.getDataDomains(null);            
            if (m_oDataDomains != null)
            {
                foreach (DataDomain d in m_oDataDomains)
                {
                    al.Add(d);
                }           
            }
            return al;
        }


        /// <summary>
        /// 得到数据提取域的名称
        /// </summary>
        /// <param name="al"></param>
        /// <returns></returns>
        private ArrayList getDataDomianName(ArrayList al)
        {
            // Name i is the DbDomainName of domain i; an empty input gives an empty list.
            ArrayList alDbDomainName = new ArrayList();
            for (int i = 0; i < al.Count;i++ )
            {
                alDbDomainName.Add(((DataDomain)al[i]).DbDomainName);
            }
            return alDbDomainName;
        }
        /// <summary>
        /// 从数据库中得到能够进行数据抽取的用户
        /// </summary>
        /// <returns></returns>
        private ArrayList getJob()
        {
            ArrayList al = new ArrayList();
            if (m_oEntityUtilitesObject == null)
                m_oEntityUtilitesObject = EntityUtilites.getInstance();
            // Only jobs of role id 3 are fetched. A null result gives an empty list, which the
            // show methods then index at 0.
            m_oJob = m_oEntityUtilitesObject.getjobByRoleId(3);
            if (m_oJob != null)
            {
                foreach (Job j in m_oJob)
                {
                    al.Add(j);
                }
            }
            return al;
        }
        /// <summary>
        /// 对数据表使用权限的时候
        /// </summary>
        /// <param name="dataGridViewRow"></param>
        /// <param name="user"></param>
        private void FillRowByUser(DataGridViewRow dataGridViewRow, User user)
        {
            // Only the name is set. Both check boxes start unset, which Convert.ToInt16 later
            // reads as 0.
            dataGridViewRow.Cells[0].Value = user.DbUserName;
        }

        /// <param name="al">所有用户</param>
        /// <param name="userJob">能进行抽取和回写的用户</param>
        private ArrayList getAuthorUser(ArrayList al, IList userJob)
        {
            // Keeps each user whose Id equals the DbUserId of some UserJob, in UserJob order, so a
            // user listed under two UserJob entries appears twice. A null or empty list on either
            // side gives an empty result.
            ArrayList canUseUser = new ArrayList();
            if (al != null && al.Count != 0 && userJob != null && userJob.Count != 0)
            {
                for (int i = 0; i < userJob.Count; i++)
                {
                    for (int j = 0; j < al.Count; j++)
                    {
                        if (((DAL.Entity.UserJob)userJob[i]).DbUserId == ((DAL.Entity.User)al[j]).Id)
                        {
                            canUseUser.Add(((DAL.Entity.User)al[j]));
                        }
                    }
                }
            }
            return canUseUser;
        }

        /// <summary>
        /// 用数据表的结构来设置数据表信息的字段设置Gridview控件
        /// </summary>
        /// <param name="dataGridViewRow"></param>
        /// <param name="il"></param>
        private void FillRowByTableStruct(DataGridViewRow dataGridViewRow, Object il)
        {
            // Cell 0 holds the real column name, and cell 3 starts with the same text as an
            // editable display name.
            Hashtable ht = (Hashtable)il;
            dataGridViewRow.Cells[0].Value = (String)ht["COLUMN_NAME"];  
            // Types matched here are shown without a size. Because Contains is used, bigint,
            // smallint and ntext match too. A type of int with size 10 shows as int, while
            // nvarchar with size 50 fails every test and becomes nvarchar(50).
            if (((String)ht["TYPE_NAME"]).Contains("int") || ((String)ht["TYPE_NAME"]).Contains("datetime")
               || ((String)ht["TYPE_NAME"]).Contains("bit") || ((String)ht["TYPE_NAME"]).Equals("Long")
               || ((String)ht["TYPE_NAME"]).Equals("Long") || ((String)ht["TYPE_NAME"]).Equals("Long")
               || ((String)ht["TYPE_NAME"]).Equals("Long") ||((String)ht["TYPE_NAME"]).Contains("image")
               || ((String)ht["TYPE_NAME"]).Contains("text") || ((String)ht["TYPE_NAME"]).Contains("money"))
            {
                if(!((String)ht["TYPE_NAME"]).Equals("Long"))
                    dataGridViewRow.Cells[1].Value = (String)ht["TYPE_NAME"];               
                else
                {
                    // For Long, only a size of 10 maps to int; any other size leaves the type cell
                    // as it was. The cast needs COLUMN_SIZE boxed as an int.
                    if((int)ht["COLUMN_SIZE"]==10)
                       dataGridViewRow.Cells[1].Value="int";
                }
               
            }
            else
            {
                dataGridViewRow.Cells[1].Value = (String)ht["TYPE_NAME"] + "(" + Convert.ToString(ht["COLUMN_SIZE"]) + ")";
            }
            // NULLABLE fills the read-only Required check box column as returned.
            dataGridViewRow.Cells[2].Value = ht["NULLABLE"];
            dataGridViewRow.Cells[3].Value = (String)ht["COLUMN_NAME"];
        }
        /// <summary>
        /// 获得数据表的结构
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="outDataSource"></param>
        /// <returns></returns>
        private IList getTableStruct(String tableName, String outDataSource)
        {
            IList listTableStruct = null;
            DALDBSession s;
            s = DALFactory.getInstance().getNewSession();
            String s1;
            // QuoteLiteral doubles single quotes, so a table named O'Hara becomes 'O''Hara' in the
            // statement. The three nulls leave schema, catalog and column unfiltered.
            s1 = "exec sp_columns_ex '" + QuoteLiteral(outDataSource) + "', '" + QuoteLiteral(tableName) + "',null,null,null ";
            try
            {
                listTableStruct = s.ExecuteQueryAndReturnDataSQL(s1,false);
            }
            catch (Exception ee)
            {
                // On failure the message is shown and null is returned, which the caller treats as
                // having no columns.
                MessageBox.Show(ee.Message);
                
            }
            return listTableStruct;
        }

        private static String QuoteLiteral(String value)
        {
            // Null passes through unchanged; otherwise each ' becomes '' so the value stays inside
            // its SQL string literal.
            return value == null ? null : value.Replace("'", "''");
        }

        private void btn_Cancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 关于数据表使用权限的Gridview控件的检查
        /// </summary>
        /// <returns></returns>
        private bool checkdataGridViewTableUseRight()
        {            
            // A cell counts as ticked when Convert.ToInt16 gives a non-zero value: true becomes 1,
            // and an untouched null cell becomes 0. Only the extract column, cell 1, is examined.
            bool flag=false;
            int rowCounts=dataGridViewTableUseRight.Rows.Count;

            for (int j = 0; j < rowCounts; j++)
            {
                if (Convert.ToInt16(dataGridViewTableUseRight.Rows[j].Cells[1].Value) != 0)
                {
                    flag = true;
                    break;
                }               
            }
            if (!flag)
            {
                MessageBox.Show("至少给一个设计者一个提取权限！", "错误", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// 关于数据表的字段类型的处理.
        /// </summary>
        /// <returns></returns>             
        private bool checkdataGridViewRowInfo()
        {
            // Cell 5 is the system-type combo; one empty row stops the save with a message. A grid
            // with no rows passes.
            for (int i = 0; i < dataGridViewRowInfo.Rows.Count; i++)
            {
                if (dataGridViewRowInfo.Rows[i].Cells[5].Value == null)
                {
                    MessageBox.Show("请确保每个字段都选择了系统类型！", "错误", MessageBoxButtons.OK);
                    return false;
                }
            }
            return true ;
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Column rows are checked first, and || stops there, so at most one error message
            // appears.
            if (checkdataGridViewRowInfo() == false || checkdataGridViewTableUseRight() == false)
                return ;
            // CreateDataTables runs before the branch because in edit mode it also fills
            // m_oRemovedAcls, which UpdataFunction reads.
            DataTables dataTable = CreateDataTables();
            if (!isloadDataTables)
            {
                SaveFunction(dataTable);
            }
            if (isloadDataTables)
            {
                UpdataFunction(dataTable);
            }
            // The form closes even when saving or updating failed; those methods only show a
            // message.
            this.Close();
        }
        /// <summary>
        /// 修改数据表信息以后，数据表信息
        /// </summary>
        /// <param name="dt"></param>
        private void UpdataFunction(DataTables dt)
        {
            // Any failure in a delete or in the update lands in the single catch, so grants
            // deleted before the failure stay deleted.
            try
            {
                // The unticked grants collected in m_oRemovedAcls are deleted from the database
                // before the table itself is updated.
                if (m_oRemovedAcls.Count != 0)
                {
                    for (int i = 0; i < m_oRemovedAcls.Count; i++)
                        m_oEntityUtilitesObject.removeDtDesignAcl((DtDesignAcl)m_oRemovedAcls[i]);
                }
                
                m_oEntityUtilitesObject.updataDataTable(dt);
            }
            catch (Exception e)
            {
                MessageBox.Show("注销数据表错误！错误信息:" + e.Message);
            }
        }
        /// <summary>
        /// 数据表信息的保存
        /// </summary>
        /// <param name="dt"></param>
        private void SaveFunction(DataTables dt)
        {
            try
            {
                // The whole entity, with its fields and grants, goes to saveDataTables in one
                // call.
                m_oEntityUtilitesObject.saveDataTables(dt);
            }
            catch (Exception e)
            {
                MessageBox.Show("注册数据表失败!失败信息:" + e.Message);
            }
        }
        private ArrayList CreateDataField()
        {
            // Builds the field list from the column grid. Register mode creates new DataField
            // objects; edit mode updates the entity's existing DataField objects in place.
            ArrayList al = new ArrayList();
            // The domain list is read again so that a chosen name can be mapped back to its
            // DataDomain.
            ArrayList DataDomains = getDataDomains();
            DataDomain dd;
            if (!isloadDataTables)
            {
                if (dataGridViewRowInfo.Rows.Count != 0)
                {
                    for (int i = 0; i < dataGridViewRowInfo.Rows.Count; i++)
                    {
                        m_oDataField = new DataField();
                        // A ticked primary key cell gives DbifPk 1; anything else gives 0.
                        if (Convert.ToInt32(dataGridViewRowInfo.Rows[i].Cells[4].Value) != 0)
                            m_oDataField.DbifPk = (short)1;
                        else
                            m_oDataField.DbifPk = (short)0;
                        // m_oDataTable is already the new entity here, because CreateDataTables
                        // creates it before calling this method.
                        m_oDataField.DataTables = this.m_oDataTable;
                        // The field number is the row index, so fields are numbered 0, 1, 2 in
                        // grid order.
                        m_oDataField.DbFldNo = Convert.ToInt16(i);
                        m_oDataField.DbFldName = (String)dataGridViewRowInfo.Rows[i].Cells[3].Value;
                        m_oDataField.DbrealName = (String)dataGridViewRowInfo.Rows[i].Cells[0].Value;
                        m_oDataField.DbInnerType = (String)dataGridViewRowInfo.Rows[i].Cells[1].Value;
                        // Looks up the domain by the name picked in cell 5.
                        dd = getDataDomains(DataDomains, (String)dataGridViewRowInfo.Rows[i].Cells[5].Value);
                        if (dd != null)
                        {
                            m_oDataField.DataDomain = dd;
                            al.Add(m_oDataField);
                        }
                        else
                        {
                            MessageBox.Show("您没有选择系统类型,请选择!", "错误", MessageBoxButtons.OK);
                        }
                    }
                }
            }
            if (isloadDataTables)
            {
                // Edit mode walks the entity's stored fields and reads grid row i for field i.
                // showDataTableInfo(DataTables) filled the rows in that order, so the two must
                // stay aligned.
                if (this.m_oDataTable.DateFields != null && this.m_oDataTable.DateFields.Count != 0)
                {
                    for (int i = 0; i < this.m_oDataTable.DateFields.Count; i++)
                    {
                        // The stored object is reused, so CreateDataTables must clear DateFields
                        // only after this method has read it.
                        m_oDataField = (DataField)m_oDataTable.DateFields[i];
                        if (Convert.ToInt32(dataGridViewRowInfo.Rows[i].Cells[4].Value) != 0)
                            m_oDataField.DbifPk = (short)1;
                        else
                            m_oDataField.DbifPk = (short)0;
                        m_oDataField.DbFldNo = Convert.ToInt16(i);
                        m_oDataField.DbFldName = (String)dataGridViewRowInfo.Rows[i].Cells[3].Value;
                        m_oDataField.DbrealName = (String)dataGridViewRowInfo.Rows[i].Cells[0].Value;
                        m_oDataField.DbInnerType = (String)dataGridViewRowInfo.Rows[i].Cells[1].Value;
                        dd = getDataDomains(DataDomains, (String)dataGridViewRowInfo.Rows[i].Cells[5].Value);
                        if (dd != null)
                        {
                            m_oDataField.DataDomain = dd;
                            al.Add(m_oDataField);
                        }
                        else
                        {
                            MessageBox.Show("您没有选择系统类型,请选择!", "错误", MessageBoxButtons.OK);
                        }
                    }
                }
            }
            return al;
        }
        /// <summary>
        /// Returns the first domain whose name equals dataDomainName exactly; when none matches, a
        /// new DataDomain is returned instead of null.
        /// </summary>
        private DataDomain getDataDomains(ArrayList al, String dataDomainName)
        {
            DataDomain dd = new DataDomain();
            for (int i = 0; i < al.Count; i++)
            {
                if (((DataDomain)al[i]).DbDomainName.Equals(dataDomainName))
                {
                    dd = (DataDomain)al[i];
                    break;
                }
            }
            return dd;
        }
        /// <summary>
        /// 根据勾选的用户（保存和修改）生成数据库表的使用权限
        /// dataGridViewTableUseRight控件的值存储到m_oDtDesignAcl对象中
        /// </summary>
        /// <returns>返回m_oDtDesignAcl对象集合</returns>
        private ArrayList CreateDtDesignAcl()
        {
            // Row i of the permission grid is read against m_oUser[i]. A ticked extract cell
            // yields a grant of type 5 and a ticked write-back cell one of type 6, so a user with
            // both gets two grants.
            ArrayList al = new ArrayList();            
            int i;
            for (i = 0; i < m_oUser.Count; i++)
            {
                if (Convert.ToInt16(dataGridViewTableUseRight.Rows[i].Cells[1].Value) != 0)
                {
                    m_oDtDesignAcl = GenerateDtDesignAcl(5, i);
                    al.Add(m_oDtDesignAcl);
                }
                if (Convert.ToInt16(dataGridViewTableUseRight.Rows[i].Cells[2].Value) != 0)
                {
                    m_oDtDesignAcl = GenerateDtDesignAcl(6, i);
                    al.Add(m_oDtDesignAcl);
                }
            }
            // checkedAl keeps every ticked grant, because al is trimmed below to the new ones
            // only.
            ArrayList checkedAl = new ArrayList(al);
            m_oRemovedAcls.Clear();
            if (isloadDataTables)
            {
                int j;
                {
                    // Grants already stored with the same user Id and DbAuthType are dropped from
                    // al, leaving only new ones. Example: stored A:5 and B:5 with ticked A:5 and
                    // C:5 leave al holding C:5.
                    for (i = 0; i < al.Count; i++)
                    {
                        for (j = 0; j < m_oDataTable.dtDesignAcls.Count; j++)
                        {
                           if (((DtDesignAcl)al[i]).users.Id == ((DtDesignAcl)m_oDataTable.dtDesignAcls[j]).users.Id && ((DtDesignAcl)al[i]).DbAuthType == ((DtDesignAcl)m_oDataTable.dtDesignAcls[j]).DbAuthType)
                           {
                                al.Remove((DtDesignAcl)al[i]);
                                // After Remove, the next element has moved into slot i, so i is
                                // stepped back to test it.
                                i--;
                                break;
                           }
                        }
                    }
                }
                {
                    // The stored grants that no longer have a check mark are collected in
                    // m_oRemovedAcls. CreateDataTables and UpdataFunction then remove exactly these.
                    ArrayList tempAl = new ArrayList();
                    Boolean b=true;
                    IList ilAcl = m_oDataTable.dtDesignAcls;
                    // Continuing the example, B:5 is stored but no longer ticked, so tempAl, and
                    // then m_oRemovedAcls, hold B:5.
                    for (j = 0; j < ilAcl.Count; j++)
                    {
                        b = true;
                        for(i=0;i<checkedAl.Count;i++)
                        {
                           if (((DtDesignAcl)checkedAl[i]).users.Id == ((DtDesignAcl)ilAcl[j]).users.Id && ((DtDesignAcl)checkedAl[i]).DbAuthType == ((DtDesignAcl)ilAcl[j]).DbAuthType)
                           {
                              b=false;
                              break;
                           }
                        }
                        if(b)
                          tempAl.Add(ilAcl[j]);  
                    }
                    m_oRemovedAcls.Clear();
                    if (tempAl != null && tempAl.Count != 0)
                    {
                        for (i = 0; i < tempAl.Count; i++)
                        {
                            m_oRemovedAcls.Add((DtDesignAcl)tempAl[i]);
                        }
                    }
                }
            }
            return al;
        }


        /// <summary>
        /// 筛选数据使用权限
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="j"></param>
        /// <returns>ArrayList</returns>
        private ArrayList getDistillRightDtDesignAcl(DataTables dt, int j)
        {
            // Keeps the stored grants whose DbAuthType equals j; for example, j = 5 gives the
            // extract grants.
            ArrayList al = new ArrayList();
            for (int i = 0; i < dt.dtDesignAcls.Count; i++)
            {
                if (((DtDesignAcl)dt.dtDesignAcls[i]).DbAuthType == j)
                    al.Add((DtDesignAcl)dt.dtDesignAcls[i]);
            }
            return al;
        }
        /// <summary>
        /// 生成权限
        /// </summary>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <returns>返回生成权限</returns>
        private DtDesignAcl GenerateDtDesignAcl(int i, int j)
        {
            // Parameter i is the grant type and j the index into m_oUser; the new grant is also
            // left in m_oDtDesignAcl.
            m_oDtDesignAcl = new DtDesignAcl();
            m_oDtDesignAcl.datatables = this.m_oDataTable;              //建立对象之间的关系--DatatTables
            m_oDtDesignAcl.DbAuthType = Convert.ToInt16(i);
            m_oDtDesignAcl.users = (User)m_oUser[j];                    //添加到数据库的用户对象
            return m_oDtDesignAcl;
        }
        /// <summary>
        /// 函数返回要添加的创建一个DataTabls类型
        /// </summary>
        private DataTables CreateDataTables()
        {
            // Register mode starts from a new entity. Edit mode changes the one passed to the
            // constructor, keeping its identity and stored grants.
            if (!isloadDataTables)
                m_oDataTable = new DataTables();                    //新创建一个DataTables类型
            m_oDataTable.DbrefNameBak = "";
            m_oDataTable.DbDTName = this.txtViewName.Text.Trim();   //页面传入的dataTableName
            m_oDataTable.DbState = 1;
            m_oDataTable.Dbschem = "dbo";
            m_oDataTable.DbrealName = this.txtTableName.Text;   //实际表名
            m_oDataTable.DbifView = 0;
            m_oDataTable.DbDSName = m_oDSName;   //数据源
            // DbCreDate is set to the current time on every call, in edit mode too.
            m_oDataTable.DbCreDate = DateTime.Now;
            m_oDataTable.Dbcatalog = m_ocatalog;
            m_oDataTable.DbifReadOnly = 0;
            m_oDataTable.DbifView = 0;
            m_oDataTable.DbifCanMap = 0;
            // Four-part name built from the data source, catalog, fixed dbo schema and real table
            // name; for example, DS1, Sales and Orders give DS1.Sales.dbo.Orders.
            m_oDataTable.DbrefName = m_oDataTable.DbDSName + "." + m_oDataTable.Dbcatalog + ".dbo." + m_oDataTable.DbrealName;
            // Fields are built before DateFields is cleared, since edit mode reads the stored
            // fields.
            ArrayList al = CreateDataField();
            if (m_oDataTable.DateFields != null && m_oDataTable.DateFields.Count != 0)
                m_oDataTable.DateFields.Clear();
            for (int i = 0; i < al.Count;i++ )
            {
                m_oDataTable.addDataFields((DataField)al[i]);
            }
            // Must run after the fields are rebuilt and before the grants are merged. It also
            // fills m_oRemovedAcls, which the branches below use.
            all = CreateDtDesignAcl();
            //将所有创建数据库表使用权限加入到DataTables对象中
            if (isloadDataTables)
            {
                
                //将一个对象中的对象集合中，添加到其他的对象的集合中
                {
                    // New grants are added first. Then each grant in m_oRemovedAcls is matched by
                    // user Id and DbAuthType and taken out of the entity's list.
                    for(int i=0;i<all.Count;i++)
                        m_oDataTable.addDtDesignAcl((DtDesignAcl)all[i]);
                }
                if (m_oRemovedAcls.Count != 0)
                {
                    for(int i=0;i<m_oRemovedAcls.Count;i++)
                    {
                       for(int j=0;j<m_oDataTable.dtDesignAcls.Count;j++)
                       {
                          if(((DtDesignAcl)m_oRemovedAcls[i]).users.Id==((DtDesignAcl)m_oDataTable.dtDesignAcls[j]).users.Id
                             && ((DtDesignAcl)m_oRemovedAcls[i]).DbAuthType == ((DtDesignAcl)m_oDataTable.dtDesignAcls[j]).DbAuthType)
                          {
                             m_oDataTable.removeDtDesignAcl((DtDesignAcl)m_oDataTable.dtDesignAcls[j]);   
                          }                              
                       }
                    }                   
                }
            }
            // Register mode: every ticked grant is new, so all of them are added.
            if (!isloadDataTables)
            {           
                for (int i = 0; i < all.Count; i++)
                {
                    m_oDataTable.addDtDesignAcl((DtDesignAcl)all[i]);
                }
            }
            return m_oDataTable;
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="dataTables"></param>
        internal void showDataTableInfo(DataTables dataTables)
        {
            // The column grid is cleared first so its rows match DateFields one to one, which
            // CreateDataField relies on.
            this.dataGridViewRowInfo.Rows.Clear();
            this.txtTableName.Text = dataTables.DbrealName;
            this.txtTableName.Enabled = false;
            this.txtViewName.Text = dataTables.DbDTName;
            
            int i;                //循环计数器
            //处理数据表显示的结构
                      
            if (dataTables.DateFields != null && dataTables.DateFields.Count != 0)
                {
                    if (this.dataGridViewRowInfo.Rows.Count < dataTables.DateFields.Count)
                    {
                        this.dataGridViewRowInfo.Rows.Add(dataTables.DateFields.Count - this.dataGridViewRowInfo.Rows.Count);
                    }
                    for (i = 0; i < dataTables.DateFields.Count; i++)
                    {
                        DataField df = (DataField)dataTables.DateFields[i];
                        this.FillRowByDataFields(this.dataGridViewRowInfo.Rows[i], df);
                    }
                }

            //获取用户  
            ArrayList al = getJob();
            // Same user source as the register path; CreateDtDesignAcl later reads the grid in
            // this row order.
            Job j = (Job)al[0];
            m_oUser = j.Users;
            
            //处理数据表使用权限
            if (m_oUser != null && m_oUser.Count != 0)
            {
                if (this.dataGridViewTableUseRight.Rows.Count < m_oUser.Count)
                {
                    this.dataGridViewTableUseRight.Rows.Add(m_oUser.Count - this.dataGridViewTableUseRight.Rows.Count);
                }
                for (i = 0; i < m_oUser.Count; i++)
                {
                    this.FillRowByUserAndDtDesignAcl(this.dataGridViewTableUseRight.Rows[i], (User)m_oUser[i], dataTables);
                }
            }
            this.ShowDialog();
        }
        /// <summary>
        /// Ticks extract for a stored type 5 grant and write-back for a type 6 grant of this user;
        /// cells with no matching grant stay unset.
        /// </summary>
        private void FillRowByUserAndDtDesignAcl(DataGridViewRow dataGridViewRow,User user,DataTables dataTables)
        {            
            dataGridViewRow.Cells[0].Value = user.DbUserName;
            ArrayList al=getUserRight(dataTables.dtDesignAcls,user);
            if (al != null && al.Count != 0)
            {
                for (int i = 0; i < al.Count; i++)
                {
                    if (((DtDesignAcl)al[i]).DbAuthType == 5)
                        dataGridViewRow.Cells[1].Value = true;
                    if (((DtDesignAcl)al[i]).DbAuthType == 6)
                        dataGridViewRow.Cells[2].Value = true;
                }
            }
        }
        /// <summary>
        /// Matches grants by user Id only, across all grant types.
        /// </summary>
        private ArrayList getUserRight(IList al,User user)
        {
            ArrayList alDtDesignAcl = new ArrayList();
            for (int i = 0; i < al.Count; i++)
            {
                if (((DtDesignAcl)al[i]).users.Id == user.Id)
                {
                    alDtDesignAcl.Add(((DtDesignAcl)al[i]));
                }
            }
            return alDtDesignAcl;
        }
        /// <summary>
        /// Unlike FillRowByTableStruct, this also sets the primary key and system-type cells, so a
        /// stored table passes checkdataGridViewRowInfo without edits. Every stored field needs a
        /// non-null DataDomain here.
        /// </summary>
        private void FillRowByDataFields(DataGridViewRow dataGridViewRow, DataField dataField)
        {
            dataGridViewRow.Cells[0].Value = dataField.DbrealName;
            dataGridViewRow.Cells[1].Value = dataField.DbInnerType;
            dataGridViewRow.Cells[2].Value = dataField.DbnotNull;
            dataGridViewRow.Cells[3].Value = dataField.DbFldName;
            dataGridViewRow.Cells[4].Value = dataField.DbifPk;
            dataGridViewRow.Cells[5].Value = dataField.DataDomain.DbDomainName;

            
        }

        /// <summary>
        /// Disposes the designer's component container, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order fixes the cell indexes used throughout. In the column grid they are 0
        /// real name, 1 type, 2 required, 3 display name, 4 primary key and 5 system type. In the
        /// permission grid they are 0 name, 1 extract and 2 write-back; write-back is hidden, so
        /// cell 2 is only set from loaded grants.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataTableInfo));
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.dataGridViewRowInfo = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewCheckBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewCheckBoxColumn();
            this.Column9 = new DataGridViewComboBoxColumn();
            this.tabPage2 = new TabPage();
            this.dataGridViewTableUseRight = new DataGridView();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtTableName = new TextBox();
            this.txtViewName = new TextBox();
            this.btn_Ok = new Button();
            this.btn_Cancle = new Button();
            this.btn_Help = new Button();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewCheckBoxColumn();
            this.Column8 = new DataGridViewCheckBoxColumn();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRowInfo)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTableUseRight)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(12, 88);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(458, 187);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridViewRowInfo);
            this.tabPage1.Location = new Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(450, 162);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "列信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridViewRowInfo
            // 
            this.dataGridViewRowInfo.AllowUserToAddRows = false;
            this.dataGridViewRowInfo.AllowUserToResizeColumns = false;
            this.dataGridViewRowInfo.AllowUserToResizeRows = false;
            this.dataGridViewRowInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRowInfo.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column9});
            this.dataGridViewRowInfo.Location = new Point(-4, 0);
            this.dataGridViewRowInfo.Name = "dataGridViewRowInfo";
            this.dataGridViewRowInfo.RowHeadersVisible = false;
            this.dataGridViewRowInfo.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewRowInfo.RowTemplate.Height = 23;
            this.dataGridViewRowInfo.Size = new Size(454, 162);
            this.dataGridViewRowInfo.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "实际列名";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.Width = 80;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "数据类型";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = DataGridViewTriState.False;
            this.Column2.Width = 80;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "必填";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = DataGridViewTriState.False;
            this.Column3.Width = 50;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "显示列名";
            this.Column4.Name = "Column4";
            this.Column4.Resizable = DataGridViewTriState.False;
            this.Column4.Width = 80;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "主键";
            this.Column5.Name = "Column5";
            this.Column5.Resizable = DataGridViewTriState.False;
            this.Column5.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column5.Width = 60;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "系统类型";
            this.Column9.Name = "Column9";
            this.Column9.Resizable = DataGridViewTriState.False;
            this.Column9.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGridViewTableUseRight);
            this.tabPage2.Location = new Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(450, 162);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "表使用权限";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dataGridViewTableUseRight
            // 
            this.dataGridViewTableUseRight.AllowUserToAddRows = false;
            this.dataGridViewTableUseRight.AllowUserToResizeColumns = false;
            this.dataGridViewTableUseRight.AllowUserToResizeRows = false;
            this.dataGridViewTableUseRight.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTableUseRight.Columns.AddRange(new DataGridViewColumn[] {
            this.Column6,
            this.Column7,
            this.Column8});
            this.dataGridViewTableUseRight.Location = new Point(-4, 0);
            this.dataGridViewTableUseRight.Name = "dataGridViewTableUseRight";
            this.dataGridViewTableUseRight.RowHeadersVisible = false;
            this.dataGridViewTableUseRight.RowTemplate.Height = 23;
            this.dataGridViewTableUseRight.Size = new Size(454, 159);
            this.dataGridViewTableUseRight.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(71, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "数据表名称:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(14, 47);
            this.label2.Name = "label2";
            this.label2.Size = new Size(59, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "显示名称:";
            // 
            // txtTableName
            // 
            this.txtTableName.Location = new Point(93, 11);
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Size = new Size(282, 21);
            this.txtTableName.TabIndex = 3;
            // 
            // txtViewName
            // 
            this.txtViewName.Location = new Point(93, 44);
            this.txtViewName.Name = "txtViewName";
            this.txtViewName.Size = new Size(373, 21);
            this.txtViewName.TabIndex = 4;
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new Point(199, 281);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new Size(75, 23);
            this.btn_Ok.TabIndex = 5;
            this.btn_Ok.Text = "确定(&O)";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
            // 
            // btn_Cancle
            // 
            this.btn_Cancle.Location = new Point(300, 281);
            this.btn_Cancle.Name = "btn_Cancle";
            this.btn_Cancle.Size = new Size(75, 23);
            this.btn_Cancle.TabIndex = 6;
            this.btn_Cancle.Text = "取消(&C)";
            this.btn_Cancle.UseVisualStyleBackColor = true;
            this.btn_Cancle.Click += new EventHandler(this.btn_Cancle_Click);
            // 
            // btn_Help
            // 
            this.btn_Help.Location = new Point(391, 281);
            this.btn_Help.Name = "btn_Help";
            this.btn_Help.Size = new Size(75, 23);
            this.btn_Help.TabIndex = 7;
            this.btn_Help.Text = "帮助(&H)";
            this.btn_Help.UseVisualStyleBackColor = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "姓名";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "提取";
            this.Column7.Name = "Column7";
            // 
            // Column8
            // 
            this.Column8.HeaderText = "回写";
            this.Column8.Name = "Column8";
            this.Column8.Visible = false;
            // 
            // frmDataTableInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(489, 316);
            this.Controls.Add(this.btn_Help);
            this.Controls.Add(this.btn_Cancle);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.txtViewName);
            this.Controls.Add(this.txtTableName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ImeMode.On;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataTableInfo";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "数据表信息";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRowInfo)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTableUseRight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
