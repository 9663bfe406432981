// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): WorkflowApplication runs a
// workflow on its own thread with the host's handlers (completed, aborted, idle, unhandled exception).
// Persistence is not serialized: an idle instance stays loaded in the host while it waits; Persist
// and Unload only raise the handlers, and Load of a saved instance is refused.
using System.Activities.Hosting;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.DurableInstancing;
using System.Threading;

namespace System.Activities.Hosting
{
    public sealed class BookmarkScopeInfo
    {
    }

    public sealed class BookmarkInfo
    {
        public BookmarkInfo(string bookmarkName, string ownerDisplayName, BookmarkScopeInfo scopeInfo)
        {
            BookmarkName = bookmarkName;
            OwnerDisplayName = ownerDisplayName;
            ScopeInfo = scopeInfo;
        }

        public string BookmarkName { get; private set; }

        public string OwnerDisplayName { get; private set; }

        public BookmarkScopeInfo ScopeInfo { get; private set; }
    }

    public abstract class WorkflowInstance
    {
        protected WorkflowInstance(Activity workflowDefinition)
        {
            WorkflowDefinition = workflowDefinition;
        }

        public abstract Guid Id { get; }

        public Activity WorkflowDefinition { get; private set; }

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
        Terminate,
        Cancel,
        Abort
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
        private readonly ActivityExecutor executor;
        private readonly IDictionary<string, object> inputs;
        private List<object> instanceExtensions = new List<object>();
        private Thread loopThread;
        private int started;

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

        public BookmarkResumptionResult ResumeBookmark(Bookmark bookmark, object value)
        {
            IAsyncResult result = executor.BeginResumeBookmark(bookmark, value, null, null);
            if (Thread.CurrentThread == loopThread)
            {
                // Resumed from a handler on the run loop: it runs once the handler returns.
                return BookmarkResumptionResult.Success;
            }
            result.AsyncWaitHandle.WaitOne();
            return ((ActivityExecutor.ResumeAsyncResult)result).Result;
        }

        public void Persist()
        {
        }

        public void Unload()
        {
            Raise(() => { if (Unloaded != null) Unloaded(new WorkflowApplicationEventArgs(Id, instanceExtensions)); });
        }

        public void Load(Guid instanceId)
        {
            throw new InvalidOperationException("A saved workflow instance cannot be loaded: the stand-in runtime keeps idle instances in memory.");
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
            if (fault is WorkflowApplicationAbortedException)
            {
                Raise(() => { if (Aborted != null) Aborted(new WorkflowApplicationAbortedEventArgs(Id, instanceExtensions, fault)); });
                return;
            }
            if (fault != null && !(fault is WorkflowApplicationTerminatedException))
            {
                UnhandledExceptionAction action = UnhandledExceptionAction.Terminate;
                if (OnUnhandledException != null)
                {
                    action = OnUnhandledException(new WorkflowApplicationUnhandledExceptionEventArgs(Id, instanceExtensions, fault, WorkflowDefinition));
                }
                if (action == UnhandledExceptionAction.Abort)
                {
                    Raise(() => { if (Aborted != null) Aborted(new WorkflowApplicationAbortedEventArgs(Id, instanceExtensions, fault)); });
                    return;
                }
            }
            ActivityInstanceState state = fault == null ? ActivityInstanceState.Closed : ActivityInstanceState.Faulted;
            Raise(() => { if (Completed != null) Completed(new WorkflowApplicationCompletedEventArgs(Id, instanceExtensions, state, outputs, fault)); });
        }

        private void RaiseIdle()
        {
            List<BookmarkInfo> bookmarks = executor.GetBookmarks();
            if (bookmarks.Count == 0)
            {
                return;
            }
            List<object> extensions = executor.GetExtensions();
            if (Idle != null)
            {
                Idle(new WorkflowApplicationIdleEventArgs(Id, extensions, bookmarks));
            }
            if (PersistableIdle != null && PersistableIdle(new WorkflowApplicationIdleEventArgs(Id, extensions, bookmarks)) == PersistableIdleAction.Unload)
            {
                // The instance stays loaded (see the file's top): the host's Unloaded handler runs.
                Unload();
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
