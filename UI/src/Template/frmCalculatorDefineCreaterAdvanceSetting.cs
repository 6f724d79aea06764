/*
 * Builds a fixed dialog of advanced calculator options: show all rows or only the first N (up to
 * 100000), show repeated data once, and hide the formula content when it is applied by hand. None
 * of the controls is kept in a field, so their values cannot be read back after closing; OK and
 * Cancel only set the DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UI.Template
{
    /// <summary>
    /// 公式的高级选项（显示条数、重复数据、手工应用时隐藏），调用方不读回结果
    /// </summary>
    public class frmCalculatorDefineCreaterAdvanceSetting : Form
    {
        public frmCalculatorDefineCreaterAdvanceSetting()
        {
            this.Text = "高级选项";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(300, 160);
            Button btnOk = new Button { Text = "确定(&O)", Location = new Point(136, 128), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(217, 128), DialogResult = DialogResult.Cancel };
            // Both radio buttons have the form as their container, so they act as one group, with
            // "show all" checked at the start.
            this.Controls.AddRange(new Control[] {
                new RadioButton { Text = "显示全部查询数据", Location = new Point(12, 12), AutoSize = true, Checked = true },
                new RadioButton { Text = "显示前", Location = new Point(12, 40), AutoSize = true },
                new NumericUpDown { Location = new Point(90, 38), Width = 60, Maximum = 100000 },
                new CheckBox { Text = "重复数据只显示一次", Location = new Point(12, 68), AutoSize = true },
                new CheckBox { Text = "手工应用时隐藏公式内容", Location = new Point(12, 96), AutoSize = true },
                btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }
    }
}
