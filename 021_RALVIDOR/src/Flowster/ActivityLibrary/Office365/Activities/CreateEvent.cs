/*
 * Creates an Office 365 calendar event by posting JSON to the REST events endpoint with network
 * credentials from a Connection. Execute parses the Start and End strings and builds an anonymous
 * object with subject, HTML body, times and one attendee. MakeRequest serializes that object,
 * requires a Created status and deserializes the reply as a list. The first returned event is
 * tracked and placed in OutputEvent. Failures are tracked and rethrown only when StopOnError is
 * Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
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
    [DisplayName("Create Event"),
    CustomDescriptionAttribute("Create an event for a specified Office365 Account"),
    ActivityTreePath("Flowster Solutions/Cloud/Office365"),
    ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png"),
    Designer(typeof(CreateContactDesigner)),
    ShowInToolbox(true)]
    public sealed class CreateEvent : RALVIDORActivityBase
    {
        public CreateEvent()
            : base()
        {

        }

        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("Connection"),
            Description("Offce365 connection"), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("Subject"),
            Description("Event Subject"), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Subject { get; set; }

        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("Content"),
            Description("Event Content"), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Content { get; set; }

        /// <summary>
        /// Expected as text in the day/month/year hours:minutes:seconds pattern that Execute
        /// parses; End follows the same rule.
        /// </summary>
        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("Start"),
            Description("Event Start DateTime"), ShowDropDown(true),
            Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Start { get; set; }

        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("End"),
            Description("Event End DateTime"), ShowDropDown(true),
            Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> End { get; set; }

        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("Email Address"),
            Description("Event Email Address Organizer"), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> EmailAddress { get; set; }

        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("Organizer Name"),
            Description("Event Organizer Name"), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OrganizerName { get; set; }

        /// <summary>
        /// Set only when the server reply deserializes to at least one event.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output event"),
           Description("Output the created event Type:Events"), ShowDropDown(true),
           Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Events> OutputEvent { get; set; }

        /// <summary>
        /// Works like the helper in CreateContact, but the payload is dynamic, so any object can be
        /// serialized by its runtime properties, including the anonymous event built in Execute.
        /// </summary>
        private static T MakeRequest<T>(string requestUrl, Connection connection, dynamic eventNew)
        {
            try
            {
                HttpWebRequest request = WebRequest.Create(requestUrl) as HttpWebRequest;

                request.Method = "POST";
                request.ContentType = "application/json";
                // The user name comes from the connection, and its stored password is decrypted
                // with TripleDES using a key string from Globals.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(
                    connection.EncryptedPassword, Globals.GetString(Globals.lsb)));
                System.IO.Stream newStream = request.GetRequestStream();
                string jsonString = new JavaScriptSerializer().Serialize(eventNew);
                newStream.Write(Encoding.ASCII.GetBytes(jsonString), 0, jsonString.Length);
                newStream.Close();

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    // Error statuses already surface as a WebException from GetResponse; this
                    // check rejects every success code other than 201 Created.
                    if (response.StatusCode != HttpStatusCode.Created)
                    {
                        throw new Exception(String.Format(
                          "Server error (HTTP {0}: {1}).",
                         response.StatusCode,
                         response.StatusDescription));
                    }
                    System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream());
                    string result = sr.ReadToEnd();

                    // A single returned event object is wrapped in brackets so it deserializes
                    // into the List type that Execute requests.
                    if (result.IndexOf("[") != 0)
                    {
                        result = "[" + result + "]";
                    }

                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    return serializer.Deserialize<T>(result);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs, and OutputEvent stays unset, unless Enabled is the string "Yes".
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Connection connObj = (Connection)this.connection.Get(context);

                    DateTime start;
                    // The result of TryParseExact is ignored, so text that does not match leaves
                    // start at DateTime.MinValue and raises no error. The null provider means the
                    // current culture supplies the separator that "/" stands for.
                    DateTime.TryParseExact(this.Start.Get(context), "dd/MM/yyyy HH:mm:ss", null,
                        System.Globalization.DateTimeStyles.None, out start);
                    DateTime end;
                    DateTime.TryParseExact(this.End.Get(context), "dd/MM/yyyy HH:mm:ss", null,
                       System.Globalization.DateTimeStyles.None, out end);

                    // JavaScriptSerializer writes the anonymous type's property names as JSON
                    // keys, so renaming one changes the request body. In the Start and End format
                    // strings, T and Z are copied as literal characters and no UTC conversion
                    // takes place. The parsed time is therefore sent unchanged with a Z suffix,
                    // and an unparsed value goes out as the minimum DateTime.
                    var eventNew = new
                    {
                        Subject = Subject.Get(context),
                        Body = new
                        {
                            ContentType = "HTML",
                            Content = this.Content.Get(context)
                        },
                        Start = start.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                        End = end.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                        Attendees = new[] {
                              new {
                                // The single attendee takes its address and name from the
                                // EmailAddress and OrganizerName arguments and is always marked
                                // Required.
                                EmailAddress = new {
                                    Address =  this.EmailAddress.Get(context),
                                    Name =  this.OrganizerName.Get(context)
                                },
                                  Type = "Required"
                              }
                        }
                    };

                    var result = MakeRequest<List<Events>>("https://outlook.office365.com/api/v1.0/me/events",
                        connObj, eventNew);
                    // An empty list gives null here, in which case nothing is tracked and
                    // OutputEvent is not set.
                    Events res = result.FirstOrDefault();
                    if (res != null)
                    {
                        // The body content goes through Utility.StripTagsRegex before logging; a
                        // reply without a Body makes this line throw, and the catch below handles
                        // it.
                        string info = string.Format("Subject: {0}, Start: {1}, End: {2}, Content: {3}",
                          res.Subject, res.Start, res.End, Utility.StripTagsRegex(res.Body.Content));

                        TrackData("", info, context);
                        OutputEvent.Set(context, res);
                    }
                }
                catch (Exception ex)
                {
                    // Built the same way as in CreateContact: the exception text in quotes, plus
                    // the inner exception's ToString on a new line when there is one.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", error, context);
                    // Unless StopOnError is "Yes", the failure is only tracked and the workflow
                    // continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
