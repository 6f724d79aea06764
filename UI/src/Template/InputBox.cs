/*
 * Asks for one line of text. Show builds a fixed dialog with a prompt label, a text box filled
 * with the default, and OK and Cancel buttons, runs it modally and returns the pressed button
 * together with the typed text. Enter and Esc map to OK and Cancel through AcceptButton and
 * CancelButton.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UI.Template
{
    /// <summary>
    /// InputBox.Show的结果：按下的按钮和输入的文字
    /// </summary>
    public class InputBoxResult
    {
        public DialogResult ReturnCode;
        public string Text;
    }

    /// <summary>
    /// 输入一行文字的对话框
    /// </summary>
    public static class InputBox
    {
        public static InputBoxResult Show(string prompt, string title, string defaultResponse)
        {
            using (Form frm = new Form())
            {
                frm.Text = title;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.MaximizeBox = false;
                frm.MinimizeBox = false;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ClientSize = new Size(300, 100);
                TextBox txtInput = new TextBox { Text = defaultResponse, Location = new Point(12, 36), Width = 276 };
                Button btnOk = new Button { Text = "确定(&O)", Location = new Point(132, 68), DialogResult = DialogResult.OK };
                Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(213, 68), DialogResult = DialogResult.Cancel };
                frm.Controls.AddRange(new Control[] { new Label { Text = prompt, Location = new Point(12, 12), AutoSize = true }, txtInput, btnOk, btnCancel });
                frm.AcceptButton = btnOk;
                frm.CancelButton = btnCancel;
                InputBoxResult result = new InputBoxResult();
                result.ReturnCode = frm.ShowDialog();
                // The text is read after the dialog closes but before the using block disposes the
                // form. It is returned even on Cancel, so callers must check ReturnCode.
                result.Text = txtInput.Text;
                return result;
            }
        }
    }
}
