/*
 * Looks up an Office365 calendar by its exact name as a workflow activity step. Execute asks
 * MakeRequest for the account's calendar list with an authenticated GET that accepts only 200 OK;
 * MakeRequest wraps a non-array JSON reply in brackets and deserializes it. Execute takes the
 * first wrapped object and searches its value list for a calendar whose Name equals the Name
 * input. It then tracks the match and stores it in OutputCalendar. Any exception, including one
 * caused by an empty reply, is tracked and rethrown only when StopOnError is Yes.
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
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities {
    [System.ComponentModel.DisplayName("Find Calendar"), CustomDescription("Find calendar by name for a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365"), ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [System.ComponentModel.Designer(typeof(FindContactDesigner)), ShowInToolbox(true)]
    public sealed class FindCalendar : RALVIDORActivityBase {
        #region Input properties
        /// <summary>
        /// Cast to Connection in Execute; another type throws an InvalidCastException into the
        /// catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Compared with == against each calendar's Name, so the match is exact and case-sensitive.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Calendar name")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument]
        public InArgument<String> Name { get; set; }
        #endregion


        #region Input Properties
        /// <summary>
        /// Set only when a calendar with that name exists; otherwise it is left without a value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Calendar")]
        [Description("Output the Calendar found Type:CalendarValue")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<CalendarValue> OutputCalendar { get; set; }
        #endregion

        /// <summary>
        /// Generic over the deserialized type. Execute uses List&lt;CalendarData&gt; because the
        /// reply is forced into array form below. Returns the parsed value or throws.
        /// </summary>
        private static T MakeRequest<T>(string requestUrl, Connection connection) {
            try {
                //Create request
                var request = WebRequest.Create(requestUrl) as HttpWebRequest;
                // No Method is set, so the request goes out as a GET. The credentials use the
                // connection's Username and the password decrypted with Decrypt.TripleDES.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));

                //Perform request
                using (var response = request.GetResponse() as HttpWebResponse) {
                    // GetResponse throws a WebException for 4xx and 5xx replies; this check turns
                    // any other non-200 reply into an exception as well.
                    if (response.StatusCode != HttpStatusCode.OK) {
                        var message = String.Format("Server error (HTTP {0}: {1}).",
                        response.StatusCode,
                        response.StatusDescription);
                        throw new Exception(message);
                    }

                    //Parse response
                    var objReader = new StreamReader(response.GetResponseStream());
                    var responseJson = objReader.ReadToEnd();

                    // Any body not starting with '[' is wrapped; for example, {"value":[...]}
                    // becomes [{"value":[...]}], a one-item list. An empty body gives IndexOf -1
                    // and becomes "[]", an empty list.
                    if (responseJson.IndexOf("[") != 0) {
                        responseJson = "[" + responseJson + "]";
                    }

                    var result = new JavaScriptSerializer();
                    // return the result from making the HTTP request
                    return result.Deserialize<T>(responseJson);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        protected override void Execute(NativeActivityContext context) {
            // When Enabled is not "Yes", the activity does nothing and OutputCalendar keeps no
            // value.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString()) { // check if the activity is enabled
                try {
                    // cast the input parameters into their real type
                    var conn = (Connection)connection.Get(context);

                    // FirstOrDefault on an empty list returns null, so the following .value throws
                    // a NullReferenceException, which the catch block reports. Name.Get is
                    // evaluated for each calendar inside the predicate, and the first match wins
                    // when several calendars share the name.
                    var calendar = MakeRequest<List<CalendarData>>(String.Format("https://outlook.office365.com/api/v1.0/me/calendars"), conn).FirstOrDefault().value.FirstOrDefault(a => a.Name == Name.Get(context));

                    if (calendar != null) {
                        var output = String.Format("Calendar Name: {0},  Id: {1}, ChangeKey: {2}", calendar.Name, calendar.Id, calendar.ChangeKey);
                        this.TrackData("", output, context);
                        this.OutputCalendar.Set(context, calendar);
                    } else {
                        this.TrackData("", "No calendar found", context);
                    }
                } catch (Exception ex) {
                    // error encountered. show the proper error message on the "results" property of the activity
                    string displayMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString, stack trace included, is appended on a
                    // new line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) {
                        // a non-null inner error has been found. display this error as well
                        displayMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // show the proper error message on the "results" property of the activity
                    this.TrackData("", displayMsg, context);
                    // Rethrowing fails the workflow; otherwise the error is only tracked, and
                    // execution continues with OutputCalendar unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) { // check whether or not to stop this workflow if an error has been encountered
                        throw new Exception(displayMsg); // an error is found. the value is not null
                    }
                }
            }
        }
    }
}
