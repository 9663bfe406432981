/*
 * Sends one RCS message through the seven.io gateway as a workflow activity. Execute decrypts the
 * API key on the workflow thread, creates a bookmark and passes a delegate to BookmarkThread. The
 * delegate decrypts the JSON config, posts it as form data and writes Status and Response through
 * the bookmark. Each path through the delegate then resumes the bookmark. Because the delegate
 * runs after Execute hands it off, it uses only locals captured beforehand and the activity's own
 * properties, never the context.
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
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Sevenio.Activities
{
    /// <summary>
    /// The designer attribute ties this activity to SendRcsDesigner, and ActivityTreePath groups it
    /// with the other Sevenio notification activities.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.sevenio.png")]
    [DisplayName("Send RCS")]
    [CustomDescriptionAttribute("Sends an RCS message via Seven.io API.")]
    [ActivityTreePath("Flowster Solutions/Notification/Sevenio")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Sevenio.Designers.SendRcsDesigner))]
    public class SendRcs : RALVIDORActivityBase
    {
        /// <summary>
        /// Holds the key in encrypted form, since Execute always passes it through TripleDES
        /// decryption. It is read only when ApiKeyBinding yields null.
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
        /// When this yields any non-null string, including an empty or blank one, it wins over
        /// ApiKey. It is decrypted with the same key string.
        /// </summary>
        [Description("Bind to a variable containing the encrypted API key.")]
        [Category("Seven.io API")]
        [Browsable(true)]
        [DisplayName("API Key Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ApiKeyBinding { get; set; }

        /// <summary>
        /// Kept encrypted and decrypted only inside the background delegate. The result must
        /// deserialize into RcsConfiguration, whose To, MessageType, Text, Media, From and Delay
        /// fields feed the request. A blank value makes Execute skip the whole activity.
        /// </summary>
        [RequiredArgument]
        [Category("RCS Configuration")]
        [DisplayName("Config")]
        [Description("RCS message configuration in JSON format.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.ActivityLibrary.Sevenio.ParameterEditors.RcsConfigurationEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Config { get; set; }

        /// <summary>
        /// Receives the raw gateway body on completion, or the exception message when the delegate
        /// fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Response")]
        [Description("Outputs the API response.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Response { get; set; }

        /// <summary>
        /// Receives one of "Success" (2xx reply), "Failed" (any other HTTP status) or "Error" (an
        /// exception in the delegate).
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the operation status.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        public SendRcs()
            : base()
        {
            // Set because Execute leaves a bookmark open while the HTTP call runs, so the workflow
            // may go idle in the meantime.
            this._CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as the string "Yes". When it is not "Yes", or Config is blank,
            // nothing runs: no bookmark is created and both outputs are left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(Config))
            {
                try
                {
                    var localApiKey = string.Empty;
                    
                    // The binding is read twice, once for the null test and once for the value.
                    if (ApiKeyBinding.Get(context) != null)
                    {
                        localApiKey = CS.Decrypt.TripleDES(ApiKeyBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes.Globals.lsb));
                    }
                    else
                    {
                        localApiKey = CS.Decrypt.TripleDES(ApiKey, RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes.Globals.lsb));
                    }
                    // Everything the delegate needs from the context is taken before
                    // BookmarkThread, because the NativeActivityContext is only valid while
                    // Execute runs.
                    var Bookmark = this.CreateBookmark(context);
                    // Copies the property into a local so that the delegate closes over a fixed
                    // string.
                    var localConfig = Config;
                    this.BookmarkThread(context.WorkflowInstanceId, Bookmark, new ThreadStart(delegate
                    {
                        try
                        {
                            // Decryption and JSON errors here fall into the inner catch. They
                            // therefore surface as Status "Error" rather than as an exception from
                            // Execute.
                            var rcsConfig = JsonConvert.DeserializeObject<RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes.RcsConfiguration>(CS.Decrypt.TripleDES(localConfig, RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Sevenio.Classes.Globals.lsb)));
                            
                            using (var httpClient = new HttpClient())
                            {
                                // "to" and the decrypted key (field "p") are always sent. The
                                // remaining fields are appended below only when they apply.
                                var formData = new List<KeyValuePair<string, string>>
                                {
                                    new KeyValuePair<string, string>("to", rcsConfig.To),
                                    new KeyValuePair<string, string>("p", localApiKey)
                                };

                                // Only the exact string "simple" takes this branch, and it sends
                                // text alone. Any other type, including null, sends text plus
                                // media when Media is non-empty.
                                if (rcsConfig.MessageType == "simple")
                                {
                                    formData.Add(new KeyValuePair<string, string>("text", rcsConfig.Text));
                                }
                                else
                                {
                                    formData.Add(new KeyValuePair<string, string>("text", rcsConfig.Text));
                                    if (!string.IsNullOrEmpty(rcsConfig.Media))
                                    {
                                        formData.Add(new KeyValuePair<string, string>("media", rcsConfig.Media));
                                    }
                                }

                                // From and Delay are omitted when null or empty. Whitespace-only
                                // values are still sent as they are.
                                if (!string.IsNullOrEmpty(rcsConfig.From))
                                {
                                    formData.Add(new KeyValuePair<string, string>("from", rcsConfig.From));
                                }
                                if (!string.IsNullOrEmpty(rcsConfig.Delay))
                                {
                                    formData.Add(new KeyValuePair<string, string>("delay", rcsConfig.Delay));
                                }

                                var content = new FormUrlEncodedContent(formData);
                                // Blocks the bookmark thread on the POST and the body read. A
                                // transport failure surfaces here as an exception and is handled
                                // by the catch below.
                                var response = httpClient.PostAsync("https://gateway.seven.io/api/rcs", content).Result;
                                var responseBody = response.Content.ReadAsStringAsync().Result;

                                // Only the HTTP status decides this value. For example, a 200
                                // whose body reports an API-level error still yields "Success".
                                string status = response.IsSuccessStatusCode ? "Success" : "Failed";

                                // With TrackOutputs set to "Yes", the status and the body are also
                                // written as titled tracking records.
                                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                {
                                    this.BookmarkTrackDataWithTitle(Bookmark, "Status for SendRcs", status);
                                    this.BookmarkTrackDataWithTitle(Bookmark, "Response", responseBody);
                                }

                                // Outputs are written through the bookmark because the context
                                // from Execute is no longer usable on this thread.
                                this.BookmarkSetValue(Bookmark, Status, status);
                                this.BookmarkSetValue(Bookmark, Response, responseBody);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception message goes to tracking only when TrackOutputs is
                            // "Yes". It is always copied into Response.
                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.BookmarkTrackDataWithTitle(Bookmark, "Error", ex.Message);
                            }

                            this.BookmarkSetValue(Bookmark, Status, "Error");
                            this.BookmarkSetValue(Bookmark, Response, ex.Message);

                            // Both branches end in one ResumeBookmark call. This one resumes and
                            // returns so that the line after the catch is not reached a second
                            // time.
                            if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                ResumeBookmark(Bookmark);
                                return;
                            }
                        }
                        // Reached after success, or after a caught error when StopOnError is not
                        // "Yes".
                        ResumeBookmark(Bookmark);
                    }));
                }
                catch (Exception ex)
                {
                    // Catches failures before the delegate is handed off, such as decrypting the
                    // API key. They are rethrown only when StopOnError is "Yes"; otherwise the
                    // activity ends with its outputs unset.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw ex;
                }
            }
        }
    }
}
