/*
 * Lets the user pick one date for a cell whose template data item has the C# type DateTime, and
 * writes that date into the cell. The constructor sizes the form around the calendar.
 * ShowCalendarConstraintDialog checks the cell and starts the calendar at the cell's current date
 * when that date parses. It then shows the dialog modally over Excel and, on OK, passes the chosen
 * date to the strategy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BO.Template;

namespace UI.Template
{
    /// <summary>
    /// 日历约束：为日期数据项的单元格选择日期并填入
    /// </summary>
    public class frmCalendarConstraint : Form
    {
        private ITemplateStrategy_Excel m_oStrategy;
        private MonthCalendar calDate;

        public frmCalendarConstraint(ITemplateStrategy_Excel oStrategy)
        {
            m_oStrategy = oStrategy;
            this.Text = "选择日期";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            calDate = new MonthCalendar { Location = new Point(12, 12), MaxSelectionCount = 1 };
            Button btnOk = new Button { Name = "btnOk", Text = "确定(&O)", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "取消(&C)", DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { calDate, btnOk, btnCancel });
            // The form is sized from the calendar. For example, a calendar ending at Right 190 and
            // Bottom 174 gives a 202 by 219 client area, which leaves 45 pixels below it for the
            // buttons placed 12 pixels down.
            this.ClientSize = new Size(calDate.Right + 12, calDate.Bottom + 45);
            btnCancel.Location = new Point(this.ClientSize.Width - btnCancel.Width - 12, calDate.Bottom + 12);
            btnOk.Location = new Point(btnCancel.Left - btnOk.Width - 6, btnCancel.Top);
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 单元格属于日期数据项时，从其原有的日期起选择，确定后填入单元格
        /// </summary>
        public void ShowCalendarConstraintDialog(ExcelPositionInfo oPosition)
        {
            IWin32Window owner = m_oStrategy.getExcelAppWrapper().getNativeWindow();
            ExcelTempDefItem item = m_oStrategy.getCurrentExcelTemplate().getDefItemByPosition(oPosition);
            if (item == null || item.DBinfo.getCSharpType() != "DateTime")
            {
                MessageBox.Show(owner, "所选单元格不是日期数据项！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DateTime dtValue;
            // The cell value is converted to text and parsed; when parsing fails, the calendar
            // keeps its default date.
            if (DateTime.TryParse(Convert.ToString(m_oStrategy.getExcelAppWrapper().getRangeValue(oPosition.SheetName, oPosition.RangeAddress)), out dtValue))
                calDate.SetDate(dtValue);
            // .Date drops the time part, so midnight of the selected day is written.
            if (this.ShowDialog(owner) == DialogResult.OK)
                m_oStrategy.SetCellValue(oPosition, calDate.SelectionStart.Date);
        }
    }
}
