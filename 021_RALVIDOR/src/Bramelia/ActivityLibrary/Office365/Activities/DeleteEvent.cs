/*
 * Deletes one Office365 calendar event as a workflow activity step. Execute reads the connection
 * and EventInput. When the input is an Events object, it sends an authenticated HTTP DELETE to
 * that event's REST address through MakeRequest, which accepts only a 204 No Content reply. The
 * result is tracked and stored in OutputStatus. Every exception in Execute, including those from
 * the cast and the request, is caught, tracked as one message, and rethrown only when StopOnError
 * is Yes.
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
    [DisplayName("Delete Event"), CustomDescription("Delete an event from a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365"), ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [Designer(typeof(DeleteContactDesigner)), ShowInToolbox(true)]
    public sealed class DeleteEvent : RALVIDORActivityBase {
        #region Input properties
        /// <summary>
        /// Cast to Connection in Execute; a value of another type throws an InvalidCastException,
        /// which the catch block reports.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Expected to hold an Events object; null or any other type yields "Event not found", with
        /// no request and no error.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input Event")]
        [Description("Input Event Type:Events")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> EventInput { get; set; }
        #endregion


        #region Input Properties
        /// <summary>
        /// Set only on the success path; it is left without a value when no request is made or an
        /// error is swallowed.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Output operation status Type:bool")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }
        #endregion

        /// <summary>
        /// Returns true or throws, never false. The request carries no body; ContentType is set,
        /// but nothing is written.
        /// </summary>
        private static bool MakeRequest(string requestUrl, Connection connection) {
            try {
                var request = WebRequest.Create(requestUrl) as HttpWebRequest;
                request.Method = "DELETE";
                request.ContentType = "application/json";
                // Credentials come from the connection's Username and its EncryptedPassword
                // decrypted with Decrypt.TripleDES; a null connection fails here with a
                // NullReferenceException.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));

                using (var response = request.GetResponse() as HttpWebResponse) {
                    // GetResponse already throws a WebException for 4xx and 5xx statuses, such as
                    // a 404 reply; this check also rejects a 200 or any other non-204 success.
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
            // Enabled holds the enum's name as text. When the activity is disabled it does
            // nothing and OutputStatus keeps no value.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString()) { // check if the activity is enabled
                try {
                    // cast the input parameters into their real type
                    var conn = (Connection)connection.Get(context);

                    if (EventInput.Get(context) is Events) {
                        // The Events Id is appended to the events path without encoding; for
                        // example, "E1" gives ".../me/events/E1".
                        var eventId = ((Events)EventInput.Get(context)).Id;
                        var result = MakeRequest("https://outlook.office365.com/api/v1.0/me/events/" + eventId, conn);
                        this.TrackData("", String.Format("Event {0}", result ? "deleted" : "not deleted"), context);
                        this.OutputStatus.Set(context, result);
                    } else {
                        this.TrackData("", "Event not found", context);
                    }
                } catch (Exception ex) {
                    // error encountered. show the proper error message on the "results" property of the activity
                    string displayMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's text, stack trace included, is added so that nested
                    // causes reach the tracking log.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) {
                        // a non-null inner error has been found. display this error as well
                        displayMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // show the proper error message on the "results" property of the activity
                    this.TrackData("", displayMsg, context);
                    // Rethrows to stop the workflow; when StopOnError is not Yes, the activity
                    // completes normally after tracking the error.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) { // check whether or not to stop this workflow if an error has been encountered
                        throw new Exception(displayMsg); // an error is found. the value is not null
                    }
                }
            }
        }
    }
}
