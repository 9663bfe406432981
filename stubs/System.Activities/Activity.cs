// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): the activity base
// classes. Each kind runs through ActivityExecutor (Runtime.cs).
using System.Activities.Expressions;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace System.Activities
{
    public abstract class Activity
    {
        private string displayName;

        // Filled while the tree's metadata is cached (Runtime.cs). Parent and RuntimeVariables
        // carry the names the real runtime gives them: callers look them up by reflection.
        internal Activity Parent { get; set; }
        internal List<RuntimeArgument> RuntimeArguments { get; } = new List<RuntimeArgument>();
        internal List<Variable> RuntimeVariables { get; } = new List<Variable>();
        internal List<Variable> ImplementationVariables { get; } = new List<Variable>();
        internal List<Activity> Children { get; } = new List<Activity>();
        internal List<Activity> ImplementationChildren { get; } = new List<Activity>();
        internal List<KeyValuePair<Type, Func<object>>> ExtensionProviders { get; } = new List<KeyValuePair<Type, Func<object>>>();
        internal List<string> ValidationErrors { get; } = new List<string>();
        internal Activity CachedImplementation { get; set; }

        protected Activity()
        {
        }

        public string DisplayName
        {
            get { return displayName ?? GetType().Name; }
            set { displayName = value; }
        }

        public string Id { get; internal set; }

        // Held, not evaluated (Validation.cs).
        protected Collection<System.Activities.Validation.Constraint> Constraints { get; } = new Collection<System.Activities.Validation.Constraint>();

        protected virtual Func<Activity> Implementation { get; set; }

        internal Func<Activity> ImplementationFactory
        {
            get { return Implementation; }
        }

        protected virtual void CacheMetadata(ActivityMetadata metadata)
        {
            metadata.SetArgumentsCollection(metadata.GetArgumentsWithReflection());
            metadata.SetVariablesCollection(metadata.GetVariablesWithReflection());
            metadata.SetImportedChildrenCollection(metadata.GetImportedChildrenWithReflection());
        }

        internal virtual void InternalCacheMetadata()
        {
            CacheMetadata(new ActivityMetadata(this));

            Func<Activity> implementation = Implementation;
            CachedImplementation = implementation == null ? null : implementation();
            if (CachedImplementation != null)
            {
                ImplementationChildren.Add(CachedImplementation);
            }
        }

        internal virtual bool InternalCanInduceIdle
        {
            get { return false; }
        }

        // Runs the activity's own work for one instance; completion is checked by the executor.
        internal virtual void InternalExecute(ActivityInstance instance, ActivityExecutor executor)
        {
            if (CachedImplementation != null)
            {
                executor.ScheduleActivity(CachedImplementation, instance, null, null);
            }
        }

        internal virtual void InternalCancel(ActivityInstance instance, ActivityExecutor executor)
        {
            new NativeActivityContext(instance, executor).CancelChildren();
            instance.MarkCanceled();
        }

        internal virtual void InternalAbort(ActivityInstance instance, ActivityExecutor executor, Exception reason)
        {
        }

        public override string ToString()
        {
            return Id + ": " + DisplayName;
        }
    }

    public abstract class ActivityWithResult : Activity
    {
        internal ActivityWithResult()
        {
        }

        public Type ResultType
        {
            get { return InternalResultType; }
        }

        public OutArgument Result
        {
            get { return InternalResult; }
            set { InternalResult = value; }
        }

        internal abstract Type InternalResultType { get; }

        internal abstract OutArgument InternalResult { get; set; }

        // The value this activity gives when it is evaluated as an expression (Runtime.cs).
        internal virtual bool TryEvaluateInline(ActivityInstance parent, ActivityExecutor executor, out object value)
        {
            value = null;
            return false;
        }
    }

    public abstract class Activity<TResult> : ActivityWithResult
    {
        protected Activity()
        {
        }

        public new OutArgument<TResult> Result { get; set; }

        internal override Type InternalResultType
        {
            get { return typeof(TResult); }
        }

        internal override OutArgument InternalResult
        {
            get { return Result; }
            set { Result = (OutArgument<TResult>)value; }
        }

        public static implicit operator Activity<TResult>(TResult constValue)
        {
            return FromValue(constValue);
        }

        public static implicit operator Activity<TResult>(Variable variable)
        {
            return FromVariable(variable);
        }

        public static Activity<TResult> FromValue(TResult constValue)
        {
            return new Literal<TResult> { Value = constValue };
        }

        public static Activity<TResult> FromVariable(Variable variable)
        {
            if (variable == null)
            {
                throw new ArgumentNullException("variable");
            }
            return new VariableValue<TResult>(variable);
        }
    }

    public abstract class CodeActivity : Activity
    {
        protected CodeActivity()
        {
        }

        protected abstract void Execute(CodeActivityContext context);

        protected sealed override void CacheMetadata(ActivityMetadata metadata)
        {
            throw new InvalidOperationException("CodeActivity caches its metadata through CacheMetadata(CodeActivityMetadata).");
        }

        protected virtual void CacheMetadata(CodeActivityMetadata metadata)
        {
            metadata.SetArgumentsCollection(metadata.GetArgumentsWithReflection());
        }

        internal override void InternalCacheMetadata()
        {
            CacheMetadata(new CodeActivityMetadata(this));
        }

        internal override void InternalExecute(ActivityInstance instance, ActivityExecutor executor)
        {
            Execute(new CodeActivityContext(instance, executor));
        }
    }

    public abstract class CodeActivity<TResult> : Activity<TResult>
    {
        protected CodeActivity()
        {
        }

        protected abstract TResult Execute(CodeActivityContext context);

        protected sealed override void CacheMetadata(ActivityMetadata metadata)
        {
            throw new InvalidOperationException("CodeActivity<TResult> caches its metadata through CacheMetadata(CodeActivityMetadata).");
        }

        protected virtual void CacheMetadata(CodeActivityMetadata metadata)
        {
            metadata.SetArgumentsCollection(metadata.GetArgumentsWithReflection());
        }

        internal override void InternalCacheMetadata()
        {
            CacheMetadata(new CodeActivityMetadata(this));
        }

        internal override void InternalExecute(ActivityInstance instance, ActivityExecutor executor)
        {
            TResult result = Execute(new CodeActivityContext(instance, executor));
            executor.SetResult(instance, result);
        }

        internal override bool TryEvaluateInline(ActivityInstance parent, ActivityExecutor executor, out object value)
        {
            ActivityInstance instance = executor.CreateInlineInstance(this, parent);
            value = Execute(new CodeActivityContext(instance, executor));
            return true;
        }
    }

    public abstract class NativeActivity : Activity
    {
        protected NativeActivity()
        {
        }

        protected virtual bool CanInduceIdle
        {
            get { return false; }
        }

        internal override bool InternalCanInduceIdle
        {
            get { return CanInduceIdle; }
        }

        protected abstract void Execute(NativeActivityContext context);

        protected virtual void Cancel(NativeActivityContext context)
        {
            context.CancelChildren();
            context.RemoveAllBookmarks();
            context.MarkCanceled();
        }

        protected virtual void Abort(NativeActivityAbortContext context)
        {
        }

        protected sealed override void CacheMetadata(ActivityMetadata metadata)
        {
            throw new InvalidOperationException("NativeActivity caches its metadata through CacheMetadata(NativeActivityMetadata).");
        }

        protected virtual void CacheMetadata(NativeActivityMetadata metadata)
        {
            metadata.SetArgumentsCollection(metadata.GetArgumentsWithReflection());
            metadata.SetChildrenCollection(metadata.GetChildrenWithReflection());
            metadata.SetVariablesCollection(metadata.GetVariablesWithReflection());
        }

        internal override void InternalCacheMetadata()
        {
            CacheMetadata(new NativeActivityMetadata(this));
        }

        internal override void InternalExecute(ActivityInstance instance, ActivityExecutor executor)
        {
            Execute(new NativeActivityContext(instance, executor));
        }

        internal override void InternalCancel(ActivityInstance instance, ActivityExecutor executor)
        {
            Cancel(new NativeActivityContext(instance, executor));
        }

        internal override void InternalAbort(ActivityInstance instance, ActivityExecutor executor, Exception reason)
        {
            Abort(new NativeActivityAbortContext(instance, executor, reason));
        }
    }

    public abstract class NativeActivity<TResult> : Activity<TResult>
    {
        protected NativeActivity()
        {
        }

        protected virtual bool CanInduceIdle
        {
            get { return false; }
        }

        internal override bool InternalCanInduceIdle
        {
            get { return CanInduceIdle; }
        }

        protected abstract void Execute(NativeActivityContext context);

        protected virtual void Cancel(NativeActivityContext context)
        {
            context.CancelChildren();
            context.RemoveAllBookmarks();
            context.MarkCanceled();
        }

        protected virtual void Abort(NativeActivityAbortContext context)
        {
        }

        protected sealed override void CacheMetadata(ActivityMetadata metadata)
        {
            throw new InvalidOperationException("NativeActivity<TResult> caches its metadata through CacheMetadata(NativeActivityMetadata).");
        }

        protected virtual void CacheMetadata(NativeActivityMetadata metadata)
        {
            metadata.SetArgumentsCollection(metadata.GetArgumentsWithReflection());
            metadata.SetChildrenCollection(metadata.GetChildrenWithReflection());
            metadata.SetVariablesCollection(metadata.GetVariablesWithReflection());
        }

        internal override void InternalCacheMetadata()
        {
            CacheMetadata(new NativeActivityMetadata(this));
        }

        internal override void InternalExecute(ActivityInstance instance, ActivityExecutor executor)
        {
            Execute(new NativeActivityContext(instance, executor));
        }

        internal override void InternalCancel(ActivityInstance instance, ActivityExecutor executor)
        {
            Cancel(new NativeActivityContext(instance, executor));
        }

        internal override void InternalAbort(ActivityInstance instance, ActivityExecutor executor, Exception reason)
        {
            Abort(new NativeActivityAbortContext(instance, executor, reason));
        }
    }

    public abstract class AsyncCodeActivity : Activity
    {
        protected AsyncCodeActivity()
        {
        }

        protected abstract IAsyncResult BeginExecute(AsyncCodeActivityContext context, AsyncCallback callback, object state);

        protected abstract void EndExecute(AsyncCodeActivityContext context, IAsyncResult result);

        protected virtual void Cancel(AsyncCodeActivityContext context)
        {
        }

        protected sealed override void CacheMetadata(ActivityMetadata metadata)
        {
            throw new InvalidOperationException("AsyncCodeActivity caches its metadata through CacheMetadata(CodeActivityMetadata).");
        }

        protected virtual void CacheMetadata(CodeActivityMetadata metadata)
        {
            metadata.SetArgumentsCollection(metadata.GetArgumentsWithReflection());
        }

        internal override void InternalCacheMetadata()
        {
            CacheMetadata(new CodeActivityMetadata(this));
        }

        internal override void InternalExecute(ActivityInstance instance, ActivityExecutor executor)
        {
            AsyncCodeActivityContext context = new AsyncCodeActivityContext(instance, executor);
            executor.BeginAsync(instance, context, callback => BeginExecute(context, callback, context), result => EndExecute(context, result));
        }

        internal override void InternalCancel(ActivityInstance instance, ActivityExecutor executor)
        {
            AsyncCodeActivityContext context = instance.AsyncContext ?? new AsyncCodeActivityContext(instance, executor);
            context.CancellationRequested = true;
            Cancel(context);
        }
    }

    public abstract class AsyncCodeActivity<TResult> : Activity<TResult>
    {
        protected AsyncCodeActivity()
        {
        }

        protected abstract IAsyncResult BeginExecute(AsyncCodeActivityContext context, AsyncCallback callback, object state);

        protected abstract TResult EndExecute(AsyncCodeActivityContext context, IAsyncResult result);

        protected virtual void Cancel(AsyncCodeActivityContext context)
        {
        }

        protected sealed override void CacheMetadata(ActivityMetadata metadata)
        {
            throw new InvalidOperationException("AsyncCodeActivity<TResult> caches its metadata through CacheMetadata(CodeActivityMetadata).");
        }

        protected virtual void CacheMetadata(CodeActivityMetadata metadata)
        {
            metadata.SetArgumentsCollection(metadata.GetArgumentsWithReflection());
        }

        internal override void InternalCacheMetadata()
        {
            CacheMetadata(new CodeActivityMetadata(this));
        }

        internal override void InternalExecute(ActivityInstance instance, ActivityExecutor executor)
        {
            AsyncCodeActivityContext context = new AsyncCodeActivityContext(instance, executor);
            executor.BeginAsync(instance, context, callback => BeginExecute(context, callback, context), result => executor.SetResult(instance, EndExecute(context, result)));
        }

        internal override void InternalCancel(ActivityInstance instance, ActivityExecutor executor)
        {
            AsyncCodeActivityContext context = instance.AsyncContext ?? new AsyncCodeActivityContext(instance, executor);
            context.CancellationRequested = true;
            Cancel(context);
        }
    }
}
