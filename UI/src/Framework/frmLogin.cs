/*
 * A login dialog built in code. OK looks up the login name through EntityUtilites and compares the
 * password with the first match's DbUserPwd. On success the user is kept in LoginUser and its Id
 * is stored in GlobalVariable as the current user before the form closes. On failure the form
 * stays open for another try. If LoginUser is still null after the form closes, no login
 * succeeded, which is the case after Cancel or the close box.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DAL;
using DAL.Entity;
using Utilities;

namespace UI.Framework
{
    /// <summary>
    /// 登录窗口：按登录名在用户表中查找用户并核对密码
    /// </summary>
    public class frmLogin : Form
    {
        private TextBox txtLogin;
        private TextBox txtPassword;
        private Button btnOk;
        private Button btnCancel;
        /// <summary>
        /// 登录成功的用户，未登录时为null
        /// </summary>
        private User m_oLoginUser = null;

        public frmLogin()
        {
            this.Text = "登录";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(250, 105);
            this.Controls.Add(new Label { Text = "登录名：", Location = new Point(12, 15), AutoSize = true });
            this.Controls.Add(new Label { Text = "密  码：", Location = new Point(12, 44), AutoSize = true });
            txtLogin = new TextBox { Name = "txtLogin", Location = new Point(80, 12), Width = 155 };
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(80, 41), Width = 155, PasswordChar = '*' };
            btnOk = new Button { Name = "btnOk", Text = "确定(&O)", Location = new Point(80, 72) };
            btnCancel = new Button { Name = "btnCancel", Text = "取消(&C)", Location = new Point(160, 72) };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { txtLogin, txtPassword, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        public User LoginUser
        {
            get { return m_oLoginUser; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            CheckLogin();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 核对登录名和密码（按存储的明文比较）；通过后记下当前用户并关闭窗口，否则提示并留在窗口中
        /// </summary>
        private void CheckLogin()
        {
            // Empty fields are rejected before any database lookup; a warning is shown and the
            // form stays open.
            if (txtLogin.Text == "" || txtPassword.Text == "")
            {
                MessageBox.Show("登录名和密码不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            IList users = EntityUtilites.getInstance().getUserByName(txtLogin.Text);
            // Only the first user returned for the name is checked. A null or empty list and a
            // wrong password give the same message, so the reply does not say which part failed.
            if (users == null || users.Count == 0 || ((User)users[0]).DbUserPwd != txtPassword.Text)
            {
                MessageBox.Show("登录名或密码错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            m_oLoginUser = (User)users[0];
            GlobalVariable.setVariable(GlobalVariable.CurrentUserID, m_oLoginUser.Id);
            Close();
        }
    }
}
