/*
 * Places an outgoing voice call through Twilio as a workflow activity, with the text or TwiML
 * location supplied as inputs. Execute checks the Enabled switch, the required inputs and that
 * either a message or an XML URI is present. It then decrypts the token, captures every argument
 * in a TwilioCall and schedules a bookmarked background lambda through BookmarkThread. The lambda
 * starts the call through the Twilio SDK or a raw HTTP POST and writes the outcome into Status
 * with BookmarkSetValue. The finally block resumes the bookmark on every path. Setup failures
 * before scheduling are reported through ThrowException, which tracks them and rethrows only when
 * StopOnError is Yes.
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
using System.Net.Http;
using TalveNix.Flowster.ActivityLibrary.TwilioActivities.Classes;
using TalveNix.Flowster.ActivityLibrary.TwilioActivities.Helpers;
using System.Net;
using RALVIDOR.Helpers.Cryptography;

namespace TalveNix.Flowster.ActivityLibrary.TwilioActivities
{
    /// <summary>
    /// These attributes register the activity in the designer toolbox and activity tree under the
    /// same Twilio notification path as the other Twilio activities and bind it to its own
    /// designer.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Voice Call (Text to speech)")]
    [CustomDescriptionAttribute("Starts a voice call via Twilio WebApi.")]
    [ActivityTreePath("Flowster Solutions/Notification/Twilio")]
    [ShowInToolbox(true)]
    [Designer(typeof(TextToSpeechDesigner))]
    public class TextToSpeech : RALVIDORActivityBase
    {
        #region Private and public member variables and properties

        /// <summary>
        /// Gets or sets the Authentication Method
        /// </summary>
        [RequiredArgument]
        [Category("Twilio Account")]
        [DisplayName("Authentication Method"), Description("Enter the Authentication Method for the connection to Twilio. If you are connecting via API, you have to specify a valid XML URI or a TwiML bin to pass your message to a voice call. To create a new TwiML bin please visit https://www.twilio.com/console/twiml-bins/. The TwiML bin should have the following template: <?xml version='1.0' encoding='UTF-8'?><Response><Say language='{{lang}}'>{{message}}</Say></Response>")]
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
        [DisplayName("From Phone Number"), Description("Enter the outgoing phone number for the call.")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> SenderPhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the reciever phone number
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("To Phone Number"), Description("Enter the ingoing phone number for the call.")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the language of the message
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Language"), Description("Please enter a language of your message (use an ISO language code, e.g. 'en-US' or 'en'.")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Language { get; set; }

        /// <summary>
        /// Gets or sets the message which should be sent
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Message"), Description("Enter the text which should be converted into a voice call. PLEASE NOTE: If you are connecting via API, you have to specify a valid XML URI or a TwiML bin to pass your message to a voice call. To create a new TwiML bin please visit https://www.twilio.com/console/twiml-bins/. The TwiML bin should have the following template: <?xml version='1.0' encoding='UTF-8'?><Response><Say language='{{lang}}'>{{message}}</Say></Response>")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Message { get; set; }

        /// <summary>
        /// Gets or sets the XML URI to the XML document which should be converted into the voice call
        /// </summary>
        [Category("Parameters")]
        [DisplayName("XML URI"), Description("Enter the extern URL of the XML document (with special tags defined by Twilio) which should be converted into a voice call. The XML will override the text in the 'Message'-Field. PLEASE NOTE: If you are connecting via API, you can also use a TwiML bin to pass your custom message to a voice call. To create a new TwiML bin please visit https://www.twilio.com/console/twiml-bins/. The TwiML bin should have the following template: <?xml version='1.0' encoding='UTF-8'?><Response><Say language='{{lang}}'>{{message}}</Say></Response>")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> XML_URI { get; set; }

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
        /// Initializes a new instance of the <see cref="TextToSpeech"/> class.
        /// </summary>
        public TextToSpeech()
        {
            //must be set in constructor to make it true by default!
            this._CanInduceIdle = true;

            // These drop-down entries back AuthenticationMethod; Execute treats only the exact
            // text "AuthToken" as SDK authentication and sends everything else down the API key
            // path, so renaming an entry changes behaviour.
            DynamicValuesEditor.LoadValues(new string[] { "AuthToken", "API Key" });
            AuthenticationMethod = "AuthToken";
        }
        #endregion

        #region Execution methods

        /// <summary>
        /// Work is split between synchronous setup here and a deferred callback that performs the
        /// call and reports only through bookmark-aware helpers, because the activity context is
        /// not used inside the callback.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string property, so only the exact YesNo.Yes text runs the activity;
            // any other value ends Execute with nothing tracked.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Account SID and recipient must both be non-blank; if either is blank, Execute
                // ends silently, with no bookmark, no Status and no tracking.
                if (!string.IsNullOrWhiteSpace(AccountSID.Get(context)) && !string.IsNullOrWhiteSpace(PhoneNumber.Get(context)))
                {
                    // At least one of Message or XML_URI must be non-blank. For example, Message
                    // "Hello" with no XML_URI passes this check, but it still fails later on the
                    // API key branch, which needs the URI.
                    if (!string.IsNullOrWhiteSpace(Message.Get(context)) || !string.IsNullOrWhiteSpace(XML_URI.Get(context)))
                    {
                        try
                        {
                            // This setting changes the protocol for the whole process, not just
                            // this activity's requests.
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            NewtonsoftLoader newtonsoftLoader = new NewtonsoftLoader(); //new class for loading newtonsoft library
                            //First check which token -> binding or token
                            string token = string.Empty;

                            // A bound value takes precedence whenever it is not null, including an
                            // empty string; only an unbound TokenBinding falls back to the Token
                            // property.
                            if (TokenBinding.Get(context) != null) //if the token - binding -> is not null then decode it and use it
                            {
                                // The bound token and the Token property are decrypted with the
                                // same key from Globals, so both must be encrypted with that key.
                                token = Decrypt.TripleDES(TokenBinding.Get(context), Globals.GetString(Globals.lsb));
                            }
                            else
                            {
                                token = Decrypt.TripleDES(Token, Globals.GetString(Globals.lsb));
                            }

                        //Bookmark to flowster wf
                            string bookmarkId = CreateBookmark(context);

                            // All arguments are copied into locals and the TwilioCall before
                            // scheduling, because the lambda captures these values rather than
                            // reading from the context.
                            string accountSId = AccountSID.Get(context);
                            string apiKeySid = ApiKeySID.Get(context);
                            // Language, Message and XmlUrl may each be null; how TwilioHandler
                            // combines them into the call request is decided there.
                            TwilioCall twilioCall = new TwilioCall
                            {
                                Sender = SenderPhoneNumber.Get(context),
                                Recipient = PhoneNumber.Get(context),
                                Language = Language.Get(context),
                                Message = Message.Get(context),
                                XmlUrl = XML_URI.Get(context),
                            };

                            // After this call, Execute returns and the workflow can idle;
                            // exceptions inside the lambda are handled by its own catch, not by
                            // the outer one.
                            base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, async () =>
                            {
                                // The authentication method is always tracked first, independent
                                // of TrackOutputs.
                                BookmarkTrackDataWithTitle(bookmarkId, "Auth Method", AuthenticationMethod);
                                try
                                {
                                    // The comparison is exact and case-sensitive, so any other
                                    // text, including a different casing, selects the API key
                                    // branch.
                                    if (AuthenticationMethod == "AuthToken")
                                    {
                                        // Init configures the SDK's static client, so these
                                        // credentials apply process-wide to later TwilioClient
                                        // use.
                                        TwilioClient.Init(accountSId, token);
                                        TwilioClient.ValidateSslCertificate();
                                        // The call resource's status value, converted to text,
                                        // becomes Status.
                                        string result = TwilioHandler.CreateCallResource(twilioCall).Status.ToString();
                                    //Set the status
                                    BookmarkSetValue(bookmarkId, Status, result);
                                        // On the SDK path, the result is tracked even when
                                        // TrackOutputs is No.
                                        BookmarkTrackDataWithTitle(bookmarkId, "Status for TextToSpeech", result);
                                        // The return happens inside try, so the finally still
                                        // resumes the bookmark.
                                        return;
                                    }
                                    else
                                    {
                                    //If the XML-URI is not empty, go ahead and start the API call
                                    if (!String.IsNullOrEmpty(twilioCall.XmlUrl)) //Otherwise track an error
                                    {
                                            // call: true is passed, unlike the message activity,
                                            // and the client is disposed after this one request.
                                            using (HttpClient client = TwilioHandler.GetHttpClient(accountSId, apiKeySid, token, call: true))
                                            {
                                                MultipartFormDataContent content = TwilioHandler.GetMultipartFormDataContent(twilioCall);

                                                // The relative path needs a base address on the
                                                // returned client; with account SID "AC1" it becomes
                                                // "Accounts/AC1/Calls.json". Result blocks the
                                                // callback, and failures arrive as an
                                                // AggregateException handled by the catch.
                                                HttpResponseMessage response = client.PostAsync("Accounts/" + accountSId + "/Calls.json", content).Result;
                                                //If true, handle the return value of the call which has been made
                                                if (response.IsSuccessStatusCode)
                                                {
                                                    // Status gets the entire JSON body of the call
                                                    // response, which differs in shape from the SDK
                                                    // branch's plain status text.
                                                    string result = response.Content.ReadAsStringAsync().Result;

                                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                                    {
                                                        BookmarkTrackDataWithTitle(bookmarkId, "Status for TextToSpeech", result);
                                                    }
                                                    //Set the status
                                                    BookmarkSetValue(bookmarkId, Status, result);
                                                }
                                                //In case of an error, track it
                                                else
                                                {
                                                    // An unsuccessful HTTP status sets no Status and
                                                    // throws nothing; it is only tracked when
                                                    // TrackOutputs is Yes, and the bookmark is still
                                                    // resumed.
                                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                                    {
                                                        BookmarkTrackDataWithTitle(bookmarkId, "Error", "An error occured during TextToSpeech with authentication '" + AuthenticationMethod + "'");
                                                    }
                                                }
                                            }
                                        }
                                        else //Handle empty XML-URI here
                                        {
                                            // With API key authentication and no XML URI, no
                                            // request is sent and Status stays unset; the only
                                            // trace is this tracked entry, and it appears only
                                            // when TrackOutputs is Yes.
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                BookmarkTrackDataWithTitle(bookmarkId, "Error", "An error occured during TextToSpeech with authentication '" + AuthenticationMethod + ". If using API Key authentication, valid XML_URI parameter is required!'");
                                            }
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                    //Track the exception
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        // The tracked entry's title names the authentication
                                        // method, and its data holds the full exception text.
                                        BookmarkTrackDataWithTitle(bookmarkId, "An error occured during TextToSpeech with authentication '" + AuthenticationMethod + "'", exc.ToString());
                                    }

                                    // Status carries the full exception text, stack trace
                                    // included, prefixed with "Error! -> ".
                                    BookmarkSetValue(bookmarkId, Status, String.Format("Error! -> {0}", exc));

                                    // Failures are passed on through the bookmark, because an
                                    // exception thrown in this background lambda would not reach
                                    // the workflow directly.
                                    BookmarkThrowException(bookmarkId, exc);

                                }
                                finally
                                {
                                    // Resuming here on every outcome ensures the idle workflow
                                    // always continues.
                                    ResumeBookmark(bookmarkId);
                                }
                            });
                        }
                        catch (Exception exc)
                        {
                            // This catch sees only setup errors, such as decryption, bookmark
                            // creation or argument reads, while the context is still valid, so
                            // Status is set on it directly.
                            Status.Set(context, String.Format("Error! -> {0}", exc));

                            // ThrowException decides, from StopOnError, whether the workflow
                            // stops.
                            ThrowException(context, exc);
                        }
                    }
                }
            }
            else
            {
                // A disabled activity completes immediately, leaving Status untouched.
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
            // The message holds the exception's text plus, if present, one level of inner
            // exception text; deeper inner exceptions are not included.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("An error has occurred -> '" + ex.Message + "'");

            if (ex.InnerException != null)
            {
                sb.AppendLine("Additional info -> '" + ex.InnerException.Message + "'");
            }

            // Tracking happens before the stop decision, so the error is recorded even when the
            // workflow continues.
            TrackData("Error", sb.ToString(), context);

            // With StopOnError not Yes, the error is swallowed here and the workflow goes on with
            // the error text already in Status.
            if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
            {
                throw new Exception(sb.ToString());
            }
        }

        #endregion
    }
}
