/*
 * Hosts a Windows Workflow Foundation runtime that keeps instances in SQL persistence and
 * tracking, runs them only when the manual scheduler is told to, and keeps WorkflowItem and
 * TaskInfo rows in step with those instances. StartWorkflow builds an instance from stored markup,
 * saves a Running row, runs the instance on the calling thread and then unloads it. A task row
 * moves from Ready to Reserved through ReserveTask, back to Ready through WithdrawTask, or to
 * Completed through SubmitTask, which hands data to the instance and runs it again. The Completed
 * and Terminated handlers stamp the row and mark its still-open tasks Abandoned, and Dispose stops
 * and releases the runtime.
 */
using System;
using System.Collections.Generic;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using System.Workflow.Runtime.Tracking;
using System.IO;
using DAL;
using DAL.Entity;
using System.Xml;
using ActivityLibrary;
using Utilities;

namespace UI.Workflow
{
    /// <summary>
    /// Owns one runtime for its lifetime; callers should Dispose it so the runtime is stopped.
    /// </summary>
    public class WorkflowManager : IDisposable
    {
        private WorkflowRuntime _runtime;
        private ManualWorkflowSchedulerService _manualService;
        private ITaskService _taskService;
        private EntityUtilites _entityUtils;

        public WorkflowManager()
        {
            string dbConnstr = Utilities.DataBaseAlias.getConnectionString();
            _entityUtils = EntityUtilites.getInstance();
            _runtime = new WorkflowRuntime();
            _taskService = new TaskService();
            _runtime.AddService(_taskService);

            // With the manual scheduler an instance does no work until RunWorkflow is called, and
            // it then runs on the caller's thread.
            _manualService = new ManualWorkflowSchedulerService();
            _runtime.AddService(_manualService);

            
            // Lets persistence and tracking share one connection per commit batch, so their writes
            // need no distributed transaction.
            _runtime.AddService(new SharedConnectionWorkflowCommitWorkBatchService(dbConnstr));
            // Passing false keeps idle instances loaded; the two spans set a ten-minute instance
            // ownership lease and a one-minute poll for expired timers.
            _runtime.AddService(new SqlWorkflowPersistenceService(dbConnstr, false, new TimeSpan(0, 10, 0), new TimeSpan(0, 1, 0)));

            SqlTrackingService tracking = new SqlTrackingService(dbConnstr);
            // Tracking records are written on their own, outside the workflow's commit batch.
            tracking.IsTransactional = false;
            _runtime.AddService(tracking);

            // Only the Completed and Terminated handlers do any work.
            _runtime.WorkflowCreated += new EventHandler<WorkflowEventArgs>(_runtime_WorkflowCreated);
            _runtime.WorkflowIdled += new EventHandler<WorkflowEventArgs>(_runtime_WorkflowIdled);
            _runtime.WorkflowLoaded += new EventHandler<WorkflowEventArgs>(_runtime_WorkflowLoaded);
            _runtime.WorkflowPersisted += new EventHandler<WorkflowEventArgs>(_runtime_WorkflowPersisted);
            _runtime.WorkflowCompleted += new EventHandler<WorkflowCompletedEventArgs>(_runtime_WorkflowCompleted);
            _runtime.WorkflowTerminated += new EventHandler<WorkflowTerminatedEventArgs>(_runtime_WorkflowTerminated);

            _runtime.StartRuntime();
        }

        void _runtime_WorkflowLoaded(object sender, WorkflowEventArgs e)
        {
        }

        void _runtime_WorkflowPersisted(object sender, WorkflowEventArgs e)
        {
        }

        void _runtime_WorkflowIdled(object sender, WorkflowEventArgs e)
        {
        }

        void _runtime_WorkflowCreated(object sender, WorkflowEventArgs e)
        {

        }

        /// <summary>
        /// Rows with no matching instance id are ignored.
        /// </summary>
        void _runtime_WorkflowTerminated(object sender, WorkflowTerminatedEventArgs e)
        {
            WorkflowItem wfItem = _entityUtils.GetWorkflowItemByGuid(e.WorkflowInstance.InstanceId);

            if (wfItem != null)
            {
                wfItem.TerminatedOn = DateTime.Now;
                wfItem.Status = "Terminated";

                foreach (TaskInfo item in wfItem.WorkflowTaskInfos)
                {
                    // Completed tasks keep their status; only Ready and Reserved ones become
                    // Abandoned.
                    if (item.TaskStatus == "Ready" || item.TaskStatus == "Reserved")
                    {
                        item.TaskStatus = "Abandoned";
                    }
                }
                _entityUtils.UpdateEntity<WorkflowItem>(wfItem);
            }
        }

        void _runtime_WorkflowCompleted(object sender, WorkflowCompletedEventArgs e)
        {
            WorkflowItem wfItem = _entityUtils.GetWorkflowItemByGuid(e.WorkflowInstance.InstanceId);
            if (wfItem != null)
            {
                wfItem.CompletedOn = DateTime.Now;
                wfItem.Status = "Completed";

                // Any exception while walking the tasks is swallowed, so the Completed status and
                // time are still saved.
                try
                {
                    foreach (TaskInfo item in wfItem.WorkflowTaskInfos)
                    {
                        if (item.TaskStatus == "Ready" || item.TaskStatus == "Reserved")
                        {
                            item.TaskStatus = "Abandoned";
                        }
                    }
                }
                catch
                { 
                }
                
                _entityUtils.UpdateEntity<WorkflowItem>(wfItem);
            }
        }

        /// <summary>
        /// Exposed so callers can drive RunWorkflow for instances they load themselves.
        /// </summary>
        public ManualWorkflowSchedulerService WorkflowScheduler
        { get { return _manualService; } }

        /// <summary>
        /// A Ready task may be submitted by any user, but a Reserved one only by the holder:
        /// reserved by 7 and submitted by 8 throws, submitted by 7 goes ahead.
        /// </summary>
        internal void SubmitTask(int uid, Guid taskId, Dictionary<string, Object> data)
        {
            TaskInfo task = _entityUtils.GetTaskInfoByGuid(taskId);
            if (task == null)
            {
                throw new InvalidOperationException("要提交的任务不存在！");
            }
            if (task.TaskStatus == "Completed" || task.TaskStatus == "Abandoned")
            {
                throw new InvalidOperationException("不能提交已完成的任务");
            }
            if (task.TaskStatus == "Reserved" && task.ReservedBy != uid)
            {
                throw new InvalidOperationException("任务被其他人签出");
            }

            _taskService.SubmitTask(task.Workflow.InstanceId, taskId, data);

            task.CompletedBy = uid;
            task.CompletedOn = DateTime.Now;
            task.TaskStatus = "Completed";
            // The task row is marked Completed only after the data reaches the workflow, so if
            // the service call above throws, the task stays open in the database.
            _entityUtils.UpdateEntity<TaskInfo>(task);

            // Runs the instance now so it processes the submitted data on this thread.
            _manualService.RunWorkflow(task.Workflow.InstanceId);
        }

        internal Guid StartWorkflow(int uid, string workflowTemplateId, Dictionary<string, Object> data)
        {
            WorkflowTemplate wfTemplate = _entityUtils.GetWorkflowTemplate(workflowTemplateId);

            using (Stream wfStream = new MemoryStream(wfTemplate.WorkflowMarkup))
            {
                using (XmlReader reader = new XmlTextReader(wfStream) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
                {
                    // The caller's values go under the single key DataSet, so the root activity
                    // must expose a settable DataSet property; null data becomes an empty
                    // dictionary.
                    Dictionary<string, object> data2 = new Dictionary<string, object>();
                    if (data == null) data = new Dictionary<string, object>();
                    data2.Add("DataSet", data);

                    // No rules reader is passed, so the markup must carry no separate rules.
                    WorkflowInstance wf = _runtime.CreateWorkflow(reader, null, data2);

                    WorkflowItem wfItem = new WorkflowItem();
                    wfItem.InstanceId = wf.InstanceId;
                    wfItem.CreatedBy = uid;
                    wfItem.CreatedOn = DateTime.Now;
                    wfItem.Status = "Running";                    
                    wfItem.WorkflowTemplate = _entityUtils.GetWorkflowTemplate(workflowTemplateId);
                    // A fixed early date stands in for a missing time, since these columns get no
                    // null.
                    wfItem.RecordId = "";
                    wfItem.TerminatedOn = new DateTime(1900, 1, 1);
                    wfItem.CompletedOn = new DateTime(1900, 1, 1);
                    // Saved before Start, because RunWorkflow runs synchronously and the Completed
                    // or Terminated handler may look this row up by instance id during that call.
                    _entityUtils.SaveEntity<WorkflowItem>(wfItem);

                    wf.Start();
                    _manualService.RunWorkflow(wf.InstanceId);
                    // Unloading writes the instance to the SQL store and frees it from memory, so
                    // a later call loads it back by id.
                    wf.Unload();

                    return wf.InstanceId;
                }
            }
        }

        public void ReserveTask(Guid taskId, int uid)
        {
            TaskInfo taskInfo = _entityUtils.GetTaskInfoByGuid(taskId);

            ReserveTask(taskInfo, uid);
        }

        /// <summary>
        /// Only a Ready task can be reserved; Reserved throws one message, and every other status,
        /// Abandoned included, throws the completed message.
        /// </summary>
        public void ReserveTask(TaskInfo task, int uid)
        {
            if (task == null)
            {
                throw new ArgumentNullException("要提交的任务不存在!");
            }
            if (task.TaskStatus == "Ready")
            {
                task.ReservedBy = uid;
                task.ReservedOn = DateTime.Now;
                task.TaskStatus = "Reserved";

                _entityUtils.UpdateEntity<TaskInfo>(task);
            }
            else
            {
                if (task.TaskStatus == "Reserved")
                {
                    throw new InvalidOperationException("此任务已经处于迁出状态");
                }
                else
                {
                    throw new InvalidOperationException("此任务已经处于完成状态");
                }
            }
        }

        /// <summary>
        /// Renews the reservation time for the user who already holds it; any other user, or a task
        /// not Reserved, throws.
        /// </summary>
        public void ReserveTaskAgain(Guid taskId, int uid)
        {
            TaskInfo task = _entityUtils.GetTaskInfoByGuid(taskId);

            if (task == null)
            {
                throw new InvalidOperationException("要提交的任务不存在！");
            }
            if (task.TaskStatus == "Ready")
            {
                throw new InvalidOperationException("非法操作！");
            }
            if (task.TaskStatus == "Reserved")
            {
                if (task.ReservedBy == uid)
                {
                    task.ReservedOn = DateTime.Now;

                    _entityUtils.UpdateEntity<TaskInfo>(task);
                }
                else
                {
                    throw new InvalidOperationException("非法操作！");
                }
            }
            else
            {
                throw new InvalidOperationException("此任务已经处于完成状态");
            }
        }

        public void WithdrawTask(Guid taskId, int uid)
        {
            TaskInfo taskInfo = _entityUtils.GetTaskInfoByGuid(taskId);

            WithdrawTask(taskInfo, uid);
        }

        /// <summary>
        /// Returns the task to Ready for its holder; ReservedBy and ReservedOn are left as they
        /// were.
        /// </summary>
        public void WithdrawTask(TaskInfo task, int uid)
        {
            if (task == null)
            {
                throw new InvalidOperationException("要提交的任务不存在！");
            }
            if (task.TaskStatus == "Ready")
            {
                throw new InvalidOperationException("此任务已经处于就绪状态");
            }
            if (task.TaskStatus == "Reserved")
            {
                if (task.ReservedBy == uid)
                {
                    task.TaskStatus = "Ready";
                    _entityUtils.UpdateEntity<TaskInfo>(task);
                }
                else
                {
                    throw new InvalidOperationException("非法操作！");
                }
            }
            else
            {
                throw new InvalidOperationException("此任务已经处于完成状态");
            }
        }

        /// <summary>
        /// An empty id returns null without asking the runtime.
        /// </summary>
        public WorkflowInstance GetInstance(Guid instanceId)
        {
            if (instanceId == Guid.Empty)
                return null;
            return _runtime.GetWorkflow(instanceId);
        }

        public void ClearInstanceOwnerShip(Guid instanceId)
        {

        }

        /// <summary>
        /// Errors from StopRuntime are ignored so the runtime is still disposed, and clearing the
        /// field makes a second call do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_runtime != null)
            {
                try
                {
                    try
                    {
                        _runtime.StopRuntime();
                    }
                    catch (Exception)
                    {
                    }
                }
                finally 
                {
                    _runtime.Dispose();
                }
                _runtime = null;
            }
        }

        /// <summary>
        /// Termination raises WorkflowTerminated, whose handler marks the row and its open tasks.
        /// </summary>
        internal void TermiateWorkflow(Guid instanceId)
        {
            WorkflowInstance wf = _runtime.GetWorkflow(instanceId);
            wf.Terminate("发起人要求终止工作流");
            wf = null;
        }
    }
}
