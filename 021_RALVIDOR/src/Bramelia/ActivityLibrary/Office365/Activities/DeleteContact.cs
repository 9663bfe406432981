/*
 * Deletes one Office365 contact as a workflow activity step. Execute checks that ContactInput
 * holds a Contact and builds the contact's REST address from its Id. It passes that address, the
 * connection and an empty ContactRequest to MakeRequest. MakeRequest sends an authenticated DELETE
 * whose body is that ContactRequest serialized to JSON, and it accepts only a 204 No Content
 * reply. The outcome goes to the tracking log and OutputStatus; exceptions become one tracked
 * message and are rethrown only when StopOnError is Yes.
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
using System.Text;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities {
    [DisplayName("Delete Contact"), CustomDescription("Delete a contact from a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365"), ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [Designer(typeof(DeleteContactDesigner)), ShowInToolbox(true)]
    public sealed class DeleteContact : RALVIDORActivityBase {
        #region Input properties
        /// <summary>
        /// Object-typed so the designer can bind any value. Execute casts it to Connection, and a
        /// wrong type raises an InvalidCastException handled by the catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Optional; a null or non-Contact value leads to the "Contact cannot be found" message
        /// instead of an error.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input Contact")]
        [Description("Input Contact Type:Contact")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> ContactInput { get; set; }
        #endregion


        #region Input Properties
        /// <summary>
        /// Written only after a DELETE succeeds; otherwise it is left without a value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Output operation status Type:bool")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }
        #endregion

        /// <summary>
        /// Returns true or throws. Unlike the other delete activities, it writes a request body, so
        /// the steps must stay in this order: set the method and credentials, write and close the
        /// body, then call GetResponse.
        /// </summary>
        private static bool MakeRequest(string requestUrl, Connection connection, ContactRequest contact) {
            try {
                var request = WebRequest.Create(requestUrl) as HttpWebRequest;
                request.Method = "DELETE";
                request.ContentType = "application/json";

                // The password is decrypted with Decrypt.TripleDES for each call; a null
                // connection throws a NullReferenceException here, which reaches Execute's catch
                // block.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));


                // GetRequestStream has to come before GetResponse; once the response is requested,
                // the body can no longer be written.
                Stream requestStream = request.GetRequestStream();

                string requestBody = new JavaScriptSerializer().Serialize(contact);

                // With ASCII each character maps to one byte, so requestBody.Length equals the
                // number of bytes written; a non-ASCII character becomes '?' rather than changing
                // the length.
                byte[] candidates = Encoding.ASCII.GetBytes(requestBody);
                requestStream.Write(candidates, 0, requestBody.Length);
                requestStream.Close();

                using (var response = request.GetResponse() as HttpWebResponse) {
                    // GetResponse throws a WebException for 4xx and 5xx replies; this check also
                    // turns any other non-204 reply, such as 200 OK, into an exception.
                    if (response.StatusCode != HttpStatusCode.NoContent) {
                        var message = String.Format("Server error (HTTP {0}: {1}).",
                        response.StatusCode,
                        response.StatusDescription);
                        throw new Exception(message);
                    }
                    var streamReader = new StreamReader(response.GetResponseStream());
                    var responseJson = streamReader.ReadToEnd();
                    return true;
                }

            }
            catch (Exception ex) {
                throw ex;
            }
        }

        protected override void Execute(NativeActivityContext context) {
            // Enabled is compared as a string with the enum's name. When the activity is
            // disabled nothing runs and OutputStatus is left unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString()) { // check if the activity is enabled
                try {
                    // cast the input parameters into their real type
                    var conn = (Connection)this.connection.Get(context);

                    // Created with no properties set here; MakeRequest serializes it as the DELETE
                    // body.
                    var newContact = new ContactRequest();

                    if (this.ContactInput.Get(context) is Contact) {
                        // The Id is appended to the contacts path unchanged; for example, Id "x1"
                        // gives ".../me/contacts/x1".
                        var contact = (this.ContactInput.Get(context) as Contact).Id;
                        bool result = MakeRequest("https://outlook.office365.com/api/v1.0/me/contacts/" + contact, conn, newContact);
                        this.TrackData("", String.Format("Contact {0}", result ? "deleted" : "not deleted"), context);
                        this.OutputStatus.Set(context, result);
                    } else {
                        this.TrackData("", String.Format("Contact cannot be found"), context);
                    }
                } catch (Exception ex) {
                    // error encountered. show the proper error message on the "results" property of the activity
                    string displayMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's ToString, stack trace included, is appended, so the
                    // tracked text may span several lines.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) {
                        // a non-null inner error has been found. display this error as well
                        displayMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // show the proper error message on the "results" property of the activity
                    this.TrackData("", displayMsg, context);
                    // Only here does an error fail the workflow; with StopOnError off, the error
                    // is just tracked and OutputStatus stays unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) { // check whether or not to stop this workflow if an error has been encountered
                        throw new Exception(displayMsg); // an error is found. the value is not null
                    }
                }
            }
        }
    }
}
