/*
 * Shows a fixed dialog with a multi-line text box for a calculator's filter condition. No control
 * is stored in a field, so the text cannot be read after the form closes. OK and Cancel only set
 * the DialogResult, and Enter and Escape trigger them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UI.Template
{
    /// <summary>
    /// 公式的筛选条件（frmCalculatorDefineCreater的“1: 筛选条件”），调用方不读回结果
    /// </summary>
    public class frmEnterOption : Form
    {
        public frmEnterOption()
        {
            this.Text = "筛选条件";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 200);
            Button btnOk = new Button { Text = "确定(&O)", Location = new Point(196, 168), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(277, 168), DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] {
                new Label { Text = "筛选条件：", Location = new Point(12, 12), AutoSize = true },
                new TextBox { Multiline = true, Location = new Point(12, 32), Size = new Size(340, 128) },
                btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }
    }
}
