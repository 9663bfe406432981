/*
 * Workflow activity that ends a JIRA connection made by another activity. When Enabled is Yes, it
 * casts the session argument to JIRAConnection, calls Close to empty its stored endpoint and
 * credentials, and stores the same object back in the argument. A success message is tracked only
 * when TrackOutputs is Yes. Any failure is tracked, and it is rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    // Activity Attributes
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    
    // Activity Properties
    [DisplayName("Disconnect From JIRA")]
    [CustomDescription("Disconnects the specified JIRA account")]
    [ShowInToolbox(true)]

    // Designer
    [Designer(typeof(DisconnectFromJIRADesigner))]
    
    public sealed class DisconnectFromJIRA : RALVIDORActivityBase
    {
        public DisconnectFromJIRA() : base() { }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument()]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The cast throws if the argument holds anything other than a JIRAConnection,
                    // and a null value makes Close throw; both cases land in the catch below.
                    Classes.JIRA.JIRAConnection jiraSession = (Classes.JIRA.JIRAConnection)(this.session.Get(context));
                    jiraSession.Close();
                    // The instance stored back is the one whose fields Close has just emptied.
                    this.session.Set(context, jiraSession);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Disconnection completed successfully", "Done", context);
                    }
                }
                catch (Exception ex)
                {
                    string errorString = "An error has occurred. The error is " + "\"" + ex.Message.ToString() + "\"";

                    // Inner exception text is appended only when one exists, so a plain failure
                    // yields a single sentence.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: " + "\"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is always tracked, even when StopOnError is No and the activity
                    // then completes normally.
                    this.TrackData("", errorString, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A new Exception carries the combined message but not the original
                        // exception or its stack trace.
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
