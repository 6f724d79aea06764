/*
 * Saves or closes the data filled into the current Excel template through the strategy.
 * ShowSaveTemplateDataDialog either saves at once or shows a confirmation form; after a successful
 * save, that form switches to the record's attachments. ShowCloseTemplateDialog asks Yes/No/Cancel
 * and closes the template unless the user cancels or the save fails. Both paths go through Save,
 * which starts the template's workflow on a record's first save and reports errors instead of
 * throwing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BO.Template;
using DAL;
using DAL.Entity;
using Utilities;

namespace UI.Template
{
    /// <summary>
    /// 保存、关闭填报的数据。保存时显示确认界面（模板设置“保存报表时不弹出确认界面”时直接保存），
    /// 保存后在界面上管理该填报记录的附件
    /// </summary>
    public class frmSaveData : Form
    {
        private ITemplateStrategy_Excel m_oStrategy;
        private Button btnSave;
        private Button btnClose;
        private Label lblMessage;
        private CtlFloatDiv ctlAttachments;

        public frmSaveData(ITemplateStrategy_Excel oStrategy)
        {
            m_oStrategy = oStrategy;
            this.Text = "保存数据 - " + oStrategy.getCurrentExcelTemplate().TemplateName;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 260);
            lblMessage = new Label { Text = "保存“" + oStrategy.getCurrentExcelTemplate().TemplateName + "”中填写的数据吗？", Location = new Point(12, 12), AutoSize = true };
            // Shares the label's position; ShowAttachments hides the label before filling this
            // control.
            ctlAttachments = new CtlFloatDiv { Location = new Point(12, 12), Size = new Size(336, 200), Visible = false };
            btnSave = new Button { Name = "btnSave", Text = "保存(&S)", Location = new Point(192, 225) };
            btnClose = new Button { Text = "取消(&C)", Location = new Point(273, 225), DialogResult = DialogResult.Cancel };
            btnSave.Click += new EventHandler(btnSave_Click);
            this.Controls.AddRange(new Control[] { lblMessage, ctlAttachments, btnSave, btnClose });
            this.AcceptButton = btnSave;
            this.CancelButton = btnClose;
        }

        /// <summary>
        /// 保存数据：显示确认界面，已保存过的记录同时显示其附件
        /// </summary>
        public void ShowSaveTemplateDataDialog()
        {
            IWin32Window owner = m_oStrategy.getExcelAppWrapper().getNativeWindow();
            // 该设置对应模板属性中的“保存报表时不弹出确认界面”
            if (m_oStrategy.getCurrentExcelTemplate().ExcelSetting.ShowConfirmDialog)
            {
                if (Save(owner) != null)
                    MessageBox.Show(owner, "数据已保存！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // An existing record means an earlier save, so its attachments are shown right away.
            if (m_oStrategy.getCurrentTemplateData() != null)
                ShowAttachments(m_oStrategy.getCurrentTemplateData());
            this.ShowDialog(owner);
        }

        /// <summary>
        /// 关闭：询问是否保存，是则保存后关闭，否则直接关闭，取消则不关闭
        /// </summary>
        public void ShowCloseTemplateDialog()
        {
            IWin32Window owner = m_oStrategy.getExcelAppWrapper().getNativeWindow();
            DialogResult result = MessageBox.Show(owner, "关闭前是否保存数据？", "关闭", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // && binds tighter than ||. Cancel returns, Yes returns only when the save failed, and
            // No or a successful Yes goes on to close the template.
            if (result == DialogResult.Cancel || result == DialogResult.Yes && Save(owner) == null)
                return;
            m_oStrategy.CloseTemplate();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            RepCas oData = Save(this);
            if (oData == null)
                return;
            ShowAttachments(oData);
            // After a save the form stays open for the attachments. Save is disabled so the record
            // cannot be saved again from here, and Cancel becomes Close.
            btnSave.Enabled = false;
            btnClose.Text = "关闭(&C)";
        }

        /// <summary>
        /// 保存数据，有工作流的模板第一次保存时启动工作流；出错时提示并返回null
        /// </summary>
        private RepCas Save(IWin32Window owner)
        {
            try
            {
                // Checked before saving, because it records whether a record existed before this
                // call; only a first save starts the workflow.
                bool bFirst = m_oStrategy.getCurrentTemplateData() == null;
                RepCas oData = m_oStrategy.SaveTemplateData();
                if (bFirst)
                    StartWorkflow(oData);
                return oData;
            }
            catch (Exception ex)
            {
                // The stack trace goes only to the log; the user sees just the message.
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                MessageBox.Show(owner, "保存数据时出错：" + ex.Message, "出错信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// 由主窗口的工作流管理者按模板的工作流启动流程，流程记录指向该填报记录
        /// </summary>
        private void StartWorkflow(RepCas oData)
        {
            string strTemplateID = m_oStrategy.getCurrentExcelTemplate().TemplateID;
            EntityUtilites eu = EntityUtilites.getInstance();
            if (!eu.isHaveWorkFlow(strTemplateID))
                return;
            // The workflow manager comes from the first open frmMain; if no such form is open, no
            // workflow is started.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is frmMain)
                {
                    // The current user ID from GlobalVariable is cast to int. The returned
                    // instance id finds the workflow record, which is then linked to the saved
                    // record's Id and written back.
                    Guid instanceId = ((frmMain)frm).WorkflowManager.StartWorkflow((int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID), strTemplateID, null);
                    WorkflowItem wfItem = eu.GetWorkflowItemByGuid(instanceId);
                    wfItem.RecordId = oData.Id;
                    eu.UpdateEntity<WorkflowItem>(wfItem);
                    return;
                }
            }
        }

        /// <summary>
        /// 附件经共享会话存取，先把刚保存的记录并入该会话，以免以旧的记录覆盖
        /// </summary>
        private void ShowAttachments(RepCas oData)
        {
            EntityUtilites eu = EntityUtilites.getInstance();
            eu.m_dbSession.SaveOrUpdateCopy(oData);
            lblMessage.Visible = false;
            ctlAttachments.ShowAttachments(eu.getRepcasebyDataID(oData.Id));
        }
    }
}
