/*
 * Ends the use of an Amazon EC2 session within a workflow by setting the value of the session
 * argument to null in the current context. It makes no call to the service or to HelperAmazon. If
 * tracking is on, it records a fixed success entry. Errors follow the usual pattern of tracked
 * text, rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.ComponentModel;
    using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From AmazonEC2")]
    [CustomDescription("Disconnects from AmazonEC2 account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(DisconnectFromAmazonEC2Designer))]
    public sealed class DisconnectFromAmazonEC2 : RALVIDORActivityBase
    {
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AmazonEC2 Connection. The Output from Connect To AmazonEC2 activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Runs only when Enabled is exactly "Yes"; otherwise the session value is left as it was.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Writes null into this activity's session argument in the current context.
                    // Nothing here closes or disposes the client object that the value referred
                    // to.
                    this.session.Set(context, null);

                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The tracked entry uses a fixed label and the value "done" rather than
                        // any detail of the session.
                        base.TrackData("Disconnection completed successfully", "done", context);
                    }
                }
                catch (Exception ex)
                {
                    // The message is built as follows: an exception with message Bad state gives:
                    // An error has occurred. The error is "Bad state". Inner exception text is
                    // appended when present.
                    string Error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        Error = Error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", Error, context);

                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the composed text is kept; the original exception is not attached.
                        throw new Exception(Error);
                    }
                }
            }
        }
    }
}
