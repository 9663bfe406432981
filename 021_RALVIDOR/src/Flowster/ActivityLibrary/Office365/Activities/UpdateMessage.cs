/*
 * Updates the category and read state of an Office 365 message as a workflow activity. Execute
 * takes the connection and an input Message, builds an anonymous object with a single-entry
 * Categories list and an IsRead flag, and passes it with the message Id to MakeRequest.
 * MakeRequest PATCHes that object as JSON using the connection's username and decrypted password,
 * then parses the reply as a list. The first returned message is summarised through TrackData and
 * set as OutputMessage. Errors are logged and rethrown only when StopOnError is Yes, and nothing
 * runs unless Enabled is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities
{
    [DisplayName("Update Message")]
    [CustomDescription("Update a message for a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Designer(typeof(GetContactsDesigner))]
    [ShowInToolbox(true)]
    public sealed class UpdateMessage : RALVIDORActivityBase
    {
        public UpdateMessage()
        {
        }
        /// <summary>
        /// Marked as a required argument, then cast to Connection in Execute; a value of another
        /// type fails there and is reported by the catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Message category")]
        [Description("Message category")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MessageCategory { get; set; }

        /// <summary>
        /// A plain string set at design time rather than a workflow argument, so it cannot vary per
        /// run; only the exact text Yes marks the message as read.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IsRead")]
        [Description("Set if is read or not")]
        [ShowDropDown(true)]
        [Editor(typeof(YesNoEditor), typeof(DialogPropertyValueEditor))]
        public string IsReadMessage { get; set; }

        /// <summary>
        /// Typed as object; Execute only acts when the runtime value is a Message, and otherwise
        /// logs that no message was found.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input Message")]
        [Description("Set the input message Type:Message")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> MessageInput { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output message")]
        [Description("Output the updated message Type:Message")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Message> OutputMessage { get; set; }

        /// <summary>
        /// Sends message as the JSON body of a PATCH; it may be any object the serializer can
        /// handle, here an anonymous type carrying only the fields to change.
        /// </summary>
        private static T MakeRequest<T>(string requestUrl, Connection connection, object message)
        {
            try
            {
                var httpWebRequest = WebRequest.Create(requestUrl) as HttpWebRequest;
                httpWebRequest.Method = "PATCH";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Credentials = new NetworkCredential(connection.Username,
                    Decrypt.TripleDES((String)connection.EncryptedPassword, Globals.GetString(Globals.lsb))); ;


                //Send the message
                var dataStream = httpWebRequest.GetRequestStream();
                var serializer = new JavaScriptSerializer();
                var json = serializer.Serialize(message);
                var byteArray = Encoding.ASCII.GetBytes(json);
                dataStream.Write(byteArray, 0, json.Length);
                dataStream.Close();


                using (var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    // Only status 200 counts as success; every other code becomes an exception.
                    if (httpResponse.StatusCode != HttpStatusCode.OK)
                    {
                        throw new Exception(
                            $"Server error (HTTP {httpResponse.StatusCode}: {httpResponse.StatusDescription}).");
                    }

                    var result = new StreamReader(httpResponse.GetResponseStream()).ReadToEnd();
                    // Wrapping a non-array reply in brackets lets the single updated message
                    // deserialize into List<Message>.
                    if (result.IndexOf("[") != 0)
                        result = "[" + result + "]";
                    var s = new JavaScriptSerializer();
                    var data = s.Deserialize<T>(result);
                    return data;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var accountConnection = (Connection)connection.Get(context);
                    

                    if (MessageInput.Get(context) is Message)
                    {
                        var inMessage = (Message)MessageInput.Get(context);

                        // Categories always holds exactly one entry, the category argument's
                        // value, and IsRead is true only when IsReadMessage equals Yes, so an
                        // empty setting sends false.
                        var data = MakeRequest<List<Message>>("https://outlook.office365.com/api/v1.0/me/messages/" + inMessage.Id, accountConnection, new {
                                    Categories = new List<string>() { MessageCategory.Get(context)} ,
                                    IsRead = IsReadMessage == YesNoEditor.YesNo.Yes.ToString()? true:false}).FirstOrDefault();

                        // The body content is passed through Utility.StripTagsRegex before it goes
                        // into the tracked summary alongside the sender addresses, receipt time,
                        // subject and Id.
                        var message = String.Format(
                        "From: {0}, Sender: {1}, DateTimeReceived: {2}, Subject: {3}, Body: {4}, Message ID: {5}",
                        data.From.EmailAddress.Address,
                        data.Sender.EmailAddress.Address,
                        data.DateTimeReceived,
                        data.Subject, Utility.StripTagsRegex(data.body.Content),
                        data.Id);

                        TrackData("", message, context);

                        OutputMessage.Set(context, data);
                    }
                    else
                    {
                        TrackData("", "No message found", context);
                    }
                }
                catch (Exception ex)
                {
                    // Builds one string from the message and any non-empty inner exception text;
                    // it is logged, and becomes the thrown exception's message when StopOnError is
                    // Yes.
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", err, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) //if continue else exit
                    {
                        throw new Exception(err);
                    }
                }
            }
        }

    }
}
