/*
 * Defines a workflow activity that returns the most recently received Office365 message from a
 * given sender. Execute reads the Connection and calls MakeRequest, which authenticates with the
 * decrypted stored password and deserializes the JSON reply. It keeps the messages whose From
 * address equals InputEmail and orders them newest first by DateTimeReceived. It tracks a summary
 * of the first one and sets it on OutputContact, or tracks a not-found or error message.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using System.ComponentModel.Design;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities
{
    /// <summary>
    /// Activity listed in the Office365 toolbox tree; it uses Enabled, StopOnError and TrackData
    /// from RALVIDORActivityBase.
    /// </summary>
    [Designer(typeof(Designers.FindContactDesigner))]
    [DisplayName("Find Message")]
    [CustomDescription("Find last message by Email Address ordered by date time")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class FindMessage : RALVIDORActivityBase
    {
        public FindMessage()
        {
        }

        /// <summary>
        /// Cast to Connection in Execute; a value of another type throws there and goes to the
        /// catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Office365 connection")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Matched against From.EmailAddress.Address with ==, so case and spacing must match
        /// exactly.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Email Address")]
        [Description("Find Last Message by a specified Email Address")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> InputEmail
        {
            get;
            set;
        }

        /// <summary>
        /// Holds a Message despite its name; set only when a message from InputEmail is found.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Message")]
        [Description("Output the Message found Type:Message")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Message> OutputContact
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the reply deserialized as T. A non-array body is wrapped in brackets so that a
        /// List type can hold it.
        /// </summary>
        private static T MakeRequest<T>(String requestUrl, RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Connection connection)
        {
            try
            {
                var request = WebRequest.Create(requestUrl) as HttpWebRequest;
                // The NetworkCredential takes the username and the TripleDES-decrypted password,
                // so the Connection must carry both.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES((string)connection.EncryptedPassword, RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Globals.lsb)));
                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    // GetResponse throws for 4xx/5xx, so this only catches other non-200 codes.
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new Exception(String.Format("Server error (HTTP {0}: {1}).",
                        response.StatusCode,
                        response.StatusDescription));

                    var reader = new System.IO.StreamReader(response.GetResponseStream());
                    String contents = reader.ReadToEnd();
                    // Any body whose first character is not '[' gets wrapped, so a single object
                    // becomes element 0 of the list.
                    if (contents.IndexOf("[") != 0)
                    {
                        contents = "[" + contents + "]";
                    }
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    T objText = js.Deserialize<T>(contents);
                    return objText;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Only the exact text "Yes" enables the activity.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    var connect = (RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Connection)connection.Get(context);
                    // Takes the value list of the one wrapped element, filters it by sender, and
                    // sorts it by Convert.ToDateTime of DateTimeReceived in descending order.
                    // FirstOrDefault then gives the latest message; for example, of two messages
                    // received at 08:00 and 10:00, the 10:00 one is chosen.
                    var messageResult = MakeRequest<System.Collections.Generic.List<RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Messages>>("https://outlook.office365.com/api/v1.0/me/messages", connect).FirstOrDefault().value.Where(a => a.From.EmailAddress.Address == InputEmail.Get(context)).OrderByDescending(a => Convert.ToDateTime(a.DateTimeReceived)).FirstOrDefault();

                    // Null when no message has a From address equal to InputEmail.
                    if(messageResult !=null)
                    {
                        // Uses the lowercase body member. Tags are stripped for the tracked text
                        // only; the output keeps the original message.
                        String result = $"From: {messageResult.From.EmailAddress.Address}, Sender: {messageResult.Sender.EmailAddress.Address}, DateTimeReceived: {messageResult.DateTimeReceived}, Subject: {messageResult.Subject}, Body: {ActivityLibrary.Office365.Classes.Utility.StripTagsRegex(messageResult.body.Content)}, Message ID: {messageResult.Id}";
                        TrackData("", $"{result}", context);
                        OutputContact.Set(context, messageResult);
                    }
                    else
                    {
                        TrackData("", "No Message found", context);
                    }

                }
                catch (Exception ex)
                {
                    // The inner exception's full text is appended when present.
                    var errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", $"{errorString}", context);
                    // Without StopOnError set to "Yes", the failure is only tracked and no output
                    // is set.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
