/*
 * Repeats a body while a Boolean condition is true, testing the condition before every pass.
 * Execute schedules the condition once. OnConditionComplete schedules the body on a true result,
 * and OnBodyComplete schedules the condition again, so the loop is a chain of completion callbacks
 * rather than a C# loop. A false result schedules nothing more, which lets the activity complete.
 * The two callback fields only cache delegates and hold no loop state.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Statements;
using System.Activities.Validation;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Markup;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
	[DisplayName("Custom While")]
	[CustomDescription("Creates a new While statemant")]
	[ActivityTreePath("PelnoDor/Workflow")]
	[ShowInToolbox(true)]
	[Designer(typeof(CustomWhileDesigner))]
	[System.Windows.Markup.ContentProperty("Body")]
	public sealed class CustomWhile : RALVIDORActivityBase
	{
		/// <summary>
		/// The delegate is created on first use and reused on every iteration.
		/// </summary>
		CompletionCallback onBodyComplete;
		CompletionCallback<bool> onConditionComplete;

		public CustomWhile()
		{
			Body = new Sequence();
		}

		public CustomWhile(Expression<Func<ActivityContext, bool>> condition)
			: this()
		{
			if (condition == null)
			{
				throw new ArgumentNullException("condition");
			}

			Condition = new LambdaValue<bool>(condition);
		}

		public CustomWhile(Activity<bool> condition)
			: this()
		{
			if (condition == null)
			{
				throw new ArgumentNullException("condition");
			}
			Condition = condition;
		}

		[DefaultValue(null)]
		[RequiredArgument]
		[ShowDropDown(true)]
		[Editor(typeof(ConditionQuickBindingEditor), typeof(DialogPropertyValueEditor))]
		public Activity<bool> Condition { get; set; }

		[DefaultValue(null)]
		[DependsOn("Condition")]
		public Activity Body { get; set; }

		protected override void OnCreateDynamicUpdateMap(System.Activities.DynamicUpdate.NativeActivityUpdateMapMetadata metadata, System.Activities.Activity originalActivity)
		{
			metadata.AllowUpdateInsideThisActivity();
		}

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			base.CacheMetadata(metadata);
			// Body is added before the Condition check, so it is registered even when validation
			// fails.
			Collection<Activity> children = new Collection<Activity>();
			children.Add(Body);
			
			if (Condition == null)
			{
				// A missing Condition becomes a validation error here rather than an exception at
				// run time.
				metadata.AddValidationError(string.Format("Condition must be set before While activity '{0}' can be used.", this.DisplayName));
			}
			else
			{
				children.Add(Condition);
			}
			metadata.SetChildrenCollection(children);
		}

		/// <summary>
		/// Called once when the activity is starting.
		/// </summary>
		/// <param name="context">The NativeActivityContext</param>
		protected override void Execute(NativeActivityContext context)
		{
			// When Enabled is anything other than Yes, neither the condition nor the body runs,
			// and the activity completes at once.
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					this.ScheduleCondition(context);
				}
				catch (Exception ex)
				{
					string ExceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						ExceptionMessage = ExceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}

					base.TrackData("", ExceptionMessage, context);

					// Only the original message is rethrown. The composed text with
					// inner-exception detail goes to TrackData alone.
					if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(ex.Message);
					}
				}
			}
		}

		private void ScheduleCondition(NativeActivityContext context)
		{
			// Normally this is not reached, because CacheMetadata reports a null Condition as a
			// validation error.
			if (Condition == null)
			{
				throw new Exception("validated in OnOpen");
			}

			if (this.onConditionComplete == null)
			{
				this.onConditionComplete = new CompletionCallback<bool>(this.OnConditionComplete);
			}
			context.ScheduleActivity(Condition, onConditionComplete);
		}

		private void OnConditionComplete(NativeActivityContext context, ActivityInstance completedInstance, bool result)
		{
			// A false result schedules nothing, so with no pending children the activity
			// completes.
			if (result)
			{
				if (Body != null)
				{
					if (this.onBodyComplete == null)
					{
						this.onBodyComplete = this.OnBodyComplete;
					}
					context.ScheduleActivity(Body, this.onBodyComplete);
				}
				else
				{
					// With no Body, a true condition is evaluated again at once, so the loop
					// repeats the condition alone until it turns false.
					ScheduleCondition(context);
				}
			}
		}

		private void OnBodyComplete(NativeActivityContext context, ActivityInstance completedInstance)
		{
			// A new pass always starts by testing the condition again, regardless of how the body
			// ended.
			ScheduleCondition(context);
		}
	}
}
