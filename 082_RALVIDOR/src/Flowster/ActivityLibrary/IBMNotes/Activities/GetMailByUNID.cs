/*
 * Fetches one mail document from a Domino server's mail REST endpoint by its UNID and exposes its
 * sender, subject, date, body parts and a success flag as workflow outputs. Execute reads the
 * connection and database arguments, stores the database name on the connection, and passes the
 * connection to MakeRequest. MakeRequest builds the URL, sends an authenticated GET and maps the
 * JSON reply into a MailContent. Execute then writes that MailContent into the out-arguments and,
 * when output tracking is on, records each value through TrackData. Nothing runs unless the base
 * Enabled setting is Yes.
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
using System.IO;
using System.Net;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.mail_16x16.png")]
    [DisplayName("Get Mail Content By UNID")]
    [CustomDescriptionAttribute("Get Mail Content By UNID From Database")]
    [ActivityTreePath("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetMessagesDesigner))]
    public sealed class GetMailByUNID : RALVIDORActivityBase
    {
        public GetMailByUNID() : base() { }

        /// <summary>
        /// Typed as object so it can take another activity's output; Execute casts it to
        /// DominoConnection, and a value of another type makes that cast throw, which the inner
        /// catch reports with Status false.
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
        /// Copied onto the connection object in Execute and used as the path segment between the
        /// server name and /api/mail/messages/.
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

        /// <summary>
        /// Appended as the last URL segment exactly as given, with no escaping, so any slash or
        /// query character in it changes the requested path.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("UNID")]
        [Description("Enter the IBM Notes UNID")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UNID { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("From")]
        [Description("Outputs the from recipient email")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> From { get; set; }

        /// <summary>
        /// Contents and ContentTypes are parallel lists: the item at index i in each comes from the
        /// same entry of the JSON "content" array.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Data")]
        [Description("Outputs the email content")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Contents { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Content Type")]
        [Description("Outputs the email content type list")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> ContentTypes { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Subject")]
        [Description("Outputs the mail subject")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Subject { get; set; }

        /// <summary>
        /// Receives the mail's "date" field as the server sent it, as a string with no date
        /// parsing.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Received Date")]
        [Description("Outputs the received date")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Changes { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status for the IBM Notes request")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }

        /// <summary>
        /// Returns the parsed mail or, because the bare catch swallows every exception from the
        /// request or the parsing, a freshly constructed MailContent.
        /// </summary>
        private MailContent MakeRequest(DominoConnection connection, NativeActivityContext context)
        {
            try
            {
                var request = WebRequest.Create("http://" + connection.ServerName + "/" + connection.Database + "/api/mail/messages/" + UNID.Get(context)) as HttpWebRequest;

                request.Method = "GET";
                request.ContentType = "application/xml";
                // The stored password is decrypted with the key from
                // Globals.GetString(Globals.lsb) just before use and passed only as network
                // credentials.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));

                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    // GetResponse already throws for many error statuses; this check also turns
                    // any other non-200 reply, such as 204, into an exception, which the catch
                    // below converts into the empty result.
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new Exception(String.Format("Server error (HTTP {0}: {1}).", response.StatusCode, response.StatusDescription));

                    // The body is read to the end and must be a JSON object at its top level; an
                    // array or any other token makes the cast throw.
                    var obj = (JObject)JsonConvert.DeserializeObject(new StreamReader(response.GetResponseStream()).ReadToEnd());

                    // Explicit string casts of missing keys yield null rather than throwing, so
                    // absent fields leave null properties.
                    MailContent response1 = new MailContent
                    {
                        From = (string)obj["from"],
                        Subject = (string)obj["subject"],
                        To = (string)obj["to"],
                        Date = (string)obj["date"],
                    };
                    response1.Data = new List<string>();
                    response1.ContentType = new List<string>();
                    // A missing "content" key makes obj["content"] null and this loop throw, so
                    // the whole result falls back to the empty MailContent even if from and
                    // subject were read. Each array entry adds one item, null where its "data" is
                    // absent.
                    foreach(var part in obj["content"]) response1.Data.Add((string)part["data"]);
                    // Walks the same array a second time, which keeps ContentType index-aligned
                    // with Data.
                    foreach (var part in obj["content"]) response1.ContentType.Add((string)part["contentType"]);
                    return response1;
                }
            }
            catch { }
            return new MailContent();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled, TrackOutputs and StopOnError are compared as strings against the YesNo enum
            // name "Yes".
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // This handler catches every exception, so the outer handler runs only when
                    // this catch block itself throws, for example from TrackData.
                    try
                    {
                        var connection = (DominoConnection)IBMNotesConnection.Get(context);
                        // Must come before MakeRequest, which reads Database from the connection
                        // to build the URL.
                        connection.Database = DatabaseName.Get(context);
                        var contact = MakeRequest(connection, context);
                        Changes.Set(context, contact.Date);
                        From.Set(context, contact.From);
                        Subject.Set(context, contact.Subject);
                        // Status is set before tracking, so an exception while tracking sends
                        // control to the catch, which sets it back to false.
                        Status.Set(context, true);
                        ContentTypes.Set(context, contact.ContentType);
                        Contents.Set(context, contact.Data);

                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("From", contact.From, context);
                            base.TrackData("Subject", contact.Subject, context);
                            base.TrackData("Date", contact.Date, context);
                            // Content types and data parts are tracked with an empty label; all
                            // types are recorded first, then all data parts.
                            foreach (var contentType in contact.ContentType) base.TrackData("", contentType, context);
                            foreach (var data in contact.Data) base.TrackData("", data, context);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception message goes in the first TrackData argument and a fixed
                        // text in the second, whatever step actually failed.
                        base.TrackData(ex.Message, "Connection could not be established", context);
                        Status.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // Builds the text sent to tracking and, when StopOnError is Yes, rethrown; if
                    // there is an inner exception, its full ToString, stack trace included, is
                    // appended.
                    String activityErrorMessage = "An error has occurred. The error is " + "\"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        activityErrorMessage = activityErrorMessage + "\n" + "Additional error info: " + "\"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", activityErrorMessage, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new Exception carries only the text; the caught exception object and
                        // its type are not passed on.
                        throw new Exception(activityErrorMessage);
                    }
                }
            }
        }
    }
}
