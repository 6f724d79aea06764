/*
 * The main window wires the template manager to the UI manager and offers menus for templates,
 * data entry and query, dictionaries and workflow tasks. At construction, the TemplateMan
 * singleton gets UIManager as its input service and is registered as an event handler, so later
 * notifications reach it. Menu actions either raise a named event through Notify, which shows any
 * ApplicationException as a message, or open a dialog directly. The WorkflowManager is created on
 * first use and disposed when the form closes.
 */
using System;
using System.Windows.Forms;
using BO.Template;
using CommonInterface;
using UI.Template;
using UI.Workflow;

namespace UI
{
    /// <summary>
    /// 主窗口：模板设计、数据填报与查询、数据字典和工作流任务的入口
    /// </summary>
    public class frmMain : Form
    {
        private WorkflowManager m_oWorkflowManager;

        public frmMain()
        {
            Text = "报表模板";
            Width = 640;
            Height = 120;
            // 模板管理者处理模板事件，并通过UIManager向用户取得输入
            TemplateMan.getInstance().UserInput = UIManager.getInstance();
            UIManager.getInstance().AddActionHandler(TemplateMan.getInstance());

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem miTemplate = new ToolStripMenuItem("模板");
            miTemplate.DropDownItems.Add("新建模板", null, delegate { Notify(ConstantString.Event_Template_Create, null); });
            miTemplate.DropDownItems.Add("浏览模板", null, delegate { BrowseTemplate(); });
            ToolStripMenuItem miData = new ToolStripMenuItem("数据");
            miData.DropDownItems.Add("填报数据", null, delegate { SelectTemplateForData(0); });
            miData.DropDownItems.Add("查询数据", null, delegate { SelectTemplateForData(1); });
            ToolStripMenuItem miDictionary = new ToolStripMenuItem("数据字典");
            foreach (enumDictionaryKind kind in Enum.GetValues(typeof(enumDictionaryKind)))
            {
                // Copies the loop variable so that each anonymous handler captures its own kind;
                // if the foreach variable were captured directly, older C# compilers would share
                // one variable and every item would open the last kind.
                enumDictionaryKind k = kind;
                miDictionary.DropDownItems.Add(frmDictionaryList.KindName(k), null, delegate { new frmDictionaryList(k).ShowDialog(this); });
            }
            miDictionary.DropDownItems.Add("查询条件", null, delegate { new cdlgCondition().ShowDialog(this); });
            miDictionary.DropDownItems.Add("同模板查询", null, delegate { new leixxiQuerryForm().ShowDialog(this); });
            ToolStripMenuItem miWorkflow = new ToolStripMenuItem("工作流");
            miWorkflow.DropDownItems.Add("我的任务", null, delegate { new frmTaskList(WorkflowManager).ShowDialog(this); });
            ToolStripMenuItem miExit = new ToolStripMenuItem("退出", null, delegate { Close(); });
            menu.Items.AddRange(new ToolStripItem[] { miTemplate, miData, miDictionary, miWorkflow, miExit });
            MainMenuStrip = menu;
            Controls.Add(menu);
        }

        /// <summary>
        /// 工作流管理者，第一次使用时创建
        /// </summary>
        internal WorkflowManager WorkflowManager
        {
            get
            {
                if (m_oWorkflowManager == null)
                    m_oWorkflowManager = new WorkflowManager();
                return m_oWorkflowManager;
            }
        }

        private void Notify(string strEventName, object oEvent)
        {
            try
            {
                // Only ApplicationException is caught and shown; any other exception propagates to
                // the menu click.
                UIManager.getInstance().NotifyHandler(strEventName, oEvent);
            }
            catch (ApplicationException ae)
            {
                UIManager.getInstance().ShowException(ae);
            }
        }

        private void BrowseTemplate()
        {
            string strTemplateID = (string)UIManager.getInstance().GetInput(ConstantString.Input_SelectTemplate, this, null);
            // A null or empty selection means nothing was chosen, so no event is raised; a chosen
            // id is sent with the same create event that a new template uses.
            if (!string.IsNullOrEmpty(strTemplateID))
                Notify(ConstantString.Event_Template_Create, strTemplateID);
        }

        /// <summary>
        /// 0为填报，1为查询
        /// </summary>
        private void SelectTemplateForData(int iQuery)
        {
            Notify("Event_CreateData", iQuery);
            UIManager.getInstance().GetInput(ConstantString.Input_SelectTemplateForData, this, null);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The manager is disposed only if it was ever created, so closing the form never
            // constructs one.
            if (m_oWorkflowManager != null)
                m_oWorkflowManager.Dispose();
            base.OnFormClosed(e);
        }
    }
}
