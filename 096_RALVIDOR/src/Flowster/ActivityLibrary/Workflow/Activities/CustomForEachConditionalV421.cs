/*
 * Schedules one Body per element of a collection in a single pass. After each body completes, it
 * can evaluate CompletionCondition, and a true result cancels every body that has not yet
 * finished. Execute reads Values, schedules the bodies and returns. OnBodyComplete then schedules
 * the condition, and OnConditionComplete acts on its result. The hasCompleted implementation
 * variable carries the break or cancel state between those callbacks. There is no Enabled check
 * and no error handling here, so a null collection faults the activity directly.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Activities;
using System.Activities.Validation;
using System.Runtime;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Microsoft.VisualBasic.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Statements;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
	[DisplayName("Custom ForEach Conditional")]
	[CustomDescription("Cycles through elements of a collection until a condition is met")]
	[ActivityTreePath("PelnoDor/Workflow")]
	[ShowInToolbox(false)]		// Hide this.  It's replace by the newer Custom forEach
	[System.Windows.Markup.ContentProperty("Body")]
	[Designer(typeof(ConditionalForEachV421Designer))]
	public class CustomForEachConditionalV421 : RALVIDORActivityBase
	{
		/// <summary>
		/// Only registered when CompletionCondition is set. Each activity instance keeps its own
		/// value, which starts as false.
		/// </summary>
		private Variable<bool> hasCompleted;
		private CompletionCallback<bool> onConditionComplete;

		public CustomForEachConditionalV421()
		{
			Values = new InArgument<IEnumerable>();
			Body = new ActivityAction<object>
			{
				Argument = new DelegateInArgument<object>("Iterator"),
				Handler = new Sequence()
			};
		}

		/// <summary>
		/// The <c>ActivityAction</c> generated as the iteration body. 
		/// </summary>
		[DefaultValue(null)]
		public ActivityAction<object> Body { get; set; }
		#region Properties

		/// <summary>
		/// Gets or sets the pre-evaluated condition that returns a Boolean indicating if the sequence 
		/// will continue to execute the next Body activity.
		/// Return True to break out of the sequence.
		/// </summary>
		[DefaultValue(null)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]		
		public Activity<bool> CompletionCondition { get; set; }

		/// <summary>
		/// Gets the collection of values to iterate.
		/// </summary>
		[DefaultValue(null)]
		[RequiredArgument]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<IEnumerable> Values { get; set; }
		#endregion

		protected override void OnCreateDynamicUpdateMap(System.Activities.DynamicUpdate.NativeActivityUpdateMapMetadata metadata,
			System.Activities.Activity originalActivity)
		{
			metadata.AllowUpdateInsideThisActivity();
		}

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			// base.CacheMetadata runs first. The Set calls below replace whole collections, so
			// anything it set through those same calls is overwritten.
			base.CacheMetadata(metadata);

			var values = new RuntimeArgument("Values", typeof(IEnumerable), ArgumentDirection.In, true);
			metadata.Bind(Values, values);

			metadata.SetArgumentsCollection(new Collection<RuntimeArgument> { values });

			if (CompletionCondition != null)
			{
				metadata.SetChildrenCollection(new Collection<Activity> { CompletionCondition });
			}

			if (CompletionCondition != null)
			{
				// The same variable definition is reused when CacheMetadata runs more than once.
				if (hasCompleted == null)
				{
					hasCompleted = new Variable<bool>("hasCompletedVar");
				}
				metadata.AddImplementationVariable(hasCompleted);
			}

			metadata.AddDelegate(Body);
		}
		/// <summary>
		/// Called once when the activity is starting.
		/// </summary>
		/// <param name="context">The NativeActivityContext</param>
		protected override void Execute(NativeActivityContext context)
		{
			var values = Values.Get(context);

			if (values == null)
			{
				// This exception is not caught here, so it faults the activity.
				throw new InvalidOperationException("Values cannot be null!");
			}

			// OfType drops null elements. The reverse compensates for the runtime starting
			// scheduled work last-in-first-out. For example, [1, 2, 3] is scheduled as 3, 2, 1,
			// and the body for 1 starts first.
			var valueEnumerator = values.OfType<object>().Reverse().GetEnumerator();
			var onChildComplete = new CompletionCallback(OnBodyComplete);

			while (valueEnumerator.MoveNext())
			{
				if (Body != null)
				{
					context.ScheduleAction(Body, valueEnumerator.Current, onChildComplete);
				}
			}

			// Every body is already scheduled at this point, so the enumerator is no longer
			// needed.
			valueEnumerator.Dispose();
		}

		private void OnBodyComplete(NativeActivityContext context, ActivityInstance completedInstance)
		{
			// CompletionCondition is tested first because hasCompleted does not exist without it.
			// Once hasCompleted is true, remaining completions do nothing.
			if (CompletionCondition != null && !hasCompleted.Get(context))
			{
				// A body that did not close normally while cancellation is requested signals that
				// the whole loop is being cancelled.
				bool wasCanceled = completedInstance.State != ActivityInstanceState.Closed && context.IsCancellationRequested;
				if (wasCanceled)
				{
					context.MarkCanceled();
					hasCompleted.Set(context, true);
					return;
				}

				if (onConditionComplete == null)
				{
					// The delegate is cached so repeated body completions reuse one callback.
					onConditionComplete = this.OnConditionComplete;
				}
				// We have to evaluate the escape expresion
				context.ScheduleActivity(CompletionCondition, onConditionComplete);
			}
		}
		
		private void OnConditionComplete(NativeActivityContext context, ActivityInstance completedInstance, bool result)
		{
			if (result)
			{
				//// We're escaping
				base.TrackData("", "Exiting Foreach loop - break ", context);
				// Cancelled bodies still report completion, and hasCompleted then stops further
				// condition evaluations.
				context.CancelChildren();
				hasCompleted.Set(context, true);
			}
		}
	}

}
