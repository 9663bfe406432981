/*
 * Evaluates a text expression with the NCalc library and writes the result, converted to a string,
 * to Output. The result is also logged. Errors are logged and rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    [DisplayName("Evaluate expression")]
    [CustomDescription("Evaluate input expression")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ShowInToolbox(true)]
    [Designer(typeof(WriteDesigner))]
    public sealed class EvaluateExpression : RALVIDORActivityBase
    {
        /// <summary>
        /// The string is passed unchanged to NCalc, so its expression syntax applies, e.g. "2 + 3 *
        /// 4".
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Input Value")]
        [Description("Specify the input value to be evaluated")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Input { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the expression result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, Output is left unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Operator precedence follows NCalc, so "2 + 3 * 4" evaluates to 14 and Output
                    // becomes "14"; a null Input throws on ToString and is caught.
                    string result = new NCalc.Expression(Input.Get(context).ToString()).Evaluate().ToString();
                    // Output is set before tracking, so the result is available even if logging
                    // fails afterward.
                    Output.Set(context, result);
                    base.TrackData("", result, context);
                }
                catch (Exception ex)
                {
                    // A parse or evaluation error leaves Output unset; the exception is rethrown
                    // only when StopOnError is Yes.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errorMessage, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
