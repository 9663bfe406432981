/*
 * Reads the account's calendar events from the Office365 REST endpoint and returns them as a list.
 * Execute casts the connection input to Connection and calls MakeRequest, which authenticates with
 * the decrypted password and wraps a non-array JSON body in brackets. That yields a one-element
 * List<Calendar> whose value holds the Events. Each event is logged through TrackData with its
 * body text stripped of tags, then the unmodified list goes to OutputContacts. Errors are tracked
 * and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Office365.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities
{
    [DisplayName("Get Events")]
    [CustomDescription("Get events for a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Designer(typeof(GetContactsDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetEvents : RALVIDORActivityBase
    {
        public GetEvents()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Receives the List&lt;Events&gt; taken from the first Calendar wrapper.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output events")]
        [Description("Output a list of Events Type: List<Events>")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<Events>> OutputContacts { get; set; }

        /// <summary>
        /// Same request steps as in GetContacts: decrypt the password, require HTTP 200, read the
        /// whole body and deserialize it into T.
        /// </summary>
        private static T MakeRequest<T>(string requestUrl, Connection connection)
        {
            try
            {
                HttpWebRequest request = WebRequest.Create(requestUrl) as HttpWebRequest;
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new Exception(string.Format("Server error (HTTP {0}: {1}).", response.StatusCode, response.StatusDescription));

                    string resultJson = new StreamReader(response.GetResponseStream()).ReadToEnd();

                    // Wrapping turns a single {"value":[...]} object into a one-element array so
                    // it matches List<Calendar>.
                    if (resultJson.IndexOf("[") != 0)
                    {
                        resultJson = "[" + resultJson + "]";
                    }

                    JavaScriptSerializer olkSerializer = new JavaScriptSerializer();
                    return olkSerializer.Deserialize<T>(resultJson);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Connection connectionVar = (Connection)connection.Get(context);

                    // The endpoint address is fixed, so the query always targets the connected
                    // account's own events.
                    List<Calendar> calendars = MakeRequest<List<Calendar>>("https://outlook.office365.com/api/v1.0/me/events", connectionVar);
                    // An empty calendars list makes FirstOrDefault return null, and reading value
                    // throws into the catch below.
                    foreach (Events eve in calendars.FirstOrDefault().value)
                    {
                        // Tags are stripped only for the logged line; the events in the output
                        // list keep their original body content. An event with a null Body throws
                        // here.
                        string output = string.Format("Subject: {0}, Start: {1}, End: {2}, Content: {3}", eve.Subject, eve.Start, eve.End, Utility.StripTagsRegex(eve.Body.Content));
                        TrackData("", output, context);
                    }
                    // FirstOrDefault runs again on the same list and returns the same wrapper as
                    // the loop.
                    OutputContacts.Set(context, calendars.FirstOrDefault().value);
                }
                catch (Exception ex)
                {
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);
                    // Without StopOnError the failure is only tracked and OutputContacts stays
                    // unset.
                    if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }
        }
    }
}
