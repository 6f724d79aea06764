// Stand-in for Windows Workflow Foundation 3 (System.Workflow.Runtime), written from WorkflowManager's calls.
// A workflow is read as a plain sequential list: the child elements of the markup's root that carry an
// ActivityGuid attribute, in document order, are its steps. A started instance waits at its first step;
// EnqueueItem with the guid of the step it waits at moves it on, and past the last step it completes.
// Instances live in memory for the program's run; every event fires synchronously on the caller's thread.
using System.Collections.Generic;
using System.Xml;
using System.Workflow.Runtime.Hosting;

namespace System.Workflow.Runtime
{
    /// <summary>Pending work handed along with a queue item; the stand-in never runs it.</summary>
    public interface IPendingWork
    {
    }

    public class WorkflowEventArgs : EventArgs
    {
        private WorkflowInstance m_instance;

        internal WorkflowEventArgs(WorkflowInstance instance)
        {
            m_instance = instance;
        }

        public WorkflowInstance WorkflowInstance
        {
            get { return m_instance; }
        }
    }

    public class WorkflowCompletedEventArgs : WorkflowEventArgs
    {
        internal WorkflowCompletedEventArgs(WorkflowInstance instance) : base(instance)
        {
        }
    }

    public class WorkflowTerminatedEventArgs : WorkflowEventArgs
    {
        internal WorkflowTerminatedEventArgs(WorkflowInstance instance) : base(instance)
        {
        }
    }

    public class WorkflowRuntime : IDisposable
    {
        private List<object> m_services = new List<object>();
        private Dictionary<Guid, WorkflowInstance> m_instances = new Dictionary<Guid, WorkflowInstance>();

        public event EventHandler<WorkflowEventArgs> WorkflowCreated;
        public event EventHandler<WorkflowEventArgs> WorkflowStarted;
        public event EventHandler<WorkflowEventArgs> WorkflowIdled;
        // Nothing is ever unloaded to or loaded from a store here, so these two never fire.
#pragma warning disable 67
        public event EventHandler<WorkflowEventArgs> WorkflowLoaded;
        public event EventHandler<WorkflowEventArgs> WorkflowPersisted;
#pragma warning restore 67
        public event EventHandler<WorkflowCompletedEventArgs> WorkflowCompleted;
        public event EventHandler<WorkflowTerminatedEventArgs> WorkflowTerminated;

        public void AddService(object service)
        {
            m_services.Add(service);
            WorkflowRuntimeService rs = service as WorkflowRuntimeService;
            if (rs != null)
                rs.Runtime = this;
        }

        public void StartRuntime()
        {
            foreach (object service in m_services)
                if (service is WorkflowRuntimeService)
                    ((WorkflowRuntimeService)service).OnStarted();
        }

        public void StopRuntime()
        {
            foreach (object service in m_services)
                if (service is WorkflowRuntimeService)
                    ((WorkflowRuntimeService)service).OnStopped();
        }

        /// <summary>Drops the instances still in memory.</summary>
        public void Dispose()
        {
            m_instances.Clear();
        }

        /// <summary>
        /// Builds an instance from the markup's steps. The rules and the named arguments are accepted
        /// and not used: the steps take no parameters here.
        /// </summary>
        public WorkflowInstance CreateWorkflow(XmlReader workflowDefinitionReader, XmlReader rulesReader, Dictionary<string, object> namedArgumentValues)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(workflowDefinitionReader);
            List<Guid> steps = new List<Guid>();
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                XmlElement step = node as XmlElement;
                if (step != null && step.HasAttribute("ActivityGuid"))
                    steps.Add(new Guid(step.GetAttribute("ActivityGuid")));
            }
            WorkflowInstance wf = new WorkflowInstance(this, steps);
            m_instances.Add(wf.InstanceId, wf);
            if (WorkflowCreated != null)
                WorkflowCreated(this, new WorkflowEventArgs(wf));
            return wf;
        }

        public WorkflowInstance GetWorkflow(Guid instanceId)
        {
            WorkflowInstance wf;
            if (!m_instances.TryGetValue(instanceId, out wf))
                throw new InvalidOperationException("Workflow instance " + instanceId + " is not in this runtime.");
            return wf;
        }

        internal void Started(WorkflowInstance wf)
        {
            if (WorkflowStarted != null)
                WorkflowStarted(this, new WorkflowEventArgs(wf));
        }

        /// <summary>The instance arrived at a step and waits there, or went past the last one and completed.</summary>
        internal void Moved(WorkflowInstance wf, bool bCompleted)
        {
            if (!bCompleted)
            {
                if (WorkflowIdled != null)
                    WorkflowIdled(this, new WorkflowEventArgs(wf));
                return;
            }
            m_instances.Remove(wf.InstanceId);
            if (WorkflowCompleted != null)
                WorkflowCompleted(this, new WorkflowCompletedEventArgs(wf));
        }

        internal void Terminated(WorkflowInstance wf)
        {
            m_instances.Remove(wf.InstanceId);
            if (WorkflowTerminated != null)
                WorkflowTerminated(this, new WorkflowTerminatedEventArgs(wf));
        }
    }

    public class WorkflowInstance
    {
        private WorkflowRuntime m_runtime;
        private List<Guid> m_steps;
        private Guid m_instanceId = Guid.NewGuid();
        // Index of the step the instance waits at; -1 until it is started.
        private int m_current = -1;

        internal WorkflowInstance(WorkflowRuntime runtime, List<Guid> steps)
        {
            m_runtime = runtime;
            m_steps = steps;
        }

        public Guid InstanceId
        {
            get { return m_instanceId; }
        }

        public void Start()
        {
            m_runtime.Started(this);
            MoveTo(0);
        }

        /// <summary>Instances stay in memory, so there is nothing to unload.</summary>
        public void Unload()
        {
        }

        public void Terminate(string error)
        {
            m_runtime.Terminated(this);
        }

        /// <summary>
        /// Hands an item to the step the instance waits at (the queue is named by the step's guid); the
        /// step takes it and the instance moves to the next step. The pending work is not run.
        /// </summary>
        public void EnqueueItem(IComparable queueName, object item, IPendingWork pendingWork, object workItem)
        {
            if (m_current < 0 || m_current >= m_steps.Count || !queueName.Equals(m_steps[m_current]))
                throw new InvalidOperationException("Workflow instance " + m_instanceId + " does not wait at " + queueName + ".");
            MoveTo(m_current + 1);
        }

        private void MoveTo(int step)
        {
            m_current = step;
            m_runtime.Moved(this, step >= m_steps.Count);
        }
    }
}
