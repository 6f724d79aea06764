/*
 * Collects the settings for an external data source, validates them, and registers the source in
 * two places: as a linked server, through T-SQL batches built around sp_addlinkedserver and
 * sp_addlinkedsrvlogin, and as a record in the catalog kept by EntityUtilites. The combo index
 * selects the source type (0 SQL Server, 1 Access, 2 Sybase, 3 Oracle), and every later step
 * branches on it: layout, record building, SQL and connection test. The parameterless constructor
 * opens the form for a new registration; the DataSource constructor followed by
 * ShowOutDateBaseInfo opens it for editing, and that order matters because the index must be set
 * before the fields are filled. On OK, CreateDataSource copies the controls into m_dataSource, and
 * btn_OK_Click then either creates the source or updates it. The modal helpers return m_dataSource
 * once the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using DAL;
using DAL.Entity;



namespace UI.Template
{
    public partial class frmOutDateBase : Form
    {
        /// <summary>
        /// Last file chosen in the Access file dialog; ShowFileDialog preloads it so that reopening
        /// the dialog starts from the same file.
        /// </summary>
        private string m_strFileName;
        /// <summary>
        /// Record filled by CreateDataSource and returned by the modal helpers. In edit mode it
        /// starts as the instance given to the constructor, and CreateDataSource fills that
        /// instance instead of creating a new one.
        /// </summary>
        DataSource m_dataSource;
        /// <summary>
        /// Catalog of registered data sources, fetched again from EntityUtilites.getInstance on
        /// each OK.
        /// </summary>
        EntityUtilites m_oEntityUtilitesObject;
        /// <summary>
        /// Session that executes the linked-server batches; btn_OK_Click takes a new one from
        /// DALFactory on every attempt.
        /// </summary>
        DALDBSession m_dbSession;
        /// <summary>
        /// True only in edit mode. It sends btn_OK_Click to the update branch and stops
        /// CreateDataSource from replacing m_dataSource.
        /// </summary>
        bool isloadData;
        /// <summary>
        /// Name the source had when ShowOutDateBaseInfo loaded it. The edit branch drops the linked
        /// server under this name before adding one under the current name, so a renamed source
        /// does not leave the old server behind.
        /// </summary>
        private string s = "";

        /// <summary>
        /// New-registration mode, in which m_dataSource stays null until OK gets as far as
        /// CreateDataSource.
        /// </summary>
        public frmOutDateBase()
        {
            InitializeComponent();
            // The index changes from -1 to 0, so SelectedIndexChanged fires and applies the SQL
            // Server layout, help text and "sa" default before the form is shown.
            cboType.SelectedIndex = 0;
            isloadData = false;
          
        }

        /// <summary>
        /// Edit mode. ds.DbDSType holds the combo index as text, as CreateDataSource writes it; for
        /// example "2" reopens the form as Sybase.
        /// </summary>
        public frmOutDateBase(DataSource ds)
        {
            InitializeComponent();
            isloadData = true;
            // This raises SelectedIndexChanged, which resets the layout and overwrites txtAccount
            // with a default, so ShowOutDateBaseInfo must run afterwards to restore the stored
            // values. Text outside "0".."3" throws here, either from Convert or from
            // SelectedIndex.
            cboType.SelectedIndex = Convert.ToInt32(ds.DbDSType);
            m_dataSource = ds;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            String str = "";
            // Each case sets the read-only help text, shows either the server box or the file box
            // with its browse button, decides whether txtDBName is editable and seeds a default
            // login name.
            switch (cboType.SelectedIndex)
            {
                case 0:
                    str = "1. 数据源名称：      例如：mssql_sample1\r\n" +
                                    "2. 服务器或数据文件：  MS SQL Server 的名称或实例名称  例如：计算机名 或者 计算机名\\实例名\r\n" +
                                    "3. 端口：  MS SQL Server 使用的端口号，若为默认的1433，则不用填写。\r\n" +
                                    "4. 数据库名称：      例如：NorthWind";
                    txtServer.Visible = true;
                    txtPort.Visible = true;
                    labeServer.Visible = true;
                    labelFile.Visible = false;
                    txtFile.Visible = false;
                    btnOpenFile.Visible = false;
                    rtxDataBaseName.Text = str;
                    // Checking this radio button runs rbtnAssignAccount_CheckedChanged, so the
                    // account and password boxes are enabled after every type change.
                    rbtnAssignAccount.Checked = true;
                    txtDBName.Enabled = true;
                    // Only the login name is seeded; the password box is left as it was.
                    txtAccount.Text = "sa";

                    txtDBName.Enabled = true;

                    break;
                case 1:
                    str = "1. 数据源名称：      例如：access_sample1\r\n" +
                                "2. 服务器或数据文件：  数据库文件的完整路径名  例如：C:\\MSOffice\\Access\\Samples\\Northwind.mdb\r\n" +
                                "3. 登陆账户：  Access 数据库管理员账户名,若未设置过均使用Admin  例如：Admin";
                    // Access reads a file path instead, so the server, port and server label are
                    // hidden and the file box and browse button take the same position.
                    txtServer.Visible = false;
                    txtPort.Visible = false;
                    labeServer.Visible = false;
                    labelFile.Visible = true;
                    txtFile.Visible = true;
                    btnOpenFile.Visible = true;
                    rtxDataBaseName.Text = str;
                    rbtnAssignAccount.Checked = true;
                    // The file path replaces the database name, which is why CreateDataSource
                    // stores an empty catalog for Access.
                    txtDBName.Enabled = false;
                    txtAccount.Text = "Admin";

                    break;
                case 2:
                    str = "1. 数据源名称：      例如：sybase_sample1\r\n" +
                                "2. 服务器或数据文件：  Sybase Server 的名称或实例名称  例如：计算机名 或者 计算机名\\实例名\r\n" +
                                "3. 端口：  Sybase Server 使用的端口号，若为默认的5000，则不用填写。\r\n" +
                                "4. 数据库名称：      例如：Test";
                    txtServer.Visible = true;
                    txtPort.Visible = true;
                    labeServer.Visible = true;
                    labelFile.Visible = false;
                    txtFile.Visible = false;
                    btnOpenFile.Visible = false;
                    rtxDataBaseName.Text = str;
                    rbtnAssignAccount.Checked = true;
                    txtDBName.Enabled = true;
                    // Sybase reuses the SQL Server layout and default login; only the help text
                    // differs, and CreateDataSource applies a different default port.
                    txtAccount.Text = "sa";

                    txtDBName.Enabled = true;

                    break;

                case 3:
                    str = "1. 数据源名称：      例如：oracle_sample1\r\n" +
                                "2. 服务器或数据文件：  Oracle Server 的名称或实例名称  例如：计算机名 或者 计算机名\\实例名\r\n" +
                                "3. 端口：  Oracle Server 使用的端口号，若为默认的1521，则不用填写。";

                    txtServer.Visible = true;
                    // Oracle keeps the server box but hides the port box, and CreateDataSource
                    // neither reads a port nor a database name for it.
                    txtPort.Visible = false;
                    labeServer.Visible = true;
                    labelFile.Visible = false;
                    txtFile.Visible = false;
                    btnOpenFile.Visible = false;
                    rtxDataBaseName.Text = str;
                    rbtnAssignAccount.Checked = true;
                    txtDBName.Enabled = false;
                    txtAccount.Text = "hr";
                    break;
            }
        }

        private void btnChoseFile_Click(object sender, EventArgs e)
        {
            ShowFileDialog();
        }

        /// <summary>
        /// Lets the user pick an .mdb file (filter and extension are set in the designer) and
        /// copies the result into txtFile, which CreateDataSource and the Access SQL both read.
        /// </summary>
        private void ShowFileDialog()
        {
            // Only a previous non-empty choice is preloaded; on first use the dialog opens with
            // its default file name.
            if (this.m_strFileName != null && !this.m_strFileName.Equals(""))
            {
                openFileDialog.FileName = this.m_strFileName;
            }
            // Cancelling the dialog leaves txtFile, m_strFileName and txtDBName unchanged.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.m_strFileName = this.openFileDialog.FileName;
                txtFile.Text = this.m_strFileName;
                txtDBName.Enabled = false;
            }
        }

        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            ShowFileDialog();
        }

        /// <summary>
        /// Closing without a successful OK leaves m_dataSource as it was last set, which is what
        /// the modal helpers then return.
        /// </summary>
        private void btn_Cancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the form modally for a new registration and returns m_dataSource after it closes.
        /// The result is null when OK never got as far as CreateDataSource, for instance after a
        /// plain cancel.
        /// </summary>
        internal DAL.Entity.DataSource showDataSouceInfo()
        {
            ShowDialog();
            return m_dataSource;
        }

      /// <summary>
      /// Classifies a data-source name: 2 if its first character is not an ASCII letter, an
      /// underscore or a character in the CJK range below; 0 if it starts well but contains any
      /// other character; 1 if valid. For example "9abc" gives 2, "ab-c" gives 0 and "_x1" gives 1.
      /// </summary>
      private int vadit(string name)
      {
          Regex letters = new Regex("^[a-zA-Z]");
          Regex underline = new Regex("^[_]+");
          Regex cnReg = new Regex("^[一-龥]");
          // The whole string must consist only of ASCII letters, digits, underscores and
          // characters between 一 and 龥, with at least one character.
          Regex eeReg = new Regex("^[a-zA-Z0-9_一-龥]+$");

              // An empty string matches none of the three start patterns, so it returns 2.
              if (letters.IsMatch(name) || underline.IsMatch(name) || cnReg.IsMatch(name))
              {
                  if (!eeReg.IsMatch(name))
                  {
                      return 0;
                  }
                  else
                      return 1;
              }
              else
                  return 2;
      }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // The checks stop at the first missing field. txtName is tested untrimmed here but
            // trimmed before vadit, so a name of only spaces passes this check and is then
            // rejected by vadit with result 2.
            if (txtName.Text.Equals(""))
            {
                MessageBox.Show("数据源名称：没有填写", "提示", MessageBoxButtons.OK);
                return;
            }
            else if (cboType.SelectedIndex == 1 && txtFile.Text.Equals(""))
            {
                MessageBox.Show("数据文件：没有填写", "提示", MessageBoxButtons.OK);
                return;
            }
            else if ((cboType.SelectedIndex == 0 || cboType.SelectedIndex == 2 || cboType.SelectedIndex == 3) && txtServer.Text.Equals(""))
            {
                MessageBox.Show("服务器：没有填写", "提示", MessageBoxButtons.OK);
                return;

            }
            else
            {

                // Only result 1 falls through to building the record; both other results show a
                // warning and keep the form open.
                switch (vadit(txtName.Text.Trim()))
                {
                    case 0:
                        MessageBox.Show(this,"服务器只能由中英文、数字、下划线组成", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    case 1: break;
                    case 2:
                        MessageBox.Show(this,"服务器只能由中英文、下划线开始", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }


            }
        
     
            // CreateDataSource is called before the try blocks. Its Convert.ToInt32 on the port
            // text throws FormatException or OverflowException for text that is not a valid int,
            // such as more than ten digits.
            DataSource ds = CreateDataSource();
            m_oEntityUtilitesObject = EntityUtilites.getInstance();
            if (!isloadData)//如果直接注册
            {
                try
                {
                    bool flg = false;
                    // Every registered source is scanned for a name that equals the new one before
                    // any SQL is run.
                    IList dsList = m_oEntityUtilitesObject.getDataSource();
                    for (int i = 0; i < dsList.Count; i++)//得到全部的外部数据源
                    {
                        // String.Equals is ordinal and case-sensitive, so "Sales" and "sales" do
                        // not count as the same name here.
                        if (((DataSource)dsList[i]).DbDSName.Equals(ds.DbDSName))
                        {
                            flg = true;
                            MessageBox.Show("已经存在名为[" + ds.DbDSName + "]的外部数据源!", "提示", MessageBoxButtons.OK);
                            return;
                        }
                    }
                    // The session is created only after the duplicate check has passed.
                    m_dbSession = DALFactory.getInstance().getNewSession();
                    string strSql = "";
                    //sqlServer指定账户
                    if (rbtnAssignAccount.Checked == true && cboType.SelectedIndex == 0)
                    {
                        // When the port equals the default, @datasrc is the bare server name;
                        // otherwise the server and port are joined with a comma, so server "db01"
                        // with port 1500 gives @datasrc='db01,1500'.
                        if (ds.Dbport == 1433)
                        {
                            // Both procedures go into one batch. With an assigned account,
                            // sp_addlinkedsrvlogin maps every local login (@locallogin=null,
                            // @useself='false') to the remote user and password taken from the
                            // record.
                            strSql = "exec sp_addlinkedserver @server='" + SqlLiteral(ds.DbDSName) + "',@srvproduct='',@provider='SQLOLEDB',@datasrc='" + SqlLiteral(ds.Dbdatasrc)
                                + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'"
                                + "EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                        }
                        else
                        {
                            strSql = "exec sp_addlinkedserver @server='" + SqlLiteral(ds.DbDSName) + "',@srvproduct='',@provider='SQLOLEDB',@datasrc='" + SqlLiteral(ds.Dbdatasrc) + "," + ds.Dbport
                               + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'"
                               + "EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                        }

                    }
                    //SqlServer没有指定账户
                    else if (rbtnAssignAccount.Checked == false && cboType.SelectedIndex == 0)
                    {
                        if (ds.Dbport == 1433)
                        {
                            // Without an assigned account only the linked server is added and no
                            // login mapping is created.
                            strSql = "exec sp_addlinkedserver @server='" + SqlLiteral(ds.DbDSName)
                                + "',@srvproduct='',@provider='SQLOLEDB',@datasrc='" + SqlLiteral(ds.Dbdatasrc)
                                + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'";
                        }
                        else
                        {
                            strSql = "exec sp_addlinkedserver @server='" + SqlLiteral(ds.DbDSName)
                              + "',@srvproduct='',@provider='SQLOLEDB',@datasrc='" + SqlLiteral(ds.Dbdatasrc) + "," + ds.Dbport
                              + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'";
                        }

                    }
                    //ACCESS指定账户
                    else if (rbtnAssignAccount.Checked == true && cboType.SelectedIndex == 1)
                    {
                        // Access uses the Jet OLE DB provider, with the file path from txtFile as
                        // @datasrc and no catalog or port.
                        strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'Microsoft.Jet.OLEDB.4.0', @srvproduct = 'OLE DB Provider for Jet',"
                            + "@datasrc = '" + SqlLiteral(txtFile.Text) + "'" + "EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + "" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                    }
                    //ACCESS没有指定账户
                    else if (rbtnAssignAccount.Checked == false && cboType.SelectedIndex == 1)
                    {
                        strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'Microsoft.Jet.OLEDB.4.0', @srvproduct = 'OLE DB Provider for Jet',"
                           + "@datasrc = '" + SqlLiteral(txtFile.Text) + "'";
                    }
                    //Sybase指定账户
                    else if (rbtnAssignAccount.Checked == true && cboType.SelectedIndex == 2)
                    {
                        // Sybase follows the same default-port rule as SQL Server, with 5000 in
                        // place of 1433.
                        if (ds.Dbport == 5000)
                        {
                            strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'Sybase ASE OLE DB Provider', @srvproduct = 'Sybase',"
                               + "@datasrc = '" + SqlLiteral(ds.Dbdatasrc) + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'"
                               + "EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                        }
                        else
                        {
                            strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'Sybase ASE OLE DB Provider', @srvproduct = 'Sybase'"
                             + ",@datasrc='" + SqlLiteral(ds.Dbdatasrc) + "," + ds.Dbport + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'" + " EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                        }
                    }
                    //Sybase没有指定账户
                    else if (rbtnAssignAccount.Checked == false && cboType.SelectedIndex == 2)
                    {
                        if (ds.Dbport == 5000)
                        {
                            strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'Sybase ASE OLE DB Provider', @srvproduct = 'Sybase',"
                               + "@datasrc = '" + SqlLiteral(ds.Dbdatasrc) + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'";
                        }
                        else
                        {
                            strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'Sybase ASE OLE DB Provider', @srvproduct = 'Sybase'"
                                   + ",@datasrc='" + SqlLiteral(ds.Dbdatasrc) + "," + ds.Dbport + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'";
                        }

                    }
                    //Oracle指定账户
                    else if (rbtnAssignAccount.Checked == true && cboType.SelectedIndex == 3)
                    {
                        // Oracle uses MSDAORA with only the server text as @datasrc; no catalog or
                        // port is sent.
                        strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'MSDAORA', @srvproduct = '',"
                            + "@datasrc = '" + SqlLiteral(ds.Dbdatasrc) + "'EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                    }
                    //Oracle没有指定账户
                    else if (rbtnAssignAccount.Checked == false && cboType.SelectedIndex == 3)
                    {
                        strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'MSDAORA', @srvproduct = '',"
                            + "@datasrc = '" + SqlLiteral(ds.Dbdatasrc) + "'";
                    }
                    // Runs whichever batch matched. If it throws, the catch below reports the
                    // error and skips the catalog save, so a record is saved only after its linked
                    // server has been created.
                    m_dbSession.ExecuteQuery(strSql, false);
                    //如果要注册的数据源在目录中不存在
                    if (!flg)
                        m_oEntityUtilitesObject.saveDataSource(ds);
                }
                catch (Exception ex)
                {
                    // Returning keeps the form open so the user can correct the input and press OK
                    // again.
                    MessageBox.Show("注册外部数据源错误！错误信息：" + ex.Message, "提示", MessageBoxButtons.OK);
                    return;
                }

            }
            //如果注册的外部数据源存在修改外部对应的作连接服务器为新的连接服务器
            else
            {
                try
                {
                    // The catalog record is updated first and the server-side objects are replaced
                    // afterwards. If the drop or the add throws, the message is shown while the
                    // catalog already holds the new values.
                    m_oEntityUtilitesObject.updateDataSource(ds);
                    m_dbSession = DALFactory.getInstance().getNewSession();
                    string strSql = "";
                    //先删除作连接服务器
                    strSql = "exec sp_droplinkedsrvlogin '"+SqlLiteral(s)+"',null " +
                             "exec sp_dropserver'"+SqlLiteral(s)+"'";
                    m_dbSession.ExecuteQuery(strSql, false);
 
                    //sqlServer指定账户
                    if (rbtnAssignAccount.Checked == true && cboType.SelectedIndex == 0)
                    {
                        if (ds.Dbport == 1433)
                        {
                            strSql = "exec sp_addlinkedserver @server='" + SqlLiteral(ds.DbDSName) + "',@srvproduct='',@provider='SQLOLEDB',@datasrc='" + SqlLiteral(ds.Dbdatasrc)
                                + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'"
                                + "EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                        }
                        else
                        {
                            strSql = "exec sp_addlinkedserver @server='" + SqlLiteral(ds.DbDSName) + "',@srvproduct='',@provider='SQLOLEDB',@datasrc='" + SqlLiteral(ds.Dbdatasrc) + "," + ds.Dbport
                               + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'"
                               + "EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                        }
                    }
                    //SqlServer没有指定账户
                    else if (rbtnAssignAccount.Checked == false && cboType.SelectedIndex == 0)
                    {
                        if (ds.Dbport == 1433)
                        {
                            strSql = "exec sp_addlinkedserver @server='" + SqlLiteral(ds.DbDSName)
                                + "',@srvproduct='',@provider='SQLOLEDB',@datasrc='" + SqlLiteral(ds.Dbdatasrc)
                                + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'";
                        }
                        else
                        {
                            strSql = "exec sp_addlinkedserver @server='" + SqlLiteral(ds.DbDSName)
                              + "',@srvproduct='',@provider='SQLOLEDB',@datasrc='" + SqlLiteral(ds.Dbdatasrc) + "," + ds.Dbport
                              + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'";
                        }
                    }
                    //ACCESS指定账户
                    else if (rbtnAssignAccount.Checked == true && cboType.SelectedIndex == 1)
                    {
                        // The edit path builds the same kinds of batches as the new path; for
                        // Access with an assigned account it also passes an empty @catalog.
                        strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "',@srvproduct = 'OLE DB Provider for Jet',"
                            + "@provider = 'Microsoft.Jet.OLEDB.4.0',@datasrc = '" + SqlLiteral(txtFile.Text) + "',@catalog=''"
                            + " EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                    }
                    //ACCESS没有指定账户
                    else if (rbtnAssignAccount.Checked == false && cboType.SelectedIndex == 1)
                    {
                        strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'Microsoft.Jet.OLEDB.4.0', @srvproduct = 'OLE DB Provider for Jet',"
                           + "@datasrc = '" + SqlLiteral(txtFile.Text) + "'";
                    }
                    //Sybase指定账户
                    else if (rbtnAssignAccount.Checked == true && cboType.SelectedIndex == 2)
                    {
                        if (ds.Dbport == 5000)
                        {
                            strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'Sybase ASE OLE DB Provider', @srvproduct = 'Sybase',"
                               + "@datasrc = '" + SqlLiteral(ds.Dbdatasrc) + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'"
                               + "EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                        }
                        else
                        {
                            strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'Sybase ASE OLE DB Provider', @srvproduct = 'Sybase'"
                             + ",@datasrc='" + SqlLiteral(ds.Dbdatasrc) + "," + ds.Dbport + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'" + " EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                        }
                    }
                    //Sybase没有指定账户
                    else if (rbtnAssignAccount.Checked == false && cboType.SelectedIndex == 2)
                    {
                        if (ds.Dbport == 5000)
                        {
                            strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'Sybase ASE OLE DB Provider', @srvproduct = 'Sybase',"
                               + "@datasrc = '" + SqlLiteral(ds.Dbdatasrc) + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'";
                        }
                        else
                        {
                            strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'Sybase ASE OLE DB Provider', @srvproduct = 'Sybase'"
                                   + ",@datasrc='" + SqlLiteral(ds.Dbdatasrc) + "," + ds.Dbport + "',@catalog='" + SqlLiteral(ds.Dbcatalog) + "'";
                        }

                    }
                    //Oracle指定账户
                    else if (rbtnAssignAccount.Checked == true && cboType.SelectedIndex == 3)
                    {
                        strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'MSDAORA', @srvproduct = '',"
                            + "@datasrc = '" + SqlLiteral(ds.Dbdatasrc) + "'EXEC sp_addlinkedsrvlogin   @rmtsrvname='" + SqlLiteral(ds.DbDSName) + "'" + ",@useself='false',@locallogin=null,@rmtuser='" + SqlLiteral(ds.Dbuid) + "'" + ",@rmtpassword='" + SqlLiteral(ds.Dbpwd) + "'";
                    }
                    //Oracle没有指定账户
                    else if (rbtnAssignAccount.Checked == false && cboType.SelectedIndex == 3)
                    {
                        strSql = "exec sp_addlinkedserver @server = '" + SqlLiteral(ds.DbDSName) + "', @provider = 'MSDAORA', @srvproduct = '',"
                            + "@datasrc = '" + SqlLiteral(ds.Dbdatasrc) + "'";
                    }
                    // Adds the linked server again under ds.DbDSName, which may differ from s if
                    // the name was edited.
                    m_dbSession.ExecuteQuery(strSql, false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("修改外部数据源错误！错误信息：" + ex.Message, "提示", MessageBoxButtons.OK);
                    return;
                }

            }
            // Reached only after either branch succeeds; every failure path returns earlier and
            // keeps the form open.
            this.Close();
        }

        /// <summary>
        /// Doubles each single quote so that a value stays inside the '...' literal it is
        /// concatenated into; for example O'Brien becomes O''Brien, and null becomes an empty
        /// string. Ports are ints and are appended without it.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Copies the controls into m_dataSource according to the combo index; fields that the
        /// selected type does not use are not reset.
        /// </summary>
        DataSource CreateDataSource()
        {
            if(!isloadData)m_dataSource = new DataSource();
            // The index is stored as text; the edit constructor reads it back with
            // Convert.ToInt32.
            m_dataSource.DbDSType = Convert.ToString(cboType.SelectedIndex);
            
            m_dataSource.DbDSName = this.txtName.Text;
            if (cboType.SelectedIndex == 0)
            {
                m_dataSource.Dbcatalog = txtDBName.Text;
                // Empty port text means the default port, so a blank box stores 1433 and "1500"
                // stores 1500. The KeyPress filter allows only digits to be typed into this box.
                if (!txtPort.Text.Equals(""))
                    m_dataSource.Dbport = Convert.ToInt32(txtPort.Text);
                else
                    m_dataSource.Dbport = 1433;
                m_dataSource.Dbdatasrc = txtServer.Text;
            }
            else if (cboType.SelectedIndex == 1)
            {
                // For Access the data source is the file path and the catalog is cleared; Dbport
                // is not assigned, so it keeps whatever value the record already had.
                m_dataSource.Dbdatasrc = txtFile.Text;
                m_dataSource.Dbcatalog = "";
            }
            else if (cboType.SelectedIndex == 2)
            {
                m_dataSource.Dbcatalog = txtDBName.Text;
                if (!txtPort.Text.Equals(""))
                    m_dataSource.Dbport = Convert.ToInt32(txtPort.Text);
                else
                    m_dataSource.Dbport = 5000;
                m_dataSource.Dbdatasrc = txtServer.Text;
            }
            else if (cboType.SelectedIndex == 3)
            {
                // Oracle stores only the server name; the catalog is cleared and Dbport is not
                // assigned.
                m_dataSource.Dbcatalog = "";
                m_dataSource.Dbdatasrc = txtServer.Text;
            }

            // With "no account" selected, the user and password are stored as empty strings, and
            // ShowOutDateBaseInfo later treats an empty Dbuid as "no account".
            if (this.rbtnAssignAccount.Checked)
            {
                m_dataSource.Dbuid = this.txtAccount.Text;
                m_dataSource.Dbpwd = this.txtPassword.Text;

            }
            else
            {
                m_dataSource.Dbuid = "";
                m_dataSource.Dbpwd = "";
            }
            return m_dataSource;
        }

        /// <summary>
        /// Fills the form from a stored record and runs it modally, returning m_dataSource. It must
        /// be called on a form built with the DataSource constructor, because it branches on the
        /// combo index that constructor set.
        /// </summary>
        internal DataSource ShowOutDateBaseInfo(DataSource ds)
        {
            this.txtName.Text = ds.DbDSName;
            // Remembers the stored name so that the edit branch of btn_OK_Click can drop the
            // linked server registered under it.
            s = ds.DbDSName;
            if (cboType.SelectedIndex == 0 || cboType.SelectedIndex == 2)
            {
                txtServer.Text = ds.Dbdatasrc;
                // The stored port is shown even when it is the default, so an unchanged box saves
                // the same number again.
                txtPort.Text =Convert.ToString( ds.Dbport);
                txtDBName.Text = ds.Dbcatalog;
            }

            else if (cboType.SelectedIndex == 1)
            {
                txtFile.Text = ds.Dbdatasrc;
            }
            else
                if (cboType.SelectedIndex == 3)
                {
                    txtServer.Text = ds.Dbdatasrc;
                  
                }
            // An empty Dbuid selects the no-account option; any other value restores the account
            // and password and enables their boxes through rbtnAssignAccount_CheckedChanged.
            if (ds.Dbuid != "")
            {
                rbtnAssignAccount.Checked = true;
                txtAccount.Text = ds.Dbuid;
                txtPassword.Text = ds.Dbpwd;
            }
            else
                rbtnNoAccount.Checked = true;
 
            ShowDialog();
            return m_dataSource;
        }

        /// <summary>
        /// Runs on both checking and unchecking and does not read Checked, so it always disables
        /// the two boxes.
        /// </summary>
        private void rbtnNoAccount_CheckedChanged(object sender, EventArgs e)
        {
            txtAccount.Enabled = false;
            txtPassword.Enabled = false;
        }

        /// <summary>
        /// Like the handler above, this runs on both transitions and always enables the account and
        /// password boxes.
        /// </summary>
        private void rbtnAssignAccount_CheckedChanged(object sender, EventArgs e)
        {
            txtAccount.Enabled = true;
            txtPassword.Enabled = true;
        }

        /// <summary>
        /// Tries to open a connection built from the raw control text for the selected type and
        /// reports only success or failure; it neither uses CreateDataSource nor changes any state.
        /// </summary>
        private void btn_testLink_Click(object sender, EventArgs e)
        {
            bool flg = true;
            try
            {
                switch (cboType.SelectedIndex)
                {
                    case 0://SqlServer测试连接
                        {
                            // Pooling=False makes each test open a new physical connection instead
                            // of reusing a pooled one.
                            string connectionString = "Data Source=" + txtServer.Text + ";Initial Catalog="+txtDBName.Text+";Integrated Security=False;Pooling=False;user="+txtAccount.Text+";pwd="+txtPassword.Text+"";
                            // The using block only opens and then disposes the connection; no
                            // command is run.
                            using (SqlConnection cn = new SqlConnection())
                            {
                                cn.ConnectionString = connectionString;
                                cn.Open();
                            }
                            break;
                        }
                    case 1://Access测试连接
                        {
                            // The Access test uses the file path from txtFile and the login fields
                            // with the Jet provider.
                            string connectionString ="Provider=Microsoft.Jet.OLEDB.4.0;DATA   SOURCE="+  txtFile.Text +";USER   ID="+txtAccount.Text+";PASSWORD="+ txtPassword.Text +";";
                            using (OleDbConnection cn = new OleDbConnection(connectionString))
                            {
                                cn.Open();
                            }
                            break;
                        }
                    case 2://Sybase测试连接
                        {
                            string connectionString ="Provider=Sybase ASE OLE DB Provider;DATA SOURCE="+ txtServer.Text +";Catalog="+ txtDBName.Text +";USER ID="+ txtAccount.Text +";PASSWORD="+ txtPassword.Text +";";
                            using (OleDbConnection cn = new OleDbConnection(connectionString))
                            {
                                cn.Open();
                            }
                            break;
                        }
                    case 3://Oracle测试连接
                        {
                            // The Oracle test, like the Oracle linked server, uses MSDAORA with
                            // only the server text as its data source.
                            string connectionString = "Provider=MSDAORA;DATA SOURCE="+ txtServer.Text +";USER ID="+ txtAccount.Text+";PASSWORD="+ txtPassword.Text+";";
                            using (OleDbConnection cn = new OleDbConnection(connectionString))
                            {
                                cn.Open();
                            }

                            break;
                        }
                }
            }
            catch (Exception )
            {
                flg = false;
                MessageBox.Show("链接失败，请确定链接是否正确！", "提示", MessageBoxButtons.OK);
                return;
            }
            // Reached only when no exception occurred, so flg is always true at this point.
            if (flg)
                MessageBox.Show("链接成功！", "提示", MessageBoxButtons.OK);
        }

        private void txtFile_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets only the characters '0' to '9' through. Every other character, control characters
        /// such as Backspace included, is marked handled and never reaches the box. Pasted text is
        /// not filtered here.
        /// </summary>
        private void txtPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= '0'&& e.KeyChar <= '9'))
             {   
            }
           else
                 e.Handled = true;
            
        }

        private void btn_help_Click(object sender, EventArgs e)
        {
            // Opens the help file named in Utilities.GlobalVariable at the location that
            // getHelpAdd returns for this dialog's topic.
            Help.ShowHelp(this, Utilities.GlobalVariable.ExcelSightHelp, Utilities.GlobalVariable.getHelpAdd("外部数据源"));
        }
    }
}
