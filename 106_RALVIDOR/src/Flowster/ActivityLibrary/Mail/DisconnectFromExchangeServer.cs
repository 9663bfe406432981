/*
 * Clears a mailbox connection held in the workflow's session argument when the activity is
 * enabled. The connection value is read and then replaced with null. A success message is tracked
 * only when output tracking is on. Any exception is turned into one message that is always tracked
 * and rethrown only when StopOnError is set.
 */
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect from Exchange Server")]
    [CustomDescription("Disconnects the specified Exchange Server")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange")]
    [Designer(typeof(DisconnectFromExchangeServerDesigner))]
    [ShowInToolbox(true)]
    public sealed class DisconnectFromExchangeServer : RALVIDORActivityBase
    {
        public DisconnectFromExchangeServer()
        {
        }

        #region Input

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        #endregion

        #region Execution

        /// <summary>
        /// Main code execution
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled holds the text of a YesNo value, so the activity does nothing unless the
            // string exactly matches "Yes".
            if (Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {

                    object[] exchangeConnection = session.Get(context) as object[];
                    // Both branches write null into the session argument, so the result is the
                    // same whether or not the value was an object[].
                    if (exchangeConnection != null)
                    {
                        exchangeConnection = null;
                        session.Set(context, exchangeConnection);
                    }
                    else
                    {
                        session.Set(context, null);
                    }

                    if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        TrackData("Disconnection completed successfully", "Done", context);
                    }
                }
                catch (Exception ex)
                {
                    // The new message keeps the outer message and appends the inner exception's
                    // full ToString text, including its stack trace, when there is one.
                    String error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is tracked with an empty label. When StopOnError is not "Yes", the
                    // failure is swallowed and the activity finishes as if it had succeeded.
                    TrackData("", "Error : " + error, context);
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }

        #endregion
    }
}
