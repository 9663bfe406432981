/*
 * Runs a body delegate once per collection element and, after each body finishes, can evaluate an
 * optional boolean condition that stops the loop early. Execute schedules all bodies up front,
 * each one's OnBodyComplete schedules the condition, and OnConditionComplete cancels the remaining
 * bodies when it returns true. The hasCompleted variable is shared by these callbacks and stops
 * later body completions from re-running the condition once the loop has stopped or been canceled.
 */
using System;
using System.Activities;
using System.Activities.DynamicUpdate;
using System.Activities.Statements;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Markup;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Custom ForEach Conditional")]
    [CustomDescription("Cycles through elements of a collection until a condition is met")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ShowInToolbox(false)]
    [ContentProperty("Body")]
    [Designer(typeof(ConditionalForEachDesigner))]
    public class ConditionalCustomForEach<T> : RALVIDORActivityBase
    {
        /// <summary>
        /// Workflow variable registered only when CompletionCondition is set, so it must not be
        /// read unless a condition exists.
        /// </summary>
        private Variable<bool> hasCompleted;
        /// <summary>
        /// Cached delegate so repeated body completions reuse one callback instance.
        /// </summary>
        private CompletionCallback<bool> onConditionComplete;

        /// <summary>
        /// Defaults give an empty input argument and a body whose element argument is named
        /// "Iterator" and whose handler is an empty Sequence.
        /// </summary>
        public ConditionalCustomForEach()
        {
            Values = new InArgument<IEnumerable<T>>();
            Body = new ActivityAction<T>
            {
                Argument = new DelegateInArgument<T>("Iterator"),
                Handler = new Sequence()
            };
        }

        [DefaultValue(null)]
        public ActivityAction<T> Body { get; set; }

        [DefaultValue(null)]
        public Activity<bool> CompletionCondition { get; set; }

        [DefaultValue(null)]
        [RequiredArgument]
        public InArgument<IEnumerable<T>> Values { get; set; }

        /// <summary>
        /// Permits dynamic update of child activities while an instance of this loop is running.
        /// </summary>
        protected override void OnCreateDynamicUpdateMap(NativeActivityUpdateMapMetadata metadata, Activity originalActivity)
        {
            metadata.AllowUpdateInsideThisActivity();
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // The trailing true marks Values as required, so validation fails when it is not
            // bound.
            RuntimeArgument valuesArgument = new RuntimeArgument("Values", typeof(IEnumerable<T>), ArgumentDirection.In, true);
            metadata.Bind(Values, valuesArgument);
            metadata.SetArgumentsCollection(new Collection<RuntimeArgument> { valuesArgument });

            // The condition is the only child registered; Body is registered separately as a
            // delegate below.
            if (CompletionCondition != null)
            {
                metadata.SetChildrenCollection(new Collection<Activity> { CompletionCondition });
            }

            if (CompletionCondition != null)
            {
                if (hasCompleted == null)
                {
                    hasCompleted = new Variable<bool>("hasCompletedVar");
                }
                metadata.AddImplementationVariable(hasCompleted);
            }

            // Body must be registered as a delegate or ScheduleAction cannot schedule it.
            metadata.AddDelegate(Body);
        }

        protected override void Execute(NativeActivityContext context)
        {
            IEnumerable<T> values = Values.Get(context);
            if (values == null)
            {
                throw new InvalidOperationException("Values cannot be null!");
            }

            CompletionCallback onBodyComplete = new CompletionCallback(OnBodyComplete);
            // OfType drops nulls and items that are not T; reversing before scheduling lets bodies
            // start in collection order, since the runtime runs the most recently scheduled work
            // first, as the built-in Parallel activity relies on; e.g. [a,b,c] is scheduled c,b,a
            // and runs a,b,c.
            using (IEnumerator<T> enumerator = values.OfType<T>().Reverse().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (Body != null)
                    {
                        context.ScheduleAction(Body, enumerator.Current, onBodyComplete, null);
                    }
                }
            }
        }

        /// <summary>
        /// The condition is checked after every body only while the loop has not already stopped.
        /// </summary>
        private void OnBodyComplete(NativeActivityContext context, ActivityInstance completedInstance)
        {
            if (CompletionCondition != null && !hasCompleted.Get(context))
            {
                // A body that ended without closing during a cancel request means the loop itself
                // is being canceled, so it is marked canceled and the flag stops further condition
                // runs.
                if (completedInstance.State != ActivityInstanceState.Closed && context.IsCancellationRequested)
                {
                    context.MarkCanceled();
                    hasCompleted.Set(context, true);
                    return;
                }

                if (onConditionComplete == null)
                {
                    onConditionComplete = new CompletionCallback<bool>(OnConditionComplete);
                }
                context.ScheduleActivity(CompletionCondition, onConditionComplete, null);
            }
        }

        /// <summary>
        /// A true result cancels all still-scheduled or running bodies and sets the flag so their
        /// cancel completions do not schedule the condition again.
        /// </summary>
        private void OnConditionComplete(NativeActivityContext context, ActivityInstance completedInstance, bool result)
        {
            if (result)
            {
                base.TrackData("", "Exiting Foreach loop - break ", context);
                context.CancelChildren();
                hasCompleted.Set(context, true);
            }
        }
    }
}
