// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): the contexts an
// executing activity works through (values, extensions, tracking, bookmarks, children).
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace System.Activities
{
    public class ActivityContext
    {
        internal ActivityContext(ActivityInstance instance, ActivityExecutor executor)
        {
            Instance = instance;
            Executor = executor;
        }

        internal ActivityInstance Instance { get; private set; }

        internal ActivityExecutor Executor { get; private set; }

        public string ActivityInstanceId
        {
            get { return Instance.Id; }
        }

        public Guid WorkflowInstanceId
        {
            get { return Executor.InstanceId; }
        }

        public WorkflowDataContext DataContext
        {
            get { return new WorkflowDataContext(Instance); }
        }

        public T GetExtension<T>() where T : class
        {
            return Executor.GetExtension<T>();
        }

        public Location<T> GetLocation<T>(LocationReference locationReference)
        {
            if (locationReference == null)
            {
                throw new ArgumentNullException("locationReference");
            }
            return (Location<T>)locationReference.GetLocation(this);
        }

        public T GetValue<T>(LocationReference locationReference)
        {
            return GetLocation<T>(locationReference).Value;
        }

        public void SetValue<T>(LocationReference locationReference, T value)
        {
            GetLocation<T>(locationReference).Value = value;
        }

        public T GetValue<T>(InArgument<T> argument) { return argument.Get(this); }
        public T GetValue<T>(OutArgument<T> argument) { return argument.Get(this); }
        public T GetValue<T>(InOutArgument<T> argument) { return argument.Get(this); }
        public object GetValue(Argument argument) { return argument.Get(this); }
        public object GetValue(RuntimeArgument runtimeArgument) { return runtimeArgument.Get(this); }
        public void SetValue<T>(InArgument<T> argument, T value) { argument.Set(this, value); }
        public void SetValue<T>(OutArgument<T> argument, T value) { argument.Set(this, value); }
        public void SetValue<T>(InOutArgument<T> argument, T value) { argument.Set(this, value); }
        public void SetValue(Argument argument, object value) { argument.Set(this, value); }

        internal Location GetArgumentLocation(Argument argument)
        {
            if (argument == null)
            {
                throw new ArgumentNullException("argument");
            }
            if (argument.RuntimeArgument == null)
            {
                throw new InvalidOperationException(string.Format("The argument of type '{0}' cannot be used. Make sure that it is declared on an activity.", argument.ArgumentType));
            }
            return GetRuntimeArgumentLocation(argument.RuntimeArgument);
        }

        internal Location GetRuntimeArgumentLocation(RuntimeArgument argument)
        {
            Location location;
            if (argument.Owner != Instance.Activity || !Instance.Locations.TryGetValue(argument, out location))
            {
                throw new InvalidOperationException(string.Format("Activity '{0}' cannot access argument '{1}': it is declared on another activity ('{2}').", Instance.Activity, argument.Name, argument.Owner));
            }
            return location;
        }

        internal Location GetVariableLocation(Variable variable)
        {
            for (ActivityInstance scope = Instance; scope != null; scope = scope.Parent)
            {
                Location location;
                if (scope.Locations.TryGetValue(variable, out location))
                {
                    return location;
                }
            }
            throw new InvalidOperationException(string.Format("Variable '{0}' of type '{1}' cannot be used. Make sure that it is declared in an activity that encloses '{2}'.", variable.Name, variable.Type, Instance.Activity));
        }
    }

    public class CodeActivityContext : ActivityContext
    {
        internal CodeActivityContext(ActivityInstance instance, ActivityExecutor executor) : base(instance, executor)
        {
        }

        public void Track(CustomTrackingRecord record)
        {
            Executor.Track(record, Instance);
        }
    }

    public sealed class AsyncCodeActivityContext : CodeActivityContext
    {
        internal AsyncCodeActivityContext(ActivityInstance instance, ActivityExecutor executor) : base(instance, executor)
        {
            instance.AsyncContext = this;
        }

        internal bool CancellationRequested { get; set; }

        public bool IsCancellationRequested
        {
            get { return CancellationRequested; }
        }

        public object UserState { get; set; }

        public void MarkCanceled()
        {
            if (!CancellationRequested)
            {
                throw new InvalidOperationException("MarkCanceled can only be called after cancellation was requested.");
            }
            Instance.MarkCanceled();
        }
    }

    public class NativeActivityContext : ActivityContext
    {
        internal NativeActivityContext(ActivityInstance instance, ActivityExecutor executor) : base(instance, executor)
        {
        }

        public bool IsCancellationRequested
        {
            get { return Instance.IsCancellationRequested; }
        }

        public T GetValue<T>(Variable<T> variable) { return variable.Get(this); }
        public object GetValue(Variable variable) { return variable.Get(this); }
        public void SetValue<T>(Variable<T> variable, T value) { variable.Set(this, value); }
        public void SetValue(Variable variable, object value) { variable.Set(this, value); }

        public void Track(CustomTrackingRecord record)
        {
            Executor.Track(record, Instance);
        }

        public Bookmark CreateBookmark(string name)
        {
            return CreateBookmark(name, null, BookmarkOptions.None);
        }

        public Bookmark CreateBookmark(string name, BookmarkCallback callback)
        {
            return CreateBookmark(name, callback, BookmarkOptions.None);
        }

        public Bookmark CreateBookmark(string name, BookmarkCallback callback, BookmarkOptions options)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            return Executor.CreateBookmark(Instance, new Bookmark(name), callback, options);
        }

        public Bookmark CreateBookmark()
        {
            return CreateBookmark((BookmarkCallback)null, BookmarkOptions.None);
        }

        public Bookmark CreateBookmark(BookmarkCallback callback)
        {
            return CreateBookmark(callback, BookmarkOptions.None);
        }

        public Bookmark CreateBookmark(BookmarkCallback callback, BookmarkOptions options)
        {
            return Executor.CreateBookmark(Instance, new Bookmark(), callback, options);
        }

        public bool RemoveBookmark(string name)
        {
            return Executor.RemoveBookmark(Instance, new Bookmark(name));
        }

        public bool RemoveBookmark(Bookmark bookmark)
        {
            return Executor.RemoveBookmark(Instance, bookmark);
        }

        public void RemoveAllBookmarks()
        {
            Executor.RemoveAllBookmarks(Instance);
        }

        public BookmarkResumptionResult ResumeBookmark(Bookmark bookmark, object value)
        {
            return Executor.ResumeBookmarkInternally(bookmark, value);
        }

        public ActivityInstance ScheduleActivity(Activity activity)
        {
            return ScheduleActivity(activity, null, null);
        }

        public ActivityInstance ScheduleActivity(Activity activity, CompletionCallback onCompleted)
        {
            return ScheduleActivity(activity, onCompleted, null);
        }

        public ActivityInstance ScheduleActivity(Activity activity, FaultCallback onFaulted)
        {
            return ScheduleActivity(activity, null, onFaulted);
        }

        public ActivityInstance ScheduleActivity(Activity activity, CompletionCallback onCompleted, FaultCallback onFaulted)
        {
            if (activity == null)
            {
                throw new ArgumentNullException("activity");
            }
            return Executor.ScheduleActivity(activity, Instance, onCompleted, onFaulted);
        }

        public ActivityInstance ScheduleActivity<TResult>(Activity<TResult> activity, CompletionCallback<TResult> onCompleted, FaultCallback onFaulted)
        {
            if (activity == null)
            {
                throw new ArgumentNullException("activity");
            }
            CompletionCallback callback = null;
            if (onCompleted != null)
            {
                callback = (context, completed) => onCompleted(context, completed, completed.ResultValue == null ? default(TResult) : (TResult)completed.ResultValue);
            }
            return Executor.ScheduleActivity(activity, Instance, callback, onFaulted);
        }

        public ReadOnlyCollection<ActivityInstance> GetChildren()
        {
            return new ReadOnlyCollection<ActivityInstance>(Instance.ChildInstances.ToList());
        }

        public void CancelChildren()
        {
            foreach (ActivityInstance child in Instance.ChildInstances.ToList())
            {
                Executor.CancelInstance(child);
            }
        }

        public void CancelChild(ActivityInstance activityInstance)
        {
            if (activityInstance == null)
            {
                throw new ArgumentNullException("activityInstance");
            }
            if (activityInstance.Parent != Instance)
            {
                throw new InvalidOperationException("Only a child of this activity can be canceled.");
            }
            Executor.CancelInstance(activityInstance);
        }

        public void MarkCanceled()
        {
            if (!Instance.IsCancellationRequested)
            {
                throw new InvalidOperationException("MarkCanceled can only be called after cancellation was requested.");
            }
            Instance.MarkCanceled();
        }

        public void Abort()
        {
            Abort(null);
        }

        public void Abort(Exception reason)
        {
            Executor.Terminate(reason ?? new OperationCanceledException("The workflow was aborted by activity '" + Instance.Activity + "'."));
        }
    }

    public sealed class NativeActivityAbortContext : ActivityContext
    {
        internal NativeActivityAbortContext(ActivityInstance instance, ActivityExecutor executor, Exception reason) : base(instance, executor)
        {
            Reason = reason;
        }

        public Exception Reason { get; private set; }
    }

    public sealed class NativeActivityFaultContext : NativeActivityContext
    {
        internal NativeActivityFaultContext(ActivityInstance instance, ActivityExecutor executor) : base(instance, executor)
        {
        }

        internal bool IsFaultHandled { get; private set; }

        public void HandleFault()
        {
            IsFaultHandled = true;
        }
    }
}
