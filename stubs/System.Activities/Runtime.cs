// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): bookmarks, activity
// instances and the executor that runs one workflow instance. Work items run one at a time on the
// invoking thread; other threads (bookmark resumption through WorkflowInstanceProxy, async code
// activities) only post work items. An unhandled exception terminates the instance and is rethrown
// to the host. Instance, activity-state and fault records go to the tracking participants.
using System.Activities.Hosting;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace System.Activities
{
    public delegate void BookmarkCallback(NativeActivityContext context, Bookmark bookmark, object value);

    public delegate void CompletionCallback(NativeActivityContext context, ActivityInstance completedInstance);

    public delegate void CompletionCallback<TResult>(NativeActivityContext context, ActivityInstance completedInstance, TResult result);

    public delegate void FaultCallback(NativeActivityFaultContext faultContext, Exception propagatedException, ActivityInstance propagatedFrom);

    [Flags]
    public enum BookmarkOptions
    {
        None = 0,
        MultipleResume = 1,
        NonBlocking = 2
    }

    public enum BookmarkResumptionResult
    {
        Success = 0,
        NotFound = 1,
        NotReady = 2
    }

    public enum ActivityInstanceState
    {
        Executing = 0,
        Closed = 1,
        Canceled = 2,
        Faulted = 3
    }

    public class Bookmark : IEquatable<Bookmark>
    {
        public Bookmark(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            Name = name;
        }

        // An unnamed bookmark (NativeActivityContext.CreateBookmark()) equals only itself.
        internal Bookmark()
        {
            Name = string.Empty;
        }

        public string Name { get; private set; }

        public bool Equals(Bookmark other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return other != null && Name.Length > 0 && Name == other.Name;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Bookmark);
        }

        public override int GetHashCode()
        {
            return Name.Length > 0 ? Name.GetHashCode() : base.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class InvalidWorkflowException : Exception
    {
        public InvalidWorkflowException()
        {
        }

        public InvalidWorkflowException(string message) : base(message)
        {
        }

        public InvalidWorkflowException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public sealed class ActivityInstance
    {
        internal ActivityInstance(Activity activity, ActivityInstance parent, string id)
        {
            Activity = activity;
            Parent = parent;
            Id = id;
            ExecutePending = true;
        }

        public Activity Activity { get; private set; }

        public string Id { get; private set; }

        public ActivityInstanceState State { get; internal set; }

        public bool IsCompleted
        {
            get { return State != ActivityInstanceState.Executing; }
        }

        internal ActivityInstance Parent { get; private set; }
        internal Dictionary<LocationReference, Location> Locations { get; } = new Dictionary<LocationReference, Location>();
        internal List<ActivityInstance> ChildInstances { get; } = new List<ActivityInstance>();
        internal int BlockingBookmarks { get; set; }
        internal bool ExecutePending { get; set; }
        internal bool AsyncPending { get; set; }
        internal bool IsCancellationRequested { get; set; }
        internal bool Canceled { get; private set; }
        internal CompletionCallback OnCompleted { get; set; }
        internal FaultCallback OnFaulted { get; set; }
        internal AsyncCodeActivityContext AsyncContext { get; set; }
        internal object ResultValue { get; set; }

        internal void MarkCanceled()
        {
            Canceled = true;
        }

        // The locations this instance offers to the activities inside it: its variables, and for an
        // activity built from an implementation, its arguments.
        internal IEnumerable<KeyValuePair<LocationReference, Location>> VisibleLocations()
        {
            bool composite = Activity.CachedImplementation != null;
            return Locations.Where(x => x.Key is Variable || composite);
        }
    }

    internal sealed class ActivityExecutor
    {
        private sealed class WorkItem
        {
            internal ActivityInstance Owner;
            internal Action Action;
        }

        private sealed class BookmarkEntry
        {
            internal Bookmark Bookmark;
            internal BookmarkCallback Callback;
            internal BookmarkOptions Options;
            internal ActivityInstance Owner;
        }

        private readonly object gate = new object();
        private readonly Queue<WorkItem> work = new Queue<WorkItem>();
        private readonly AutoResetEvent signal = new AutoResetEvent(false);
        private readonly Dictionary<Bookmark, BookmarkEntry> bookmarks = new Dictionary<Bookmark, BookmarkEntry>();
        private readonly List<object> extensions = new List<object>();
        private readonly Activity root;
        private IDictionary<string, object> inputs;
        private ActivityInstance rootInstance;
        private Exception terminationException;
        private bool finished;
        private bool workSinceIdle = true;
        private long recordNumber;
        private int instanceCounter;

        internal ActivityExecutor(Activity root)
        {
            this.root = root;
            InstanceId = Guid.NewGuid();
            Proxy = new WorkflowInstanceProxy(this);
        }

        internal Guid InstanceId { get; private set; }

        internal Activity Root
        {
            get { return root; }
        }

        internal WorkflowInstanceProxy Proxy { get; private set; }

        // Called on the run loop's thread each time the workflow has no work left (WorkflowApplication).
        internal Action OnIdle { get; set; }

        internal List<System.Activities.Hosting.BookmarkInfo> GetBookmarks()
        {
            lock (gate)
            {
                return bookmarks.Values.Select(x => new System.Activities.Hosting.BookmarkInfo(x.Bookmark.Name, x.Owner.Activity.DisplayName, null)).ToList();
            }
        }

        // Ends the run from another thread; the run loop throws the reason.
        internal void AbortFromHost(Exception reason)
        {
            Post(null, () => Terminate(reason));
        }

        internal IDictionary<string, object> Invoke(IDictionary<string, object> arguments, TimeSpan timeout, WorkflowInstanceExtensionManager hostExtensions)
        {
            inputs = arguments ?? new Dictionary<string, object>();
            List<Activity> tree = CacheMetadataTree();
            CheckInputs();
            SetupExtensions(hostExtensions, tree);

            rootInstance = new ActivityInstance(root, null, NextInstanceId());
            TrackInstance("Started");
            Post(rootInstance, () => ExecuteInstance(rootInstance));
            RunLoop(timeout);

            if (terminationException != null)
            {
                ExceptionDispatchInfo.Capture(terminationException).Throw();
            }
            TrackInstance("Completed");

            Dictionary<string, object> outputs = new Dictionary<string, object>();
            foreach (RuntimeArgument argument in root.RuntimeArguments.Where(x => x.Direction != ArgumentDirection.In))
            {
                Location location;
                outputs[argument.Name] = rootInstance.Locations.TryGetValue(argument, out location) ? location.Value : null;
            }
            return outputs;
        }

        // ---- metadata ----

        private List<Activity> CacheMetadataTree()
        {
            return CacheMetadataTree(true);
        }

        // WorkflowInspectionServices caches a tree without running it; only CacheMetadata throws
        // for its validation errors.
        internal static List<Activity> CacheMetadata(Activity root, bool throwOnErrors)
        {
            ActivityExecutor executor = new ActivityExecutor(root);
            executor.inputs = new Dictionary<string, object>();
            return executor.CacheMetadataTree(throwOnErrors);
        }

        // The activities an activity owns, in the order their ids are given.
        internal static List<Activity> OwnedActivities(Activity activity)
        {
            List<Activity> owned = activity.Children.Concat(activity.ImplementationChildren).ToList();
            owned.AddRange(activity.RuntimeArguments.Where(x => x.BoundArgument != null && x.BoundArgument.Expression != null).Select(x => (Activity)x.BoundArgument.Expression));
            owned.AddRange(activity.RuntimeVariables.Concat(activity.ImplementationVariables).Where(x => x.Default != null).Select(x => (Activity)x.Default));
            return owned;
        }

        private List<Activity> CacheMetadataTree(bool throwOnErrors)
        {
            List<Activity> tree = new List<Activity>();
            List<string> errors = new List<string>();
            Prepare(root, null, "1", tree, errors);
            if (errors.Count > 0 && throwOnErrors)
            {
                throw new InvalidWorkflowException("The following errors were encountered while processing the workflow tree:" + Environment.NewLine + string.Join(Environment.NewLine, errors));
            }
            return tree;
        }

        private void Prepare(Activity activity, Activity parent, string id, List<Activity> tree, List<string> errors)
        {
            if (tree.Contains(activity))
            {
                errors.Add(string.Format("'{0}': The activity is used more than once in the workflow tree.", activity.DisplayName));
                return;
            }
            tree.Add(activity);
            activity.Parent = parent;
            activity.Id = id;
            activity.RuntimeArguments.Clear();
            activity.RuntimeVariables.Clear();
            activity.ImplementationVariables.Clear();
            activity.Children.Clear();
            activity.ImplementationChildren.Clear();
            activity.ExtensionProviders.Clear();
            activity.ValidationErrors.Clear();
            activity.CachedImplementation = null;

            activity.InternalCacheMetadata();

            ActivityWithResult withResult = activity as ActivityWithResult;
            if (withResult != null && !activity.RuntimeArguments.Any(x => x.Name == Argument.ResultValue))
            {
                RuntimeArgument result = new RuntimeArgument(Argument.ResultValue, withResult.ResultType, ArgumentDirection.Out);
                MetadataHelper.Bind(withResult.Result, result);
                MetadataHelper.AddArgument(activity, result);
            }

            foreach (RuntimeArgument argument in activity.RuntimeArguments)
            {
                bool supplied = argument.BoundArgument != null && argument.BoundArgument.Expression != null;
                // At the root, inputs supply arguments, and out arguments go back to the caller.
                if (parent == null && (inputs.ContainsKey(argument.Name) || argument.Direction != ArgumentDirection.In))
                {
                    supplied = true;
                }
                if (argument.IsRequired && !supplied)
                {
                    errors.Add(string.Format("'{0}': Value for a required activity argument '{1}' was not supplied.", activity.DisplayName, argument.Name));
                }
            }
            errors.AddRange(activity.ValidationErrors.Select(x => string.Format("'{0}': {1}", activity.DisplayName, x)));

            int number = 1;
            foreach (Activity child in OwnedActivities(activity))
            {
                Prepare(child, activity, id + "." + number++, tree, errors);
            }
        }

        private void CheckInputs()
        {
            List<string> unknown = inputs.Keys.Where(key => !root.RuntimeArguments.Any(x => x.Name == key && x.Direction != ArgumentDirection.Out)).ToList();
            if (unknown.Count > 0)
            {
                throw new ArgumentException(string.Format("The values provided for the root activity's arguments did not satisfy the root activity's requirements:{0}'{1}': The following keys from the input dictionary do not map to arguments and must be removed: {2}.", Environment.NewLine, root.DisplayName, string.Join(", ", unknown)), "inputs");
            }
        }

        // ---- extensions and tracking ----

        private void SetupExtensions(WorkflowInstanceExtensionManager host, List<Activity> tree)
        {
            if (host != null)
            {
                extensions.AddRange(host.CreateExtensions());
            }
            foreach (KeyValuePair<Type, Func<object>> provider in tree.SelectMany(x => x.ExtensionProviders))
            {
                if (!extensions.Any(x => provider.Key.IsInstanceOfType(x)))
                {
                    extensions.Add(provider.Value());
                }
            }
            for (int i = 0; i < extensions.Count; i++)
            {
                IWorkflowInstanceExtension extension = extensions[i] as IWorkflowInstanceExtension;
                IEnumerable<object> additional = extension == null ? null : extension.GetAdditionalExtensions();
                foreach (object item in additional ?? Enumerable.Empty<object>())
                {
                    if (item != null && !extensions.Contains(item))
                    {
                        extensions.Add(item);
                    }
                }
            }
            foreach (IWorkflowInstanceExtension extension in extensions.OfType<IWorkflowInstanceExtension>())
            {
                extension.SetInstance(Proxy);
            }
        }

        // A host that loads the instance brings its own extensions: they replace the earlier host's
        // extensions of the same types; the others stay.
        internal void ReplaceHostExtensions(WorkflowInstanceExtensionManager host)
        {
            List<object> added = host.CreateExtensions().ToList();
            extensions.RemoveAll(x => added.Any(y => y.GetType() == x.GetType()));
            extensions.InsertRange(0, added);
            foreach (IWorkflowInstanceExtension extension in added.OfType<IWorkflowInstanceExtension>())
            {
                extension.SetInstance(Proxy);
            }
        }

        internal List<object> GetExtensions()
        {
            return extensions.ToList();
        }

        internal T GetExtension<T>() where T : class
        {
            return extensions.OfType<T>().FirstOrDefault();
        }

        internal void Track(CustomTrackingRecord record, ActivityInstance instance)
        {
            if (record == null)
            {
                throw new ArgumentNullException("record");
            }
            record.Activity = new ActivityInfo(instance);
            Track(record);
        }

        internal void TrackInstance(string state)
        {
            Track(new WorkflowInstanceRecord(InstanceId, state));
        }

        private void Track(TrackingRecord record)
        {
            record.InstanceId = InstanceId;
            record.RecordNumber = Interlocked.Increment(ref recordNumber) - 1;
            foreach (TrackingParticipant participant in extensions.OfType<TrackingParticipant>())
            {
                participant.Track(record, TimeSpan.FromSeconds(30));
            }
        }

        // ---- scheduling ----

        private string NextInstanceId()
        {
            return (++instanceCounter).ToString();
        }

        private void Post(ActivityInstance owner, Action action)
        {
            lock (gate)
            {
                work.Enqueue(new WorkItem { Owner = owner, Action = action });
            }
            signal.Set();
        }

        private void RunLoop(TimeSpan timeout)
        {
            DateTime deadline = timeout == TimeSpan.MaxValue ? DateTime.MaxValue : DateTime.UtcNow + timeout;
            while (terminationException == null && rootInstance.State == ActivityInstanceState.Executing)
            {
                WorkItem item = null;
                lock (gate)
                {
                    if (work.Count > 0)
                    {
                        item = work.Dequeue();
                    }
                }

                if (item == null)
                {
                    // Once per idle period: again only after some work has run.
                    if (OnIdle != null && workSinceIdle)
                    {
                        workSinceIdle = false;
                        OnIdle();
                    }
                    // Idle: waits for a bookmark resumption or an async completion from another thread.
                    TimeSpan remaining = deadline == DateTime.MaxValue ? Timeout.InfiniteTimeSpan : deadline - DateTime.UtcNow;
                    if (remaining != Timeout.InfiniteTimeSpan && remaining <= TimeSpan.Zero || !signal.WaitOne(remaining))
                    {
                        Terminate(new TimeoutException(string.Format("The workflow did not complete within the timeout of {0}.", timeout)));
                    }
                    continue;
                }

                if (item.Owner != null && item.Owner.State != ActivityInstanceState.Executing)
                {
                    continue;
                }

                workSinceIdle = true;
                try
                {
                    item.Action();
                }
                catch (Exception ex)
                {
                    Fault(item.Owner ?? rootInstance, ex);
                }
            }

            List<WorkItem> left;
            lock (gate)
            {
                finished = true;
                left = work.ToList();
                work.Clear();
            }
            // Resumptions that arrive after the end find no bookmark.
            foreach (WorkItem item in left.Where(x => x.Owner == null))
            {
                item.Action();
            }
        }

        internal ActivityInstance ScheduleActivity(Activity activity, ActivityInstance parent, CompletionCallback onCompleted, FaultCallback onFaulted)
        {
            if (activity.Parent != parent.Activity && !IsOwnedBy(activity, parent.Activity))
            {
                throw new InvalidOperationException(string.Format("Activity '{0}' cannot schedule '{1}': it is not one of its children.", parent.Activity, activity));
            }
            ActivityInstance instance = new ActivityInstance(activity, parent, NextInstanceId());
            instance.OnCompleted = onCompleted;
            instance.OnFaulted = onFaulted;
            parent.ChildInstances.Add(instance);
            Post(instance, () => ExecuteInstance(instance));
            return instance;
        }

        private static bool IsOwnedBy(Activity activity, Activity owner)
        {
            return owner.Children.Contains(activity) || owner.ImplementationChildren.Contains(activity);
        }

        private void ExecuteInstance(ActivityInstance instance)
        {
            try
            {
                ResolveArguments(instance);
                InitializeVariables(instance);
                Track(new ActivityStateRecord(InstanceId, instance, "Executing"));
                instance.Activity.InternalExecute(instance, this);
            }
            finally
            {
                instance.ExecutePending = false;
            }
            CheckCompletion(instance);
        }

        internal ActivityInstance CreateInlineInstance(Activity expression, ActivityInstance scope)
        {
            ActivityInstance instance = new ActivityInstance(expression, scope, NextInstanceId());
            instance.ExecutePending = false;
            ResolveArguments(instance);
            return instance;
        }

        private void ResolveArguments(ActivityInstance instance)
        {
            ActivityInstance scope = instance.Parent;
            foreach (RuntimeArgument argument in instance.Activity.RuntimeArguments)
            {
                ActivityWithResult expression = argument.BoundArgument == null ? null : argument.BoundArgument.Expression;
                object input = null;
                bool hasInput = instance == rootInstance && argument.Direction != ArgumentDirection.Out && inputs.TryGetValue(argument.Name, out input);

                Location location;
                if (argument.Direction == ArgumentDirection.In)
                {
                    location = Location.Create(argument.Type);
                    location.Value = hasInput ? input : expression != null ? Evaluate(expression, scope) : null;
                }
                else
                {
                    location = expression != null ? (Location)Evaluate(expression, scope) : Location.Create(argument.Type);
                    if (hasInput)
                    {
                        location.Value = input;
                    }
                }
                instance.Locations[argument] = location;
            }
        }

        private void InitializeVariables(ActivityInstance instance)
        {
            foreach (Variable variable in instance.Activity.RuntimeVariables.Concat(instance.Activity.ImplementationVariables))
            {
                Location location = Location.Create(variable.Type);
                instance.Locations[variable] = location;
                if (variable.Default != null)
                {
                    location.Value = Evaluate(variable.Default, instance);
                }
            }
        }

        private object Evaluate(ActivityWithResult expression, ActivityInstance scope)
        {
            object value;
            if (!expression.TryEvaluateInline(scope, this, out value))
            {
                throw new NotSupportedException(string.Format("Expression '{0}' ({1}) can't be evaluated by the workflow runtime stand-in.", expression.DisplayName, expression.GetType()));
            }
            return value;
        }

        internal void SetResult(ActivityInstance instance, object value)
        {
            instance.ResultValue = value;
            RuntimeArgument result = instance.Activity.RuntimeArguments.FirstOrDefault(x => x.Name == Argument.ResultValue);
            Location location;
            if (result != null && instance.Locations.TryGetValue(result, out location))
            {
                location.Value = value;
            }
        }

        internal void BeginAsync(ActivityInstance instance, AsyncCodeActivityContext context, Func<AsyncCallback, IAsyncResult> begin, Action<IAsyncResult> end)
        {
            instance.AsyncPending = true;
            begin(result => Post(instance, () =>
            {
                instance.AsyncPending = false;
                end(result);
                CheckCompletion(instance);
            }));
        }

        private void CheckCompletion(ActivityInstance instance)
        {
            if (instance.State != ActivityInstanceState.Executing || instance.ExecutePending || instance.AsyncPending
                || instance.ChildInstances.Count > 0 || instance.BlockingBookmarks > 0)
            {
                return;
            }
            Finish(instance, instance.Canceled ? ActivityInstanceState.Canceled : ActivityInstanceState.Closed);
        }

        private void Finish(ActivityInstance instance, ActivityInstanceState state)
        {
            instance.State = state;
            RemoveAllBookmarks(instance);
            Track(new ActivityStateRecord(InstanceId, instance, state.ToString()));
            RuntimeArgument result = instance.Activity.RuntimeArguments.FirstOrDefault(x => x.Name == Argument.ResultValue);
            Location location;
            if (result != null && instance.Locations.TryGetValue(result, out location))
            {
                instance.ResultValue = location.Value;
            }

            ActivityInstance parent = instance.Parent;
            if (parent == null)
            {
                return;
            }
            parent.ChildInstances.Remove(instance);
            Post(parent, () =>
            {
                if (instance.OnCompleted != null)
                {
                    instance.OnCompleted(new NativeActivityContext(parent, this), instance);
                }
                CheckCompletion(parent);
            });
        }

        internal void CancelInstance(ActivityInstance instance)
        {
            if (instance.State != ActivityInstanceState.Executing || instance.IsCancellationRequested)
            {
                return;
            }
            instance.IsCancellationRequested = true;
            if (instance.ExecutePending)
            {
                instance.MarkCanceled();
                Finish(instance, ActivityInstanceState.Canceled);
                return;
            }
            Post(instance, () =>
            {
                instance.Activity.InternalCancel(instance, this);
                CheckCompletion(instance);
            });
        }

        // ---- faults and termination ----

        private void Fault(ActivityInstance instance, Exception exception)
        {
            Track(new FaultPropagationRecord(InstanceId, exception));
            for (ActivityInstance current = instance; current != null && current.Parent != null; current = current.Parent)
            {
                if (current.OnFaulted == null || current.Parent.State != ActivityInstanceState.Executing)
                {
                    continue;
                }
                NativeActivityFaultContext context = new NativeActivityFaultContext(current.Parent, this);
                try
                {
                    current.OnFaulted(context, exception, instance);
                }
                catch (Exception inner)
                {
                    Fault(current.Parent, inner);
                    return;
                }
                if (context.IsFaultHandled)
                {
                    AbortSubtree(current, exception);
                    Finish(current, ActivityInstanceState.Faulted);
                    return;
                }
            }
            if (terminationException == null)
            {
                FaultSource = instance.Activity;
            }
            Terminate(exception);
        }

        // The activity whose unhandled exception ended the instance.
        internal Activity FaultSource { get; private set; }

        internal void Terminate(Exception reason)
        {
            if (terminationException != null)
            {
                return;
            }
            terminationException = reason;
            if (rootInstance != null)
            {
                AbortSubtree(rootInstance, reason);
                rootInstance.State = ActivityInstanceState.Faulted;
            }
        }

        private void AbortSubtree(ActivityInstance instance, Exception reason)
        {
            foreach (ActivityInstance child in instance.ChildInstances.ToList())
            {
                AbortSubtree(child, reason);
                child.State = ActivityInstanceState.Faulted;
            }
            instance.ChildInstances.Clear();
            RemoveAllBookmarks(instance);
            if (instance.State == ActivityInstanceState.Executing && !instance.ExecutePending)
            {
                try
                {
                    instance.Activity.InternalAbort(instance, this, reason);
                }
                catch (Exception)
                {
                }
            }
        }

        // ---- bookmarks ----

        internal Bookmark CreateBookmark(ActivityInstance owner, Bookmark bookmark, BookmarkCallback callback, BookmarkOptions options)
        {
            if (!owner.Activity.InternalCanInduceIdle)
            {
                throw new InvalidOperationException(string.Format("Activity '{0}' cannot create bookmarks because its CanInduceIdle property returns false.", owner.Activity.GetType().FullName));
            }
            if (bookmarks.ContainsKey(bookmark))
            {
                throw new InvalidOperationException(string.Format("A bookmark with the name '{0}' already exists.", bookmark.Name));
            }
            bookmarks.Add(bookmark, new BookmarkEntry { Bookmark = bookmark, Callback = callback, Options = options, Owner = owner });
            if ((options & BookmarkOptions.NonBlocking) == 0)
            {
                owner.BlockingBookmarks++;
            }
            return bookmark;
        }

        internal bool RemoveBookmark(ActivityInstance owner, Bookmark bookmark)
        {
            BookmarkEntry entry;
            if (bookmark == null || !bookmarks.TryGetValue(bookmark, out entry) || entry.Owner != owner)
            {
                return false;
            }
            Remove(entry);
            return true;
        }

        internal void RemoveAllBookmarks(ActivityInstance owner)
        {
            foreach (BookmarkEntry entry in bookmarks.Values.Where(x => x.Owner == owner).ToList())
            {
                Remove(entry);
            }
        }

        private void Remove(BookmarkEntry entry)
        {
            bookmarks.Remove(entry.Bookmark);
            if ((entry.Options & BookmarkOptions.NonBlocking) == 0)
            {
                entry.Owner.BlockingBookmarks--;
            }
        }

        internal BookmarkResumptionResult ResumeBookmarkInternally(Bookmark bookmark, object value)
        {
            if (bookmark == null || !bookmarks.ContainsKey(bookmark))
            {
                return BookmarkResumptionResult.NotFound;
            }
            Post(null, () => Resume(bookmark, value));
            return BookmarkResumptionResult.Success;
        }

        internal IAsyncResult BeginResumeBookmark(Bookmark bookmark, object value, AsyncCallback callback, object state)
        {
            ResumeAsyncResult result = new ResumeAsyncResult(callback, state);
            bool ended;
            lock (gate)
            {
                ended = finished;
                if (!ended)
                {
                    work.Enqueue(new WorkItem { Action = () => result.Complete(finished ? BookmarkResumptionResult.NotFound : Resume(bookmark, value)) });
                }
            }
            if (ended)
            {
                result.Complete(BookmarkResumptionResult.NotFound);
            }
            signal.Set();
            return result;
        }

        private BookmarkResumptionResult Resume(Bookmark bookmark, object value)
        {
            BookmarkEntry entry;
            if (terminationException != null || bookmark == null || !bookmarks.TryGetValue(bookmark, out entry) || entry.Owner.State != ActivityInstanceState.Executing)
            {
                return BookmarkResumptionResult.NotFound;
            }
            if ((entry.Options & BookmarkOptions.MultipleResume) == 0)
            {
                Remove(entry);
            }
            try
            {
                if (entry.Callback != null)
                {
                    entry.Callback(new NativeActivityContext(entry.Owner, this), entry.Bookmark, value);
                }
                CheckCompletion(entry.Owner);
            }
            catch (Exception ex)
            {
                Fault(entry.Owner, ex);
            }
            return BookmarkResumptionResult.Success;
        }

        internal sealed class ResumeAsyncResult : IAsyncResult
        {
            private readonly AsyncCallback callback;
            private readonly ManualResetEvent done = new ManualResetEvent(false);

            internal ResumeAsyncResult(AsyncCallback callback, object state)
            {
                this.callback = callback;
                AsyncState = state;
            }

            internal BookmarkResumptionResult Result { get; private set; }

            public object AsyncState { get; private set; }

            public WaitHandle AsyncWaitHandle
            {
                get { return done; }
            }

            public bool CompletedSynchronously
            {
                get { return false; }
            }

            public bool IsCompleted { get; private set; }

            internal void Complete(BookmarkResumptionResult result)
            {
                Result = result;
                IsCompleted = true;
                done.Set();
                if (callback != null)
                {
                    ThreadPool.QueueUserWorkItem(_ => callback(this));
                }
            }
        }
    }
}
