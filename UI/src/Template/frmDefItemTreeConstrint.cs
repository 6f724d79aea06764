/*
 * Fills a cell from a list of allowed values. The cell's data item names a fill standard, whose
 * first entry gives a reference table and field. ShowTreeConstraintDialog queries the distinct
 * non-null values of that field from the data database and puts them under one root node named
 * after the standard. It then shows the dialog over Excel; OK or a double-click stores the chosen
 * node's value, and the method writes that value into the cell through the strategy.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using BO.Template;
using DAL;
using DAL.Entity;

namespace UI.Template
{
    /// <summary>
    /// 树形约束：数据项的填写规范所引用的表字段中的值列在规范名之下，选中的值填入单元格
    /// </summary>
    public class frmDefItemTreeConstrint : Form
    {
        private ITemplateStrategy_Excel m_oStrategy;
        private TreeView tvwValues;
        /// <summary>
        /// 确定时选中的值
        /// </summary>
        private object m_oValue;

        public frmDefItemTreeConstrint(ITemplateStrategy_Excel oStrategy)
        {
            m_oStrategy = oStrategy;
            this.Text = "选择填写值";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(260, 320);
            tvwValues = new TreeView { Location = new Point(12, 12), Size = new Size(236, 260), HideSelection = false };
            Button btnOk = new Button { Name = "btnOk", Text = "确定(&O)", Location = new Point(92, 285) };
            Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(173, 285), DialogResult = DialogResult.Cancel };
            btnOk.Click += new EventHandler(btnOk_Click);
            tvwValues.NodeMouseDoubleClick += delegate { btnOk_Click(this, EventArgs.Empty); };
            this.Controls.AddRange(new Control[] { tvwValues, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 单元格的数据项有填写规范时列出可选的值，确定后填入单元格
        /// </summary>
        public void ShowTreeConstraintDialog(ExcelPositionInfo oPosition)
        {
            IWin32Window owner = m_oStrategy.getExcelAppWrapper().getNativeWindow();
            ExcelTempDefItem item = m_oStrategy.getCurrentExcelTemplate().getDefItemByPosition(oPosition);
            // A missing item or a missing constraint is treated like a standard with no entries
            // and gives the same message.
            IList ilStd = item == null || item.ConstraintInfo == null ? null : EntityUtilites.getInstance().getFillStd(item.ConstraintInfo.ConstraintName);
            if (ilStd == null || ilStd.Count == 0)
            {
                MessageBox.Show(owner, "所选单元格的数据项没有填写规范！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Only the first standard returned is used.
            FillStd oStd = (FillStd)ilStd[0];
            DALDBSession session = DALFactory.getInstance().getNewSession();
            try
            {
                // 窗口建立之前展开会让 Mono 为滚动而建立树的窗口并等待 X 事件，所以在更新之间填入和展开
                tvwValues.BeginUpdate();
                TreeNode root = tvwValues.Nodes.Add(oStd.DbStdName);
                // Values come back sorted on the first column. Each non-null value becomes a child
                // node whose Tag keeps the original database object, so the cell receives that
                // object rather than its text.
                foreach (Hashtable row in session.ExecuteQueryAndReturnDataSQL("select distinct " + oStd.DbRefField + " as v from " + oStd.DbRefTable
                    + " order by 1", ExcelTemplate.DataDataBaseName))
                {
                    if (!(row["v"] is DBNull))
                        root.Nodes.Add(Convert.ToString(row["v"])).Tag = row["v"];
                }
                root.Expand();
                tvwValues.EndUpdate();
            }
            catch (Exception ex)
            {
                // On a query error the dialog is not shown; the finally block still closes the
                // session.
                MessageBox.Show(owner, ex.Message, "出错信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                session.CloseSesssion();
            }
            if (this.ShowDialog(owner) == DialogResult.OK)
                m_oStrategy.SetCellValue(oPosition, m_oValue);
        }

        /// <summary>
        /// 只有选中了值（不是规范名）才能确定
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // A double-click on the root node also arrives here and does nothing, so the dialog
            // stays open.
            if (tvwValues.SelectedNode != null && tvwValues.SelectedNode.Parent != null)
            {
                m_oValue = tvwValues.SelectedNode.Tag;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
