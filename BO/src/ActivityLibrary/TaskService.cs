/*
 * Tracks workflows in the runtime as a hosted service. When an instance starts, it saves a "Ready"
 * task for the first step. SubmitTask hands a finished task's data to the waiting step and saves a
 * task for the step after it. Step order comes from getSteps, which parses the template markup
 * each time it is needed. Both paths look up records through the EntityUtilites singleton and save
 * tasks through CreateTask. The service must be added to the runtime before the runtime starts,
 * because OnStarted is where the WorkflowStarted handler is attached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using System.Xml;
using DAL;
using DAL.Entity;

namespace ActivityLibrary
{
    /// <summary>
    /// 跟随运行时中的流程：流程启动时生成第一步的任务，任务提交后流程进到下一步并生成下一步的任务。
    /// 流程的步骤是流程模板标记中根元素下带ActivityGuid属性的子元素，按文档顺序。
    /// </summary>
    public class TaskService : WorkflowRuntimeService, ITaskService
    {
        protected override void OnStarted()
        {
            Runtime.WorkflowStarted += new EventHandler<WorkflowEventArgs>(Runtime_WorkflowStarted);
        }

        protected override void OnStopped()
        {
            // A newly built delegate still removes the handler, because delegates compare equal
            // when their target and method match.
            Runtime.WorkflowStarted -= new EventHandler<WorkflowEventArgs>(Runtime_WorkflowStarted);
        }

        void Runtime_WorkflowStarted(object sender, WorkflowEventArgs e)
        {
            // WorkflowManager保存了流程记录才启动实例
            WorkflowItem wfItem = EntityUtilites.getInstance().GetWorkflowItemByGuid(e.WorkflowInstance.InstanceId);
            // A template that records its first step skips parsing the markup.
            Guid firstGuid = wfItem.WorkflowTemplate.FirstActivityGuid;
            if (firstGuid == Guid.Empty)
            {
                // 没有记下第一步时取标记中的第一步；没有步骤的流程不生成任务，随即完成
                List<Guid> steps = getSteps(wfItem.WorkflowTemplate);
                if (steps.Count == 0)
                    return;
                firstGuid = steps[0];
            }
            CreateTask(wfItem, firstGuid);
        }

        public void SubmitTask(Guid instanceId, Guid taskId, Dictionary<string, object> data)
        {
            TaskInfo task = EntityUtilites.getInstance().GetTaskInfoByGuid(taskId);
            Guid stepGuid = task.ActivityTask.ActivityGuid;
            // The data goes to the instance queue named by the step's Guid, so the activity
            // waiting on that queue resumes with it.
            Runtime.GetWorkflow(instanceId).EnqueueItem(stepGuid, data, null, null);

            // 最后一步之后不再有任务，运行时完成流程
            List<Guid> steps = getSteps(task.Workflow.WorkflowTemplate);
            // With steps [g1, g2, g3], submitting g2 gives iNext 2 and a task for g3; submitting
            // g3 gives 3, equal to Count, so no task is created.
            int iNext = steps.IndexOf(stepGuid) + 1;
            if (iNext < steps.Count)
                CreateTask(task.Workflow, steps[iNext]);
        }

        private void CreateTask(WorkflowItem wfItem, Guid activityGuid)
        {
            EntityUtilites entityUtils = EntityUtilites.getInstance();
            // 未预约、未完成的日期记为1900-1-1
            DateTime notYet = new DateTime(1900, 1, 1);
            TaskInfo task = new TaskInfo(Guid.NewGuid(), DateTime.Now, 0, notYet, notYet, 0, "Ready",
                wfItem.WorkflowTemplate.Id, entityUtils.GetActivityTaskByGuid(activityGuid), wfItem);
            // 加入流程记录的任务列表，流程终止或完成时才能看到它
            wfItem.WorkflowTaskInfos.Add(task);
            entityUtils.SaveEntity<TaskInfo>(task);
        }

        private static List<Guid> getSteps(WorkflowTemplate wfTemplate)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(new MemoryStream(wfTemplate.WorkflowMarkup));
            List<Guid> steps = new List<Guid>();
            // Only direct children of the root element are read, so nested elements are ignored; a
            // malformed ActivityGuid value makes new Guid throw FormatException.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                XmlElement step = node as XmlElement;
                if (step != null && step.HasAttribute("ActivityGuid"))
                    steps.Add(new Guid(step.GetAttribute("ActivityGuid")));
            }
            return steps;
        }
    }
}
