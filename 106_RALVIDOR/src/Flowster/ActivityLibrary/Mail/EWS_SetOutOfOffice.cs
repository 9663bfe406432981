/*
 * Turns on Exchange automatic replies (out of office) for one mailbox through EWS, as a workflow
 * activity. At run time Execute gets an ExchangeService from the session argument through
 * HelperExchange and builds an OofSettings object from the reply texts, the start and end strings
 * and the ExternalAudience choice. It sends the settings with SetUserOofSettings and then passes
 * the connection back to HelperExchange. InArgument values are read through the activity context,
 * while ExternalAudience is a plain string read directly. Any exception becomes a tracked error
 * message and is rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Utils;
    using Microsoft.Exchange.WebServices.Data;
    using System;
    using System.Activities;
    using System.ComponentModel;

    /// <summary>
    /// Sets an email address as out of office, along with an optional reply message and a time period.
    /// </summary>
    /// <seealso cref="RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase" />
    [Designer(typeof(EWSsetOoOfEmailDesigner))]
    [DisplayName("Set As Out Of Office")]
    [CustomDescription("Sets the specified email address as out of office")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.mail_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class EWS_SetOutOfOffice : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EWS_SetOutOfOffice"/> class.
        /// </summary>
        public EWS_SetOutOfOffice()
        {
            // New instances default to the None audience, so external senders get no reply unless
            // the designer picks another value.
            ExternalAudience = ExternalAudienceEditor.ExternalAudience.None.ToString();
        }

        /// <summary>
        /// Connection.
        /// </summary>
        /// <value>The mail service connection which we wish to use.</value>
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
        /// Gets or sets the email address.
        /// </summary>
        /// <value>The email address.</value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Email Address")]
        [Description("Enter the email address to be set as out of office")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> emailAddress { get; set; }

        /// <summary>
        /// Gets or sets the internal reply.
        /// </summary>
        /// <value>The internal reply.</value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Internal Reply")]
        [Description("Enter the internal reply message")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> InternalReply { get; set; }

        /// <summary>
        /// Gets or sets the external reply.
        /// </summary>
        /// <value>The external reply.</value>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("External Reply")]
        [Description("Enter the external reply message")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ExternalReply { get; set; }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>The start time.</value>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Start Time")]
        [Description("Enter the start time for which the Out of Office (OOF) status is enabled. The following format is expected: 'dd/MM/yyyy HH:mm:ss'. If left blank the start time will be set from the current time of the execution")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> StartTime { get; set; }

        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        /// <value>The end time.</value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("End Time")]
        [Description("Enter the end time for which the Out of Office (OOF) status is enabled.  The following format is expected: 'dd/MM/yyyy HH:mm:ss'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> EndTime { get; set; }

        /// <summary>
        /// Gets or sets the external audience.
        /// </summary>
        /// <value>The external audience.</value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("External Audience")]
        [Description(@"Specify to whom external Out of Office (OOF) messages are sent. The values are:
'None' - E-mail senders outside the mailbox user's organization who send messages to the user will not receive an external OOF message response.
'Known' - E-mail senders outside the mailbox user's organization who send messages to the user will only receive an external OOF message response if the sender is in the user's Exchange store contact list
'All' - E-mail senders outside the mailbox user's organization who send messages to the user will receive an external OOF message response")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ExternalAudienceEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string ExternalAudience { get; set; }

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        /// <exception cref="ArgumentNullException">context</exception>
        /// <exception cref="ArgumentException">context</exception>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with the enum name "Yes". Any other value, null
            // included, skips the activity silently with no tracking.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            // Every step from connecting to closing sits inside this try, so a failure at any
            // point goes to the single error handler below.
            try
            {
#pragma warning disable CA1861
                // The helper returns an indexable result whose first element is used as the
                // service. Its other contents are passed back unchanged when the connection is
                // closed.
                var objSID = HelperExchange.PersistanceConnectionCheck(session.Get(context));
#pragma warning restore CA1861

                // The as cast yields null if that element is not an ExchangeService; the first
                // call on service then throws a NullReferenceException, which the catch block
                // reports like any other error.
                ExchangeService service = objSID[0] as ExchangeService;

                // The state is always Enabled here; this activity only switches out of office on
                // and never reads the current settings.
                OofSettings oofSettings = new OofSettings();
                oofSettings.State = OofState.Enabled;

                // Whitespace-only text counts as absent, so the internal reply stays unset even
                // though the argument is marked required.
                if (!string.IsNullOrWhiteSpace(InternalReply.Get(context)))
                {
                    oofSettings.InternalReply = new OofReply(InternalReply.Get(context));
                }

                // The external reply is optional in the same way; when it is blank no external
                // message is attached, whatever the audience setting.
                if (!string.IsNullOrWhiteSpace(ExternalReply.Get(context)))
                {
                    oofSettings.ExternalReply = new OofReply(ExternalReply.Get(context));
                }

                // A blank start falls back to DateTime.Now, the local clock of the machine running
                // the workflow. Otherwise the text is parsed by Date.formatedStringToDate, and a
                // parse failure lands in the catch block.
                DateTime fromTime = string.IsNullOrWhiteSpace(StartTime.Get(context)) ? DateTime.Now : Date.formatedStringToDate(StartTime.Get(context));

                // The end time has no fallback; a blank or unparsable value throws and is reported
                // through the error handler.
                DateTime toTime = Date.formatedStringToDate(EndTime.Get(context));

                // Both ends of the window come from the strings above, so the window is built only
                // after both parses succeed.
                oofSettings.Duration = new TimeWindow(fromTime, toTime);

                // The comparison is exact and case-sensitive against the enum names. For example
                // "None" maps to None and "All" to All, but "all" or "none" fall through to Known.
                if (ExternalAudience == ExternalAudienceEditor.ExternalAudience.None.ToString())
                {
                    oofSettings.ExternalAudience = OofExternalAudience.None;
                }
                else if (ExternalAudience == ExternalAudienceEditor.ExternalAudience.All.ToString())
                {
                    oofSettings.ExternalAudience = OofExternalAudience.All;
                }
                else
                {
                    // Known is the catch-all: any value that is not exactly None or All, including
                    // null or an empty string, ends up here.
                    oofSettings.ExternalAudience = OofExternalAudience.Known;
                }

                // The settings apply to the mailbox named by emailAddress, which may differ from
                // the account behind the connection; the server decides whether that is permitted.
                service.SetUserOofSettings(emailAddress.Get(context), oofSettings);
                // Reached only when the server call returns without throwing; after an exception
                // execution jumps straight to the catch block.
                HelperExchange.CloseConnection(session.Get(context), objSID);
            }
            catch (Exception ex)
            {
                // The message starts with the outer exception text only, without a stack trace.
                string errStr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                // Any inner exception is appended in full through ToString, so its type, message
                // and stack trace all appear in the tracked text.
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    errStr += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                // The error is always recorded through TrackData, whether or not the workflow is
                // stopped afterwards.
                this.TrackData(String.Empty, "Error : " + errStr, context);

                // Unless StopOnError is exactly "Yes" the error is swallowed, and the workflow
                // continues as if the activity had succeeded.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // The new exception carries only the built text; the original exception is not
                    // attached as an inner exception.
                    throw new Exception(errStr);
                }
            }
        }
    }
}
