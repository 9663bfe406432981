/*
 * Deletes one Office365 calendar as a workflow activity step. Execute reads the connection and the
 * calendar input from the workflow context, builds the calendar's REST address from its Id and
 * hands it to MakeRequest. MakeRequest sends an authenticated HTTP DELETE and accepts only a 204
 * No Content reply. The result goes to the tracking log and to OutputStatus. Any exception is
 * turned into one tracked message and is rethrown only when StopOnError is Yes, so with
 * StopOnError off the workflow carries on with OutputStatus unset.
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
    [DisplayName("Delete Calendar"), CustomDescription("Delete a calendar from a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365"), ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [Designer(typeof(DeleteContactDesigner)), ShowInToolbox(true)]
    public sealed class DeleteCalendar : RALVIDORActivityBase {
        #region Input properties
        /// <summary>
        /// Typed as Object so the designer can bind any value. Execute casts it to Connection, and
        /// a value of another type raises an InvalidCastException that ends in the catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Not marked RequiredArgument, so a null or non-CalendarValue value is not an error; it
        /// takes the "Calendar not found" branch instead.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input Calendar")]
        [Description("Input Calendar Type:CalendarValue")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> CalendarInput { get; set; }
        #endregion


        #region Input Properties
        /// <summary>
        /// Set only after MakeRequest returns; on the not-found branch or a swallowed error it
        /// keeps no value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Output operation status Type:bool")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }
        #endregion

        /// <summary>
        /// Returns true or throws; no path returns false. GetResponse itself throws a WebException
        /// for 4xx and 5xx replies, and the status check below rejects any other reply that is not
        /// 204; for example, a 200 OK becomes "Server error (HTTP OK: OK).". The catch rethrows, so
        /// Execute's handler sees every failure.
        /// </summary>
        private static bool MakeRequest(string requestUrl, Connection connection) {
            try {
                var request = WebRequest.Create(requestUrl) as HttpWebRequest;
                request.Method = "DELETE";
                request.ContentType = "application/json";

                // The stored password is decrypted with Decrypt.TripleDES on every call and sent
                // with Username as the request's credentials. The connection must be non-null
                // here, or a NullReferenceException is raised.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));

                using (var response = request.GetResponse() as HttpWebResponse) {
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
            // Enabled holds the enum's name as text ("Yes").
            // When the activity is disabled nothing runs and OutputStatus is left unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString()) { // check if the activity is enabled
                try {
                    // cast the input parameters into their real type
                    var conn = (Connection)connection.Get(context);

                    // Only a CalendarValue input leads to a request; anything else, including
                    // null, just logs a message and skips the DELETE.
                    if (CalendarInput.Get(context) is CalendarValue) {
                        var calendar = ((CalendarValue)this.CalendarInput.Get(context)).Id;
                        // The Id is appended to the path as-is; for example, Id "AAMk" gives
                        // ".../me/calendars/AAMk".
                        bool status = MakeRequest("https://outlook.office365.com/api/v1.0/me/calendars/" + calendar, conn);
                        this.TrackData("", String.Format("Calendar {0}", status ? "deleted" : "not deleted"), context);
                        this.OutputStatus.Set(context, status);
                    } else {
                        this.TrackData("", "Calendar not found", context);
                    }
                } catch (Exception ex) {
                    // error encountered. show the proper error message on the "results" property of the activity
                    string displayMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString, stack trace included, is appended, so
                    // the tracked text can span several lines.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) {
                        // a non-null inner error has been found. display this error as well
                        displayMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // show the proper error message on the "results" property of the activity
                    this.TrackData("", displayMsg, context);
                    // Throwing a new Exception with the same text fails the workflow; otherwise
                    // the error is only tracked and execution continues past this activity.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) { // check whether or not to stop this workflow if an error has been encountered
                        throw new Exception(displayMsg); // an error is found. the value is not null
                    }
                }
            }
        }
    }
}
