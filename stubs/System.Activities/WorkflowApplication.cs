// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): WorkflowApplication runs a
// workflow on its own thread with the host's handlers (completed, aborted, idle, unhandled exception),
// tracking and bookmarks. Persist and Unload send a SaveWorkflowCommand to the host's InstanceStore with
// the instance's bookmarks, status and last update; the running instance itself is not serialized: an
// unloaded instance stays in memory in this process, and Load (after the store's LoadWorkflowCommand)
// hands it to the loading WorkflowApplication. A process that didn't unload the instance can't load it.
using System.Activities.Hosting;
using System.Activities.DurableInstancing;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.DurableInstancing;
using System.Runtime.Serialization;
using System.Threading;

namespace System.Activities.Hosting
{
    [DataContract]
    public sealed class BookmarkScopeInfo
    {
    }

    [DataContract]
    public sealed class BookmarkInfo
    {
        public BookmarkInfo(string bookmarkName, string ownerDisplayName, BookmarkScopeInfo scopeInfo)
        {
            BookmarkName = bookmarkName;
            OwnerDisplayName = ownerDisplayName;
            ScopeInfo = scopeInfo;
        }

        [DataMember]
        public string BookmarkName { get; private set; }

        [DataMember]
        public string OwnerDisplayName { get; private set; }

        [DataMember]
        public BookmarkScopeInfo ScopeInfo { get; private set; }
    }

    public abstract class WorkflowInstance
    {
        protected WorkflowInstance(Activity workflowDefinition)
        {
            WorkflowDefinition = workflowDefinition;
        }

        public abstract Guid Id { get; }

        public Activity WorkflowDefinition { get; internal set; }

        public SynchronizationContext SynchronizationContext { get; set; }
    }
}

namespace System.Activities
{
    public enum PersistableIdleAction
    {
        None,
        Unload,
        Persist
    }

    public enum UnhandledExceptionAction
    {
        Abort = 0,
        Cancel = 1,
        Terminate = 2
    }

    public class WorkflowApplicationEventArgs : EventArgs
    {
        private readonly IEnumerable<object> extensions;

        internal WorkflowApplicationEventArgs(Guid instanceId, IEnumerable<object> extensions)
        {
            InstanceId = instanceId;
            this.extensions = extensions ?? Enumerable.Empty<object>();
        }

        public Guid InstanceId { get; private set; }

        public IEnumerable<T> GetInstanceExtensions<T>() where T : class
        {
            return extensions.OfType<T>().ToList();
        }
    }

    public class WorkflowApplicationCompletedEventArgs : WorkflowApplicationEventArgs
    {
        internal WorkflowApplicationCompletedEventArgs(Guid instanceId, IEnumerable<object> extensions, ActivityInstanceState state, IDictionary<string, object> outputs, Exception terminationException)
            : base(instanceId, extensions)
        {
            CompletionState = state;
            Outputs = outputs ?? new Dictionary<string, object>();
            TerminationException = terminationException;
        }

        public ActivityInstanceState CompletionState { get; private set; }

        public IDictionary<string, object> Outputs { get; private set; }

        public Exception TerminationException { get; private set; }
    }

    public class WorkflowApplicationAbortedEventArgs : WorkflowApplicationEventArgs
    {
        internal WorkflowApplicationAbortedEventArgs(Guid instanceId, IEnumerable<object> extensions, Exception reason)
            : base(instanceId, extensions)
        {
            Reason = reason;
        }

        public Exception Reason { get; private set; }
    }

    public class WorkflowApplicationIdleEventArgs : WorkflowApplicationEventArgs
    {
        internal WorkflowApplicationIdleEventArgs(Guid instanceId, IEnumerable<object> extensions, IList<BookmarkInfo> bookmarks)
            : base(instanceId, extensions)
        {
            Bookmarks = new ReadOnlyCollection<BookmarkInfo>(bookmarks);
        }

        public ReadOnlyCollection<BookmarkInfo> Bookmarks { get; private set; }
    }

    public class WorkflowApplicationUnhandledExceptionEventArgs : WorkflowApplicationEventArgs
    {
        internal WorkflowApplicationUnhandledExceptionEventArgs(Guid instanceId, IEnumerable<object> extensions, Exception exception, Activity source)
            : base(instanceId, extensions)
        {
            UnhandledException = exception;
            ExceptionSource = source;
            ExceptionSourceInstanceId = source == null ? null : source.Id;
        }

        public Exception UnhandledException { get; private set; }

        public Activity ExceptionSource { get; private set; }

        public string ExceptionSourceInstanceId { get; private set; }
    }

    [Serializable]
    public class WorkflowApplicationAbortedException : Exception
    {
        public WorkflowApplicationAbortedException(string message) : base(message)
        {
        }

        public WorkflowApplicationAbortedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public sealed class WorkflowApplication : WorkflowInstance
    {
        // Instances unloaded in this process, by id, until a WorkflowApplication loads them.
        private static readonly ConcurrentDictionary<Guid, WorkflowApplication> unloadedInstances = new ConcurrentDictionary<Guid, WorkflowApplication>();

        private ActivityExecutor executor;
        private readonly IDictionary<string, object> inputs;
        private List<object> instanceExtensions = new List<object>();
        private Thread loopThread;
        private int started;
        // The WorkflowApplication that loaded this instance after it was unloaded: it gets the handlers.
        private WorkflowApplication successor;

        public WorkflowApplication(Activity workflowDefinition) : this(workflowDefinition, null)
        {
        }

        public WorkflowApplication(Activity workflowDefinition, IDictionary<string, object> inputs) : base(workflowDefinition)
        {
            if (workflowDefinition == null)
            {
                throw new ArgumentNullException("workflowDefinition");
            }
            executor = new ActivityExecutor(workflowDefinition);
            this.inputs = inputs;
            Extensions = new WorkflowInstanceExtensionManager();
        }

        public override Guid Id
        {
            get { return executor.InstanceId; }
        }

        public WorkflowInstanceExtensionManager Extensions { get; private set; }

        public InstanceStore InstanceStore { get; set; }

        public Action<WorkflowApplicationCompletedEventArgs> Completed { get; set; }

        public Action<WorkflowApplicationAbortedEventArgs> Aborted { get; set; }

        public Action<WorkflowApplicationIdleEventArgs> Idle { get; set; }

        public Func<WorkflowApplicationIdleEventArgs, PersistableIdleAction> PersistableIdle { get; set; }

        public Action<WorkflowApplicationEventArgs> Unloaded { get; set; }

        public Func<WorkflowApplicationUnhandledExceptionEventArgs, UnhandledExceptionAction> OnUnhandledException { get; set; }

        private WorkflowApplication Current
        {
            get { return successor == null ? this : successor.Current; }
        }

        public void Run()
        {
            if (Interlocked.Exchange(ref started, 1) == 1)
            {
                return;
            }
            executor.OnIdle = RaiseIdle;
            loopThread = new Thread(RunToEnd) { IsBackground = true, Name = "WorkflowApplication " + Id };
            loopThread.Start();
        }

        public void Abort()
        {
            Abort("The workflow was aborted by the host.");
        }

        public void Abort(string reason)
        {
            executor.AbortFromHost(new WorkflowApplicationAbortedException(reason));
        }

        public void Terminate(string reason)
        {
            executor.AbortFromHost(new WorkflowApplicationTerminatedException(reason));
        }

        public BookmarkResumptionResult ResumeBookmark(string bookmarkName, object value)
        {
            return ResumeBookmark(new Bookmark(bookmarkName), value);
        }

        public BookmarkResumptionResult ResumeBookmark(string bookmarkName, object value, TimeSpan timeout)
        {
            return ResumeBookmark(new Bookmark(bookmarkName), value, timeout);
        }

        public BookmarkResumptionResult ResumeBookmark(Bookmark bookmark, object value)
        {
            return ResumeBookmark(bookmark, value, Timeout.InfiniteTimeSpan);
        }

        public BookmarkResumptionResult ResumeBookmark(Bookmark bookmark, object value, TimeSpan timeout)
        {
            IAsyncResult result = executor.BeginResumeBookmark(bookmark, value, null, null);
            if (Thread.CurrentThread == loopThread)
            {
                // Resumed from a handler on the run loop: it runs once the handler returns.
                return BookmarkResumptionResult.Success;
            }
            if (!result.AsyncWaitHandle.WaitOne(timeout))
            {
                throw new TimeoutException(string.Format("The bookmark '{0}' was not resumed within {1}.", bookmark, timeout));
            }
            return ((ActivityExecutor.ResumeAsyncResult)result).Result;
        }

        public void Persist()
        {
            Save();
        }

        public void Unload()
        {
            if (Save())
            {
                unloadedInstances[Id] = this;
            }
            executor.TrackInstance("Unloaded");
            Raise(() => { if (Unloaded != null) Unloaded(new WorkflowApplicationEventArgs(Id, executor.GetExtensions())); });
        }

        public void Load(Guid instanceId)
        {
            if (InstanceStore == null)
            {
                throw new InvalidOperationException("An InstanceStore must be set before a workflow instance can be loaded.");
            }
            InstanceHandle handle = InstanceStore.CreateInstanceHandle(instanceId);
            InstanceView view;
            try
            {
                view = InstanceStore.Execute(handle, new LoadWorkflowCommand(), TimeSpan.FromSeconds(30));
            }
            finally
            {
                handle.Free();
            }
            WorkflowApplication earlier;
            if (!view.InstanceData.ContainsKey(WorkflowPersistence.Properties + "Workflow") || !unloadedInstances.TryRemove(instanceId, out earlier))
            {
                throw new InstancePersistenceException(string.Format("The workflow instance {0} can't be loaded: the stand-in runtime keeps unloaded instances in the memory of the process that ran them.", instanceId));
            }
            executor = earlier.executor;
            // It goes on running the activities it ran before (kept in memory), so they are its
            // definition: the host finds the activities that own its bookmarks there.
            WorkflowDefinition = executor.Root;
            loopThread = earlier.loopThread;
            started = 1;
            earlier.successor = this;
            executor.ReplaceHostExtensions(Extensions);
            executor.OnIdle = RaiseIdle;
            executor.TrackInstance("Resumed");
        }

        // Sends the instance's state to the instance store; false when there is none.
        private bool Save()
        {
            if (InstanceStore == null)
            {
                return false;
            }
            SaveWorkflowCommand command = new SaveWorkflowCommand();
            command.InstanceData[WorkflowPersistence.Properties + "Workflow"] = new InstanceValue(Id.ToString());
            command.InstanceData[WorkflowPersistence.Properties + "Bookmarks"] = new InstanceValue(new ReadOnlyCollection<BookmarkInfo>(executor.GetBookmarks()));
            command.InstanceData[WorkflowPersistence.Properties + "Status"] = new InstanceValue("Executing");
            command.InstanceData[WorkflowPersistence.Properties + "LastUpdate"] = new InstanceValue(DateTime.UtcNow);
            InstanceHandle handle = InstanceStore.CreateInstanceHandle(Id);
            try
            {
                InstanceStore.Execute(handle, command, TimeSpan.FromSeconds(30));
            }
            finally
            {
                handle.Free();
            }
            executor.TrackInstance("Persisted");
            return true;
        }

        private void RunToEnd()
        {
            IDictionary<string, object> outputs = null;
            Exception fault = null;
            try
            {
                outputs = executor.Invoke(inputs, TimeSpan.MaxValue, Extensions);
            }
            catch (Exception ex)
            {
                fault = ex;
            }
            instanceExtensions = executor.GetExtensions();
            WorkflowApplication host = Current;
            if (fault is WorkflowApplicationAbortedException)
            {
                executor.TrackInstance("Aborted");
                host.Raise(() => { if (host.Aborted != null) host.Aborted(new WorkflowApplicationAbortedEventArgs(Id, instanceExtensions, fault)); });
                return;
            }
            if (fault != null && !(fault is WorkflowApplicationTerminatedException))
            {
                executor.TrackInstance("UnhandledException");
                UnhandledExceptionAction action = UnhandledExceptionAction.Terminate;
                if (host.OnUnhandledException != null)
                {
                    action = host.OnUnhandledException(new WorkflowApplicationUnhandledExceptionEventArgs(Id, instanceExtensions, fault, executor.FaultSource ?? WorkflowDefinition));
                }
                if (action == UnhandledExceptionAction.Abort)
                {
                    executor.TrackInstance("Aborted");
                    host.Raise(() => { if (host.Aborted != null) host.Aborted(new WorkflowApplicationAbortedEventArgs(Id, instanceExtensions, fault)); });
                    return;
                }
            }
            if (fault != null)
            {
                executor.TrackInstance("Terminated");
            }
            ActivityInstanceState state = fault == null ? ActivityInstanceState.Closed : ActivityInstanceState.Faulted;
            host.Raise(() => { if (host.Completed != null) host.Completed(new WorkflowApplicationCompletedEventArgs(Id, instanceExtensions, state, outputs, fault)); });
            host.Raise(() => { if (host.Unloaded != null) host.Unloaded(new WorkflowApplicationEventArgs(Id, instanceExtensions)); });
        }

        private void RaiseIdle()
        {
            List<BookmarkInfo> bookmarks = executor.GetBookmarks();
            if (bookmarks.Count == 0)
            {
                return;
            }
            executor.TrackInstance("Idle");
            List<object> extensions = executor.GetExtensions();
            if (Idle != null)
            {
                Idle(new WorkflowApplicationIdleEventArgs(Id, extensions, bookmarks));
            }
            PersistableIdleAction action = PersistableIdle == null ? PersistableIdleAction.None : PersistableIdle(new WorkflowApplicationIdleEventArgs(Id, extensions, bookmarks));
            try
            {
                if (action == PersistableIdleAction.Unload)
                {
                    Unload();
                }
                else if (action == PersistableIdleAction.Persist)
                {
                    Save();
                }
            }
            catch (Exception ex)
            {
                // An instance that can't be saved is aborted with the store's error.
                executor.Terminate(new WorkflowApplicationAbortedException("The workflow instance could not be persisted: " + ex.Message, ex));
            }
        }

        private void Raise(Action handler)
        {
            if (SynchronizationContext != null)
            {
                SynchronizationContext.Post(_ => handler(), null);
            }
            else
            {
                handler();
            }
        }
    }

    [Serializable]
    public class WorkflowApplicationTerminatedException : Exception
    {
        public WorkflowApplicationTerminatedException(string message) : base(message)
        {
        }
    }
}
