/*
 * Builds an Exchange email from the activity's arguments and saves it to the mailbox's Drafts
 * folder without sending it. Execute takes the ExchangeService from element 0 of the array
 * returned for the session argument. It then fills in subject, recipients, body and file
 * attachments, saves the message, and hands the same array to CloseConnection. The body comes from
 * the inline-script text ContentFormatted when that is non-empty, otherwise from content. Failures
 * are written to tracking output and rethrown only when StopOnError is "Yes".
 */
using System;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Linq;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;


using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using Microsoft.Exchange.WebServices.Data;
// Types requiring attributes from RALVIDOR.C.A.L.Attributes

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

using System.Collections.ObjectModel;


namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreePathAttribute("Flowster Solutions/Mail/Exchange")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.mail_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(EWSCreateDraftEmailDesigner))]
    [DisplayName("Create Draft E-Mail")]
    [CustomDescriptionAttribute("Creates an email which will be sent to the Drafts folder")]
    public sealed class EWSCreateDraftEmail : RALVIDORActivityBase
    {
        
        /// <summary>
        /// Starts with an empty attachment list so the attachment loop in Execute can read Count at
        /// once, and binds content to an empty string through the implicit string-to-InArgument
        /// conversion.
        /// </summary>
        public EWSCreateDraftEmail()
        {
            this.attachments = new ObservableCollection<String>();
            this.content = "";

        }


        #region Dependency Properties (Included on UI Designer)
        /// <summary>
        /// Execute reads this value twice: it passes it to PersistanceConnectionCheck at the start
        /// and to CloseConnection after the save.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Connection"), Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter."), Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<Object> session { get; set; }


        [Category("Message")]
        [DisplayName("Priority")]
        [Description("Enter the priority of the message: High, Low or Normal")]
        [Browsable(true)]
        [Editor(typeof(MessagePriorityEditor), (typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<String> messagePriority { get; set; }



        //---------------
        [Category("Parameters"), DisplayName("ContentFormatted"), Description("Enter the content of the email. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes"), Browsable(true)]
        [Editor(typeof(InlineScriptEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        public String ContentFormatted { get; set; }


        [DefaultValue("")]
        [Category("Message")]
        [DisplayName("Content")]
        [Description("Enter the content of the email")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<String> content { get; set; }



        [DefaultValue("")]
        [RequiredArgument]
        [Category("Message")]
        [DisplayName("Subject")]
        [Description("Enter the email subject")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<String> subject { get; set; }


        /// <summary>
        /// A plain collection of file paths rather than a workflow argument, so its entries are
        /// fixed in the designer; Execute trims each one and attaches it by path.
        /// </summary>
        [DefaultValue("")]
        [Category("Message")]
        [DisplayName("File Attachments")]
        [Description("Attach the files you want to be sent with the email")]
        [Browsable(true)]
        [Editor(typeof(MultipleFileBrowserEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        public ObservableCollection<String> attachments { get; set; }

        #endregion

        #region Dependency Properties (Control's Data Binding)
        /// <summary>
        /// Required; Execute trims it and turns every semicolon into a comma, then adds the whole
        /// string in a single Add call.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Addresses")]
        [DisplayName("To")]
        [Description("Enter To Email Address")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<string> to { get; set; }

        /// <summary>
        /// Optional; skipped when null or empty, otherwise added unchanged in a single Add call,
        /// and cc below follows the same rule.
        /// </summary>
        [DefaultValue("")]

        [Category("Addresses")]
        [DisplayName("Bcc")]
        [Description("Enter comma separated email addresses")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<String> bcc { get; set; }


        [DefaultValue("")]
        [Category("Addresses")]
        [DisplayName("CC")]
        [Description("Enter comma separated email addresses")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<String> cc { get; set; }


        #endregion

        #region Execute
        /// <summary>
        /// The steps run in a fixed order: subject, recipients, body and every attachment are set
        /// before Save, because Save writes the item to Drafts as it stands at that moment.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the string form of YesNo.Yes, including null, ends the
            // activity at once without touching the mailbox or tracking anything.
            if (this.Enabled != (ParameterEditors.YesNoEditor.YesNo.Yes).ToString()) { return; }     //Activity will not execute if set to disabled by parent
            try
            {

                // Element 0 of the returned array is used as the service, and the as cast yields
                // null if it is not an ExchangeService; the whole array is kept because
                // CloseConnection receives it back after the save.
                object[] connectionData = HelperExchange.PersistanceConnectionCheck(session.Get(context));
                ExchangeService service = connectionData[0] as ExchangeService;


                EmailMessage message = new EmailMessage(service);
                message.Subject = subject.Get(context);



                // Example: "  x;y  " is trimmed to "x;y" and then becomes "x,y", which is passed
                // to Add as one value.
                message.ToRecipients.Add(to.Get(context).Trim().Replace(";", ","));

                if (!String.IsNullOrEmpty(bcc.Get(context))) { message.BccRecipients.Add(bcc.Get(context).ToString()); }
                if (!String.IsNullOrEmpty(cc.Get(context))) { message.CcRecipients.Add(cc.Get(context).ToString()); }


                // Normalises content so later reads see text, not null: a value is trimmed, and a
                // null becomes an empty string.
                if (content.Get(context) != null)
                {
                    content.Set(context, content.Get(context).Trim());
                }
                else
                {
                    content.Set(context, string.Empty);
                }




                string formattedContent = "";
                // ContentFormatted takes precedence: content is used only when ContentFormatted is
                // null or empty, so a non-empty script text hides whatever content holds.
                if (ContentFormatted != null && ContentFormatted != "")
                {
                    HashSet<string> usingVariables;
                    // The first call strips the $using: markers described on ContentFormatted and
                    // returns the names it found in usingVariables. The second call resolves those
                    // names through the running workflow's context and puts their values in, so
                    // the two calls must run in this order.
                    formattedContent = InlineScriptDialog.RemoveUsingPrefix(ContentFormatted, out usingVariables);
                    formattedContent = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, formattedContent, usingVariables);

                }
                else if (content.Get(context) != null)
                {
                    formattedContent = content.Get(context);
                }



                message.Body = formattedContent;





                // Each path is trimmed before it reaches AddFileAttachment, which attaches the
                // file at that path, so spaces around an entry do not matter; an empty collection
                // adds nothing.
                for (int j = 0; j < attachments.Count; j++)
                {
                    string fileAttachmentElement = attachments[j].Trim();
                    message.Attachments.AddFileAttachment(fileAttachmentElement);
                }


                // Creates the message in Drafts without sending it.
                message.Save(WellKnownFolderName.Drafts);

                // Reached only when every step above completed without an exception.
                HelperExchange.CloseConnection(session.Get(context), connectionData);
            }
            catch (Exception ex)
            {
                // The message joins the exception text with the full text of any inner exception
                // and goes to tracking output. The activity fails only when StopOnError is "Yes";
                // otherwise the error is absorbed and the workflow continues.
                string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                //Provides info about any other error that might occur, other than the error from above try block
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) { errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }

                //Tracking errors to presented in inside "Output" activity 
                TrackData("", "Error : " + errMsg, context);
                if (this.StopOnError == (ParameterEditors.YesNoEditor.YesNo.Yes).ToString()) //always trying to convert to boolean from a string
                { throw new Exception(errMsg); }//Translated to "output.Text" in designer, throws the error to workflow handling errors
            }

        }

        #endregion
    }
}
