/*
 * Shows the template directory tree in a modal dialog and returns the category the user
 * double-clicks. templateSortInfo stores the caller's current text in assortReport, blocks in
 * ShowDialog, then returns assortReport. The double-click handler overwrites that value, so
 * closing any other way returns the original text. The tree is built only when the 全部 root node is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UI.Template
{
    /// <summary> 模板分类窗体。
    /// </summary>
    public partial class frmTemplateSort : Form
    {
        string assortReport = "";
        public frmTemplateSort()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示窗体并返回选中的模板分类
        /// </summary>
        internal string templateSortInfo(string strOriginText)
        {
            this.assortReport = strOriginText;
            this.ShowDialog();
            return this.assortReport;
        }

        /// <summary>
        /// 显示树形目录里全部节点
        /// </summary>
        private void ShowAllDirectory(TreeNode treeNode, string strParentName, System.Collections.IList ilDirectory)
        {
            // Uses the same depth-first build as in frmTemplateBrowserForData: roots first, then,
            // under each node, every directory whose parent's DbfullName matches it.
            TreeNode tn;
            foreach (DAL.Entity.RptDirectory oneDirectory in ilDirectory)
            {
                if (strParentName == null)//父节点为空时处理
                {
                    if (oneDirectory.DbSuperClass == null)
                    {
                        tn = new TreeNode(oneDirectory.Dbclass);
                        tn.Tag = oneDirectory;
                        treeNode.Nodes.Add(tn);
                        this.ShowAllDirectory(tn, oneDirectory.DbfullName, ilDirectory);
                    }
                }
                else
                {
                    if (oneDirectory.DbSuperClass != null && oneDirectory.DbSuperClass.DbfullName.Equals(strParentName))
                    {
                        tn = new TreeNode(oneDirectory.Dbclass);
                        tn.Tag = oneDirectory;
                        treeNode.Nodes.Add(tn);
                        this.ShowAllDirectory(tn, oneDirectory.DbfullName, ilDirectory);
                    }
                }
            }
        }

        private DAL.EntityUtilites m_oEntityUtilitesObject;

        /// <summary>
        /// 点选节点事件。
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting the 全部 node rebuilds the whole tree under it. When no categories exist,
            // the dialog closes and the caller gets back its original text.
            if (e.Node.Text.IndexOf("全部") != -1)
            {
                e.Node.Nodes.Clear();
                if (m_oEntityUtilitesObject == null)
                    m_oEntityUtilitesObject = DAL.EntityUtilites.getInstance();
                System.Collections.IList ilDirectory = m_oEntityUtilitesObject.getExistTemplateDirectory(null);
                this.ShowAllDirectory(e.Node, null, ilDirectory);
                if (this.tvTemplateDirectory.SelectedNode.Nodes.Count < 1)
                {
                    MessageBox.Show("请先建立模板分类！", "提示", MessageBoxButtons.OK);
                    this.Close();
                }
            }
            // Expands the whole subtree of whichever node was selected.
            e.Node.ExpandAll();
        }

        /// <summary>
        /// 取消。
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 双击树节点带模板类型
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-clicking 全部 returns an empty string. A directory node returns its full name
            // rather than its short display text.
            if (!e.Node.Text.Equals("全部"))
            {
                if (e.Node.Tag != null && e.Node.Tag is DAL.Entity.RptDirectory)
                {
                    DAL.Entity.RptDirectory oneRptDirectory = (DAL.Entity.RptDirectory)e.Node.Tag;
                    this.assortReport = oneRptDirectory.DbfullName;
                }
                else
                {
                    this.assortReport = e.Node.Text;
                }

            }
            else
            {
                this.assortReport = "";
            }
            this.Close();
        }

    }
}
