/*
 * Asks how a multi-cell selection should be laid out as data items and returns the matching
 * enumExcelPositionInfoStyle. The caller calls PickType, which shows the form modally and maps the
 * checked radio button to a style. The caller then calls isCansel to learn whether the form was
 * closed with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BO.Template;

namespace UI.Template
{
    /// <summary>
    /// 选中多个单元格定义数据项时，选择区域的排列方式：按行、按列、交叉表由frmMultiDefItem处理，
    /// 垂直方向则把区域拆成单个单元格逐个定义
    /// </summary>
    public class frmDefItemTypeSelect : Form
    {
        /// <summary>
        /// Runs parallel to the button texts in the constructor: the button at index i stands for
        /// s_oStyles[i], so both arrays must keep the same order.
        /// </summary>
        private static readonly enumExcelPositionInfoStyle[] s_oStyles =
            { enumExcelPositionInfoStyle.group, enumExcelPositionInfoStyle.column, enumExcelPositionInfoStyle.cross, enumExcelPositionInfoStyle.Vertical };
        private RadioButton[] m_rbStyles;
        /// <summary>
        /// 只有按确定关闭时才为false
        /// </summary>
        private bool m_bCancel = true;

        public frmDefItemTypeSelect()
        {
            this.Text = "选择数据项类型";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(250, 150);
            string[] names = { "按行", "按列", "交叉表", "垂直方向（逐个单元格定义）" };
            m_rbStyles = new RadioButton[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                m_rbStyles[i] = new RadioButton { Text = names[i], Location = new Point(12, 12 + i * 24), AutoSize = true, Checked = i == 0 };
                this.Controls.Add(m_rbStyles[i]);
            }
            // OK both closes the form through its DialogResult and clears m_bCancel through
            // btnOk_Click.
            Button btnOk = new Button { Name = "btnOk", Text = "确定(&O)", Location = new Point(86, 116), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(167, 116), DialogResult = DialogResult.Cancel };
            btnOk.Click += new EventHandler(btnOk_Click);
            this.Controls.AddRange(new Control[] { btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 以owner为父窗口显示，返回选中的排列方式；是否取消由isCansel给出
        /// </summary>
        public enumExcelPositionInfoStyle PickType(IWin32Window owner)
        {
            ShowDialog(owner);
            // A style is returned even after Cancel. The first button starts checked and radio
            // buttons in one container stay exclusive, so one button is always checked; for
            // example, the third one gives index 2 and the cross style.
            int i = Array.FindIndex(m_rbStyles, rb => rb.Checked);
            return s_oStyles[i];
        }

        public bool isCansel()
        {
            return m_bCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            m_bCancel = false;
        }
    }
}
