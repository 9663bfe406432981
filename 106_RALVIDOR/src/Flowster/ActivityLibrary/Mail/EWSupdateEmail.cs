/*
 * Changes an existing Exchange email in place, as a workflow activity: its body, subject, CC and
 * BCC lists and file attachments. Execute gets an ExchangeService from the session argument
 * through HelperExchange and binds the message by its ID. It overwrites only the parts that were
 * given a non-empty value and commits everything with one Update call before passing the
 * connection back. The body comes from contentFormatted, whose $using references are expanded by
 * InlineScriptDialog against the running context, or else from the plain content argument. Errors
 * are caught, tracked and rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
    using Microsoft.Exchange.WebServices.Data;
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// Updates an existing email.
    /// </summary>
    [Designer(typeof(EWSupdateEmailDesigner))]
    [DisplayName("Update Email")]
    [CustomDescription("Updates the specified email")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.mail_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class EWSupdateEmail : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EWSupdateEmail"/> class.
        /// </summary>
        public EWSupdateEmail()
        {
            // The collection starts empty so that the Count check in Execute works even when the
            // designer never adds files.
            attachments = new ObservableCollection<string>();
            // The string converts implicitly into an InArgument<string>, so content starts as a
            // literal empty value and is skipped in Execute unless it is changed.
            content = "";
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
        /// Gets or sets the mail id.
        /// </summary>
        /// <value>The mail id.</value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("ID")]
        [Description("Enter the ID of the existing e-mail message to reply to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> mailID { get; set; }

        /// <summary>
        /// Gets or sets the message priority.
        /// </summary>
        /// <value>The message priority.</value>
        [Category("Message")]
        [DisplayName("Priority")]
        [Description("Enter the priority of the message: High, Low or Normal")]
        [Browsable(true)]
        [Editor(typeof(MessagePriorityEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> messagePriority { get; set; }

        /// <summary>
        /// Gets or sets the message body formatted.
        /// </summary>
        /// <value>
        /// The message body formatted.
        /// </value>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Content Formatted")]
        [Description("Enter the content of the email. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string contentFormatted { get; set; }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>The content.</value>
        [DefaultValue("")]
        [Category("Message")]
        [DisplayName("Content")]
        [Description("Enter the content of the email")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> content { get; set; }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        /// <value>The subject.</value>
        [DefaultValue("")]
        [Category("Message")]
        [DisplayName("Subject")]
        [Description("Enter the email subject")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> subject { get; set; }

        /// <summary>
        /// Gets or sets the attachments.
        /// </summary>
        /// <value>The attachments.</value>
        [DefaultValue("")]
        [Category("Message")]
        [DisplayName("File Attachments")]
        [Description("Attach the files you want to be sent with the email")]
        [Browsable(true)]
        [Editor(typeof(MultipleFileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<string> attachments { get; set; }

        /// <summary>
        /// Gets or sets the primary recipient address.
        /// </summary>
        /// <value>The primary recipient addresses.</value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Addresses")]
        [DisplayName("To")]
        [Description("Enter To Email Address")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> to { get; set; }

        /// <summary>
        /// Gets or sets the BCC recipient address.
        /// </summary>
        /// <value>The BCC recipient addresses.</value>
        [DefaultValue("")]
        [Category("Addresses")]
        [DisplayName("Bcc")]
        [Description("Enter comma separated email addresses")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> bcc { get; set; }

        /// <summary>
        /// Gets or sets the CC recipient address.
        /// </summary>
        /// <value>The CC recipient addresses.</value>
        [DefaultValue("")]
        [Category("Addresses")]
        [DisplayName("CC")]
        [Description("Enter comma separated email addresses")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> cc { get; set; }

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        /// <exception cref="ArgumentNullException">context</exception>
        /// <exception cref="ArgumentException">context</exception>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled must be exactly "Yes"; any other text, null included, makes the activity do
            // nothing and track nothing.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            // Everything from connecting to closing is inside this try, so a failure at any step
            // is handled by the single catch block below.
            try
            {
#pragma warning disable CA1861
                // The helper's result is kept because CloseConnection later takes it back together
                // with the session value.
                var objSID = HelperExchange.PersistanceConnectionCheck(session.Get(context));
#pragma warning restore CA1861

                // If the first element is not an ExchangeService, the as cast gives null and the
                // Bind call throws, which the catch block reports.
                ExchangeService service = objSID[0] as ExchangeService;

                // Only the ID is loaded; the properties set below are written without first
                // reading their current server values.
                PropertySet propertySet = new PropertySet(BasePropertySet.IdOnly, ItemSchema.Id);

                // If the ID names an item that is not an email, the as cast gives null and the
                // first property assignment throws a NullReferenceException, which is then
                // reported as an error.
                EmailMessage message = Item.Bind(service, new ItemId(mailID.Get(context)), propertySet) as EmailMessage;

                // The formatted content wins. For example, if both contentFormatted and content
                // are set, only the expanded formatted text becomes the body.
                if (!string.IsNullOrEmpty(contentFormatted))
                {
                    HashSet<string> contentScriptsToPass;
                    // This strips the $using prefixes from the text and collects the referenced
                    // names into contentScriptsToPass for the replacement step.
                    string contentWithoutUsingPrefix = InlineScriptDialog.RemoveUsingPrefix(contentFormatted, out contentScriptsToPass, false);
                    // The names collected above are resolved to their values in the running
                    // context. The double cast makes a runtime cast, so a non-string result would
                    // throw InvalidCastException.
                    message.Body = (string)(object)InlineScriptDialog.ReplaceUsingVariablesWithValues(context, contentWithoutUsingPrefix, contentScriptsToPass, false);
                }
                else if (!string.IsNullOrEmpty(content.Get(context)))
                {
                    // The plain content is used as the body as given, with no variable expansion.
                    message.Body = content.Get(context);
                }

                // An empty or null subject leaves the stored subject unchanged; there is no way to
                // clear it through this activity.
                if (!string.IsNullOrEmpty(subject.Get(context)))
                {
                    message.Subject = subject.Get(context);
                }

                // The list is replaced only when new addresses are supplied; an empty value keeps
                // the existing CC recipients.
                if (!string.IsNullOrEmpty(cc.Get(context)))
                {
                    // Clearing first makes the given list replace the stored CC recipients instead
                    // of adding to them.
                    message.CcRecipients.Clear();
                    foreach (string address in cc.Get(context).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        message.CcRecipients.Add(address.Trim());
                    }
                }

                // BCC follows the same rule as CC: existing recipients stay unless a non-empty
                // list is given.
                if (!string.IsNullOrEmpty(bcc.Get(context)))
                {
                    // The stored BCC list is emptied so that the parsed addresses fully replace
                    // it.
                    message.BccRecipients.Clear();
                    foreach (string address in bcc.Get(context).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        message.BccRecipients.Add(address.Trim());
                    }
                }

                // An empty collection leaves the message's existing attachments in place.
                if (attachments.Count > 0)
                {
                    // Existing attachments are removed before the new files are added, so the
                    // result holds only the listed files.
                    message.Attachments.Clear();
                    // Files are added in the order they appear in the collection.
                    for (int i = 0; i < attachments.Count; i++)
                    {
                        // Surrounding whitespace is trimmed from each entry before it is used as a
                        // local file path.
                        string _filePath = attachments[i].Trim();
                        // Each entry is attached by its path, and the file's base name becomes the
                        // attachment name.
                        message.Attachments.AddFileAttachment(_filePath);
                    }
                }

                // All changes above are sent in one update, and the server resolves any
                // conflicting edits automatically instead of rejecting the request.
                message.Update(ConflictResolutionMode.AutoResolve);
                // Runs only after the update succeeds; when an exception is thrown, control goes
                // straight to the catch block.
                HelperExchange.CloseConnection(session.Get(context), objSID);
            }
            catch (Exception ex)
            {
                // The text begins with the outer exception message only.
                String errStr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                // An inner exception is appended through ToString, so its type and stack trace are
                // included too.
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    errStr += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }


                // The error is always tracked, whether or not execution stops.
                TrackData(String.Empty, "Error : " + errStr, context);

                // If StopOnError is anything other than exactly "Yes", the error is swallowed and
                // the workflow continues.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // The thrown exception carries only the built text, not the original exception
                    // object.
                    throw new Exception(errStr);

                }
            }

        }
    }
}
