/*
 * Asks the Seven.io lookup endpoint whether a phone number can receive RCS messages. It outputs
 * the verdict, the raw response body and a status string. Execute only reads the inputs, resolves
 * the API key and creates a bookmark. It then hands the HTTP work to BookmarkThread as a delegate
 * tied to that bookmark id. Inside the delegate, outputs are written through BookmarkSetValue
 * against the bookmark id, and ResumeBookmark is called on both the success and the error path. A
 * disabled activity or a blank number ends Execute before any output is written.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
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
    [DisplayName("Check RCS Capability")]
    [CustomDescriptionAttribute("Checks if a phone number supports RCS messaging via Seven.io API.")]
    [ActivityTreePathAttribute(@"Flowster Solutions/Notification/Sevenio")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Sevenio.Designers.CheckRcsCapabilityDesigner))]
    public class CheckRcsCapability : RALVIDORActivityBase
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

        #region Input

        /// <summary>
        /// Sent unchanged as the number form field. A null, empty or whitespace-only value makes
        /// Execute return without calling the API.
        /// </summary>
        [Category("Input")]
        [DisplayName("Phone Number")]
        [Description("Phone number to check for RCS capability (e.g., +49171999999999).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public  InArgument<string> PhoneNumber { get; set; }

        #endregion

        #endregion

        #region Out Paramters

        /// <summary>
        /// False on a status outside the success range, on any exception, and whenever the parsed
        /// JSON has no rcs_capable value equal to true.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("RCS Supported")]
        [Description("True if RCS is supported, false otherwise.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> RcsSupported { get; set; }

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
        /// Success when the HTTP status is in the success range, Failed otherwise, and Error when
        /// the background delegate throws.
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
        public CheckRcsCapability() : base()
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

            string phoneNumber = PhoneNumber.Get(context);
            if (string.IsNullOrWhiteSpace(phoneNumber))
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
               

                // The background delegate uses this id for every later tracking, output and resume
                // call.
                string bookmarkId = @CreateBookmark(context);

                // phoneNumber and apiKey are resolved before this point because the workflow
                // context is only usable during Execute, while the delegate runs later on another
                // thread.
                BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                {
                    try
                    {
                        using (var client = new HttpClient())
                        {
                            // The form fields are the number, a fixed type of rcs and the
                            // decrypted key under p.
                            var parameters = new List<KeyValuePair<string, string>>
                            {
                                new KeyValuePair<string, string>("number", phoneNumber),
                                new KeyValuePair<string, string>("type", "rcs"),
                                new KeyValuePair<string, string>("p", apiKey)
                            };

                            var content = new FormUrlEncodedContent(parameters);
                            var responseTask = client.PostAsync("https://gateway.seven.io/api/lookup", content);
                            // .Result blocks this background thread until the response arrives,
                            // and again below until the body is read. A network failure surfaces
                            // as an exception caught by the outer catch in the delegate.
                            var response = responseTask.Result;
                            
                            string responseContent = response.Content.ReadAsStringAsync().Result;
                            
                            // These defaults cover a status outside 200–299: rcsCapable stays
                            // false and status stays Failed, while the body is still output.
                            bool rcsCapable = false;
                            string status = "Failed";

                            if (response.IsSuccessStatusCode)
                            {
                                try
                                {
                                    // Parse JSON response
                                    dynamic jsonResponse = Newtonsoft.Json.JsonConvert.DeserializeObject(responseContent);
                                    // Comparing the dynamic value with true gives false when
                                    // rcs_capable is missing or null, or when the whole body
                                    // deserialises to null. For example, a body of
                                    // {"rcs_capable":true} gives true.
                                    rcsCapable = jsonResponse?.rcs_capable == true;
                                    status = "Success";
                                }
                                catch
                                {
                                    // If JSON parsing fails, try to determine from response text
                                    rcsCapable = responseContent.ToLower().Contains("true") || 
                                                responseContent.ToLower().Contains("capable") ||
                                                responseContent.ToLower().Contains("supported");
                                    // Status is Success whenever the HTTP status succeeded,
                                    // however rcsCapable was read. For example, a body of RCS
                                    // Supported lowercases to contain supported and gives true.
                                    status = "Success";
                                }
                            }
                            
                            // Tracking happens before the outputs are set and only when
                            // TrackOutputs is Yes. The full body is tracked too.
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                @BookmarkTrackDataWithTitle(bookmarkId, "Status for CheckRcsCapability", status);
                                @BookmarkTrackDataWithTitle(bookmarkId, "Phone Number", phoneNumber);
                                @BookmarkTrackDataWithTitle(bookmarkId, "RCS Supported", rcsCapable.ToString());
                                @BookmarkTrackDataWithTitle(bookmarkId, "Response", responseContent);
                            }

                            // Outputs go through the bookmark rather than the context because this
                            // code runs outside Execute.
                            @BookmarkSetValue(bookmarkId, RcsSupported, rcsCapable);
                            @BookmarkSetValue(bookmarkId, Status, status);
                            @BookmarkSetValue(bookmarkId, Response, responseContent);
                        }
                    }
                    catch (Exception exx)
                    {
                        // Any exception inside the delegate overwrites the outputs with false,
                        // Error and the exception message.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            @BookmarkTrackDataWithTitle(bookmarkId, "Error", exx.Message);
                        }

                        @BookmarkSetValue(bookmarkId, RcsSupported, false);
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
