/*
 * Sends one SMS through the seven.io gateway as a workflow activity. Execute checks that recipient
 * and text are present and decrypts the API key. It then reads every argument into locals, creates
 * a bookmark and passes a delegate to BookmarkThread. The delegate builds form data, posts it and
 * writes Status and Response through the bookmark. Each path through the delegate resumes the
 * bookmark. Unlike the RCS activity, all message fields are plain workflow arguments here, so no
 * payload is decrypted inside the delegate.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using CS = RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.ComponentModel;
using System.Net.Http;
using System.Threading;
using System.Collections.Generic;
using System;

namespace RALVIDOR.Flowster.ActivityLibrary.Sevenio.Activities
{
    /// <summary>
    /// The designer attribute binds this activity to SendSmsDesigner, and it shares the Sevenio
    /// toolbox path and icon.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.sevenio.png")]
    [DisplayName("Send SMS")]
    [CustomDescriptionAttribute("Sends an SMS via Seven.io API.")]
    [ActivityTreePath("Flowster Solutions/Notification/Sevenio")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Sevenio.Designers.SendSmsDesigner))]
    public class SendSms : RALVIDORActivityBase
    {
        /// <summary>
        /// Stored encrypted, because Execute always runs it through TripleDES decryption. It is
        /// used only when ApiKeyBinding evaluates to null.
        /// </summary>
        [RequiredArgument]
        [Category("Seven.io API")]
        [DisplayName("API Key")]
        [Description("Enter the API key for authentication.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string ApiKey { get; set; }

        /// <summary>
        /// Any non-null value, even an empty string, takes precedence over ApiKey and is decrypted
        /// the same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted API key.")]
        [Category("Seven.io API")]
        [Browsable(true)]
        [DisplayName("API Key Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ApiKeyBinding { get; set; }

        /// <summary>
        /// Sent as the "to" field without change. A null or blank value stops Execute before any
        /// request is made.
        /// </summary>
        [RequiredArgument]
        [Category("SMS")]
        [DisplayName("To")]
        [Description("Enter the recipient phone number. Recipient number of the SMS. This can also be the name of a contact or a group. Our API accepts all common formats such as 0049171999999999, 49171999999999, +49171999999999. Multiple recipients are transferred comma-separated. Ideally, you should enter the phone number in international format after E.164")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> To { get; set; }

        /// <summary>
        /// Sent as "text". Like To, a blank value makes Execute do nothing.
        /// </summary>
        [RequiredArgument]
        [Category("SMS")]
        [DisplayName("Text")]
        [Description("Enter the SMS message text.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Text { get; set; }

        /// <summary>
        /// Added as "from" only when non-null and non-empty.
        /// </summary>
        [Category("SMS")]
        [DisplayName("From")]
        [Description("Enter the sender name or number (optional). Sender of the SMS. This may contain a maximum of 11 alphanumeric or 16 numeric characters.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> From { get; set; }

        /// <summary>
        /// Passed through as a string without parsing. It is added only when non-null and
        /// non-empty.
        /// </summary>
        [Category("SMS")]
        [DisplayName("Delay")]
        [Description("Enter delay in seconds for scheduled sending (optional). Date/time for delayed sending. Optionally Unix timestamp or a timestamp in the format YYYY-MM-DD hh:mm:ss.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Delay { get; set; }

        /// <summary>
        /// Nullable, so an unbound or null value behaves like false. Only true adds flash=1 to the
        /// request.
        /// </summary>
        [Category("SMS")]
        [DisplayName("Flash")]
        [Description("Send as flash SMS (true/false). Send SMS as Flash SMS. These are shown directly on the recipient's display. On most devices, no sender is displayed for Flash SMS, with the exception of some older models.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<bool?> Flash { get; set; }

        /// <summary>
        /// Receives the gateway body, or the exception message if the delegate throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Response")]
        [Description("Outputs the API response.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Response { get; set; }

        /// <summary>
        /// Set to "Success" for a 2xx reply, "Failed" for any other status, or "Error" when an
        /// exception occurs in the delegate.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the operation status.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        public SendSms()
            : base()
        {
            // Needed because Execute returns with a bookmark still open while the send runs in the
            // background.
            this._CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // To and Text are each evaluated here and again below. When either is blank, or
            // Enabled is not "Yes", no bookmark is created and the outputs stay unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(To.Get(context)) && !string.IsNullOrWhiteSpace(Text.Get(context)))
            {
                try
                {
                    var localApiKey = string.Empty;
                    
                    // Only null falls back to ApiKey. A whitespace binding is still decrypted and
                    // used.
                    if (ApiKeyBinding.Get(context) != null)
                    {
                        localApiKey = CS.Decrypt.TripleDES(ApiKeyBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes.Globals.lsb));
                    }
                    else
                    {
                        localApiKey = CS.Decrypt.TripleDES(ApiKey, RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes.Globals.lsb));
                    }
                    // All arguments are read here, while the context is valid. The delegate cannot
                    // touch NativeActivityContext after Execute returns.
                    var Bookmark = this.CreateBookmark(context);
                    var localTo = To.Get(context);
                    var localText = Text.Get(context);
                    var localFrom = From.Get(context);
                    var localDelay = Delay.Get(context);
                    var localFlash = Flash.Get(context);
                    this.BookmarkThread(context.WorkflowInstanceId, Bookmark, new ThreadStart(delegate
                    {
                        try
                        {
                            using (var httpClient = new HttpClient())
                            {
                                // The three fields that are always present. The decrypted key
                                // travels as form field "p".
                                var formData = new List<KeyValuePair<string, string>>
                                {
                                    new KeyValuePair<string, string>("to", localTo),
                                    new KeyValuePair<string, string>("text", localText),
                                    new KeyValuePair<string, string>("p", localApiKey)
                                };

                                // From and Delay are skipped for null or empty strings.
                                // Whitespace-only values are passed on as they are.
                                if (!string.IsNullOrEmpty(localFrom))
                                {
                                    formData.Add(new KeyValuePair<string, string>("from", localFrom));
                                }

                                if (!string.IsNullOrEmpty(localDelay))
                                {
                                    formData.Add(new KeyValuePair<string, string>("delay", localDelay));
                                }

                                // Example: Flash null or false adds nothing; Flash true appends
                                // ("flash","1").
                                if (localFlash.HasValue && localFlash.Value)
                                {
                                    formData.Add(new KeyValuePair<string, string>("flash", "1"));
                                }

                                var content = new FormUrlEncodedContent(formData);
                                // Waits synchronously on the POST and on reading the body. A
                                // network or timeout failure throws here and lands in the catch
                                // below.
                                var response = httpClient.PostAsync("https://gateway.seven.io/api/sms", content).Result;
                                var responseBody = response.Content.ReadAsStringAsync().Result;

                                // Only the HTTP status is checked. An error reported inside a 200
                                // body still gives "Success".
                                string status = response.IsSuccessStatusCode ? "Success" : "Failed";

                                // When TrackOutputs is "Yes", status and body are also written as
                                // tracking records titled for this activity.
                                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                {
                                    this.BookmarkTrackDataWithTitle(Bookmark, "Status for SendSms", status);
                                    this.BookmarkTrackDataWithTitle(Bookmark, "Response", responseBody);
                                }

                                // Outputs are assigned through the bookmark rather than the
                                // context, which is only valid inside Execute.
                                this.BookmarkSetValue(Bookmark, Status, status);
                                this.BookmarkSetValue(Bookmark, Response, responseBody);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error message is tracked only when TrackOutputs is "Yes", but
                            // Response always receives it.
                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.BookmarkTrackDataWithTitle(Bookmark, "Error", ex.Message);
                            }

                            this.BookmarkSetValue(Bookmark, Status, "Error");
                            this.BookmarkSetValue(Bookmark, Response, ex.Message);

                            // Either branch results in one ResumeBookmark call. This branch
                            // resumes and then returns so that the call after the catch is not
                            // repeated.
                            if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                ResumeBookmark(Bookmark);
                                return;
                            }
                        }
                        // Reached on success, or after a caught error when StopOnError is not
                        // "Yes".
                        ResumeBookmark(Bookmark);
                    }));
                }
                catch (Exception ex)
                {
                    // Covers failures before the handoff, such as decrypting the API key or
                    // reading arguments. These are rethrown only when StopOnError is "Yes";
                    // otherwise they are swallowed and Status and Response stay unset.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw ex;
                }
            }
        }
    }
}
