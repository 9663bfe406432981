/*
 * Ends a mailbox session produced by ConnectToMailbox. Execute inspects the runtime type of the
 * session input: a live IMAP or POP3 client is disconnected, while a stored PersistanceConnection
 * just has the bound value cleared. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using ActiveUp.Net.Mail;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect from Mailbox")]
    [CustomDescription("Disconnects the specified Mailbox")]
    [ActivityTreePath("Flowster Solutions/Mail/SMTP")]
    [Designer(typeof(DisconnectFromMailboxDesigner))]   // custom designer
    [ShowInToolbox(true)] //for group toolboxes
    public sealed class DisconnectFromMailbox : RALVIDORActivityBase
    {
        public DisconnectFromMailbox()                                                                   //constructor
        {
        }
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }
        /// <summary>
        /// Does nothing when Enabled is not Yes. Type checks decide the action, so the input can be
        /// any object the connect activity produced.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null session, or an object of another type, matches no branch. Execution
                    // then falls through and still reports success.
                    if (session.Get(context) is Imap4Client)
                    {
                        (session.Get(context) as Imap4Client).Disconnect();
                    }
                    else if (session.Get(context) is OpenPop.Pop3.Pop3Client)
                    {
                        (session.Get(context) as OpenPop.Pop3.Pop3Client).Disconnect();
                    }                    
                    else if (session.Get(context) is PersistanceConnection)
                    {
                        // A stored description has no open socket, so clearing the bound value is
                        // all that is done for it.
                        session.Set(context, null);                        
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Disconnection completed successfully", "Done", context);
                    }

                }
                catch (Exception ex)
                {
                    // Uses the same message format as ConnectToMailbox: the exception text, plus
                    // the inner exception when present. Without StopOnError set to Yes, the
                    // workflow carries on after the error is tracked.
                    string errMessage = "An error has occurred. The error is " + "\"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMessage);
                    }
                }
            }
        }

    }
}
