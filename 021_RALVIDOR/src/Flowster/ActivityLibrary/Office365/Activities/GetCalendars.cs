/*
 * Defines a workflow activity that lists the calendars of an Office365 account. Execute casts its
 * argument to a Connection and calls MakeRequest for the calendars endpoint. MakeRequest
 * authenticates with basic network credentials and deserializes the JSON reply as a list. Execute
 * takes the value list of the single returned element, tracks one line per calendar, and sets the
 * whole list on OutputCalendars.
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
    /// Activity listed in the Office365 toolbox tree; it relies on Enabled, StopOnError and
    /// TrackData from RALVIDORActivityBase.
    /// </summary>
    [Designer(typeof(Designers.GetContactsDesigner))]
    [DisplayName("Get Calendars")]
    [CustomDescription("Get calendars for a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class GetCalendars : RALVIDORActivityBase
    {
        public GetCalendars()
        {
        }

        /// <summary>
        /// Cast to Connection in Execute; a value of another type throws inside the try and is
        /// handled as an error.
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
        /// Receives the same list that was tracked; it stays unset if an error is caught without
        /// StopOnError.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output calendars")]
        [Description("Output a list of Calendars Type:List<CalendarValue>")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.Collections.Generic.List<RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.CalendarValue>> OutputCalendars
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the JSON reply deserialized as T. Replies not starting with '[' are wrapped into
        /// a one-element array, so T is a List type.
        /// </summary>
        private static T MakeRequest<T>(String requestUrl, RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Connection connection)
        {
            try
            {
                var request = WebRequest.Create(requestUrl) as HttpWebRequest;
                // The password is decrypted from the Connection on each call and sent with the
                // username as network credentials.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES((string)connection.EncryptedPassword, RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Globals.lsb)));
                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    // Error statuses normally throw from GetResponse already; this rejects any
                    // remaining non-200 code.
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new Exception(String.Format("Server error (HTTP {0}: {1}).",
                        response.StatusCode,
                        response.StatusDescription));

                    var reader = new System.IO.StreamReader(response.GetResponseStream());
                    String contents = reader.ReadToEnd();
                    // Wrapping makes {"value":[...]} into [{"value":[...]}] so that FirstOrDefault
                    // in Execute finds the calendars.
                    if(contents.IndexOf("[") !=0)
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
            // Runs only when Enabled equals the string "Yes".
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var connectO365 = (RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Connection)connection.Get(context);

                    // value holds the calendar entries of the single deserialized element; an
                    // empty reply list would make .value throw into the catch block.
                    var results = MakeRequest<System.Collections.Generic.List<RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.CalendarData>>("https://outlook.office365.com/api/v1.0/me/calendars", connectO365).FirstOrDefault().value;
                    // An empty calendar list writes no tracking lines, and an empty list is still
                    // set as output.
                    foreach (var calendar in results)
                    {
                        //concate the string to be displayed
                        String calendarName = $"Calendar Name: {calendar.Name},  Id: {calendar.Id}, ChangeKey: {calendar.ChangeKey}";
                        // Each calendar is tracked separately with its Name, Id and ChangeKey.
                        TrackData("", $"{calendarName}", context);
                    }

                    //Out put the list of calendars
                    OutputCalendars.Set(context, results);

                }
                catch (Exception ex)
                {
                    // The inner exception's full ToString is added when it is non-empty.
                    var errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", $"{errorString}", context);
                    // Only "Yes" rethrows; otherwise the error is tracked and the workflow goes on
                    // without output.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
