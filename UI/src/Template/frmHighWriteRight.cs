/*
 * Collects add, modify and delete rights for each role of a template. showHighWriteRight adds one
 * grid row per checked role, with all three boxes ticked, and shows the form modally. The OK
 * handler writes one entry per row into the caller's Hashtable and closes the form; Cancel writes
 * nothing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace UI.Template
{
    /// <summary>
    /// 高级填报权限：为每个选中的填报角色设置新增、修改、删除权限
    /// </summary>
    public class frmHighWriteRight : Form
    {
        private DataGridView dgvRight;
        /// <summary>
        /// 确定时填入：键为显示角色文字（"部门--角色"）的单元格，值为新增、修改、删除三个bool
        /// </summary>
        private Hashtable m_htRight;

        public frmHighWriteRight()
        {
            this.Text = "高级填报权限";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(400, 280);
            dgvRight = new DataGridView { Location = new Point(8, 8), Size = new Size(384, 230), AllowUserToAddRows = false, RowHeadersVisible = false };
            dgvRight.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "角色", ReadOnly = true, Width = 200 });
            // The three check box columns sit at indices 1 to 3 in add, modify, delete order, and
            // the OK handler relies on that order.
            dgvRight.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "新增", Width = 60 });
            dgvRight.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "修改", Width = 60 });
            dgvRight.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "删除", Width = 60 });
            Button btnOk = new Button { Name = "btnOk", Text = "确定(&O)", Location = new Point(236, 248) };
            Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(317, 248), DialogResult = DialogResult.Cancel };
            btnOk.Click += new EventHandler(btnOk_Click);
            this.Controls.AddRange(new Control[] { dgvRight, btnOk, btnCancel });
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 每个选中的角色一行，三项权限默认都有；确定后把设置写入table
        /// </summary>
        public void showHighWriteRight(string templateName, CheckedListBox roles, Hashtable table)
        {
            this.Text = templateName + " - 高级填报权限";
            m_htRight = table;
            foreach (string role in roles.CheckedItems)
                dgvRight.Rows.Add(role, true, true, true);
            ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a check box that is still being edited before the values are read.
            dgvRight.EndEdit();
            foreach (DataGridViewRow row in dgvRight.Rows)
            {
                ArrayList rights = new ArrayList();
                for (int i = 1; i <= 3; i++)
                    rights.Add(Convert.ToBoolean(row.Cells[i].Value));
                // The key is the DataGridViewCell itself, not its text, so the role text is found
                // in the key's Value.
                m_htRight[row.Cells[0]] = rights;
            }
            Close();
        }
    }
}
