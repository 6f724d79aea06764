// Stand-in for Windows Workflow Foundation 3 (System.Workflow.Runtime.Hosting and .Tracking), written from
// WorkflowManager's calls. Instances live in memory and move synchronously (see WorkflowRuntime.cs), so the
// scheduler has nothing left to run, and the commit, persistence and tracking services are accepted and do nothing.
using System.Workflow.Runtime;

namespace System.Workflow.Runtime.Hosting
{
    /// <summary>Base of the services a runtime hands its workflows' life to.</summary>
    public abstract class WorkflowRuntimeService
    {
        /// <summary>The runtime the service was added to.</summary>
        protected internal WorkflowRuntime Runtime { get; internal set; }

        /// <summary>Called by WorkflowRuntime.StartRuntime.</summary>
        protected internal virtual void OnStarted()
        {
        }

        /// <summary>Called by WorkflowRuntime.StopRuntime.</summary>
        protected internal virtual void OnStopped()
        {
        }
    }

    public class ManualWorkflowSchedulerService
    {
        /// <summary>The instance has already done its work on the caller's thread; nothing waits to run.</summary>
        public bool RunWorkflow(Guid workflowId)
        {
            return true;
        }
    }

    /// <summary>Accepted and does nothing: there is no batch to commit.</summary>
    public class SharedConnectionWorkflowCommitWorkBatchService
    {
        public SharedConnectionWorkflowCommitWorkBatchService(string connectionString)
        {
        }
    }

    /// <summary>Accepted and does nothing: instances are not persisted.</summary>
    public class SqlWorkflowPersistenceService
    {
        public SqlWorkflowPersistenceService(string connectionString, bool unloadOnIdle, TimeSpan instanceOwnershipDuration, TimeSpan loadingInterval)
        {
        }
    }
}

namespace System.Workflow.Runtime.Tracking
{
    /// <summary>Accepted and does nothing: nothing is tracked.</summary>
    public class SqlTrackingService
    {
        public SqlTrackingService(string connectionString)
        {
        }

        public bool IsTransactional { get; set; }
    }
}
