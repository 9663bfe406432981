/*
 * Lists the mails in a Domino database and turns them into four parallel string lists (UNIDs,
 * dates, senders, subjects) plus a success flag. Execute casts the connection argument, stores the
 * database name on it and calls MakeRequest, which returns one MailInfo per mail. The loop then
 * spreads each MailInfo across the lists so that the same index in every list refers to the same
 * mail. When output tracking is on, each mail's fields are recorded as well; nothing runs unless
 * Enabled is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Classes;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.mail_16x16.png")]
    [DisplayName("Get Mails")]
    [CustomDescriptionAttribute("Gets All Mails From Database")]
    [ActivityTreePath("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetMessagesDesigner))]
    public sealed partial class GetMails : RALVIDORActivityBase
    {
        public GetMails() : base() { }

        /// <summary>
        /// Cast to DominoConnection in Execute; a value of any other type throws there and ends
        /// with Status false.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IBM Notes Host connection." + "The Output from Connect to IBM Notes activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> IBMNotesConnection { get; set; }

        /// <summary>
        /// Written onto the connection before MakeRequest runs, since the request is built from the
        /// connection alone.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Database")]
        [Description("Enter the IBM Notes Database Name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DatabaseName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("From")]
        [Description("Outputs a list of mails from recipients")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> From { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Subject")]
        [Description("Outputs a list of mails subjects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Subject { get; set; }

        /// <summary>
        /// Receives each mail's Date string in the order MakeRequest returned the mails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Received Date")]
        [Description("Outputs a list of mail dates")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Changes { get; set; }

        /// <summary>
        /// Holds the last path segment of each mail's Link, not the full link; see the extraction
        /// in Execute.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("UNIDS")]
        [Description("Outputs a list of unids for each email")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Hrefs { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status for the IBM Notes request")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled, TrackOutputs and StopOnError are compared as strings against the YesNo enum
            // name "Yes".
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    try
                    {

                        var connection = (DominoConnection)IBMNotesConnection.Get(context);
                        connection.Database = DatabaseName.Get(context);
                        // MakeRequest takes only the connection, so the database name must already
                        // be stored on it.
                        List<MailInfo> users = MakeRequest(connection);
                        // All four lists are filled in one pass, so their counts are always equal
                        // and their indexes line up.
                        List<string> unids = new List<string>();
                        List<string> dates = new List<string>();
                        List<string> senders = new List<string>();
                        List<string> subjects = new List<string>();
                        foreach (var mail in users)
                        {
                            // Takes the text after the last '/': a Link ending
                            // ".../messages/ABC123" yields "ABC123". A Link with no '/' gives
                            // LastIndexOf -1, so Substring(0) keeps the whole string, and a null
                            // Link throws, which leads to Status false.
                            unids.Add(mail.Link.Substring(mail.Link.LastIndexOf('/') + 1));
                            dates.Add(mail.Date);
                            senders.Add(mail.From);
                            subjects.Add(mail.Subject);
                        }

                        Hrefs.Set(context, unids);
                        Changes.Set(context, dates);
                        From.Set(context, senders);
                        Subject.Set(context, subjects);
                        // Set only after all four lists are assigned, so an exception while
                        // building them leaves the lists unset and Status false.
                        Status.Set(context, true);

                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            foreach (var user in users)
                            {
                                base.TrackData("From", user.From, context); base.TrackData("Subject", user.Subject, context); base.TrackData("Date", user.Date, context);
                                // Recomputes the same UNID as the loop above instead of reading it
                                // back from the unids list.
                                base.TrackData("UNID", user.Link.Substring(user.Link.LastIndexOf('/') + 1), context);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message goes in the first TrackData argument and a fixed connection
                        // text in the second, whatever step failed.
                        base.TrackData(ex.Message, "Connection could not be established", context);
                        Status.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // Reached only when the inner catch block throws; the message includes the
                    // inner exception's full text when present and is rethrown as a new Exception
                    // when StopOnError is Yes.
                    String activityErrorMessage = "An error has occurred. The error is " + "\"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        activityErrorMessage = activityErrorMessage + "\n" + "Additional error info: " + "\"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", activityErrorMessage, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(activityErrorMessage);
                    }
                }
            }
        }
    }
}
