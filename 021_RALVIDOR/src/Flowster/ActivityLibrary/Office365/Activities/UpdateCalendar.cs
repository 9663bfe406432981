/*
 * Renames an Office 365 calendar as a workflow activity. Execute checks that the input is a
 * CalendarValue, takes its Id, and sends the new name through MakeRequest as a JSON PATCH with the
 * connection's decrypted credentials. MakeRequest expects 200 OK, wraps a single JSON object in
 * brackets, and deserializes the result into the requested type, here a list of CalendarValue. The
 * first element of that list is tracked as text and written to OutputCalendar. Errors are tracked
 * and rethrown only when StopOnError is Yes.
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
using System.Linq;
using System.Net;
using System.Text;
using System.IO;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities
{
    [DisplayName("Update Calendar")]
    [CustomDescription("Update a calendar for a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Designer(typeof(GetContactsDesigner))]
    [ShowInToolbox(true)]
    public sealed class UpdateCalendar : RALVIDORActivityBase
    {

        public UpdateCalendar()
        { 
        }

        /// <summary>
        /// Typed as object here; Execute casts it to Connection, and a wrong type throws inside the
        /// try.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Not a required argument, unlike the connection; whatever it holds is sent as the new
        /// Name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Calendar name")]
        [Description("Calendar name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CalendarName { get; set; }


        /// <summary>
        /// Typed as object, so Execute checks the type with "is"; null or any other type counts as
        /// no calendar.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input Calendar")]
        [Description("Input Calendar Type:CalendarValue")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> CalendarInput { get; set; }


        //Output
        [Category("Read-Only Output")]
        [DisplayName("Output Calendar")]
        [Description("Output the updated Calendar Type:CalendarValue")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<CalendarValue> OutputCalendar { get; set; }

        #region METHODS

        /// <summary>
        /// T must be a type the serializer can fill from a JSON array, because the response is
        /// turned into an array before it is deserialized.
        /// </summary>
        static T MakeRequest<T>(string requestUrl, Connection connection, Object calendar)
        {
           
            try
            {
                HttpWebRequest request = WebRequest.Create(requestUrl) as HttpWebRequest;
                // PATCH carries only the Name field, so the request changes only the name.
                request.Method = "PATCH";
                request.ContentType = "application/json";
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));
            
                var urlConn = request.GetRequestStream();
                String body = new JavaScriptSerializer().Serialize(calendar);
                // The length is the UTF-8 byte count, so non-ASCII names are written whole.
                urlConn.Write(Encoding.UTF8.GetBytes(body), 0, Encoding.UTF8.GetByteCount(body));
                urlConn.Close();

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    // Only 200 OK counts as success; any other status throws.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new Exception(String.Format(
                        "Server error (HTTP {0}: {1}).",
                        response.StatusCode,
                        response.StatusDescription));
                    }
                    StreamReader reader = new StreamReader(response.GetResponseStream());

                    String contact = reader.ReadToEnd();
                    // A body that does not begin with "[" is wrapped, so {"Id":"a","Name":"Work"}
                    // becomes a one-element array; IndexOf gives -1 when there is no bracket at
                    // all, and that body is wrapped as well.
                    if (contact.IndexOf("[") != 0)                  
                        contact = "[" + contact + "]";
                                 
                    var js = new JavaScriptSerializer();
                
                    return js.Deserialize<T>(contact);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #endregion METHODS

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Connection conn = (Connection)this.connection.Get(context);
                    // The "is" test is false for null, so a missing input takes the "No calendar
                    // found" branch.
                    if (CalendarInput.Get(context) is CalendarValue)
                    {
                        String calendarId = ((CalendarValue)CalendarInput.Get(context)).Id;                     
                       List <CalendarValue> value = MakeRequest<List<CalendarValue>>("https://outlook.office365.com/api/v1.0/me/calendars/" + calendarId, conn, new
                        {
                            Name = CalendarName.Get(context)

                        }
                           );
                        // Each FirstOrDefault call reads the same first element, which is the
                        // updated calendar once the response has been wrapped as a one-element
                        // array.
                        String message = string.Format("Calendar Name: {0},  Id: {1}, ChangeKey: {2}", value.FirstOrDefault().Name, value.FirstOrDefault().Id, value.FirstOrDefault().ChangeKey);
                        TrackData("", message , context);
                        OutputCalendar.Set(context, value.FirstOrDefault());
                    }
                    else
                    {
                        TrackData("", "No calendar found" , context);
                    }

                }
                catch (Exception e)
                {
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // The full text of the inner exception, stack trace included, is added when
                    // one exists.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() +
                            "\"";
                    }
                    TrackData("",message, context);
                    // When StopOnError is not Yes, the error is only tracked and OutputCalendar
                    // stays unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
