/*
 * Records a workflow checkpoint by validating a description and, when output tracking is on,
 * passing it to TrackData. It creates no bookmark, so it completes within Execute. New instances
 * default TrackOutputs to Yes, and construction attaches a StepConstraint for validation. A blank
 * description is handled like any other failure: it is tracked, and it is rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Statements;
using System.Activities.Validation;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Workflow Step")]
    [CustomDescription("Set a new workflow step that will act as a Checkpoint for all the activities before it")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ShowInToolbox(true)]
    [Designer(typeof(WorkflowStepDesigner))]
    public sealed class WorkflowStep : RALVIDORActivityBase
    {
        public WorkflowStep()
        {
            // Defaults tracking on, so a new step records its description unless this property is
            // later given another value.
            TrackOutputs = YesNoEditor.YesNo.Yes.ToString();

            //Setup the validation
            DelegateInArgument<WorkflowStep> constraintArg = new DelegateInArgument<WorkflowStep> { Name = "constraintArg" };
            DelegateInArgument<ValidationContext> validationContext = new DelegateInArgument<ValidationContext> { Name = "validationContext" };

            // Validation runs the StepConstraint handler with a GetParentChain bound to the
            // constraint's validationContext argument.
            Constraints.Add(new Constraint<WorkflowStep>()
            {
                Body = new ActivityAction<WorkflowStep, ValidationContext>()
                {
                    Argument1 = constraintArg,
                    Argument2 = validationContext,
                    Handler = new StepConstraint()
                    {
                        ParentChain = new GetParentChain()
                        {
                            ValidationContext = validationContext
                        }
                    }
                }
            });
        }

        #region Inputs

        /// <summary>
        /// RequiredArgument only makes validation demand a binding; the bound value is checked for
        /// blank text in Execute.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Specify the description to be shown in the Portal Overview")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        #endregion

        /// <summary>
        /// Empty subclass whose behaviour comes entirely from its base class.
        /// </summary>
        class StepConstraint : WfStepValidation
        { }

        #region Execute Method

        /// <summary>
        /// Execute the specific logic for the activity
        /// </summary>
        /// <param name="context">Activity Context to be used</param>
        protected override void Execute(NativeActivityContext context)
        {
            //Skip the activity adding the physical step, if disabled
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try //Execute the activity logic needed
                {
                    // This throw is caught by the catch below, so when StopOnError is not Yes a
                    // missing description is only tracked and the workflow continues.
                    if(string.IsNullOrWhiteSpace(Description.Get(context)))
                        throw new Exception("Please specify a valid description for the workflow step");

                    //Track the inputs if needed
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The description text becomes the tracked data, with an empty first
                        // argument, as in the error path.
                        TrackData("", Description.Get(context), context);
                    }
                }
                catch (Exception ex) //Catch the exception if occurred
                {
                    //Format the exception
                    var exceptionDetails = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Adds the inner exception's full ToString output, stack trace included, when
                    // there is one.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        exceptionDetails = exceptionDetails + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //Track the exception if needed
                    TrackData("", exceptionDetails, context);

                    //Check if the exception needs to be thrown to stop the workflow
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionDetails);
                }
            }
        }
        #endregion
    }
}
