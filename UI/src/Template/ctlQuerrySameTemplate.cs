/*
 * A user control that lists every version of the reports returned by getReportsByName for the name
 * in getTemplateName, one line per RepTmp with the report name, version number and version name.
 * The list is built when the control loads, so the name must be set before the control is shown;
 * later changes do not refresh it.
 */
using System;
using System.Windows.Forms;
using DAL;
using DAL.Entity;

namespace UI.Template
{
    /// <summary>
    /// 同名模板查询：列出与getTemplateName同名的报表的所有模板版本；名称为空时列出全部
    /// </summary>
    public class ctlQuerrySameTemplate : UserControl
    {
        private ListBox lstTemplates;
        private string m_strTemplateName;

        public ctlQuerrySameTemplate()
        {
            lstTemplates = new ListBox { Name = "lstTemplates", Dock = DockStyle.Fill, IntegralHeight = false };
            this.Controls.Add(lstTemplates);
        }

        /// <summary>
        /// 要查询的模板名称
        /// </summary>
        public string getTemplateName
        {
            get { return m_strTemplateName; }
            set { m_strTemplateName = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lstTemplates.Items.Clear();
            foreach (Report report in EntityUtilites.getInstance().getReportsByName(m_strTemplateName))
                foreach (RepTmp rt in report.RepTmps)
                    lstTemplates.Items.Add(report.DbRepName + "  第" + rt.DbVerNo + "版  " + rt.DbVerName);
        }
    }
}
