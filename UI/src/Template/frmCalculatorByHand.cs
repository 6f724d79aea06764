/*
 * Lets the user pick one of the current template's manually triggered calculators and run it. The
 * constructor builds the list, a read-only description box and the buttons.
 * ShowManualCalculatorDialog must then fill the list before it shows the form modally over the
 * Excel window. Changing the selection refreshes the description, and the execute button passes
 * the selected calculator to the strategy, setting OK only when that call does not throw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BO.Template;

namespace UI.Template
{
    /// <summary>
    /// 手工计算：列出模板中手动执行的公式（没有设置隐藏的显示其描述），执行选中的公式
    /// </summary>
    public class frmCalculatorByHand : Form
    {
        private ITemplateStrategy_Excel m_oStrategy;
        /// <summary>
        /// Cell the dialog was opened for; it is used only to preselect a calculator whose fill
        /// target is that cell.
        /// </summary>
        private ExcelPositionInfo m_oPosition;
        private ListBox lstCalculators;
        private RichTextBox rtbDescription;

        public frmCalculatorByHand(ITemplateStrategy_Excel oStrategy, ExcelPositionInfo oPosition)
        {
            m_oStrategy = oStrategy;
            m_oPosition = oPosition;
            this.Text = "手工计算";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(420, 260);
            // DisplayMember makes the list show each calculator's CalculatorName rather than its
            // ToString text.
            lstCalculators = new ListBox { Location = new Point(12, 12), Size = new Size(150, 200), DisplayMember = "CalculatorName" };
            rtbDescription = new RichTextBox { Location = new Point(170, 12), Size = new Size(238, 200), ReadOnly = true };
            // The execute button has no DialogResult, so the form stays open until btnOk_Click
            // sets OK after a successful run.
            Button btnOk = new Button { Name = "btnOk", Text = "执行(&E)", Location = new Point(252, 225) };
            Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(333, 225), DialogResult = DialogResult.Cancel };
            lstCalculators.SelectedIndexChanged += new EventHandler(lstCalculators_SelectedIndexChanged);
            btnOk.Click += new EventHandler(btnOk_Click);
            this.Controls.AddRange(new Control[] { lstCalculators, rtbDescription, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 选中的单元格属于某公式的填充目标时，先选中该公式
        /// </summary>
        public void ShowManualCalculatorDialog()
        {
            IWin32Window owner = m_oStrategy.getExcelAppWrapper().getNativeWindow();
            ExcelTempDefItem item = m_oStrategy.getCurrentExcelTemplate().getDefItemByPosition(m_oPosition);
            foreach (ExcelDataCalculator calculator in m_oStrategy.getCurrentExcelTemplate().TemplateCalculatorList)
            {
                if (!calculator.CalculateTriggerList.Contains(enumCalculateTrigger.Manual))
                    continue;
                lstCalculators.Items.Add(calculator);
                foreach (ExcelDataCalculatorFillerExpression express in calculator.CalculateExpressionList)
                {
                    // Preselects the first listed calculator with an expression writing to the
                    // same table and field as the cell's data item; the SelectedIndex check stops
                    // later matches from replacing it. Setting SelectedItem also fires
                    // SelectedIndexChanged, which fills the description.
                    if (item != null && express.DestField != null && express.DestField.DataTableName == item.DBinfo.DataTableName
                        && express.DestField.DataFieldName == item.DBinfo.DataFieldName && lstCalculators.SelectedIndex < 0)
                        lstCalculators.SelectedItem = calculator;
                }
            }
            // With nothing listed the form is never shown, so the handlers never run on an empty
            // list.
            if (lstCalculators.Items.Count == 0)
            {
                MessageBox.Show(owner, "模板中没有手动执行的公式！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Without a match the first calculator is selected, so SelectedItem is not null when
            // execute is pressed.
            if (lstCalculators.SelectedIndex < 0)
                lstCalculators.SelectedIndex = 0;
            this.ShowDialog(owner);
        }

        private void lstCalculators_SelectedIndexChanged(object sender, EventArgs e)
        {
            ExcelDataCalculator calculator = (ExcelDataCalculator)lstCalculators.SelectedItem;
            rtbDescription.Clear();
            // 描述是检索公式窗口生成的RTF
            if (calculator != null && !calculator.AppHide && !string.IsNullOrEmpty(calculator.CalculatorDesc))
            {
                // Text that begins with the RTF header goes into Rtf and anything else is shown as
                // plain text; calculators with AppHide set keep the box empty.
                if (calculator.CalculatorDesc.StartsWith("{\\rtf"))
                    rtbDescription.Rtf = calculator.CalculatorDesc;
                else
                    rtbDescription.Text = calculator.CalculatorDesc;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                m_oStrategy.ExecuteCalculator((ExcelDataCalculator)lstCalculators.SelectedItem);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open, so the user can try another calculator or
                // cancel.
                MessageBox.Show(this, "执行公式时出错：" + ex.Message, "出错信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
