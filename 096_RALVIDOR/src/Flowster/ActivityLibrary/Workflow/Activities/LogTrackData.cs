/*
 * Writes a value to track data, or, when that value is null, the message of an exception visible
 * in the current scope. Execute looks for a variable named "exception" in the data context before
 * checking Input, so Input wins whenever it is not null. When both are null, nothing is logged.
 * Errors while reading are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities;
using RALVIDOR.Helpers;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    [DisplayName("Log Track Data")]
    [CustomDescription("Writes the input value to the Track Data")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ShowInToolbox(true)]
    [Designer(typeof(LogTrackDataDesigner))]
    public sealed class LogTrackData : RALVIDORActivityBase
    {
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Input Value")]
        [Description("Specify the input value to be written to the Track Data")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Input { get; set; }

        /// <summary>
        /// Executes the specified context
        /// </summary>
        /// <param name="context">The context</param>
        protected override void Execute(NativeActivityContext context)
        {
            string Message = null;

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Find the Exception in the datacontext and log it if it exists
                    var dataContext = context.DataContext;
                    // The second argument makes the lookup case-insensitive, so a visible variable
                    // named "Exception" or "EXCEPTION", such as a catch handler's argument, also
                    // matches.
                    var propertyEx = dataContext.GetProperties().Find("exception", true);
                    Exception exToLog = null;
                    if (propertyEx != null)
                    {
                        // A matching variable that does not hold an Exception makes this cast
                        // throw InvalidCastException, which ends in the catch block.
                        exToLog = (Exception)propertyEx.GetValue(dataContext);
                    }

                    // Example: Input 42 logs "42"; Input null with a caught exception in scope
                    // logs that exception's message; both null logs nothing.
                    if (Input.Get(context) != null)
                    {
                        Message = Input.Get(context).ToString();
                        TrackData("", Message, context);
                    }
                    else if (exToLog != null)
                    {
                        // Only the message is logged, not the exception type or stack trace.
                        TrackData("", exToLog.Message, context);
                    }
                }
                catch (Exception e)
                {
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the combined message text is passed on in the new exception.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
