using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.View.OutlineView;
using System.Activities.Statements;
using System.Activities.Validation;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows.Markup;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Microsoft.VisualBasic.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
	/// <summary>
	/// Evaluates Condition once, then runs Then or Else, and completes when that branch does.
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
	[DisplayName("Custom If")]
	[CustomDescription("Creates a new If statemant")]
	[ActivityTreePath("PelnoDor/Workflow")]
	[ShowInToolbox(true)]
	[Designer(typeof(IfDesigner))]
	public sealed class CustomIf : RALVIDORActivityBase
	{
		// Cache the completion callback to avoid extra allocations
		CompletionCallback<bool> onConditionComplete;

		/// <summary>
		/// Constructs a new If activity that will use an empty Sequence for both branches.
		/// </summary>
		public CustomIf()
		{
			// A new If starts with a non-null Condition and both branches, so the null checks in
			// CacheMetadata pass by default.
			Condition = new VisualBasicValue<bool>();
			Then = new Sequence();
			Else = new Sequence();
		}

		/// <summary>
		/// Constructs a new If activity that uses the provided lambda expression as the
		/// Condition.
		/// </summary>
		/// <param name="condition">Expression to be used as the If Condition</param>
		public CustomIf(Expression<Func<ActivityContext, bool>> condition)
			: this()
		{
			// A null lambda throws ArgumentNullException. A valid one is wrapped in LambdaValue.
			if (condition == null)
			{
				throw new ArgumentNullException("condition");
			}

			Condition = new LambdaValue<bool>(condition);
		}

		/// <summary>
		/// Constructs a new If activity that uses the specified expression as the
		/// Condition.
		/// </summary>
		/// <param name="condition">Expression to use as the If Condition</param>
		public CustomIf(Activity<bool> condition) : this()
		{
			if (condition == null)
			{
				throw new ArgumentNullException("condition");
			}
			Condition = condition;
		}
		#region Public Properties

		/// <summary>
		/// Gets and sets the expression representing the If's Condition
		/// </summary>
		[RequiredArgument]
		[DefaultValue(null)]
		[ShowDropDown(true)]
		[Editor(typeof(ConditionQuickBindingEditor), typeof(DialogPropertyValueEditor))]
		public Activity<bool> Condition { get; set; }

		/// <summary>
		/// Gets or sets the activity to execute if the Condition evaluates to true.
		/// </summary>
		[DefaultValue(null)]
		[DependsOn("Condition")]
		[HidePropertyInOutlineView]
		public Activity Then { get; set; }

		/// <summary>
		/// Gets or sets the activity to execute if the Condition evaluates to false.
		/// </summary>
		[DefaultValue(null)]
		[DependsOn("Then")]
		[HidePropertyInOutlineView]
		public Activity Else { get; set; }

		#endregion

		protected override void OnCreateDynamicUpdateMap(System.Activities.DynamicUpdate.NativeActivityUpdateMapMetadata metadata, System.Activities.Activity originalActivity)
		{
			metadata.AllowUpdateInsideThisActivity();
		}

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			base.CacheMetadata(metadata);
			// Stays null unless Condition, Then or Else is set. Each one present is registered as
			// a child so it can be scheduled.
			Collection<Activity> children = null;
			if (Condition == null)
			{
				metadata.AddValidationError(string.Format("Condition must be set before If activity '{0}' can be used.", this.DisplayName));
			}
			else
			{
				children = new Collection<Activity>();
				children.Add(Condition);
			}

			// Then and Else are registered even when Condition is missing, alongside the
			// validation error.
			if (Then != null)
			{
				children = children == null ? new Collection<Activity>() : children;
				children.Add(Then);
			}

			if (Else != null)
			{
				children = children == null ? new Collection<Activity>() : children;
				children.Add(Else);
			}

			metadata.SetChildrenCollection(children);
		}
		
		/// <summary>
		/// Called once when the activity is starting.
		/// </summary>
		/// <param name="context">The NativeActivityContext</param>
		protected override void Execute(NativeActivityContext context)
		{
			// Any Enabled value other than Yes completes the activity with neither branch run.
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				// Only scheduling Condition is covered. Errors inside Condition or a branch are
				// not caught by this handler.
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

					// Only the original message is rethrown; the inner-exception text appears only
					// in the tracked data.
					if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(ex.Message);
					}
				}
			}
		}
		
		private void ScheduleCondition(NativeActivityContext context)
		{
			if (Condition == null)
			{
				throw new Exception("validated in OnOpen");
			}

			// Created once and reused on later runs.
			if (this.onConditionComplete == null)
			{
				this.onConditionComplete = new CompletionCallback<bool>(this.OnConditionComplete);
			}
			context.ScheduleActivity(Condition, onConditionComplete);
		}
		
		private void OnConditionComplete(NativeActivityContext context, ActivityInstance completedInstance, bool result)
		{
			if (result)
			{
				if (Then != null)
				{
					// No completion callback is needed; the activity completes when the scheduled
					// branch completes.
					context.ScheduleActivity(Then);
				}
			}
			else
			{
				// If the chosen branch is null, the activity completes straight after Condition.
				if (Else != null)
				{
					context.ScheduleActivity(Else);
				}
			}
		}
	}
}
