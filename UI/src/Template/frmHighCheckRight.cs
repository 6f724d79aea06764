/*
 * Collects a view scope for each role of a template. showHighCheckRight adds one grid row per
 * checked role, with the scope set to the first entry, and shows the form modally. The OK handler
 * copies every row into the caller's Hashtable, keyed by role text with the chosen scope name as
 * the value; Cancel leaves the table unchanged.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace UI.Template
{
    /// <summary>
    /// 高级查阅权限：为每个选中的查阅角色选择可查阅的数据范围
    /// </summary>
    public class frmHighCheckRight : Form
    {
        private DataGridView dgvRight;
        /// <summary>
        /// 确定时填入：键为角色文字（"部门--角色"），值为查阅范围的名称
        /// </summary>
        private Hashtable m_htRight;

        public frmHighCheckRight()
        {
            this.Text = "高级查阅权限";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(400, 280);
            dgvRight = new DataGridView { Location = new Point(8, 8), Size = new Size(384, 230), AllowUserToAddRows = false, RowHeadersVisible = false };
            dgvRight.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "角色", ReadOnly = true, Width = 220 });
            DataGridViewComboBoxColumn colRange = new DataGridViewComboBoxColumn { HeaderText = "查阅范围", Width = 140 };
            // 顺序与frmCreateTemplateDialog.createRepacl中Dbr1的0至5一致
            colRange.Items.AddRange("全部", "本部门填报的", "本分支机构填报的", "本人填报的", "本人下属填报的", "本人上级填报的");
            dgvRight.Columns.Add(colRange);
            Button btnOk = new Button { Name = "btnOk", Text = "确定(&O)", Location = new Point(236, 248) };
            Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(317, 248), DialogResult = DialogResult.Cancel };
            btnOk.Click += new EventHandler(btnOk_Click);
            this.Controls.AddRange(new Control[] { dgvRight, btnOk, btnCancel });
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 每个选中的角色一行，默认可查阅全部；确定后把设置写入table
        /// </summary>
        public void showHighCheckRight(string templateName, CheckedListBox roles, Hashtable table)
        {
            this.Text = templateName + " - 高级查阅权限";
            m_htRight = table;
            // Each checked item is cast to string, so the role list must hold strings. "全部" is the
            // first Items entry, and a combo cell's value has to be one of those entries.
            foreach (string role in roles.CheckedItems)
                dgvRight.Rows.Add(role, "全部");
            ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // EndEdit commits a combo value that is still being edited; without it, the last
            // change would not be read.
            dgvRight.EndEdit();
            foreach (DataGridViewRow row in dgvRight.Rows)
                m_htRight[row.Cells[0].Value] = row.Cells[1].Value;
            Close();
        }
    }
}
