/*
 * Forwards an existing email message to new recipients through the Exchange Web Services managed
 * API. It binds the message by ID, creates a forward response and fills in its body prefix. The
 * body prefix comes either from the formatted script text, with its using-variables resolved from
 * the workflow context, or from the plain argument. It then adds the To, CC and BCC entries and
 * sends the message while saving a copy. The session is opened and closed through HelperExchange,
 * and failures follow the shared error message and StopOnError pattern.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using Microsoft.Exchange.WebServices.Data;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.mail_16x16.png")]
    [DisplayName("Forward E-Mail")]
    [CustomDescriptionAttribute("Forward email messages")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Mail.Designers.EWSforwardEmailDesigner))]
    [ShowInToolbox(true)]
    public sealed class EWSforwardEmail : RALVIDORActivityBase
    {
        public EWSforwardEmail()
        {
        }



        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument()]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<object> session
        {
            get;
            set;
        }

        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("ID")]
        [Description("Enter the ID of the existing e-mail message to forward to")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> mailID
        {
            get;
            set;
        }


        /// <summary>
        /// A plain design-time string rather than an InArgument. When it is non-empty, it takes
        /// priority over bodyPrefix.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Body Prefix Formatted")]
        [Description("Enter the prefix that will be prepended to the original message’s body when the reply is created. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.InlineScriptEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public string bodyPrefixFormatted
        {
            get;
            set;
        }

        /// <summary>
        /// Used only when bodyPrefixFormatted is null or empty. If both are empty, the prefix is
        /// "".
        /// </summary>
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Body Prefix")]
        [Description("Enter the prefix that will be prepended to the original message’s body when the reply is created")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> bodyPrefix
        {
            get;
            set;
        }

        /// <summary>
        /// The whole string is added as one recipient entry. The code here does not split it on
        /// commas.
        /// </summary>
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("To")]
        [Description("Enter comma separated email addresses")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> to
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("CC")]
        [Description("Enter comma separated email addresses")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> cc
        {
            get;
            set;
        }

        /// <summary>
        /// Added only when non-empty. The same holds for CC, so blank values add no recipients.
        /// </summary>
        [Category("Addresses")]
        [DisplayName("Bcc")]
        [Description("Enter comma separated email addresses")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> bcc
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Only the exact text "Yes" runs the forward. Otherwise nothing is sent.
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Element 0 of the checked session array supplies the service used for both
                    // the bind and the send.
                    object[] oSessObjectArray = Classes.HelperExchange.PersistanceConnectionCheck(session.Get(context));
                    ExchangeService oExchService = oSessObjectArray[0] as ExchangeService;

                    // Loads only the ID. CreateForward works from the server-side item, so the
                    // body is not fetched.
                    PropertySet emailPropertySet = new PropertySet(BasePropertySet.IdOnly, ItemSchema.Id);

                    // If the bound item is not an EmailMessage, the "as" cast gives null. The next
                    // call then throws inside the try block.
                    EmailMessage emailMessage = Item.Bind(oExchService, new ItemId(mailID.Get(context)), emailPropertySet) as EmailMessage;

                    // Creates the forward response; nothing is sent until SendAndSaveCopy.
                    ResponseMessage replyMessage = emailMessage.CreateForward();
                    // Set the properties on the reply message and send it.
                    String formattedString = "";
                    // The script text goes through two InlineScriptDialog calls. The first strips
                    // the using prefix and outputs the set of variable names. The second replaces
                    // those names with values read from the context.
                    if (bodyPrefixFormatted != null && bodyPrefixFormatted != "")
                    {
                        System.Collections.Generic.HashSet<String> parsedVarsInScript;
                        formattedString = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs.InlineScriptDialog.RemoveUsingPrefix(bodyPrefixFormatted, out parsedVarsInScript, false);
                        formattedString = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs.InlineScriptDialog.ReplaceUsingVariablesWithValues(context, formattedString, parsedVarsInScript, false);
                    }
                    else if (bodyPrefix.Get(context) != null) formattedString = bodyPrefix.Get(context);

                    // Always assigned, possibly as "", so the prefix never stays unset.
                    replyMessage.BodyPrefix = formattedString;
                    // To is required, so it is added without an emptiness check. An empty value
                    // reaches the service unchanged.
                    replyMessage.ToRecipients.Add(to.Get(context));

                    if (!String.IsNullOrEmpty(cc.Get(context)))
                    {
                        replyMessage.CcRecipients.Add(cc.Get(context));
                    }
                    if (!String.IsNullOrEmpty(bcc.Get(context)))
                    {
                        replyMessage.BccRecipients.Add(bcc.Get(context));
                    }

                    // Sends the forward and, with no folder given, saves the copy in Sent Items.
                    replyMessage.SendAndSaveCopy();
                    // Skipped if the send throws, because control jumps to the catch block.
                    Classes.HelperExchange.CloseConnection(session.Get(context), oSessObjectArray);
                }
                catch (Exception ex)
                {
                    // The message keeps the outer text and adds the inner exception's full
                    // ToString on a second line when there is one.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", "Error : " + errorMessage, context);

                    // No Output exists here, so a failure without StopOnError shows only through
                    // the tracked error.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(errorMessage);
                    }
                }
            }

        }

    }
}
