/*
 * Drives the client through its real classes: UIManager's handler dispatch, the login and template
 * forms, the auto-number generator and WorkflowManager's task state rules. Private fields and
 * handlers are reached by reflection, through Field<T> or direct GetField and GetMethod calls, so
 * renaming one of them in those forms breaks these tests at run time, not at compile time.
 * CloseMessages lets a test run code that pops message boxes, closing and counting them. The
 * workflow test saves its own template and expects user 1 to see tasks whose jobs use the first
 * department and role 4.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CommonInterface;
using DAL;
using DAL.Entity;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using UI;
using UI.Framework;
using UI.Workflow;
using Utilities;

namespace Tests
{
    /// <summary>
    /// The client: UIManager's dispatch, the login check and template dialogs (under Xvfb) and WorkflowManager's task rules.
    /// </summary>
    [TestClass]
    public class ClientTests
    {
        /// <summary>
        /// Test double whose answer is a swappable delegate, so one registered instance can return
        /// true, return false or throw on later calls without being registered again.
        /// </summary>
        private class Handler : ICommonEventHandler
        {
            public Func<bool> Result;
            public bool HandleEvent(string strEventName, object oEvent) { return Result(); }
        }

        [TestMethod]
        public void NotifyHandlerRules()
        {
            // Both handlers are added to the instance from getInstance and are not removed here,
            // so they stay registered on it after the test.
            UIManager um = UIManager.getInstance();
            Handler first = new Handler { Result = () => false };
            Handler last = new Handler { Result = () => true };
            um.AddActionHandler(first);
            um.AddActionHandler(last);
            // A false from the earlier handler does not stop the true from the later one being
            // reported.
            Assert.IsTrue(um.NotifyHandler("Event_Any", null));
            last.Result = () => { throw new InvalidOperationException(); };
            // An InvalidOperationException thrown by a handler comes back as a false result rather
            // than escaping.
            Assert.IsFalse(um.NotifyHandler("Event_Any", null));
            last.Result = () => { throw new ApplicationException("stop"); };
            // An ApplicationException, by contrast, reaches the caller with its message unchanged.
            Assert.AreEqual("stop", Assert.ThrowsException<ApplicationException>(() => um.NotifyHandler("Event_Any", null)).Message);
            last.Result = () => true;
            // For Event_CreateData the event argument ends up in the private onlyQuery field; the
            // two calls check that 1 and then 0 are kept as given.
            um.NotifyHandler("Event_CreateData", 1);
            Assert.AreEqual(1, typeof(UIManager).GetField("onlyQuery", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(um));
            um.NotifyHandler("Event_CreateData", 0);
            Assert.AreEqual(0, typeof(UIManager).GetField("onlyQuery", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(um));
        }

        /// <summary>
        /// Types the login and password and presses OK, closing any message box it shows; returns the message count.
        /// </summary>
        private static int Login(frmLogin form, string strLogin, string strPassword)
        {
            form.Controls["txtLogin"].Text = strLogin;
            form.Controls["txtPassword"].Text = strPassword;
            // PerformClick is passed as the action, so the OK handler runs inside CloseMessages
            // and any message box it raises is closed and counted.
            return CloseMessages(form, ((Button)form.Controls["btnOk"]).PerformClick);
        }

        /// <summary>
        /// Runs action, closing any message box it shows over form; returns the message count.
        /// </summary>
        private static int CloseMessages(Form form, Action action)
        {
            int iMessages = 0;
            // A Windows Forms timer ticks on the UI thread, so it only fires while a message loop
            // is pumping. A modal box opened by the action runs such a loop, which lets the tick
            // close it; if the action shows nothing modal, no tick runs and the count stays 0.
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    // Each tick closes at most one visible form other than the one under test; a
                    // second box is handled by a later tick, 100 ms on.
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f != form && f.Visible)
                        {
                            iMessages++;
                            f.Close();
                            return;
                        }
                    }
                };
                timer.Start();
                // The timer is disposed once the action returns, so a box that appears after that
                // is neither closed nor counted.
                action();
            }
            return iMessages;
        }

        /// <summary>
        /// GetField with these flags does not find private fields declared on a base class, and a
        /// missing name gives null and then a NullReferenceException.
        /// </summary>
        private static T Field<T>(object o, string strName)
        {
            return (T)o.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [TestMethod]
        public void TemplateDialogsHandleAnUnsetPeriodAndAnEmptyTitleCount()
        {
            // A ledger template made without picking a period gets the first one, not -1.
            using (UI.Template.frmCreateTemplateDialog dialog = new UI.Template.frmCreateTemplateDialog(true))
            {
                // Choosing the statistics option without ever setting a period is the case under
                // test.
                Field<RadioButton>(dialog, "radStat").Checked = true;
                BO.Template.ExcelTemplate template = (BO.Template.ExcelTemplate)dialog.GetType()
                    .GetMethod("CreateTempalte", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null);
                Assert.AreEqual(BO.Template.enumStatPeriod.ENUM_STAT_PERIOD_OFFTEN, template.TemplateType.StatPeriod);
            }
            // The cross style stays on step 1, with a message, while a title count is empty.
            using (UI.Template.frmMultiDefItem wizard = new UI.Template.frmMultiDefItem(null, new BO.Template.ExcelPositionInfo("Sheet1", "C3:E6")))
            {
                // buttonFlag is set directly to select the cross layout without clicking through
                // the earlier step.
                wizard.GetType().GetField("buttonFlag", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(wizard, BO.Template.enumExcelPositionInfoStyle.cross);
                Field<TextBox>(wizard, "txbUp2").Text = "";
                WizardBase.WizardControl control = Field<WizardBase.WizardControl>(wizard, "wizardMultiDefItem");
                // Putting the wizard on step 1 makes the Next handler validate that step.
                control.CurrentStepIndex = 1;
                WizardBase.WizardNextButtonClickEventArgs args = new WizardBase.WizardNextButtonClickEventArgs();
                wizard.Show();
                // The private Next handler is invoked with a fresh args object, and exactly one
                // message box must appear.
                Assert.AreEqual(1, CloseMessages(wizard, () => wizard.GetType().GetMethod("wizardMultiDefItem_NextButtonClick",
                    BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, new object[] { control, args })));
                // Cancel set on the args is what keeps the wizard from leaving step 1.
                Assert.IsTrue(args.Cancel);
            }
        }

        [TestMethod]
        public void LoginIsCheckedAgainstTheUsersTable()
        {
            using (frmLogin form = new frmLogin())
            {
                form.Show();
                // An empty password and a wrong one each give exactly one message and leave
                // LoginUser null.
                Assert.AreEqual(1, Login(form, "admin", ""));
                Assert.AreEqual(1, Login(form, "admin", "wrong"));
                Assert.IsNull(form.LoginUser);
                // Correct credentials show no message, set LoginUser and store its Id as the
                // current user id.
                Assert.AreEqual(0, Login(form, "admin", "admin"));
                Assert.AreEqual("admin", form.LoginUser.DbUserLogin);
                Assert.AreEqual(form.LoginUser.Id, GlobalVariable.getVariable(GlobalVariable.CurrentUserID));
            }
        }

        [TestMethod]
        public void NewRuleIdFollowsDateAndReuseStyle()
        {
            IdRule rule = new IdRule();
            // The trailing space in "PO " does not appear in the result, and DbnoStyle 4 gives a
            // four-digit counter starting at 0001.
            rule.Dbprefix = "PO ";
            rule.DbnoStyle = 4;
            rule.DbymdStyle = (short)BO.Template.DatatransferObject.enumDateTimeStyle.YYYYMM;
            Assert.AreEqual("PO" + DateTime.Now.ToString("yyyyMM") + "0001", UI.Template.frmDefineAutoNo.genNewRuleID(rule));
            rule.DbymdStyle = (short)BO.Template.DatatransferObject.enumDateTimeStyle.None;
            Assert.AreEqual("PO0001", UI.Template.frmDefineAutoNo.genNewRuleID(rule));
            // With the AvailableToday reuse style the same rule yields null instead of a number.
            rule.DbreuseStyle = (short)BO.Template.DatatransferObject.enumReuseStyle.AvailableToday;
            Assert.IsNull(UI.Template.frmDefineAutoNo.genNewRuleID(rule));
        }

        [TestMethod]
        public void WorkflowTasksAreReservedSubmittedAndAbandoned()
        {
            // Builds a two-step template, 审核 then 批准; each step has a single job for the first
            // department and role 4.
            EntityUtilites eu = EntityUtilites.getInstance();
            Department dept = (Department)eu.getDepartment(null)[0];
            Role role = (Role)eu.getRoleById(4)[0];
            WorkflowTemplate wt = new WorkflowTemplate();
            wt.Id = "9.1";
            wt.WorkflowName = "审批";
            wt.CreatedOn = DateTime.Now;
            string strMarkup = "<Workflow>";
            foreach (string strName in new string[] { "审核", "批准" })
            {
                ActivityTask at = new ActivityTask();
                at.ActivityGuid = Guid.NewGuid();
                at.TaskName = strName;
                at.WorkflowTemplate = wt;
                ActivityJob aj = new ActivityJob();
                aj.ActivityTask = at;
                aj.Department = dept;
                aj.Role = role;
                at.ActivityJobs.Add(aj);
                wt.ActivityTasks.Add(at);
                // The markup lists one Step per task in task order, and FirstActivityGuid marks
                // where an instance starts.
                strMarkup += "<Step ActivityGuid=\"" + at.ActivityGuid + "\"/>";
            }
            wt.FirstActivityGuid = ((ActivityTask)wt.ActivityTasks[0]).ActivityGuid;
            wt.WorkflowMarkup = System.Text.Encoding.UTF8.GetBytes(strMarkup + "</Workflow>");
            eu.SaveOrUpdateEntity<WorkflowTemplate>(wt);

            using (WorkflowManager wm = new WorkflowManager())
            {
                Guid first = wm.StartWorkflow(1, wt.Id, null);
                TaskInfo task = (TaskInfo)eu.GetReadyTasks(1, 0, 10)[0];
                wm.ReserveTask(task.TaskGuid, 1);
                // Once user 1 holds the reservation, user 2 can neither reserve, withdraw nor
                // submit the task; each attempt throws.
                Assert.ThrowsException<InvalidOperationException>(() => wm.ReserveTask(task.TaskGuid, 2));
                Assert.ThrowsException<InvalidOperationException>(() => wm.WithdrawTask(task.TaskGuid, 2));
                Assert.ThrowsException<InvalidOperationException>(() => wm.SubmitTask(2, task.TaskGuid, null));
                // A submit by the holder completes the task and readies the next step; submitting
                // that one completes the whole instance.
                wm.SubmitTask(1, task.TaskGuid, new Dictionary<string, object>());
                Assert.AreEqual("Completed", eu.GetTaskInfoByGuid(task.TaskGuid).TaskStatus);
                TaskInfo next = (TaskInfo)eu.GetReadyTasks(1, 0, 10)[0];
                Assert.AreEqual("批准", next.ActivityTask.TaskName);
                wm.SubmitTask(1, next.TaskGuid, null);
                Assert.AreEqual("Completed", eu.GetWorkflowItemByGuid(first).Status);

                Guid second = wm.StartWorkflow(1, wt.Id, null);
                TaskInfo open = (TaskInfo)eu.GetReadyTasks(1, 0, 10)[0];
                // Terminating an instance whose first task is still open marks that task Abandoned
                // and the instance Terminated.
                wm.TermiateWorkflow(second);
                Assert.AreEqual("Abandoned", eu.GetTaskInfoByGuid(open.TaskGuid).TaskStatus);
                Assert.AreEqual("Terminated", eu.GetWorkflowItemByGuid(second).Status);
                // A later submit on the abandoned task throws and leaves its status as it was.
                Assert.ThrowsException<InvalidOperationException>(() => wm.SubmitTask(1, open.TaskGuid, null));
                Assert.AreEqual("Abandoned", eu.GetTaskInfoByGuid(open.TaskGuid).TaskStatus);
            }
        }
    }
}
