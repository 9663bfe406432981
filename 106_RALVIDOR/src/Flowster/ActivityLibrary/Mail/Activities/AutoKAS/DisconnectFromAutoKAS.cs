/*
 * Closes an AutoKAS connection that an earlier workflow step placed in the session argument. When
 * the inherited Enabled setting is Yes, Execute casts the argument to KasConnection, closes it and
 * writes the same object back into the argument. Success is tracked only if TrackOutputs is Yes.
 * Any failure is tracked as one formatted message and is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers.AutoKAS;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail.Activities.AutoKAS
{
    [ActivityTreePath("Flowster Solutions/Mail/AutoKAS")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From AutoKAS")]
    [CustomDescription("Disconnects the specified AutoKAS account")]
    [ShowInToolbox(true)]
    [Designer(typeof(DisconnectFromAutoKASDesigner))]
    public sealed class DisconnectFromAutoKAS : RALVIDORActivityBase
    {
        public DisconnectFromAutoKAS() { }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AutoKAS Connection. The Output from Connect To AutoKAS activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<object> session { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled must equal the exact string Yes; with any other value nothing runs and the
            // connection stays open.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // A null session, or one that is not a KasConnection, throws inside this block, so
                // it is reported through the same catch as a failing Close.
                try
                {
                    // get the KasConnection Object from the input variable
                    RALVIDOR.Flowster.ActivityLibrary.Classes.KasUser.KasConnection kasCon =
                        (RALVIDOR.Flowster.ActivityLibrary.Classes.KasUser.KasConnection)session.Get(context);
                    // close the connection
                    kasCon.Close();
                    // send back the closed KasConnection Object
                    session.Set(context, kasCon);

                    // track the result
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Disconnection completed successfully", "Done", context);
                    }
                }
                catch (Exception ex)
                {
                    // Message holds the outer text, and the inner exception is appended with
                    // ToString, so its type and stack trace are included as well.
                    string ex_msg = "An error has occurred. The error is \"" + ex.Message + "\"";
                    // add additional info if exists
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        ex_msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // track the error
                    TrackData("", ex_msg, context);

                    // When StopOnError is anything but Yes, the error is only tracked and the
                    // workflow continues past this step.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the formatted text; the original
                        // exception is not attached as its inner exception.
                        throw new Exception(ex_msg);
                    }
                }
            }
        }
    }
}
