/*
 * Runs a body delegate once for each element of a collection and schedules every body up front.
 * After each body finishes it can evaluate a Boolean condition, and a true result cancels the
 * bodies that remain. Execute reads the collection, schedules one Body per element and returns.
 * The runtime then calls OnBodyComplete for each finished body; that method schedules Condition,
 * and the result arrives in OnConditionComplete. The hasCompleted implementation variable is
 * shared between those callbacks, so once a break or cancellation has happened, later body
 * completions stop scheduling the condition.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Activities;
using System.Activities.Statements;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Microsoft.VisualBasic.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
	[DisplayName("Custom ForEach Conditional")]
	[CustomDescription("Cycles through elements of a collection until a condition is met")]
	[ActivityTreePath("PelnoDor/Workflow")]
	[ShowInToolbox(true)]
	[System.Windows.Markup.ContentProperty("Body")]
	[Designer(typeof(CustomForEachDesigner))]
	public class CustomForEach : RALVIDORActivityBase
	{
		/// <summary>
		/// The definition is created once, and each activity instance keeps its own value in its
		/// environment. It is registered only when Condition is set, so every read must be guarded
		/// by a Condition null check.
		/// </summary>
		private Variable<bool> hasCompleted;
		private CompletionCallback<bool> onConditionComplete;

		public CustomForEach()
		{
			Values = new InArgument<IEnumerable>();
			Condition = new VisualBasicValue<bool>();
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
		/// Gets or sets the condition evaluated after each body completes.
		/// Return True to break out of the loop.
		/// </summary>
		[DefaultValue(null)]
		[ShowDropDown(true)]
		[Editor(typeof(ConditionQuickBindingEditor), typeof(DialogPropertyValueEditor))]
		public Activity<bool> Condition { get; set; }

		/// <summary>
		/// Gets the collection of values to iterate.
		/// </summary>
		[DefaultValue(null)]
		[RequiredArgument]
		[ShowDropDown(true)]
		[Editor(typeof(ValuesQuickBindingEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<IEnumerable> Values { get; set; }
		#endregion

		protected override void OnCreateDynamicUpdateMap(System.Activities.DynamicUpdate.NativeActivityUpdateMapMetadata metadata,
			System.Activities.Activity originalActivity)
		{
			metadata.AllowUpdateInsideThisActivity();
		}

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			// Body is registered as a delegate rather than a child, so it can be scheduled with
			// ScheduleAction and take each element through its Iterator argument.
			metadata.AddDelegate(Body);

			var values = new RuntimeArgument("Values", typeof(IEnumerable), ArgumentDirection.In, true);
			metadata.Bind(Values, values);

			// SetArgumentsCollection and SetChildrenCollection replace any earlier registrations
			// instead of appending to them. base.CacheMetadata runs after them, at the end of this
			// method.
			metadata.SetArgumentsCollection(new Collection<RuntimeArgument> { values });

			if (Condition != null)
			{
				metadata.SetChildrenCollection(new Collection<Activity> { Condition });
			}

			if (Condition != null)
			{
				// The same variable definition is reused across repeated CacheMetadata calls.
				if (hasCompleted == null)
				{
					hasCompleted = new Variable<bool>("hasCompletedVar");
				}
				metadata.AddImplementationVariable(hasCompleted);
			}

			base.CacheMetadata(metadata);
		}

		/// <summary>
		/// Called once when the activity is starting.
		/// </summary>
		/// <param name="context">The NativeActivityContext</param>
		protected override void Execute(NativeActivityContext context)
		{
			// When Enabled is anything other than Yes, nothing is scheduled and the activity
			// completes at once.
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					var values = Values.Get(context);

					if (values == null)
					{
						throw new InvalidOperationException("Values cannot be null!");
					}

					// OfType drops null elements. The runtime starts scheduled work
					// last-in-first-out, so reversing makes the bodies start in collection order.
					// For example, with [a, b, c] the bodies are scheduled as c, b, a, and a runs
					// first.
					var valueEnumerator = values.OfType<object>().Reverse().GetEnumerator();
					var onChildComplete = new CompletionCallback(OnBodyComplete);

					while (valueEnumerator.MoveNext())
					{
						if (Body != null)
						{
							context.ScheduleAction(Body, valueEnumerator.Current, onChildComplete);
						}
					}

					valueEnumerator.Dispose();
				}
				catch (Exception ex)
				{
					string ExceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						ExceptionMessage = ExceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}

					base.TrackData("", ExceptionMessage, context);

					// Otherwise the error is only logged, and the activity completes normally
					// without running any body.
					if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(ExceptionMessage);
					}
				}
			}
		}

		private void OnBodyComplete(NativeActivityContext context, ActivityInstance completedInstance)
		{
			// The Condition null check comes first, so hasCompleted is never read when it was not
			// registered.
			if (Condition != null && !hasCompleted.Get(context))
			{
				// A body that did not close normally while cancellation is requested means the
				// whole loop is being cancelled, so the condition is skipped.
				bool wasCanceled = completedInstance.State != ActivityInstanceState.Closed && context.IsCancellationRequested;
				if (wasCanceled)
				{
					context.MarkCanceled();
					hasCompleted.Set(context, true);
					return;
				}

				if (onConditionComplete == null)
				{
					onConditionComplete = this.OnConditionComplete;
				}
				// We have to evaluate the escape expression
				context.ScheduleActivity(Condition, onConditionComplete);
			}
		}

		private void OnConditionComplete(NativeActivityContext context, ActivityInstance completedInstance, bool result)
		{
			if (result)
			{
				// We're escaping
				base.TrackData("", "Exiting Foreach loop - break ", context);
				// This cancels every body that is still scheduled or running. Their completions
				// still reach OnBodyComplete, where hasCompleted, set on the next line, stops the
				// condition from being evaluated again.
				context.CancelChildren();
				hasCompleted.Set(context, true);
			}
		}
	}
}
