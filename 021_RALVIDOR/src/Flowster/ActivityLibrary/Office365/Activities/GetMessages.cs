/*
 * Reads the account's mail messages from the Office365 REST endpoint and returns them newest
 * first. Execute casts the connection input to Connection and calls MakeRequest, which
 * authenticates with the decrypted password and wraps a non-array JSON body in brackets. The
 * result is a one-element List<Messages> whose value holds the messages. The messages are sorted
 * by received time, logged one line each, and set on OutputContacts. Errors are tracked and
 * rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Office365.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities
{
    [DisplayName("Get Messages")]
    [CustomDescription("Get messages for a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.mail_16x16.png")]
    [Designer(typeof(GetMessagesDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetMessages : RALVIDORActivityBase
    {
        public GetMessages()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Receives the messages in the same descending received-time order used for logging.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Messages")]
        [Description("Output a list of Messages Type:List<Message>")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<Message>> OutputContacts { get; set; }

        /// <summary>
        /// Same request steps as in the other Get activities: decrypt the password, require HTTP
        /// 200, read the body and deserialize it into T.
        /// </summary>
        private static T MakeRequest<T>(string requestUrl, Connection connection)
        {
            try
            {
                HttpWebRequest request = WebRequest.Create(requestUrl) as HttpWebRequest;
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new Exception(string.Format("Server error (HTTP {0}: {1}).", response.StatusCode, response.StatusDescription));

                    string resultJson = new StreamReader(response.GetResponseStream()).ReadToEnd();

                    // Wrapping turns a single {"value":[...]} object into a one-element array so
                    // it matches List<Messages>.
                    if (resultJson.IndexOf("[") != 0)
                    {
                        resultJson = "[" + resultJson + "]";
                    }

                    JavaScriptSerializer olkSerializer = new JavaScriptSerializer();
                    return olkSerializer.Deserialize<T>(resultJson);
                    
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Connection connectionVar = (Connection)connection.Get(context);

                    // DateTimeReceived is parsed with Convert.ToDateTime in the current culture. A
                    // null string parses as DateTime.MinValue and sorts last, while text that
                    // cannot be parsed throws FormatException and aborts the whole activity.
                    var messages = MakeRequest<List<Messages>>("https://outlook.office365.com/api/v1.0/me/messages", connectionVar).FirstOrDefault().value.OrderByDescending(a => Convert.ToDateTime(a.DateTimeReceived)).ToList();
                    foreach (var msg in messages)
                    {
                        // From, Sender and their EmailAddress must all be non-null, or the loop
                        // throws. The body content is stripped of tags for the log only.
                        string output = string.Format("From: {0}, Sender: {1}, DateTimeReceived: {2}, Subject: {3}, Body: {4}, Message ID: {5}", msg.From.EmailAddress.Address, msg.Sender.EmailAddress.Address, msg.DateTimeReceived, msg.Subject, Utility.StripTagsRegex(msg.body.Content), msg.Id);
                        TrackData("", output, context);
                    }
                    // Set after logging, so a failure on any message leaves the output unset.
                    OutputContacts.Set(context, messages);
                }
                catch (Exception ex)
                {
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);
                    // The rethrown exception holds only the combined message text.
                    if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }
        }
    }
}
