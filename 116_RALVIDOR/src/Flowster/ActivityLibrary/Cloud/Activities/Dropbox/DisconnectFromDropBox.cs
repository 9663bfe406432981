/*
 * Takes the connection object passed in through the Connection argument and turns it into a
 * Dropbox client with Helper.CheckPersistanceConnection. It disposes that client and writes it
 * back into the same argument. Failures become a tracked error message, and they are rethrown only
 * when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Cloud.DropBox.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Dropbox;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Dropbox
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Dropbox")]
    [DisplayName(displayName: "Disconnect From Dropbox")]
    [CustomDescription("Disconnects the specified Dropbox account")]
    [ShowInToolbox(true)]
    [Designer(typeof(DisconnectFromDropBoxDesigner))]
    public sealed class DisconnectFromDropBox : RALVIDORActivityBase
    {
        // Define activity inputs/outputs
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Dropbox Connection. The Output from Connect To Dropbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        public InArgument<object> session { get; set; }

        public DisconnectFromDropBox() : base()
        {

        }

        // Begin Execution of the Activity
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled, TrackOutputs and StopOnError are strings compared against the YesNo enum's
            // names, so any value other than "Yes" makes the activity skip all of its work.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var sessionHelper= Helper.CheckPersistanceConnection(session.Get(context));
                    // The disposed client is written back into the session argument rather than
                    // cleared, so anything that reads that argument later gets the disposed
                    // object.
                    sessionHelper.Dispose();
                    session.Set(context, sessionHelper);
                    if(TrackOutputs==YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Disconnection completed successfully", "done", context);
                    }
                }
                catch (Exception exc)
                {
                    // Gather information about the error
                    string exception = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    // The inner exception is appended with its full ToString text, stack trace
                    // included, only when one exists and that text is non-empty.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        exception += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    TrackData("", exception, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow goes
                    // on as if the activity had succeeded.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exception);
                    }
                }
            }
        }
    }
}
