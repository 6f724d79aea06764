/*
 * Maintains one kind of dictionary entry at a time, chosen by enumDictionaryKind: data tables,
 * external data sources, data types, auto-number rules or template categories. The form reads the
 * entries through the EntityUtilites singleton into a details ListView, and each row is tagged
 * with its entity. The new, edit and delete buttons hand that entity to the kind's own dialog or
 * remove call. Every action that gets past its early returns ends with LoadItems, so the list is
 * re-read whether or not anything changed.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DAL;
using DAL.Entity;

namespace UI.Template
{
    /// <summary>
    /// 数据字典的种类
    /// </summary>
    public enum enumDictionaryKind
    {
        /// <summary>
        /// The numeric values index m_strColumns and the name array in KindName, so a new kind must
        /// be added at the matching position in both.
        /// </summary>
        DataTable,
        DataSource,
        DataType,
        AutoNo,
        Directory
    }

    /// <summary>
    /// 数据字典列表：列出一种字典项，用该项自己的对话框新建、修改，或者删除。
    /// 各对话框在确定时自己保存或更新数据库，这里只在操作后重新读取列表。
    /// </summary>
    class frmDictionaryList : Form
    {
        //每种字典项列表的列标题，按enumDictionaryKind的顺序
        private static readonly string[][] m_strColumns = {
            new string[] { "显示名称", "实际表名", "数据源" },
            new string[] { "数据源名称", "服务器或数据文件", "数据库" },
            new string[] { "类型名称", "内部类型" },
            new string[] { "流水号名", "前缀", "位数" },
            new string[] { "分类名称", "完整名称" } };

        /// <summary>
        /// Set once in the constructor; every switch below branches on it.
        /// </summary>
        private enumDictionaryKind m_eKind;
        private EntityUtilites m_oEntityUtilitesObject;
        private ListView m_lvItems;

        public frmDictionaryList(enumDictionaryKind kind)
        {
            m_eKind = kind;
            m_oEntityUtilitesObject = EntityUtilites.getInstance();
            Text = KindName(kind);
            Width = 560;
            Height = 400;
            StartPosition = FormStartPosition.CenterScreen;
            m_lvItems = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Dock = DockStyle.Fill };
            // The number of columns for a kind must match the number of strings GetCells returns
            // for its entities.
            foreach (string strColumn in m_strColumns[(int)kind])
                m_lvItems.Columns.Add(strColumn, 170);
            Button btnClose = new Button { Text = "关闭" };
            btnClose.Click += delegate { Close(); };
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            pnlButtons.Controls.Add(NewButton("新建", NewItem));
            pnlButtons.Controls.Add(NewButton("修改", EditItem));
            pnlButtons.Controls.Add(NewButton("删除", DeleteItem));
            pnlButtons.Controls.Add(btnClose);
            CancelButton = btnClose;
            Controls.Add(m_lvItems);
            Controls.Add(pnlButtons);
            LoadItems();
        }

        /// <summary>
        /// 菜单和标题上的种类名称
        /// </summary>
        public static string KindName(enumDictionaryKind kind)
        {
            // Indexed by the enum value, in the same order as m_strColumns.
            return new string[] { "数据表", "外部数据源", "数据类型", "自动编号", "模板分类" }[(int)kind];
        }

        /// <summary>
        /// Wraps a parameterless method as a click handler, so each button runs NewItem, EditItem
        /// or DeleteItem on this form.
        /// </summary>
        private static Button NewButton(string strText, MethodInvoker action)
        {
            Button btn = new Button { Text = strText };
            btn.Click += delegate { action(); };
            return btn;
        }

        /// <summary>
        /// 重新读取本种类的全部字典项，每项一行，Tag为实体
        /// </summary>
        private void LoadItems()
        {
            // The list is cleared first, so a null result leaves it empty rather than showing
            // stale rows.
            m_lvItems.Items.Clear();
            IList list;
            switch (m_eKind)
            {
                case enumDictionaryKind.DataTable:
                    list = m_oEntityUtilitesObject.getAllDataTables();
                    break;
                case enumDictionaryKind.DataSource:
                    list = m_oEntityUtilitesObject.getDataSource();
                    break;
                case enumDictionaryKind.DataType:
                    list = m_oEntityUtilitesObject.getDataDomains(null);
                    break;
                case enumDictionaryKind.AutoNo:
                    list = m_oEntityUtilitesObject.getIdRule(null);
                    break;
                // The default branch covers Directory, the only value not named in the cases
                // above.
                default:
                    list = m_oEntityUtilitesObject.getAllRptDirectory();
                    break;
            }
            //查询出错时返回null
            if (list == null)
                return;
            // Each entity becomes one row, and its Tag keeps the entity for the casts in EditItem
            // and DeleteItem.
            foreach (object o in list)
                m_lvItems.Items.Add(new ListViewItem(GetCells(o)) { Tag = o });
        }

        /// <summary>
        /// Chooses the cell texts by the entity's runtime type; anything that is not one of the
        /// first four types is cast to RptDirectory.
        /// </summary>
        private static string[] GetCells(object o)
        {
            if (o is DataTables dt)
                return new string[] { dt.DbDTName, dt.DbrealName, dt.DbDSName };
            if (o is DataSource ds)
                return new string[] { ds.DbDSName, ds.Dbdatasrc, ds.Dbcatalog };
            if (o is DataDomain dd)
                return new string[] { dd.DbDomainName, dd.DbInnerType };
            if (o is IdRule ir)
                return new string[] { ir.DbidName, ir.Dbprefix, Convert.ToString(ir.DbnoStyle) };
            RptDirectory rd = (RptDirectory)o;
            return new string[] { rd.Dbclass, rd.DbfullName };
        }

        private void NewItem()
        {
            switch (m_eKind)
            {
                case enumDictionaryKind.DataTable:
                    //新数据表注册自外部数据源：输入数据源和表名，frmDataTableInfo从数据源读取表结构
                    InputBoxResult oSource = InputBox.Show("请输入外部数据源名称：", Text, "");
                    if (oSource.ReturnCode != DialogResult.OK)
                        return;
                    InputBoxResult oTable = InputBox.Show("请输入数据表名称：", Text, "");
                    if (oTable.ReturnCode != DialogResult.OK)
                        return;
                    string strCatalog = null;
                    // Looks up the catalog of the data source whose name equals the entered text.
                    // With several matches the last one wins, and with none strCatalog stays null.
                    foreach (DataSource ds in m_oEntityUtilitesObject.getDataSource())
                    {
                        if (ds.DbDSName.Equals(oSource.Text))
                            strCatalog = ds.Dbcatalog;
                    }
                    new frmDataTableInfo().showDataTableInfo(oTable.Text, oSource.Text, strCatalog);
                    break;
                case enumDictionaryKind.DataSource:
                    new frmOutDateBase().showDataSouceInfo();
                    break;
                case enumDictionaryKind.DataType:
                    new frmDefineDataType().CreateDataTypeInfo();
                    break;
                case enumDictionaryKind.AutoNo:
                    new frmDefineAutoNo().ShowAutoInfo();
                    break;
                default:
                    new frmAssortReport().ShowReportInfo();
                    break;
            }
            LoadItems();
        }

        private void EditItem()
        {
            // With no row selected, edit does nothing, and so does delete below.
            if (m_lvItems.SelectedItems.Count == 0)
                return;
            object o = m_lvItems.SelectedItems[0].Tag;
            switch (m_eKind)
            {
                case enumDictionaryKind.DataTable:
                    // The entity from the row's Tag is passed both to the dialog's constructor and
                    // to its show method.
                    new frmDataTableInfo((DataTables)o).showDataTableInfo((DataTables)o);
                    break;
                case enumDictionaryKind.DataSource:
                    new frmOutDateBase((DataSource)o).ShowOutDateBaseInfo((DataSource)o);
                    break;
                case enumDictionaryKind.DataType:
                    new frmDefineDataType((DataDomain)o).showDataTypeInfo((DataDomain)o);
                    break;
                case enumDictionaryKind.AutoNo:
                    new frmDefineAutoNo((IdRule)o).showAutoInfo((IdRule)o);
                    break;
                default:
                    new frmAssortReport((RptDirectory)o).ShowReportInfo((RptDirectory)o);
                    break;
            }
            LoadItems();
        }

        private void DeleteItem()
        {
            if (m_lvItems.SelectedItems.Count == 0)
                return;
            ListViewItem item = m_lvItems.SelectedItems[0];
            // Only an OK answer continues; item.Text is the first column, which holds the entry's
            // name.
            if (MessageBox.Show(this, "您确实要删除[" + item.Text + "]吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            try
            {
                switch (m_eKind)
                {
                    case enumDictionaryKind.DataTable:
                        m_oEntityUtilitesObject.removeDataTable((DataTables)item.Tag);
                        break;
                    case enumDictionaryKind.DataSource:
                        m_oEntityUtilitesObject.removeDataSource((DataSource)item.Tag);
                        break;
                    case enumDictionaryKind.DataType:
                        m_oEntityUtilitesObject.removeDataDomian((DataDomain)item.Tag);
                        break;
                    case enumDictionaryKind.AutoNo:
                        m_oEntityUtilitesObject.removeIdRule((IdRule)item.Tag);
                        break;
                    default:
                        m_oEntityUtilitesObject.removeRepDirectory((RptDirectory)item.Tag);
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failed removal is reported, but the list is still reloaded afterwards.
                MessageBox.Show(this, "删除" + Text + "错误！错误信息：" + ex.Message, "提示信息", MessageBoxButtons.OK);
            }
            LoadItems();
        }
    }
}
