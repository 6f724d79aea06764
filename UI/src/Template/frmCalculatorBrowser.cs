/*
 * A dialog that lists the formula calculators of the current Excel template and lets the user add
 * retrieve, rewrite or wizard-made calculators, edit the selected one, or delete it. Every change
 * is made directly on the template's TemplateCalculatorList. ShowCalculators then rebuilds the
 * list view from that list and renumbers ExcutedOrder to each calculator's list index. Each list
 * item keeps its calculator in Tag, which the selection, edit and delete handlers read back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BO.Template;

namespace UI.Template
{
    /// <summary>
    /// 模板的公式列表：新建、修改、删除；改动在保存模板时存入数据库
    /// </summary>
    public class frmCalculatorBrowser : Form
    {
        private ITemplateStrategy_Excel m_oTemplateStrategy;
        private ExcelTemplate m_oCurrentTemplate;
        private ListView lvwCalculator;
        private RichTextBox rtbDescription;

        public frmCalculatorBrowser(ITemplateStrategy_Excel oTemplateStrategy)
        {
            m_oTemplateStrategy = oTemplateStrategy;
            // The template is fetched once here, and the dialog works on that object for its whole
            // life even if the strategy's current template changes.
            m_oCurrentTemplate = oTemplateStrategy.getCurrentExcelTemplate();
            this.Text = "计算公式";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(524, 352);
            lvwCalculator = new ListView { Name = "lvwCalculator", View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Location = new Point(12, 12), Size = new Size(390, 200) };
            lvwCalculator.Columns.Add("公式名称", 120);
            lvwCalculator.Columns.Add("类型", 70);
            lvwCalculator.Columns.Add("应用时机", 190);
            lvwCalculator.SelectedIndexChanged += new EventHandler(lvwCalculator_SelectedIndexChanged);
            lvwCalculator.DoubleClick += new EventHandler(btnEdit_Click);
            rtbDescription = new RichTextBox { Name = "rtbDescription", ReadOnly = true, Location = new Point(12, 220), Size = new Size(390, 120) };
            this.Controls.AddRange(new Control[] { lvwCalculator, rtbDescription });
            AddButton("btnNewRetrive", "新建提数公式", 0, btnNewRetrive_Click);
            AddButton("btnNewRewrite", "新建回写公式", 1, btnNewRewrite_Click);
            AddButton("btnNewWizard", "新建(向导)", 2, btnNewWizard_Click);
            AddButton("btnEdit", "修改", 3, btnEdit_Click);
            AddButton("btnDelete", "删除", 4, btnDelete_Click);
            // Close gets no click handler; its DialogResult of Cancel alone ends the modal dialog,
            // and as CancelButton it also answers Esc.
            Button btnClose = AddButton("btnClose", "关闭", 5, null);
            btnClose.DialogResult = DialogResult.Cancel;
            this.CancelButton = btnClose;
        }

        private Button AddButton(string strName, string strText, int iIndex, EventHandler onClick)
        {
            // Buttons stack in a column at x = 412, 30 pixels apart; for example, index 2 sits at
            // y = 12 + 2 * 30 = 72.
            Button btn = new Button { Name = strName, Text = strText, Location = new Point(412, 12 + iIndex * 30), Size = new Size(100, 23) };
            // Adding a null handler, as for Close, is allowed and leaves the button with no click
            // handler.
            btn.Click += onClick;
            this.Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// 以Excel窗口为父窗口显示
        /// </summary>
        internal void ShowDefinedDialog()
        {
            ShowCalculators();
            // The list is filled before the dialog opens, and the Excel window given by the
            // strategy becomes the owner.
            ShowDialog(m_oTemplateStrategy.getExcelAppWrapper().getNativeWindow());
        }

        /// <summary>
        /// 列出模板的公式；执行顺序按列表中的位置重排（Rule的ID由它生成，不能重复）
        /// </summary>
        private void ShowCalculators()
        {
            lvwCalculator.Items.Clear();
            rtbDescription.Clear();
            IList<ExcelDataCalculator> ilCalculators = m_oCurrentTemplate.TemplateCalculatorList;
            for (int i = 0; i < ilCalculators.Count; i++)
            {
                ExcelDataCalculator oCalculator = ilCalculators[i];
                // Execution order is taken from the list position on every refresh, so after
                // deleting the second of three calculators, the third moves from order 2 to order
                // 1.
                oCalculator.ExcutedOrder = i;
                List<string> triggers = new List<string>();
                foreach (enumCalculateTrigger eTrigger in oCalculator.CalculateTriggerList)
                    triggers.Add(ExcelDataCalculator.CalculateTriggerName(eTrigger));
                ListViewItem item = new ListViewItem(new string[] { oCalculator.CalculatorName,
                    oCalculator.CalculateType == enumCalculateType.Retrive ? "提数公式" : "回写公式", string.Join("，", triggers) });
                item.Tag = oCalculator;
                lvwCalculator.Items.Add(item);
            }
        }

        private void lvwCalculator_SelectedIndexChanged(object sender, EventArgs e)
        {
            rtbDescription.Clear();
            if (lvwCalculator.SelectedItems.Count != 0)
            {
                //提数公式的描述是RTF，回写公式的是文本
                string strDesc = ((ExcelDataCalculator)lvwCalculator.SelectedItems[0].Tag).CalculatorDesc;
                // Text that starts with {\rtf is loaded as RTF; any other description is shown as
                // plain text.
                if (strDesc != null && strDesc.StartsWith(@"{\rtf")) rtbDescription.Rtf = strDesc;
                else rtbDescription.Text = strDesc;
            }
        }

        private void btnNewRetrive_Click(object sender, EventArgs e)
        {
            AddCalculator(new frmCalculatorDefineRetrive().CreateCalculator(m_oCurrentTemplate));
        }

        private void btnNewRewrite_Click(object sender, EventArgs e)
        {
            AddCalculator(new frmCalculatorDefineRewrite().CreateCalculator(m_oCurrentTemplate));
        }

        private void btnNewWizard_Click(object sender, EventArgs e)
        {
            AddCalculator(new frmCalculatorDefineCreater().CreateCalculator(m_oCurrentTemplate));
        }

        /// <summary>
        /// 新建的公式（取消时为null）加到模板公式的最后
        /// </summary>
        private void AddCalculator(ExcelDataCalculator oCalculator)
        {
            // The list view is refreshed even when nothing was added.
            if (oCalculator != null)
                m_oCurrentTemplate.TemplateCalculatorList.Add(oCalculator);
            ShowCalculators();
        }

        /// <summary>
        /// 两个窗口都就地修改公式；提数公式“另存为新公式”时窗口自己把副本加入模板
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lvwCalculator.SelectedItems.Count == 0) return;
            ExcelDataCalculator oCalculator = (ExcelDataCalculator)lvwCalculator.SelectedItems[0].Tag;
            // The calculator's type picks the editor: retrieve calculators open the retrieve
            // dialog and all others open the rewrite dialog.
            if (oCalculator.CalculateType == enumCalculateType.Retrive)
                new frmCalculatorDefineRetrive().EditCalculator(m_oCurrentTemplate, oCalculator);
            else
                new frmCalculatorDefineRewrite().EditCalculator(m_oCurrentTemplate, oCalculator);
            // The list is refreshed every time, since the editor may have changed the calculator
            // in place or appended a copy.
            ShowCalculators();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvwCalculator.SelectedItems.Count == 0) return;
            ExcelDataCalculator oCalculator = (ExcelDataCalculator)lvwCalculator.SelectedItems[0].Tag;
            // Deletion needs a Yes in the confirmation box, and the list view is refreshed only
            // when something was removed.
            if (MessageBox.Show(this, "确定删除公式“" + oCalculator.CalculatorName + "”吗？", "删除公式", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Removes the calculator object taken from the Tag; the list entry and the
                // template's entry are the same instance.
                m_oCurrentTemplate.TemplateCalculatorList.Remove(oCalculator);
                ShowCalculators();
            }
        }
    }
}
