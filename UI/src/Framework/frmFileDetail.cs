/*
 * A fixed-size modal dialog that shows an attachment's name, formatted size and upload time and
 * lets the user edit its comment. The FileDetail passed in is held and returned by the FileDetail
 * property. OK writes the edited text into it before closing, while Cancel closes without touching
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Entity;
using UI.Template;

namespace UI.Framework
{
    /// <summary>
    /// 附件信息：显示文件名、大小、上传时间，可修改摘要；确定后FileDetail带着新的摘要
    /// </summary>
    public class frmFileDetail : Form
    {
        private FileDetail m_oFileDetail;
        private TextBox txtComment;

        public frmFileDetail(FileDetail fd)
        {
            m_oFileDetail = fd;
            this.Text = "附件信息";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(300, 160);
            string[] names = { "文件名：", "大  小：", "上传时间：", "摘  要：" };
            string[] values = { fd.Filename, CtlFloatDiv.FormatFileSize(fd.Filesize), fd.Uploadtime.ToString() };
            // names has four entries and values has three, so the comment row (i = 3, label at y =
            // 90) gets no value label; the text box at y = 87 fills that place instead.
            for (int i = 0; i < names.Length; i++)
            {
                this.Controls.Add(new Label { Text = names[i], Location = new Point(12, 15 + i * 25), AutoSize = true });
                if (i < values.Length)
                    this.Controls.Add(new Label { Text = values[i], Location = new Point(85, 15 + i * 25), AutoSize = true });
            }
            // 摘要在库中最长16个字符
            txtComment = new TextBox { Name = "txtComment", Text = fd.Comment, MaxLength = 16, Location = new Point(85, 87), Width = 200 };
            Button btnOk = new Button { Name = "btnOk", Text = "确定(&O)", Location = new Point(129, 125) };
            Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(210, 125), DialogResult = DialogResult.Cancel };
            btnOk.Click += new EventHandler(btnOk_Click);
            this.Controls.AddRange(new Control[] { txtComment, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        public FileDetail FileDetail
        {
            get { return m_oFileDetail; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            m_oFileDetail.Comment = txtComment.Text;
            // Setting DialogResult closes the modal form and makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
