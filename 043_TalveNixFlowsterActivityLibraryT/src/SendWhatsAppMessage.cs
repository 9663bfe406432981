/*
 * Sends one WhatsApp message through Twilio as a workflow activity whose network work runs in a
 * bookmarked background callback, so the workflow can go idle while it waits. Execute checks the
 * Enabled switch and the required inputs, chooses and decrypts a token, and reads every argument
 * into locals. It then hands a lambda to BookmarkThread. The lambda sends the message either
 * through the Twilio SDK or through a raw HTTP POST, stores the outcome in Status with
 * BookmarkSetValue, and always resumes the bookmark. Errors raised before the callback is
 * scheduled go through ThrowException, which tracks them and rethrows only when StopOnError is
 * Yes.
 */
using System.Activities.Presentation.PropertyEditing;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Twilio.Designers;
using Twilio;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Net;
using TalveNix.Flowster.ActivityLibrary.TwilioActivities.Classes;
using TalveNix.Flowster.ActivityLibrary.TwilioActivities.Helpers;
using System.Net.Http;
using RALVIDOR.Helpers.Cryptography;

namespace TalveNix.Flowster.ActivityLibrary.TwilioActivities
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox and activity tree under the
    /// Twilio notification path and attach its designer; the attributes on each property pick the
    /// editor and category that property gets.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Send WhatsApp message")]
    [CustomDescriptionAttribute("Sends a WhatsApp message via Twilio WebApi.")]
    [ActivityTreePath("Flowster Solutions/Notification/Twilio")]
    [ShowInToolbox(true)]
    [Designer(typeof(SendWhatsAppMessageDesigner))]
    public class SendWhatsAppMessage : RALVIDORActivityBase
    {
        #region Private and public member variables and properties

        /// <summary>
        /// Gets or sets the Authentication Method
        /// </summary>
        [RequiredArgument]
        [Category("Twilio Account")]
        [DisplayName("Authentication Method"), Description("Enter the Authentication Method for the connection to Twilio.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
        public String AuthenticationMethod { get; set; }

        /// <summary>
        /// Gets or sets the account SID
        /// </summary>
        [RequiredArgument]
        [Category("Twilio Account")]
        [DisplayName("AccountSID"), Description("Enter the account SID of the Twilio account.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AccountSID { get; set; }

        /// <summary>
        /// Gets or sets the api key SID
        /// </summary>
        [Category("Twilio Account")]
        [DisplayName("API Key SID"), Description("Enter the SID of the api key for the Twilio account. This is only required if you want to use api key authentication!")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiKeySID { get; set; }

        /// <summary>
        /// Gets or sets the token / api key
        /// </summary>
        [Category("Twilio Account")]
        [DisplayName("Token"), Description("Enter the  token or the api key for the connection to Twilio.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public String Token { get; set; }

        /// <summary>
        /// Gets or sets the token / api key (encrypted)
        /// </summary>
        [Description("Bind to a variable containing the encrypted token / api key for the Twilio account. (This parameter is used only when the user wants to send an encrypted token from outside the task, for example Flowster Studio Portal)")]
        [Category("Twilio Account")]
        [Browsable(true)]
        [DisplayName("Token Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TokenBinding { get; set; }
        
        /// <summary>
        /// Gets or sets the sender phone number
        /// </summary>
        [Category("Parameters")]
        [DisplayName("From Phone Number"), Description("Enter the sender phone number for the WhatsApp message")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> SenderPhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the reciever phone number
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("To Phone Number"), Description("Enter the phone number for the WhatsApp message recipient.")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the message which should be sent
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Message"), Description("Enter the message you want to send.")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Message { get; set; }

        /// <summary>
        /// Gets or sets the media uri of the attached file
        /// </summary>
        [Category("Parameters")]
        [DisplayName("MediaURI"), Description("Enter the extern URL of the file you want to send.")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> MediaURI { get; set; }

        /// <summary>
        /// Gets or sets the status
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status"), Description("Outputs the status string for the WhatsApp message send method.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Status { get; set; }

        #endregion


        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SendWhatsAppMessage"/> class.
        /// </summary>
        public SendWhatsAppMessage()
        {
            //must be set in constructor to make it true by default!
            this._CanInduceIdle = true;

            // The two drop-down choices feed AuthenticationMethod; "AuthToken" must stay spelled
            // exactly as the literal Execute compares against, and any other choice falls through
            // to the API key path.
            DynamicValuesEditor.LoadValues(new string[] { "AuthToken", "API Key" });
            AuthenticationMethod = "AuthToken";
        }
        #endregion

        #region Execution methods

        /// <summary>
        /// Runs in two stages: synchronous setup on the workflow thread, then a deferred callback
        /// that does the actual send and reports back only through the Bookmark* helpers.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string, so only the exact text of YesNo.Yes enables the
            // activity.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                // Account SID, recipient and message must all be non-blank; if any is missing,
                // Execute returns without creating a bookmark, setting Status or tracking
                // anything.
                if (!string.IsNullOrWhiteSpace(AccountSID.Get(context)) && !string.IsNullOrWhiteSpace(PhoneNumber.Get(context)) && !string.IsNullOrWhiteSpace(Message.Get(context)))
                {
                    try 
                    {
                        // This assignment is process-wide, so every later
                        // ServicePointManager-based connection in the process is also limited to
                        // TLS 1.2.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        NewtonsoftLoader newtonsoftLoader = new NewtonsoftLoader(); //new class to load the newtonsoft library
                        //First check which token -> binding or token
                        string token = string.Empty;

                        // Any non-null binding wins, even an empty string, so the Token property
                        // is only used when nothing is bound at all.
                        if (TokenBinding.Get(context) != null) //if the token - binding -> is not null then decode it and use it
                        {
                            // Both token sources are decrypted with the same key from Globals, so
                            // a bound value must be encrypted the same way as the designer-entered
                            // Token.
                            token = Decrypt.TripleDES(TokenBinding.Get(context), Globals.GetString(Globals.lsb));
                        } else
                        {
                            token = Decrypt.TripleDES(Token, Globals.GetString(Globals.lsb));
                        }
                        
                        //Bookmark to flowster wf
                        string bookmarkId = CreateBookmark(context);

                        // Arguments are read into locals now because the callback below uses only
                        // these captured values and never touches the activity context.
                        string accountSId = AccountSID.Get(context);
                        string apiKeySid = ApiKeySID.Get(context);
                        // isWhatsapp is set to true so the message is built for WhatsApp;
                        // SenderPhoneNumber and MediaURI are optional and may be null here.
                        TwilioMessage twilioMessage = new TwilioMessage(isWhatsapp: true)
                        {
                            Sender = SenderPhoneNumber.Get(context),
                            Recipient = PhoneNumber.Get(context),
                            Message = Message.Get(context),
                            MediaUrl = MediaURI.Get(context)
                        };

                        // Execute returns right after scheduling this lambda; from here on,
                        // exceptions are caught inside the lambda rather than by the outer catch.
                        base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, async () =>
                        {
                            // The chosen method is recorded before any attempt, whether or not
                            // TrackOutputs is Yes.
                            BookmarkTrackDataWithTitle(bookmarkId, "Auth Method", AuthenticationMethod);
                            try
                            {
                                // The comparison is exact and case-sensitive; for example,
                                // "authtoken" would take the API key branch.
                                if (AuthenticationMethod == "AuthToken")
                                {
                                    // TwilioClient.Init stores the credentials in the SDK's static
                                    // client, so they are shared by every activity in the process
                                    // that uses TwilioClient.
                                    TwilioClient.Init(accountSId, token);
                                    TwilioClient.ValidateSslCertificate();
                                    // Status receives only the message status value converted to
                                    // text, not the whole response.
                                    string result = TwilioHandler.CreateMessageResource(twilioMessage).Status.ToString();
                                    //Set the status
                                    BookmarkSetValue(bookmarkId, Status, result);
                                    // On this branch the result is tracked regardless of
                                    // TrackOutputs.
                                    BookmarkTrackDataWithTitle(bookmarkId, "Status for SendWhatsAppMessage", result);
                                    // Returning from inside the try still runs the finally, so the
                                    // bookmark is resumed here too.
                                    return;
                                }
                                else
                                {
                                    // The client is disposed as soon as this single request
                                    // finishes.
                                    using (HttpClient client = TwilioHandler.GetHttpClient(accountSId, apiKeySid, token))
                                    {
                                        MultipartFormDataContent content = TwilioHandler.GetMultipartFormDataContent(twilioMessage);

                                        // The path is relative, so it depends on the client from
                                        // GetHttpClient carrying a base address; with account SID
                                        // "AC1" it becomes "Accounts/AC1/Messages.json". Result
                                        // blocks the callback, and a failed request surfaces as an
                                        // AggregateException that the catch below handles.
                                        HttpResponseMessage response = client.PostAsync("Accounts/" + accountSId + "/Messages.json", content).Result;
                                        //If true, handle the return value of the message that has been sent
                                        if (response.IsSuccessStatusCode)
                                        {
                                            // Status receives the whole raw JSON response body,
                                            // not just the status field as on the AuthToken
                                            // branch.
                                            string result = response.Content.ReadAsStringAsync().Result;

                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                BookmarkTrackDataWithTitle(bookmarkId, "Status for SendWhatsAppMessage", result);
                                            }

                                            //Set the status
                                            BookmarkSetValue(bookmarkId, Status, result);
                                        }
                                        //In case of an error, track it
                                        else
                                        {
                                            // A non-success HTTP status leaves Status unset and
                                            // raises no exception; the finally still resumes the
                                            // bookmark.
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                BookmarkTrackDataWithTitle(bookmarkId, "Error", "An error occured during SendWhatsAppMessage with authentication '" + AuthenticationMethod + "'");
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                //Track the exception
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The title carries the authentication method, and the tracked
                                    // data is the full exception text, including the stack trace.
                                    BookmarkTrackDataWithTitle(bookmarkId, "An error occured during SendWhatsAppMessage with authentication '" + AuthenticationMethod + "'", exc.ToString());
                                }

                                // The full exception text, stack trace included, goes into Status
                                // so the workflow can read what failed.
                                BookmarkSetValue(bookmarkId, Status, String.Format("Error! -> {0}", exc));

                                // The exception is handed to the bookmark mechanism because
                                // throwing out of this background lambda would not reach the
                                // workflow.
                                BookmarkThrowException(bookmarkId, exc);
                            }
                            finally
                            {
                                // The bookmark is resumed on every path (success, HTTP error or
                                // exception), so the waiting workflow always continues.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    catch (Exception exc)
                    {
                        // This path covers only setup failures, such as decryption, bookmark
                        // creation or argument reads; here Status is set directly on the context
                        // because it is still valid.
                        Status.Set(context, String.Format("Error! -> {0}", exc));

                        // Whether the workflow stops depends on StopOnError inside ThrowException.
                        ThrowException(context, exc);
                    }
                }
            }
            else
            {
                // When the activity is disabled, it finishes without touching Status.
                return;
            }
        }

        static readonly Uri TwilioBaseUri = new Uri("https://api.twilio.com/2010-04-01");

        /// <summary>
        /// Simple error handling
        /// </summary>
        /// <param name="context">context in which to throw exceptions</param>
        /// <param name="ex">the original exception</param>
        private void ThrowException(NativeActivityContext context, Exception ex)
        {
            // Builds a message from the exception and at most one level of inner exception; for
            // example, "bad data" with inner "x" gives two lines, "An error has occurred -> 'bad
            // data'" and "Additional info -> 'x'".
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("An error has occurred -> '" + ex.Message + "'");

            if (ex.InnerException != null)
            {
                sb.AppendLine("Additional info -> '" + ex.InnerException.Message + "'");
            }

            // The error is tracked in every case, before the stop decision.
            TrackData("Error", sb.ToString(), context);

            // Only StopOnError Yes rethrows, as a new plain Exception carrying the built text;
            // otherwise the workflow continues, with Status already holding the error text.
            if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
            {
                throw new Exception(sb.ToString());
            }
        }

        #endregion
    }
}
