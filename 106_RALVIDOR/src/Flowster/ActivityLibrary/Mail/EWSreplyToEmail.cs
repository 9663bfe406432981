/*
 * Replies to an existing Exchange email found by its id. Execute binds to the message using only
 * its id and creates a reply to the sender or to all recipients. It sets a body prefix, taken
 * either from the formatted script text with its variable references replaced or from the plain
 * argument. It then adds CC and BCC recipients from comma-separated lists, sends the reply and
 * saves a copy. Failures become one message that is tracked and rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Toolbox;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;

//exchange
using Microsoft.Exchange.WebServices.Data;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.mail_16x16.png")]
    [DisplayName("Reply To E-Mail")]
    [CustomDescription("Replies to email messages")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange")]
    [Designer(typeof(EWSreplyToEmailDesigner))]
    [ShowInToolbox(true)]
    public sealed class EWSreplyToEmail : RALVIDORActivityBase
    {
        /// <summary>
        /// ReplyToAll defaults to the name of the False member, which is text that bool.Parse reads
        /// as false.
        /// </summary>
        public EWSreplyToEmail()
        {
            var ttt1 = (TrueFalseWithoutTextBoxEditor.TrueFalse)TrueFalseWithoutTextBoxEditor.TrueFalse.False;
            ReplyToAll = ttt1.ToString(); //default
        }
        //Input
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("ID")]
        [Description("Enter the ID of the existing e-mail message to reply to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> mailID { get; set; }

        /// <summary>
        /// This is a plain string, not an argument. Execute passes it to bool.Parse, so any value
        /// other than "True" or "False" (in any casing) throws a FormatException and ends up in the
        /// catch block.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Reply To All")]
        [Description("Indicates whether the response should be sent to all recipients of the original message")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string ReplyToAll { get; set; }

        /// <summary>
        /// When this is neither null nor empty, it takes precedence and bodyPrefix is not read at
        /// all.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Body Prefix Formatted")]
        [Description("Enter the prefix that will be prepended to the original message’s body when the reply is created. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string bodyPrefixFormatted { get; set; }
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Body Prefix")]
        [Description("Enter the prefix that will be prepended to the original message’s body when the reply is created")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> bodyPrefix { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CC")]
        [Description("Enter comma separated email addresses")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> cc { get; set; }

        [DefaultValue("")]
        [Category("Addresses")]
        [DisplayName("Bcc")]
        [Description("Enter comma separated email addresses")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> bcc { get; set; }

        /// <summary>
        /// Runs entirely within this call. When Enabled is not Yes, no message is read or sent.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    //Get connection
                    object[] obj = HelperExchange.PersistanceConnectionCheck((object)session.Get(context));
                    ExchangeService service = obj[0] as ExchangeService;

                    //bind to the existing e-mail message by its id
                    Microsoft.Exchange.WebServices.Data.PropertySet previewPropSet = new Microsoft.Exchange.WebServices.Data.PropertySet(BasePropertySet.IdOnly, ItemSchema.Id);
                    // Only the Id property is requested, since CreateReply needs just the message
                    // identity. The as cast yields null if the id refers to an item that is not an
                    // EmailMessage.
                    EmailMessage msg = Item.Bind(service, new ItemId(mailID.Get(context)), previewPropSet) as EmailMessage;
                    //Create the reply message.
                    bool replyToAll = bool.Parse(ReplyToAll);
                    ResponseMessage replyResponse = msg.CreateReply(replyToAll);

                    //Replace WF variable names with values if formatted body prefix is used, otherwise take the normal inargument
                    string prefix = "";
                    // The formatted text is processed in two steps. RemoveUsingPrefix strips the
                    // using prefixes and fills iDef with the names it finds.
                    // ReplaceUsingVariablesWithValues then uses that set to substitute the current
                    // values from the context, so the first call must run before the second.
                    if ((bodyPrefixFormatted != null) && (bodyPrefixFormatted != ""))
                    {
                        HashSet<string> iDef;
                        //Determine if variables/arguments with 'using' prefixes exist in the text
                        prefix = InlineScriptDialog.RemoveUsingPrefix(bodyPrefixFormatted, out iDef, false);

                        //replace the variables/args being referenced in the text with their values
                        prefix = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, prefix, iDef, false);
                    }
                    else if (bodyPrefix.Get(context) != null)
                    {
                        // If the plain prefix is null, the prefix stays an empty string.
                        prefix = bodyPrefix.Get(context);
                    }

                    //add prepend message specified if exists
                    replyResponse.BodyPrefix = prefix;
                    //specify CC and BCC Recipients.
                    if (!string.IsNullOrEmpty(cc.Get(context)))
                    {
                        // Example: "a@x, ,b@x " splits into "a@x", " " and "b@x ". The blank entry
                        // is skipped and the others are trimmed, so a@x and b@x are added.
                        foreach (string address in cc.Get(context).Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(address))
                            {
                                replyResponse.CcRecipients.Add(address.Trim());
                            }
                        }
                    }
                    // BCC addresses follow the same splitting, skipping and trimming rules as CC.
                    if (!string.IsNullOrEmpty(bcc.Get(context)))
                    {
                        foreach (string address in bcc.Get(context).Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(address))
                            {
                                replyResponse.BccRecipients.Add(address.Trim());
                            }
                        }
                    }

                    //Send the reply message and save a copy.
                    replyResponse.SendAndSaveCopy();

                    // Reached only after the reply has been sent. The array from the connection
                    // check is handed back so the helper can decide whether to close the
                    // connection.
                    HelperExchange.CloseConnection((object)session.Get(context), obj); //conditionally close or dispose connection
                }
                catch (Exception ex)
                {
                    // The message format matches the other mail activities: the top-level message,
                    // plus the inner exception's full text on a new line when one exists.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + errorMessage, context);
                    // When StopOnError is not Yes, the failure is only tracked and the workflow
                    // continues as if the reply succeeded.
                    if (StopOnError == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
                    {
                        throw new Exception(errorMessage); //activity is stopped
                    }

                }
            }
        }

    }
}
