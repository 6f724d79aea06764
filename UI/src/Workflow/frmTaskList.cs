/*
 * Lists the current user's workflow work in one of four views, chosen by the combo box, and
 * applies task actions to the selected entry. LoadList queries EntityUtilites for the chosen view
 * and stores each returned TaskInfo or WorkflowItem in its list item's Tag. DoAction reads that
 * Tag, calls the matching WorkflowManager method, shows any exception message in a message box and
 * then reloads the list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DAL;
using DAL.Entity;
using Utilities;

namespace UI.Workflow
{
    /// <summary>
    /// 我的工作流任务：待办、已签出、已完成的任务和我发起的流程，可签出、撤回、续签、提交和终止
    /// </summary>
    public class frmTaskList : Form
    {
        private WorkflowManager m_oWorkflowManager;
        private ComboBox cboList = new ComboBox();
        private ListView lvwTasks = new ListView();

        public frmTaskList(WorkflowManager oWorkflowManager)
        {
            m_oWorkflowManager = oWorkflowManager;
            Text = "我的任务";
            ClientSize = new Size(560, 320);
            StartPosition = FormStartPosition.CenterScreen;
            cboList.DropDownStyle = ComboBoxStyle.DropDownList;
            cboList.Items.AddRange(new object[] { "待办任务", "已签出任务", "已完成任务", "我发起的流程" });
            cboList.SetBounds(12, 12, 160, 20);
            // Every change of view reloads the list from the database.
            cboList.SelectedIndexChanged += delegate { LoadList(); };
            lvwTasks.View = View.Details;
            lvwTasks.FullRowSelect = true;
            lvwTasks.MultiSelect = false;
            lvwTasks.Columns.Add("任务", 160);
            lvwTasks.Columns.Add("模板", 100);
            lvwTasks.Columns.Add("状态", 80);
            lvwTasks.Columns.Add("时间", 160);
            lvwTasks.SetBounds(12, 40, 536, 236);
            Controls.Add(cboList);
            Controls.Add(lvwTasks);
            string[] buttons = { "签出", "撤回", "续签", "提交", "终止", "关闭" };
            for (int i = 0; i < buttons.Length; i++)
            {
                Button btn = new Button();
                btn.Name = "btn" + i;
                btn.Text = buttons[i];
                btn.SetBounds(12 + i * 90, 286, 80, 24);
                // A C# for loop shares one variable across iterations, so each delegate captures
                // its own copy; capturing i directly would make every button act as 6.
                int iAction = i;
                btn.Click += delegate { DoAction(iAction); };
                Controls.Add(btn);
            }
            // This is set last, after the handlers are attached, because it raises
            // SelectedIndexChanged and loads the first view while the form is being built; a user
            // ID must already be set.
            cboList.SelectedIndex = 0;
        }

        private int CurrentUserID
        {
            // Reads the logged-in user's ID from GlobalVariable on each use; unboxing throws if it
            // was never set.
            get { return (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID); }
        }

        private void LoadList()
        {
            EntityUtilites eu = EntityUtilites.getInstance();
            IList list;
            // Index 0 is to-do tasks, 1 checked-out tasks, 2 completed tasks, and anything else is
            // the workflows the user started; each query is passed the same arguments 0 and 100.
            if (cboList.SelectedIndex == 0)
                list = eu.GetReadyTasks(CurrentUserID, 0, 100);
            else if (cboList.SelectedIndex == 1)
                list = eu.GetReservedTasks(CurrentUserID, 0, 100);
            else if (cboList.SelectedIndex == 2)
                list = eu.GetCompletedTasks(CurrentUserID, 0, 100);
            else
                list = eu.GetExecutingWorkflowItemsByUid(CurrentUserID, 0, 100);
            lvwTasks.Items.Clear();
            if (list == null)
                return;
            foreach (object o in list)
            {
                ListViewItem lvi;
                // Rows are built by runtime type: any object that is not a TaskInfo is cast to
                // WorkflowItem, which throws for other types.
                if (o is TaskInfo)
                {
                    TaskInfo task = (TaskInfo)o;
                    lvi = new ListViewItem(new string[] { task.ActivityTask == null ? "" : task.ActivityTask.TaskName,
                        task.ExcelTemplateId, task.TaskStatus, task.CreatedOn.ToString() });
                }
                else
                {
                    WorkflowItem item = (WorkflowItem)o;
                    lvi = new ListViewItem(new string[] { item.WorkflowTemplate == null ? "" : item.WorkflowTemplate.WorkflowName,
                        item.WorkflowTemplate == null ? "" : item.WorkflowTemplate.Id, item.Status, item.CreatedOn.ToString() });
                }
                // The Tag keeps the entity itself so that DoAction can tell a task from a workflow
                // and read its Guid or InstanceId.
                lvi.Tag = o;
                lvwTasks.Items.Add(lvi);
            }
        }

        /// <summary>
        /// 0签出 1撤回 2续签 3提交 4终止 5关闭；WorkflowManager拒绝的操作以其消息提示
        /// </summary>
        private void DoAction(int iAction)
        {
            // Close (index 5) needs no selection, so it is handled before the selection check.
            if (iAction == 5)
            {
                Close();
                return;
            }
            if (lvwTasks.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, "请选择一项！", "提示");
                return;
            }
            object o = lvwTasks.SelectedItems[0].Tag;
            try
            {
                // Terminate works only on a WorkflowItem, and the other actions only on a
                // TaskInfo; a wrong selection raises InvalidOperationException, and its message is
                // shown by the same catch as errors from WorkflowManager.
                if (iAction == 4)
                {
                    if (!(o is WorkflowItem))
                        throw new InvalidOperationException("请在我发起的流程中选择要终止的流程");
                    m_oWorkflowManager.TermiateWorkflow(((WorkflowItem)o).InstanceId);
                }
                else
                {
                    if (!(o is TaskInfo))
                        throw new InvalidOperationException("请选择一个任务");
                    Guid taskGuid = ((TaskInfo)o).TaskGuid;
                    if (iAction == 0)
                        m_oWorkflowManager.ReserveTask(taskGuid, CurrentUserID);
                    else if (iAction == 1)
                        m_oWorkflowManager.WithdrawTask(taskGuid, CurrentUserID);
                    else if (iAction == 2)
                        m_oWorkflowManager.ReserveTaskAgain(taskGuid, CurrentUserID);
                    else
                        m_oWorkflowManager.SubmitTask(CurrentUserID, taskGuid, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "提示");
            }
            // The list is reloaded after every action, including a failed one, so it reflects the
            // current stored state.
            LoadList();
        }
    }
}
