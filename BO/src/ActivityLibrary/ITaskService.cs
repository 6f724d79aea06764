using System;
using System.Collections.Generic;

namespace ActivityLibrary
{
    /// <summary>
    /// 工作流任务服务：提交任务
    /// </summary>
    public interface ITaskService
    {
        /// <summary>
        /// 把已完成任务的数据交给流程实例，流程进到下一步
        /// </summary>
        void SubmitTask(Guid instanceId, Guid taskId, Dictionary<string, object> data);
    }
}
