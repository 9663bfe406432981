/*
 * Implements a workflow activity that reads mail from an IMAP or POP3 connection made by an
 * earlier activity, filters it, and returns each match as a dictionary of text fields. Execute
 * checks the attachment folder and the date range first. It then picks getMailsIMAP or
 * getMailsPop3 from the session object's type or its protocol, and both append to one results
 * collection passed by reference. For IMAP the server does the filtering through a built search
 * string, while for POP3 every message is downloaded and filtered locally. Each match goes to a
 * protocol-specific reader that builds the same seven keys and can save attachments under a
 * per-subject subfolder of FolderPath.
 */
using ActiveUp.Net.Mail;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using OpenPop.Mime;
using OpenPop.Mime.Header;
using OpenPop.Pop3;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Collections.ObjectModel;
using RALVIDOR.Utils;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{

    /// <summary>
    ///Gets all the emails that meet the chosen filters.
    /// </summary>
    [ShowInToolbox(true)]
    [Designer(typeof(GetEmailsDesigner))]
    [CustomDescriptionAttribute("Gets all the emails by the specified filters")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Emails")]
    [ActivityTreePath("Flowster Solutions/Mail/SMTP")]
    public sealed class GetEmails : RALVIDORActivityBase
    {

        /// <summary>
        /// Initializes a new instance of the Class.
        /// </summary>
        public GetEmails()
        {
            // Default filters for a new activity: the Inbox folder, unread mail only, any
            // attachment state, and keep the server's read state unchanged. Assigning a string to
            // an InArgument stores it as a literal value.
            this.EmailLocation = "Inbox";
            // Stored as the enum name, because the IMAP path compares EmailState against
            // EmailStateEditor names as strings.
            this.EmailState = EmailStateEditor.EmailState.Unread.ToString();
            // "Any" matches neither "True" nor "False" in the attachment switches, so it takes the
            // default branch that keeps every message.
            this.EmailHasAttachment = "Any";
            // Stored as the enum name; getMailsIMAP only restores the unread flags when this
            // equals the False name.
            this.MarkAsRead = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// Gets or sets a value from the Parameters Category that specifies mailbox Connection
        /// </summary>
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
        /// Gets or sets a value from Output Category that Outputs a collection of mails and their properties
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of mails and their properties.To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Dictionary<string, string>>> Output { get; set; }

        /// <summary>
        /// Gets or sets a value from Output Category that Outputs the number of mails found respecting the SMTP filters
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Outputs the number of unread mails found on the specified Mailbox")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> mailsCounter { get; set; }

        /// <summary>
        /// Gets or sets a value from SMTP Filters Category that specifies that if the emails are to be marked as read after being processed
        /// </summary>
        [Category("SMTP Filters")]
        [DisplayName("Mark as read")]
        [Description("Specify whether to mark the emails as read after being processed")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor),typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string MarkAsRead { get; set; }

        /// <summary>
        /// Gets or sets a value from the SMTP Filters Category that specifies the folder where the emails are located
        /// </summary>
        [Category("SMTP Filters")]
        [DisplayName("Location")]
        [Description("Specify the Mailbox folder. This parameter is used only for SMTP protocol")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(EmailLocationEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> EmailLocation { get; set; }

        /// <summary>
        /// Gets or sets a value from the SMTP Filters Category that specifies the state of the emails
        /// </summary>
        [Category("SMTP Filters")]
        [DisplayName("State")]
        [Description("Specify the state of the Email")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(EmailStateEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string EmailState { get; set; }

        /// <summary>
        /// Gets or sets a value from the Filters Category that specifies that if the emails contains any attachments or not
        /// </summary>
        [Category("Filters")]
        [DisplayName("Has Attachment")]
        [Description("Specify whether that the email contains any attachments")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(EmailHasAttachmentEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string EmailHasAttachment { get; set; }

        /// <summary>
        /// Gets or sets a value from the Filters Category that specifies the subject of the emails
        /// </summary>
        [Category("Filters")]
        [DisplayName("Subject Contains")]
        [Description("Filter by Subject")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Subject { get; set; }

        /// <summary>
        /// Gets or sets a value from the Filters Category that specifies the text contained in an email
        /// </summary>
        [Category("Filters")]
        [DisplayName("Text Contains")]
        [Description("Filter by Text")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Text { get; set; }

        /// <summary>
        /// Gets or sets a value from the Filters Category that specifies the carbon copy(CC) email address
        /// </summary>
        [Category("Filters")]
        [DisplayName("CC Contains")]
        [Description("Filter by CC")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<string> CC { get; set; }

        /// <summary>
        /// Gets or sets a value from the Filters Category that specifies the sender of an email
        /// </summary>
        [Category("Filters")]
        [DisplayName("From Contains")]
        [Description("Filter by From")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> From { get; set; }

        /// <summary>
        /// Gets or sets a value from the Filters Category that specifies the receiver of an email
        /// </summary>
        [Category("Filters")]
        [DisplayName("To Contains")]
        [Description("Filter by To")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> To { get; set; }

        /// <summary>
        /// Gets or sets a value from the Filters Category that specifies the the start date of the email
        /// </summary>
        [Category("Filters")]
        [DisplayName("Start Date")]
        [Description("Filter by Start Date")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(CalendarEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SDate { get; set; }

        /// <summary>
        /// Gets or sets a value from the Filters Category that specifies the edn date of the email
        /// </summary>
        [Category("Filters")]
        [DisplayName("End Date")]
        [Description("Filter by End Date")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(CalendarEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> EDate { get; set; }


        /// <summary>
        /// Gets or sets a value from the Parameters Category that specifies the path where the attachments will be downloaded
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attachments Path")]
        [Description("Enter the path where the attachments will be downloaded. If left empty, the attachments won't be downloaded. The activity will create new subfolders in this directory with the email's subject as name, where the attachments will be downloaded")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }
       
        /// <summary>
        /// Activity Execution logic
        /// </summary>
        /// <param name="context">The context in which the activity executes</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string set through the Yes/No editor. When it is not the Yes name, the
            // activity does nothing and leaves Output and mailsCounter unset.
            var executeActivity = Enabled;
            if (executeActivity == ((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)(int)RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
            {
                // Every failure below, including "no emails found", ends up in the catch. There it
                // is logged, and it is rethrown only when StopOnError is Yes.
                try
                {
                    // Checked before any connection is used, so a wrong attachment folder fails
                    // early. An empty or whitespace path is allowed and means attachments are not
                    // saved.
                    if(!string.IsNullOrWhiteSpace(this.FolderPath.Get(context)) && !Directory.Exists(this.FolderPath.Get(context)))
                    {
                        throw new Exception("The specified 'Attachments Path' does not exist");
                    }

                    // Collects the dictionaries from whichever protocol method runs. Its Count
                    // drives both the empty check and mailsCounter.
                    Collection<Dictionary<string, string>> results = new Collection<Dictionary<string, string>>();

                    //check if input dates are correct
                    DateTime? sDate = null;
                    // Empty date inputs leave the bound null, which the protocol methods read as
                    // "no limit on this side".
                    if (!String.IsNullOrEmpty(SDate.Get(context)))
                    {
                        sDate = RALVIDOR.Utils.Date.formatedStringToDate(SDate.Get(context));
                    }
                    DateTime? eDate = null;
                    if (!String.IsNullOrEmpty(EDate.Get(context)))
                    {
                        eDate = RALVIDOR.Utils.Date.formatedStringToDate(EDate.Get(context));
                    }
                    // Only a start date later than the end date is rejected. Equal dates pass, and
                    // either side may be missing.
                    if (sDate.HasValue && eDate.HasValue && (DateTime.Compare(sDate.Value, eDate.Value) > 0))
                        throw new Exception("The end date must be later than the start date");

                    // The wrapped result is used only to read a Protocol when the raw session
                    // object is not itself an IMAP or POP3 client.
                    var session = Helper.PersistanceConnectionCheck(this.session.Get(context), false);
                    // IMAP is chosen when the raw input is an Imap4Client or a connection wrapper
                    // whose protocol is IMAP. POP3 is tested the same way after it.
                    if (this.session.Get(context) is Imap4Client || (session is PersistanceConnection && ((PersistanceConnection)session).Protocol == PersistanceConnection.MailProtocol.IMAP))
                    {
                        // Appends IMAP matches to results in place. The dates have already been
                        // checked, so the method does not check them again.
                        getMailsIMAP(context, sDate, eDate, ref results);
                    }
                    else if (this.session.Get(context) is Pop3Client || (session is PersistanceConnection && ((PersistanceConnection)session).Protocol == PersistanceConnection.MailProtocol.Pop3))
                    {
                        // If the session is neither IMAP nor POP3, no branch runs and results
                        // stays empty, which produces the "no emails" error below.
                        getMailsPop3(context,  sDate, eDate, ref results);
                    }
                    // An empty result is treated as an error, not as an empty output. Without
                    // StopOnError it is only logged, and Output stays unset.
                    if (results.Count == 0)
                        throw new Exception("No emails were found that meet the chosen filters");
                    // Output and mailsCounter are set only after the search succeeds with at least
                    // one mail, so they always agree.
                    Output.Set(context, results);
                    mailsCounter.Set(context, results.Count);
                    // Tracking writes the count, then one separator line per mail, then every
                    // key/value pair of that mail.
                    if (this.TrackOutputs == ((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)(int)RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                    {
                        this.TrackData("Number of output emails", results.Count.ToString(), context);
                        for (int i = 0; i < results.Count; i++)
                        {
                            this.TrackData("", "***************************************", context);
                            foreach (var item in results[i])
                            {
                                // The label shows the position in Output and the dictionary key.
                                // For example, the second mail's subject is logged as
                                // Output[1][Subject].
                                this.TrackData("Output[" + i + "][" + item.Key + "]", item.Value, context);

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message is built once so that the tracked text and the rethrown
                    // exception carry the same wording.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The full inner exception text, not just its message, is appended so the
                    // details are not lost.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", "Error : " + error, context);
                    // When StopOnError is not Yes, the error is swallowed after logging and the
                    // workflow goes on with the outputs unset.
                    if (StopOnError == ((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)(int)RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception(error);
                }
            }
        }

        /// <summary>
        /// Goes through every mailbox the server lists, runs a server-side IMAP SEARCH in each
        /// folder whose name matches EmailLocation, filters the fetched messages by attachment, and
        /// adds each match to results through ReadEmailContent. The connection is closed at the
        /// end.
        /// </summary>
        private void getMailsIMAP(NativeActivityContext context,DateTime? sdate,DateTime? edate, ref Collection<Dictionary<string, string>> results)
        {
            // The cast assumes the checked session yields an Imap4Client here, since Execute only
            // calls this method for IMAP sessions.
            Imap4Client client = (Imap4Client)Helper.PersistanceConnectionCheck(session.Get(context),true);
            ///get all mails
            foreach (Mailbox item in client.AllMailboxes)
            {
                // Each mailbox is selected before its name is compared. The returned folder object
                // is what the searches below run against.
                var mailFolder = client.SelectMailbox(item.Name);
                // The folder name is compared without regard to case. An empty EmailLocation
                // matches every folder, so results then gather mail from all of them.
                if (mailFolder.Name.ToLower().Equals(this.EmailLocation.Get(context).ToLower()) || string.IsNullOrEmpty(this.EmailLocation.Get(context)))
                {
                    string state;
                    // Maps the State setting to an IMAP search key: Read becomes SEEN, Unread
                    // becomes UNSEEN, and any other value becomes ALL.
                    if (this.EmailState.Equals(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.EmailStateEditor.EmailState.Read.ToString()))
                        state = "SEEN";
                    else if (this.EmailState.Equals(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.EmailStateEditor.EmailState.Unread.ToString()))
                        state = "UNSEEN";
                    else
                        state = "ALL";

                    // Each optional criterion is an empty string or a leading-space IMAP key with
                    // a quoted value. Concatenated, they make a search such as UNSEEN SUBJECT
                    // "report" FROM "a@b".
                    string subject = string.IsNullOrEmpty(Subject.Get(context)) ? string.Empty : " SUBJECT \"" + EscapeImapString(Subject.Get(context)) + "\"";
                    string text = string.IsNullOrEmpty(Text.Get(context)) ? string.Empty : " TEXT \"" + EscapeImapString(Text.Get(context)) + "\"";
                    // IMAP SINCE and BEFORE take a date as day, three-letter month and four-digit
                    // year. In IMAP, SINCE includes its day and BEFORE excludes its day.
                    string sDate = sdate.HasValue ? " SINCE " + sdate.Value.ToString("dd-MMM-yyyy") : string.Empty;
                    string eDate = edate.HasValue ? " BEFORE " + edate.Value.ToString("dd-MMM-yyyy") : string.Empty;
                    string from = string.IsNullOrEmpty(From.Get(context)) ? string.Empty : " FROM \"" + EscapeImapString(From.Get(context)) + "\"";
                    string to = string.IsNullOrEmpty(To.Get(context)) ? string.Empty : " To \"" + EscapeImapString(To.Get(context)) + "\"";
                    string cc = string.IsNullOrEmpty(CC.Get(context)) ? string.Empty : " CC \"" + EscapeImapString(CC.Get(context)) + "\"";
                    // The full criteria string, including the chosen state, used by SearchParse to
                    // fetch the matching messages.
                    string parameters = state + subject + text + sDate + eDate + from + to + cc;
                    // A separate UNSEEN search with the same other criteria, run before the fetch.
                    // It records which matches were unread so their state can be restored
                    // afterwards.
                    int[] unreadMails = mailFolder.Search("UNSEEN" + subject + text + sDate + eDate + from + to + cc);
                    // Fetches and parses the matching messages. Fetching message content can set
                    // the Seen flag on the server.
                    MessageCollection mailsMessage = mailFolder.SearchParse(parameters);
                    // Attachment filter: "True" keeps only mails with attachments, "False" keeps
                    // only mails without, and any other value keeps all.
                    switch (this.EmailHasAttachment)
                    {
                        case "True":
                            foreach (ActiveUp.Net.Mail.Message mail in mailsMessage)
                            {
                                if (mail.Attachments.Count != 0)
                                {
                                    Dictionary<string, string> newResult = ReadEmailContent(mail, context);
                                    results.Add(newResult);
                                }
                            }
                            break;
                        case "False":
                            foreach (ActiveUp.Net.Mail.Message mail in mailsMessage)
                            {
                                if (mail.Attachments.Count == 0)
                                {
                                    Dictionary<string, string> newResult = ReadEmailContent(mail, context);
                                    results.Add(newResult);
                                }
                            }
                            break;
                        default:
                            foreach (ActiveUp.Net.Mail.Message mail in mailsMessage)
                            {
                                Dictionary<string, string> newResult = ReadEmailContent(mail, context);
                                results.Add(newResult);
                            }
                            break;
                    }
                    // When MarkAsRead is False, the Seen flag is removed from the mails that the
                    // earlier search found unread. This leaves them unread even after the fetch.
                    // Mails that were already read keep their flag.
                    if (this.MarkAsRead.Equals(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString()))
                    {
                        foreach (var message in unreadMails)
                        {
                            Flag flag = new Flag("Seen");
                            mailFolder.RemoveFlags(message, new FlagCollection() { flag });
                        }
                    }
                }
            }
            // Closed only after every folder has been processed, because the same client serves
            // all folder selections.
            Helper.CloseConnection(session.Get(context),client);
        }

        /// <summary>
        /// Escapes a user value for use inside an IMAP quoted string. Backslashes are doubled
        /// first, so the backslashes added for quotes are not doubled again. CR and LF become
        /// spaces so the command stays on one line. For example, a"b becomes a\"b.
        /// </summary>
        private static string EscapeImapString(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", " ").Replace("\n", " ");
        }

        /// <summary>
        /// Turns an attachment file name into a full path inside destination, or returns null when
        /// no usable name exists or the resolved path falls outside that folder.
        /// </summary>
        private static string GetAttachmentPath(string destination, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            // Keeps only the last path segment, so a name like ..\x.txt becomes x.txt.
            string name = Path.GetFileName(fileName);
            if (string.IsNullOrEmpty(name))
                return null;
            // The folder is normalized and ends with exactly one separator. This way, a sibling
            // such as C:\a\bc does not pass a prefix test for C:\a\b.
            string folder = Path.GetFullPath(destination).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(folder, name));
            // The prefix test ignores case. Any path that resolves outside the destination folder
            // is refused with null, and the caller then skips that attachment.
            if (!fullPath.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
                return null;
            return fullPath;
        }

        /// <summary>
        /// Downloads every message on the POP3 server in turn and applies the filters locally.
        /// Subject and Text are substring tests, the dates are bounds on DateSent, From/To/CC need
        /// an exact address, and the attachment filter comes last. State and Location are not
        /// applied on this path.
        /// </summary>
        private void getMailsPop3(NativeActivityContext context, DateTime? sdate, DateTime? edate, ref Collection<Dictionary<string, string>> results)
        {
            Pop3Client client = (Pop3Client)Helper.PersistanceConnectionCheck(session.Get(context), true);
            // The UID list is used only for its count. Messages are then fetched by their 1-based
            // message number.
            List<string> uids = client.GetMessageUids();
            for (int i = 0; i < uids.Count; i++)
            {
                // POP3 message numbers start at 1, so loop index 0 fetches message 1.
                OpenPop.Mime.Message message = client.GetMessage(i + 1);//Get the message by index
                // The subject test uses string.Contains, so it is a case-sensitive substring
                // match, unlike the server-side IMAP SUBJECT search.
                if (string.IsNullOrEmpty(Subject.Get(context)) || message.Headers.Subject.Contains(Subject.Get(context)))
                {
                    // A message without a top-level body never matches a non-empty Text filter.
                    if (string.IsNullOrEmpty(Text.Get(context)) || (message.MessagePart.Body != null && message.MessagePart.GetBodyAsText().Contains(Text.Get(context))))
                    {
                        // DateSent must fall between the bounds, which are themselves included.
                        // For example, with sdate at midnight, a mail sent one minute before is
                        // skipped.
                        if ((sdate.HasValue) && (message.Headers.DateSent < sdate.Value))
                        {
                            continue;
                        }
                        // The end bound is compared against the full date-time, so a mail sent
                        // later on the end date itself is skipped when edate is that day's
                        // midnight.
                        if ((edate.HasValue) && (message.Headers.DateSent > edate.Value))
                        {
                            continue;
                        }
                        // From must equal the address exactly, including its case. Unlike IMAP
                        // FROM, a partial value does not match.
                        if (string.IsNullOrEmpty(From.Get(context)) || message.Headers.From.Address == From.Get(context))
                        {
                            // To and CC match when any one listed address equals the filter
                            // exactly. Otherwise the message is skipped.
                            if (!string.IsNullOrEmpty(To.Get(context)))
                            {
                                if (!message.Headers.To.Any(x => x.Address == To.Get(context)))
                                {
                                    continue;
                                }
                            }
                            if (!string.IsNullOrEmpty(CC.Get(context)))
                            {
                                if (!message.Headers.Cc.Any(x => x.Address == CC.Get(context)))
                                {
                                    continue;
                                }
                            }
                            // Same attachment rule as the IMAP path: "True" keeps messages with
                            // attachments, "False" keeps those without, and anything else keeps
                            // all.
                            switch (this.EmailHasAttachment)
                            {
                                case "True":
                                    if (message.FindAllAttachments().Any())
                                    {
                                        Dictionary<string, string> newResult = ReadEmailContentForPop3(message, context);
                                        results.Add(newResult);
                                    }
                                    break;
                                case "False":
                                    if (message.FindAllAttachments().Count == 0)
                                    {
                                        Dictionary<string, string> newResult = ReadEmailContentForPop3(message, context);
                                        results.Add(newResult);
                                    }
                                    break;
                                default:
                                    {
                                        Dictionary<string, string> newResult = ReadEmailContentForPop3(message, context);
                                        results.Add(newResult);
                                    }
                                    break;
                            }

                        }
                    }
                }
            }
            // Closed after every message has been checked, since the same client fetches each
            // message by number.
            Helper.CloseConnection(session.Get(context), client);
        }

        /// <summary>
        /// Reads the email content and adds it to dictionary
        /// </summary>
        public Dictionary<string, string> ReadEmailContent(ActiveUp.Net.Mail.Message msg, System.Activities.ActivityContext context)
        {
            // Builds the seven-key dictionary for an IMAP message and saves its attachments when
            // FolderPath is set. The keys match ReadEmailContentForPop3, so later activities see
            // the same shape whatever the protocol.
            Dictionary<string, string> result = new Dictionary<string, string>();
            string bodyText = "";
            // The HTML body is preferred, and the plain-text body is used only when the HTML text
            // is empty.
            if (msg.BodyHtml.Text != "") { bodyText = msg.BodyHtml.Text; }
            else { bodyText = msg.BodyText.Text; }
            string from = msg.From.Email;
            string to = "";
            // Addresses are joined with a trailing semicolon each, for example a@x;b@y;. No
            // recipients gives an empty string.
            foreach (var item in msg.To)
            {
                to += item.Email + ";";
            }
            string cc = string.Empty;
            foreach (var item in msg.Cc)
            {
                cc += item.Email + ";";
            }
            string attachments = string.Empty;
            string destination = "";
            if(msg.Attachments.Count > 0 && !string.IsNullOrWhiteSpace(this.FolderPath.Get(context)))
            {
                // Builds a folder name from the subject. The inner replace drops one trailing
                // non-word character, and the outer one turns each run of non-word characters or
                // underscores into a space. For example, "Re: Invoice #42!" becomes "Re Invoice
                // 42".
                string subject = "";
                if (!string.IsNullOrWhiteSpace(msg.Subject))
                {
                    subject = Regex.Replace(Regex.Replace(msg.Subject, @"[\W_]$", ""), @"[\W_]+", " ");
                }
                // Mails with the same cleaned subject share one subfolder. An empty result uses
                // "Subject Missing" as the folder name.
                destination = Path.Combine(this.FolderPath.Get(context), string.IsNullOrWhiteSpace(subject) ? "Subject Missing" : subject);
                // The new subfolder is created with the access control read from the FolderPath
                // directory.
                var folderCreationSecurity = new DirectoryInfo(this.FolderPath.Get(context)).GetAccessControl();
                Directory.CreateDirectory(destination, folderCreationSecurity);
            }
            foreach (MimePart attachment in msg.Attachments)
            {
                // Every attachment name is listed in the output, whether or not it gets saved to
                // disk.
                attachments += attachment.Filename + ";";
                // destination stays empty when nothing is saved, so Directory.Exists fails and no
                // file is written.
                if (!string.IsNullOrWhiteSpace(this.FolderPath.Get(context)) && Directory.Exists(destination))
                {
                    string attachmentPath = GetAttachmentPath(destination, attachment.Filename);
                    if (attachmentPath != null)
                    {
                        // File.Create truncates any existing file, so an attachment with the same
                        // name in the same subject folder replaces the earlier one before
                        // StoreToFile writes it.
                        File.Create(attachmentPath).Dispose();
                        attachment.StoreToFile(attachmentPath);
                    }
                }
            }
            // Sent holds the message's date header text as given, not a parsed date.
            result.Add("Sent", msg.DateString);
            result.Add("Subject", msg.Subject);
            result.Add("Text", bodyText);
            result.Add("From", from);
            result.Add("To", to);
            result.Add("CC", cc);
            result.Add("Attachments", attachments);
            return result;
        }

        /// <summary>
        /// Reads the email content and adds it to dictionary
        /// </summary>
        public Dictionary<string, string> ReadEmailContentForPop3(OpenPop.Mime.Message msg, System.Activities.ActivityContext context)
        {
            // Builds the seven-key dictionary for a POP3 message and saves its attachments when
            // FolderPath is set. It follows the same steps and naming rules as ReadEmailContent.
            Dictionary<string, string> result = new Dictionary<string, string>();
            // The top-level body is read as text when present. Otherwise Text is empty.
            string bodyText = msg.MessagePart.Body != null ? msg.MessagePart.GetBodyAsText() : "";
            string from = msg.Headers.From.Address;
            string to = "";
            foreach (var item in msg.Headers.To)
            {
                to += item.Address + ";";
            }
            string cc = string.Empty;
            foreach (var item in msg.Headers.Cc)
            {
                cc += item.Address + ";";
            }
            string attachments = string.Empty;
            string destination = "";
            // The attachments are found once and then reused for the folder decision, the name
            // list and the saving.
            var emailAttachments = msg.FindAllAttachments();
            if (emailAttachments.Count > 0 && !string.IsNullOrWhiteSpace(this.FolderPath.Get(context)))
            {
                string subject = "";
                if (!string.IsNullOrWhiteSpace(msg.Headers.Subject))
                {
                    // Same subject cleanup as the IMAP reader, so both protocols produce the same
                    // subfolder names.
                    subject = Regex.Replace(Regex.Replace(msg.Headers.Subject, @"[\W_]$", ""), @"[\W_]+", " ");
                }
                destination = Path.Combine(this.FolderPath.Get(context), string.IsNullOrWhiteSpace(subject) ? "Subject Missing" : subject);
                var folderCreationSecurity = new DirectoryInfo(this.FolderPath.Get(context)).GetAccessControl();
                Directory.CreateDirectory(destination, folderCreationSecurity);
            }
            foreach (var attachment in emailAttachments)
            {
                attachments += attachment.FileName + ";";
                if (!string.IsNullOrWhiteSpace(this.FolderPath.Get(context)) && Directory.Exists(destination))
                {
                    string attachmentPath = GetAttachmentPath(destination, attachment.FileName);
                    if (attachmentPath != null)
                    {
                        // WriteAllBytes overwrites a file of the same name, so the last attachment
                        // with that name in the subject folder wins.
                        File.WriteAllBytes(attachmentPath, attachment.Body);
                    }
                }
            }
            // Sent holds the raw Date header text, as in the IMAP reader.
            result.Add("Sent", msg.Headers.Date);
            result.Add("Subject", msg.Headers.Subject);
            result.Add("Text", bodyText);
            result.Add("From", from);
            result.Add("To", to);
            result.Add("CC", cc);
            result.Add("Attachments", attachments);
            return result;
        }
    }
}
