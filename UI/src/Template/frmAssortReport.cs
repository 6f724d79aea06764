/*
 * Creates or edits a report category (RptDirectory) whose identity is a comma-joined full name
 * made of its ancestors' names and its own, with the parent chosen from a drop-down of existing
 * full names. Callers construct the form and then call one of the ShowReportInfo overloads, which
 * load every category through the entity utilities singleton, fill the drop-down, show the form
 * modally and return m_oRepDirectory. isloadRepDirectory selects edit mode, which changes the
 * duplicate check and decides whether OK saves a new object or updates the loaded one.
 * createRepDirectory derives the full name and path from the chosen parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UI.Template
{
    public partial class frmAssortReport : Form
    {
        #region 变量
        /// <summary>
        /// The category being edited, or the one built on OK for a new category; ShowReportInfo
        /// returns it, so for a new category it stays null unless OK reaches createRepDirectory.
        /// </summary>
        DAL.Entity.RptDirectory m_oRepDirectory;
        private System.Collections.IList m_oRepDirectories;
        private DAL.EntityUtilites m_oEntityUtilitesObject;

        #endregion

        #region Init
        /// <summary>
        /// 新建报表分类时使用此构造方法
        /// </summary>
        public frmAssortReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当修改报表信息时使用此构造方法
        /// </summary>
        public frmAssortReport(DAL.Entity.RptDirectory repDirectory)
        {
            // Marks edit mode so OK updates the given object instead of saving a new one.
            isloadRepDirectory = true;
            InitializeComponent();
            m_oRepDirectory = repDirectory;
        }
        #endregion

        /// <summary>
        /// 显示报表分类信息
        /// </summary>
        /// <param name="repDirectory">获载报表信息</param>
        /// <returns></returns>
        internal DAL.Entity.RptDirectory ShowReportInfo(DAL.Entity.RptDirectory repDirectory)
        {
            //获取报表管理字典对象
            m_oEntityUtilitesObject = DAL.EntityUtilites.getInstance();
            ArrayList al = getRptDirectory();
            ArrayList ala = getRptDirectoryFullName(al);
            //增加上级分类的可选范围，删除本报表分类
            foreach (string strTemp in ala)
            {
                // The category's own full name and those of its descendants are dropped, so none
                // of them can be picked as its parent.
                if (!strTemp.Equals(repDirectory.DbfullName) && !strTemp.StartsWith(repDirectory.DbfullName + ",", StringComparison.Ordinal))
                    comboBox1.Items.Add(strTemp);
            }

            // A top-level category shows no parent selected; otherwise the parent's full name is
            // selected among the items just added.
            if (repDirectory.DbSuperClass == null)
                comboBox1.SelectedIndex = -1;
            else
                comboBox1.SelectedItem = repDirectory.DbSuperClass.DbfullName;
            txtAssortName.Text = repDirectory.Dbclass;
            m_oRepDirectory = repDirectory;
            isloadRepDirectory = true;
            // Blocks until the form closes; OK applies the edits to this same object, which is
            // then returned.
            this.ShowDialog();
            return m_oRepDirectory;
        }

        /// <summary>
        /// 显示新建报表分类
        /// </summary>
        /// <returns></returns>
        internal DAL.Entity.RptDirectory ShowReportInfo()
        {
            //获取报表管理字典对象
            m_oEntityUtilitesObject = DAL.EntityUtilites.getInstance();
            ArrayList al = getRptDirectory();
            ArrayList ala = getRptDirectoryFullName(al);
            // A new category may take any existing category as parent, or the empty first entry
            // for top level; index -1 starts with nothing chosen.
            comboBox1.DataSource = ala;
            comboBox1.SelectedIndex = -1;
            this.ShowDialog();
            return m_oRepDirectory;
        }

        /// <summary>
        /// 获取系统的栏目列表    
        /// </summary>
        /// <returns>栏目列表</returns>
        private ArrayList getRptDirectory()
        {
            ArrayList list = new ArrayList();
            m_oEntityUtilitesObject = DAL.EntityUtilites.getInstance();
            //遍历报表栏目集合
            m_oRepDirectories = m_oEntityUtilitesObject.getExistTemplateDirectory(null);

            foreach (DAL.Entity.RptDirectory oRepDirectory in m_oRepDirectories)
                list.Add(oRepDirectory);
            return list;
        }

        /// <summary>
        /// Collects each category's own Dbclass name, in list order.
        /// </summary>
        private ArrayList getRptDirectoryName(ArrayList al)
        {
            ArrayList ala = new ArrayList();
            for (int i = 0; i < al.Count; i++)
            {
                ala.Add(((DAL.Entity.RptDirectory)al[i]).Dbclass);
            }
            return ala;
        }

        private ArrayList getRptDirectoryFullName(ArrayList al)
        {
            ArrayList ala = new ArrayList();
            // The empty first entry stands for no parent, so choosing it makes the category top
            // level. It also means an empty full name always counts as existing in the duplicate
            // check of new mode.
            ala.Add("");
            for (int i = 0; i < al.Count; i++)
            {
                ala.Add(((DAL.Entity.RptDirectory)al[i]).DbfullName);
            }
            return ala;
        }
        private bool isloadRepDirectory = false;

        #region 按钮事件
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Only the raw text is tested here: "   " passes, trims to "", and with no parent
            // gives an empty full name that matches the empty entry, so it is rejected as already
            // existing.
            if (!txtAssortName.Text.Equals(""))
            {
                //获取所有的分类集合  
                ArrayList al = getRptDirectory();
                ArrayList ala = getRptDirectoryFullName(al);
                // Example: parent "A,B" and name " C " give "A,B,C"; with no parent the full name
                // is the trimmed name alone.
                string fullName = comboBox1.Text.Equals("") ? txtAssortName.Text.Trim() : comboBox1.Text + "," + txtAssortName.Text.Trim();

                if (!isloadRepDirectory)
                {
                    //判断目录名称是否存在
                    for (int i = 0; i < ala.Count; i++)
                    {
                        if (fullName.Equals((string)ala[i]))
                        {
                            MessageBox.Show("目录名称[" + txtAssortName.Text.Trim() + "]已存在，请重新指定!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                }
                else
                {
                    // In edit mode, a match is allowed only when it is the category itself (same
                    // Id), so saving without a rename succeeds.
                    for (int i = 0; i < al.Count; i++)
                    {
                        DAL.Entity.RptDirectory dir = (DAL.Entity.RptDirectory)al[i];
                        if (fullName.Equals(dir.DbfullName))
                        {
                            if (m_oRepDirectory != null && m_oRepDirectory.Id != dir.Id)
                            {
                                MessageBox.Show("目录名称[" + txtAssortName.Text.Trim() + "]已存在，请重新指定!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                }

                DAL.Entity.RptDirectory rptDirectory = createRepDirectory();

                if (!isloadRepDirectory)
                {
                    try
                    {
                        //执行保存报表分类
                        m_oEntityUtilitesObject.saveRepDirectory(rptDirectory);
                    }
                    catch (Exception e1)
                    {
                        MessageBox.Show("保存报表分类错误！错误信息：" + e1.Message, "提示", MessageBoxButtons.OK);
                    }
                }

                if (isloadRepDirectory)
                {
                    try
                    {
                        //执行更新报表分类
                        m_oEntityUtilitesObject.updateRepDirectory(rptDirectory);
                    }
                    catch (Exception e1)
                    {
                        MessageBox.Show("更新报表分类错误！错误信息：" + e1.Message, "提示", MessageBoxButtons.OK);
                    }
                }

                // Save and update failures are only reported; the form closes either way, and
                // m_oRepDirectory still holds the object that was built.
                this.Close();
            }
            else
            {
                MessageBox.Show("分类名称不能为空", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 创建报表管理对象的业务方法
        /// </summary>
        /// <returns>报表管理对象</returns>
        private DAL.Entity.RptDirectory createRepDirectory()
        {
            // Edit mode changes the loaded object in place; new mode starts a fresh one.
            if (!isloadRepDirectory)
                m_oRepDirectory = new DAL.Entity.RptDirectory();
            m_oRepDirectory.Dbclass = txtAssortName.Text.Trim();
            // The parent is looked up again by the selected full name instead of being taken from
            // the loaded list.
            m_oRepDirectory.DbSuperClass = m_oEntityUtilitesObject.getRptDirectoryByFullName((string)comboBox1.SelectedItem);
            if (m_oRepDirectory.DbSuperClass != null)
            {
                m_oRepDirectory.DbfullName = m_oRepDirectory.DbSuperClass.DbfullName + "," + m_oRepDirectory.Dbclass;
                // Example: parent full name "A" with path ".A." and name "B" give full name "A,B"
                // and path "..A..B."; a top-level "B" gets ".B.".
                m_oRepDirectory.Dbpath = "." + m_oRepDirectory.DbSuperClass.Dbpath + "." + m_oRepDirectory.Dbclass + ".";
            }
            else
            {
                m_oRepDirectory.DbfullName = m_oRepDirectory.Dbclass;
                m_oRepDirectory.Dbpath = "." + m_oRepDirectory.Dbclass + ".";
            }
            return m_oRepDirectory;
        }

        /// <summary>
        /// Closing without OK leaves m_oRepDirectory as it was, so ShowReportInfo returns the prior
        /// value.
        /// </summary>
        private void btn_Cancle_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show(this, "您确实要取消", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (dialogResult == DialogResult.OK)
            {
                this.Close();
            }
        }

        private void btn_Help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, Utilities.GlobalVariable.ExcelSightHelp, Utilities.GlobalVariable.getHelpAdd("模板分类"));
        }
        #endregion
    }
}
