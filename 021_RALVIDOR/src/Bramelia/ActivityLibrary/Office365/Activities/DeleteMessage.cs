/*
 * Deletes one Office365 mail message as a workflow activity step. Execute reads the connection and
 * MessageInput. When the input is a Message, it sends an authenticated HTTP DELETE to that
 * message's REST address through MakeRequest, which accepts only 204 No Content. The outcome goes
 * to the tracking log and to the OutputContact boolean. Errors are caught in Execute, tracked as a
 * single message, and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Office365.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities {
    [DisplayName("Delete Message"), CustomDescription("Delete a message from a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365"), ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [Designer(typeof(DeleteContactDesigner)), ShowInToolbox(true)]
    public sealed class DeleteMessage : RALVIDORActivityBase {
        #region Input properties
        /// <summary>
        /// Object-typed and cast to Connection in Execute, where a wrong type throws an
        /// InvalidCastException into the catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Optional Message input; a null value or another type only logs "Message not found".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input Message")]
        [Description("Input Message Type:Message")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> MessageInput { get; set; }
        #endregion

        #region Input Properties
        /// <summary>
        /// Holds the delete status as a bool; it is set only when MakeRequest returns.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Output operation status Type:bool")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputContact { get; set; }
        #endregion

        /// <summary>
        /// Yields true or an exception; there is no false return, and only the status code decides
        /// the outcome.
        /// </summary>
        private static bool MakeRequest(string requestUrl, Connection connection) {
            try {
                var request = WebRequest.Create(requestUrl) as HttpWebRequest;
                request.Method = "DELETE";
                request.ContentType = "application/json";
                // The password is decrypted with Decrypt.TripleDES on each call and sent with
                // Username as network credentials; a null connection throws a
                // NullReferenceException here.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));


                using (var response = request.GetResponse() as HttpWebResponse) {
                    // Non-204 success codes are turned into an exception here. Error codes never
                    // reach this line, because GetResponse throws a WebException for them.
                    if (response.StatusCode != HttpStatusCode.NoContent) {
                        var message = String.Format("Server error (HTTP {0}: {1}).",
                        response.StatusCode,
                        response.StatusDescription);
                        throw new Exception(message);
                    }
                    var objReader = new StreamReader(response.GetResponseStream());
                    var responseJson = objReader.ReadToEnd();
                    return true;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        protected override void Execute(NativeActivityContext context) {
            // Enabled is compared as the enum's name in string form. When the activity is
            // disabled nothing happens and OutputContact is left unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString()) { // check if the activity is enabled
                try {
                    // cast the input parameters into their real type
                    var conn = (Connection)this.connection.Get(context);

                    // No request is made unless the input is a Message, which keeps a null input
                    // from reaching the cast below.
                    if (this.MessageInput.Get(context) is Message) {
                        var messageId = ((Message)this.MessageInput.Get(context)).Id;
                        // The Message Id is joined onto the messages path unchanged; for example,
                        // "M7" gives ".../me/messages/M7".
                        var result = MakeRequest("https://outlook.office365.com/api/v1.0/me/messages/" + messageId, conn);
                        this.TrackData("", String.Format("Message {0}", result ? "deleted" : "not deleted"), context);
                        this.OutputContact.Set(context, result);
                    } else {
                        this.TrackData("", "Message not found", context);
                    }
                } catch (Exception ex) {
                    // error encountered. show the proper error message on the "results" property of the activity
                    string displayMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString, including its stack trace, is appended
                    // after a line break.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) {
                        // a non-null inner error has been found. display this error as well
                        displayMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // show the proper error message on the "results" property of the activity
                    this.TrackData("", displayMsg, context);
                    // With StopOnError set to Yes, the new exception fails the workflow; otherwise
                    // the activity ends after tracking, and OutputContact stays unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) { // check whether or not to stop this workflow if an error has been encountered
                        throw new Exception(displayMsg); // an error is found. the value is not null
                    }
                }
            }
        }
    }
}
