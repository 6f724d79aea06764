/*
 * Shows the name, number and version of the strategy's current Excel template and, once the user
 * confirms, saves that template to the database. The constructor reads the template once to fill
 * the three labels. ShowSaveTemplateDialog opens the form modally over the Excel window. When OK
 * is clicked, the handler asks the strategy for its current template again and calls
 * SaveToDatabase on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BO.Template;

namespace UI.Template
{
    /// <summary>
    /// 保存模板：显示模板的名称、编号和版本，确定后保存到数据库
    /// </summary>
    public class frmSaveTemplate : Form
    {
        private ITemplateStrategy_Excel m_oTemplateStrategy;

        public frmSaveTemplate(ITemplateStrategy_Excel oTemplateStrategy)
        {
            m_oTemplateStrategy = oTemplateStrategy;
            ExcelTemplate oTemplate = oTemplateStrategy.getCurrentExcelTemplate();
            this.Text = "保存模板";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(300, 124);
            // The OK button has no DialogResult of its own, so pressing it does not close the
            // form; btnOk_Click ends the dialog after the save attempt, whether it succeeded or
            // failed.
            Button btnOk = new Button { Name = "btnOk", Text = "确定(&O)", Location = new Point(136, 92) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消(&C)", Location = new Point(217, 92), DialogResult = DialogResult.Cancel };
            btnOk.Click += new EventHandler(btnOk_Click);
            this.Controls.AddRange(new Control[] {
                new Label { Text = "模板名称：" + oTemplate.TemplateName, Location = new Point(12, 12), AutoSize = true },
                new Label { Text = "模板编号：" + oTemplate.TemplateNo, Location = new Point(12, 36), AutoSize = true },
                new Label { Text = "版本：" + oTemplate.TemplateVersion + " " + oTemplate.TemplateVersionName, Location = new Point(12, 60), AutoSize = true },
                btnOk, btnCancel });
            // Enter triggers btnOk and Esc triggers btnCancel, whose DialogResult closes the form
            // with Cancel and saves nothing.
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 以Excel窗口为父窗口显示
        /// </summary>
        internal void ShowSaveTemplateDialog()
        {
            // The owner is the native Excel window taken from the strategy's wrapper, so the
            // dialog is modal to Excel and is centred on it.
            ShowDialog(m_oTemplateStrategy.getExcelAppWrapper().getNativeWindow());
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // 工作簿由业务层从Excel窗口取回，并显示工作进度对话框
                m_oTemplateStrategy.getCurrentExcelTemplate().SaveToDatabase();
                MessageBox.Show(this, "模板已保存！", "保存模板");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "保存模板");
            }
            // 以DialogResult结束对话框：Mono不关闭禁用的窗口（工作进度对话框显示时本窗口被禁用）
            this.DialogResult = DialogResult.OK;
        }
    }
}
