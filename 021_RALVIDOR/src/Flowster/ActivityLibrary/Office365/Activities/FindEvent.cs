/*
 * Defines a workflow activity that finds the calendar event starting at a given moment in an
 * Office365 account. Execute fetches all events through MakeRequest, which sends basic credentials
 * from the Connection and turns the JSON reply into a list. It then parses DateTimeSelected and
 * picks the first event whose Start text equals the parsed time in ISO form. That event is tracked
 * and written to OutputEvent.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Globalization;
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
    /// Activity listed in the toolbox; Enabled, StopOnError and TrackData come from
    /// RALVIDORActivityBase.
    /// </summary>
    [Designer(typeof(Designers.FindContactDesigner))]
    [DisplayName("Find Event")]
    [CustomDescription("Find event by date for a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class FindEvent : RALVIDORActivityBase
    {
        public FindEvent()
        {
        }

        /// <summary>
        /// Cast to Connection in Execute, so a value of another type fails there and is handled as
        /// an error.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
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
        /// Text in the form dd/MM/yyyy hh:mm:ss. Any other shape fails to parse, and Execute then
        /// ends silently with no tracking and no output.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Selected Date")]
        [Description("Selected Date")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DateTimeSelected
        {
            get;
            set;
        }

        /// <summary>
        /// Set only when an event's Start matches the selected time exactly.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output event")]
        [Description("Output the event found Type: Events")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Events> OutputEvent
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the deserialized JSON reply. A body not starting with '[' is wrapped into a
        /// one-element array, so T must be a List type.
        /// </summary>
        private static T MakeRequest<T>(String requestUrl, RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Connection connection)
        {
            try
            {
                var request = WebRequest.Create(requestUrl) as HttpWebRequest;
                // Credentials are rebuilt for each call from the username and the
                // TripleDES-decrypted stored password.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES((string)connection.EncryptedPassword, RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Globals.lsb)));
                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    // Error statuses normally surface as WebException from GetResponse; this check
                    // throws for any other non-200 status.
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new Exception(String.Format("Server error (HTTP {0}: {1}).",
                        response.StatusCode,
                        response.StatusDescription));

                    var reader = new System.IO.StreamReader(response.GetResponseStream());
                    String contents = reader.ReadToEnd();
                    // For example, {"value":[...]} becomes [{"value":[...]}], which deserializes
                    // as a list with one element.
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
            // Runs only when Enabled is exactly the string "Yes".
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Get the connection
                    var connect = (RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Connection)connection.Get(context);

                    //Get all events from your calender
                    var eventList = MakeRequest<System.Collections.Generic.List<RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Calendar>>("https://outlook.office365.com/api/v1.0/me/events", connect);

                    //Parse the date time
                    DateTime dateTimeSelected;
                    // The parsed value is rendered as yyyy-MM-ddTHH:mm:ssZ with a 24-hour hour,
                    // where T and Z are literal characters, and compared as text with each event's
                    // Start. So 09:30:00 must appear as T09:30:00Z, and there is no time-zone
                    // conversion. An empty event list throws on .value inside this block.
                    if (DateTime.TryParseExact(DateTimeSelected.Get(context), "dd/MM/yyyy hh:mm:ss", null, System.Globalization.DateTimeStyles.None, out dateTimeSelected))
                    {
                        //Search for the event
                        var eventData = eventList.FirstOrDefault().value.Where(a => a.Start.ToString() == dateTimeSelected.ToString("yyyy-MM-ddTHH:mm:ssZ")).FirstOrDefault();

                        // Null when no event matches; if several match, the first in reply order
                        // is used.
                        if(eventData !=null)
                        {
                            // The body HTML is stripped of tags for the tracked text only;
                            // OutputEvent keeps the original event object.
                            String eventResult = $"Subject: {eventData.Subject}, Start: {eventData.Start}, End: {eventData.End}, Content: {ActivityLibrary.Office365.Classes.Utility.StripTagsRegex(eventData.Body.Content)}";
                            TrackData("", $"{eventResult}", context);
                            OutputEvent.Set(context, eventData);
                        }
                        else
                        {
                            TrackData("", "No event found", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message includes the inner exception's full ToString when that is
                    // non-empty.
                    var errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", $"{errorString}", context);
                    // Without StopOnError set to "Yes", failures are only tracked and OutputEvent
                    // stays unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
