/*
 * Places a text-to-speech voice call through the Seven.io voice endpoint and outputs the call id,
 * the raw body and a status string. Execute reads every input, resolves the API key and creates a
 * bookmark, then hands the HTTP work to BookmarkThread. The delegate writes outputs through
 * BookmarkSetValue and resumes the bookmark on both the success and the error path. If a positive
 * timeout is given and a call id was obtained, a separate delayed task posts a terminate request
 * for that id after the given number of seconds. The bookmark is resumed without waiting for that
 * task.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation;
using RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes;
using System.Net.Http;

namespace RALVIDOR.Flowster.ActivityLibrary.Sevenio.Activities
{
    /// <summary>
    /// These attributes put the activity in the designer toolbox under the Sevenio notification
    /// path and bind it to its designer class.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.sevenio.png")]
    [DisplayName("Make Voice Call")]
    [CustomDescriptionAttribute("Makes a voice call via Seven.io API with optional timeout.")]
    [ActivityTreePathAttribute(@"Flowster Solutions/Notification/Sevenio")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Sevenio.Designers.MakeVoiceCallDesigner))]
    public class MakeVoiceCall : RALVIDORActivityBase
    {
        #region In Parameters

        #region Seven.io API

        /// <summary>
        /// Hides the base ApiKey with new. Execute passes this value through Decrypt.TripleDES only
        /// when ApiKeyBinding evaluates to null.
        /// </summary>
        [Category("Seven.io API")]
        [DisplayName("API Key")]
        [Description("Enter the API key for authentication.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public new string ApiKey { get; set; }

        /// <summary>
        /// Wins over ApiKey whenever it evaluates to any non-null string, even an empty one, and
        /// goes through the same decryption.
        /// </summary>
        [Description("Bind to a variable containing the encrypted API key.")]
        [Category("Seven.io API")]
        [Browsable(true)]
        [DisplayName("API Key Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiKeyBinding { get; set; }

        #endregion

        #region Call Configuration

        /// <summary>
        /// Sent as the to form field. It must be non-blank, together with Text, or Execute returns
        /// without calling the API.
        /// </summary>
        [Category("Call Configuration")]
        [DisplayName("To")]
        [Description("Recipient phone number (e.g., +49171999999999).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public  InArgument<string> To { get; set; }

        /// <summary>
        /// Sent as the text form field, and tracked in full when TrackOutputs is Yes.
        /// </summary>
        [Category("Call Configuration")]
        [DisplayName("Text")]
        [Description("Text to be spoken during the call.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public  InArgument<string> Text { get; set; }

        /// <summary>
        /// Added as from only when non-empty. The check is IsNullOrEmpty, so a whitespace-only
        /// value is still sent.
        /// </summary>
        [Category("Call Configuration")]
        [DisplayName("From")]
        [Description("Caller ID (optional).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> From { get; set; }

        /// <summary>
        /// Added as ringtime only when greater than zero, so an unset argument (0) or a negative
        /// value leaves it out. For example, 45 is sent as the string 45.
        /// </summary>
        [Category("Call Configuration")]
        [DisplayName("Ringtime (seconds)")]
        [Description("Maximum ring duration in seconds before call is considered unanswered.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Ringtime { get; set; }

        /// <summary>
        /// Never sent to the voice endpoint. When positive, it schedules a separate terminate
        /// request after that many seconds, provided a call id was parsed.
        /// </summary>
        [Category("Call Configuration")]
        [DisplayName("Timeout (seconds)")]
        [Description("Maximum call duration in seconds. Call will be terminated after this time.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> TimeoutSeconds { get; set; }

        #endregion

        #endregion

        #region Out Paramters
        /// <summary>
        /// Set to an empty string rather than null when no id was found or an error occurred.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Call ID")]
        [Description("Unique identifier of the voice call.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> CallId { get; set; }


        /// <summary>
        /// Holds the response body for every completed request, including non-success statuses, or
        /// the exception message on error.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Response")]
        [Description("Outputs the API response.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Response { get; set; }

        /// <summary>
        /// Success only when the HTTP status succeeded and the body either deserialised or yielded
        /// an id from its text. Otherwise it is Failed, or Error when the delegate throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the operation status.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Sets the base _CanInduceIdle flag, since Execute leaves the activity waiting on a
        /// bookmark until the background delegate resumes it.
        /// </summary>
        public MakeVoiceCall() : base()
        {
            this._CanInduceIdle = true;
        }

        #endregion

        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {

            #region Check Preview

            // Enabled is compared as a string with the name of YesNo.Yes. Any other value,
            // including null, skips the activity with no outputs set.
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            #endregion

            #region Mandantory Arguments

            string to = To.Get(context);
            string text = Text.Get(context);

            if (string.IsNullOrWhiteSpace(to) || string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            #endregion

            #region Main Body

            try
            {
                // Decrypt API key - prefer bound value if available
                string apiKey = string.Empty;
                
                // The binding is evaluated twice, once for the null test and once for decryption.
                // Both branches use the key returned by Globals.GetString(Globals.lsb).
                if (ApiKeyBinding.Get(context) != null)
                {
                    apiKey = Decrypt.TripleDES(ApiKeyBinding.Get(context), Globals.GetString(Globals.lsb));
                }
                else
                {
                    apiKey = Decrypt.TripleDES(ApiKey, Globals.GetString(Globals.lsb));

                }
               

                // The optional inputs are read here while the context is usable, because the
                // delegate runs later on another thread. An unset int argument reads as 0, which
                // turns that option off below.
                string from = From.Get(context);
                int ringtime = Ringtime.Get(context);
                int timeoutSeconds = TimeoutSeconds.Get(context);
                
                // The background delegate uses this id for every later tracking, output and resume
                // call.
                string bookmarkId = @CreateBookmark(context);

                BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                {
                    // Stays null unless parsing yields an id. The outputs turn null into an empty
                    // string.
                    string callId = null;
                    
                    try
                    {
                        using (var client = new HttpClient())
                        {
                            // Required form fields come first, and from and ringtime are appended
                            // only when they are set.
                            var parameters = new List<KeyValuePair<string, string>>
                            {
                                new KeyValuePair<string, string>("to", to),
                                new KeyValuePair<string, string>("text", text),
                                new KeyValuePair<string, string>("p", apiKey)
                            };
                            
                            if (!string.IsNullOrEmpty(from))
                            {
                                parameters.Add(new KeyValuePair<string, string>("from", from));
                            }
                            
                            if (ringtime > 0)
                            {
                                parameters.Add(new KeyValuePair<string, string>("ringtime", ringtime.ToString()));
                            }

                            var content = new FormUrlEncodedContent(parameters);
                            var responseTask = client.PostAsync("https://gateway.seven.io/api/voice", content);
                            // .Result blocks this background thread until the response arrives,
                            // and again below until the body is read. A network failure surfaces
                            // as an exception caught by the outer catch in the delegate.
                            var response = responseTask.Result;
                            
                            string responseContent = response.Content.ReadAsStringAsync().Result;
                            
                            // Stays Failed for a status outside 200–299, and also when the text
                            // fallback below finds no id.
                            string status = "Failed";

                            if (response.IsSuccessStatusCode)
                            {
                                try
                                {
                                    // Parse JSON response to get call ID
                                    dynamic jsonResponse = Newtonsoft.Json.JsonConvert.DeserializeObject(responseContent);
                                    // A missing id gives null through the null-conditional access,
                                    // yet status is still set to Success. For example, {"id":123}
                                    // gives the call id 123.
                                    callId = jsonResponse?.id?.ToString();
                                    status = "Success";
                                }
                                catch
                                {
                                    // If JSON parsing fails, try to extract ID from text response
                                    if (responseContent.Contains("\"id\""))
                                    {
                                        // Takes the text after the quoted key and colon, up to the
                                        // next comma. For example, a body starting
                                        // "id":"abc","x":1 gives "abc", which the quote trim turns
                                        // into abc.
                                        var idStart = responseContent.Split(new[] { "\"id\":" }, StringSplitOptions.None);
                                        if (idStart.Length > 1)
                                        {
                                            var idPart = idStart[1].Split(',')[0].Trim().Trim('"');
                                            callId = idPart;
                                            status = "Success";
                                        }
                                    }
                                }
                                
                                // Set timeout if specified
                                if (timeoutSeconds > 0 && !string.IsNullOrEmpty(callId))
                                {
                                    // The delay is in milliseconds, so a timeout of 30 becomes
                                    // 30000. The continuation is not awaited, so outputs are set
                                    // and the bookmark is resumed without waiting for termination.
                                    Task.Delay(timeoutSeconds * 1000).ContinueWith(_ =>
                                    {
                                        try
                                        {
                                            // The terminate request reuses the callId and apiKey
                                            // captured from the enclosing scope.
                                            var terminateParams = new List<KeyValuePair<string, string>>
                                            {
                                                new KeyValuePair<string, string>("call_id", callId),
                                                new KeyValuePair<string, string>("p", apiKey)
                                            };
                                            
                                            var terminateContent = new FormUrlEncodedContent(terminateParams);
                                            // This client is separate because the using block of
                                            // the outer client may have ended by the time the
                                            // delay elapses.
                                            using (var terminateClient = new HttpClient())
                                            {
                                                // Wait blocks the continuation's thread until the
                                                // terminate post finishes. Its response is not
                                                // inspected.
                                                terminateClient.PostAsync("https://gateway.seven.io/api/voice/terminate", terminateContent).Wait();
                                            }
                                        }
                                        catch
                                        {
                                            // Ignore termination errors
                                        }
                                    });
                                }
                            }
                            
                            // Call ID, Ringtime and Timeout are tracked only when present or
                            // positive. For example, a ringtime of 45 is tracked as 45 seconds.
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                @BookmarkTrackDataWithTitle(bookmarkId, "Status for MakeVoiceCall", status);
                                @BookmarkTrackDataWithTitle(bookmarkId, "To", to);
                                @BookmarkTrackDataWithTitle(bookmarkId, "Text", text);
                                
                                if (!string.IsNullOrEmpty(callId))
                                {
                                    @BookmarkTrackDataWithTitle(bookmarkId, "Call ID", callId);
                                }
                                
                                if (ringtime > 0)
                                {
                                    @BookmarkTrackDataWithTitle(bookmarkId, "Ringtime", $"{ringtime} seconds");
                                }
                                
                                if (timeoutSeconds > 0)
                                {
                                    @BookmarkTrackDataWithTitle(bookmarkId, "Timeout", $"{timeoutSeconds} seconds");
                                }
                                
                                @BookmarkTrackDataWithTitle(bookmarkId, "Response", responseContent);
                            }

                            // Outputs are written after tracking, with an empty string standing in
                            // for a null callId.
                            @BookmarkSetValue(bookmarkId, CallId, callId ?? string.Empty);
                            @BookmarkSetValue(bookmarkId, Status, status);
                            @BookmarkSetValue(bookmarkId, Response, responseContent);
                        }
                    }
                    catch (Exception exx)
                    {
                        // Any exception inside the delegate overwrites the outputs with an empty
                        // call id, Error and the exception message.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            @BookmarkTrackDataWithTitle(bookmarkId, "Error", exx.Message);
                        }

                        @BookmarkSetValue(bookmarkId, CallId, string.Empty);
                        @BookmarkSetValue(bookmarkId, Status, "Error");
                        @BookmarkSetValue(bookmarkId, Response, exx.Message);

                        // Both branches resume the bookmark. The early return only keeps
                        // ResumeBookmark from being called a second time below.
                        if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.ResumeBookmark(bookmarkId);
                            return;
                        }
                    }

                    this.ResumeBookmark(bookmarkId);
                });
            }
            catch (Exception ex)
            {
                // Catches failures thrown in Execute itself, such as during decryption or bookmark
                // creation. When StopOnError is not Yes they are dropped and no outputs are set.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw ex;
                }
            }
            #endregion
        }

        #endregion
    }
}
