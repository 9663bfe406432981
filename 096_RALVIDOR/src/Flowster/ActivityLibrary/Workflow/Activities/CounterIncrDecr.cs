/*
 * Adds or subtracts a step value on an int workflow variable that is bound through an in-out
 * argument. The constructor fills the operation drop-down with the two enum names and defaults to
 * subtracting 1. Execute then reads the variable and applies the step according to the selected
 * name. It optionally records the new value and writes it back into the same variable. Errors are
 * tracked and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[DisplayName("Counter Incr or Decr")]
	[CustomDescription("Increase or decrease a counter variable of type int.")]
	[ActivityTreePath("Flowster Solutions/Workflow")]
	[ShowInToolbox(true)]
	[Designer(typeof(ConvertDateTimeToFileTimeDesigner))]
	public sealed class CounterIncrDecr : RALVIDORActivityBase
    {
        #region Enumerators

        /// <summary>
        /// The member names, taken with nameof, are both the drop-down entries and the strings
        /// Execute compares Operation against, so renaming a member changes the stored value that
        /// existing workflows must match.
        /// </summary>
        private enum Operations
        {
            Increase,
            Decrease
        }

        #endregion

        #region Constructor

        public CounterIncrDecr() : base()
		{
            // The editor list has to hold exactly the names Execute tests for, because an
            // Operation value outside them leaves the counter unchanged.
            DynamicValuesEditor.LoadValues(new string[] { nameof(Operations.Increase), nameof(Operations.Decrease) });
            Operation = nameof(Operations.Decrease);
            Interval = 1;
        }

		#endregion

		#region Properties

		#region Parameter Properties

		#region .Edit

		#region .Category Parameters

		[DefaultValue("")]
		[RequiredArgument]
		[Category(Categories.Parameters)]
		[DisplayName("Operation")]
		[Description("Select the operation.")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(DynamicValuesEditor), typeof(DialogPropertyValueEditor))]
        public string Operation { get; set; }

		[DefaultValue("")]
		[RequiredArgument]
		[Category(Categories.Parameters)]
		[DisplayName("Interval")]
		[Description("Set the interval value.")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(PropertyValueEditor))]
		public InArgument<int> Interval { get; set; }

		[DefaultValue("")]
		[RequiredArgument]
		[Category(Categories.Parameters)]
		[DisplayName("Counter variable")]
        [Description("This parameter use the current value of the counter and return the changed value to the same variable.")]
        [Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public InOutArgument<int> CounterVar { get; set; }

        #endregion

        #endregion

        #endregion

        #endregion

        #region Methods

        protected override void Execute(NativeActivityContext context)
		{
			// When the activity is disabled nothing is read or written, so the bound variable
			// keeps its value.
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
                    var counterVar = CounterVar.Get(context);
                    
                    // Example: counter 5, Interval 1 and Operation Decrease give 4; an Operation
                    // that matches neither name writes 5 back unchanged.
                    if (Operation == nameof(Operations.Increase))
                    {
                        counterVar += Interval.Get(context);
                    }
                    else if (Operation == nameof(Operations.Decrease))
                    {
                        counterVar -= Interval.Get(context);
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output", counterVar.ToString(), context);

                    // The result is stored only as the last step, so a failure anywhere above
                    // leaves the bound variable untouched.
                    CounterVar.Set(context, counterVar);
                }
				catch (Exception ex)
				{
					string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
						errorMessage += $"\nAdditional error info: \"{ex.InnerException.ToString()}\"";

                    TrackData(string.Empty, errorMessage, context);

                    // With StopOnError not set to Yes the exception is swallowed after tracking,
                    // and the workflow continues with the counter as it was.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
						throw (new Exception(errorMessage));
				}
			}
		}

        #endregion
    }
}
