/*
 * Closes a Flowster REST API session passed in as a connection object and clears the argument,
 * logging success when TrackOutputs is Yes. Errors are logged, and they are rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From Flowster RestAPI")]
    [CustomDescription("Disconnects the specified Flowster RestAPI connection")]
    [ActivityTreePath("Flowster Solutions/Flowster Activities")]
    [ShowInToolbox(true)]
    [Designer(typeof(DisconnectFromFlowsterDesigner))]
    public sealed class DisconnectFromFlowsterRestAPI : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object, so the value is cast to FlowsterRestAPISession at run time.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Flowster Connection. The Output from Connect To Flowster RestAPI activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes the activity completes without touching the connection.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // A value that is not a FlowsterRestAPISession fails the cast, and a null value
                // fails the Close call; both land in the catch.
                try
                {
                    ((FlowsterRestAPISession)Connection.Get(context)).Close();
                    // Clears the argument after closing, so a later read through it yields null
                    // rather than the closed session.
                    Connection.Set(context, null);
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Disconnection completed successfully", "Done", context);
                    }
                }
                catch (Exception ex)
                {
                    // The message includes the inner exception text when one exists; without
                    // StopOnError set to Yes the activity completes normally after logging.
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
