/*
 * Workflow activity that obtains an authentication token by POSTing a username and a decrypted
 * password as JSON to a REST endpoint. It then wraps the returned token, together with the access
 * token, client id, chosen system and base URL, in a USUValuemationToken and sets it on Output.
 * Execute drives the flow: GetPassword picks and decrypts the password source, the System property
 * decides whether the fixed service path is appended to the base URL, and the HTTP status and body
 * decide between setting Output and throwing. Every failure reaches one outer catch, which tracks
 * the message and rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using TokenResponse = RALVIDOR.Flowster.ActivityLibrary.USU.Classes.TokenResponse;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Text;
using Activity = RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    [CustomDescription("Get the token for authentication for the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Token")]
    [Designer(typeof(GetTokenDesigner))]
    public sealed class GetToken_V2 : Activity
    {
        /// <summary>
        /// Fills the System drop-down with the two allowed choices and defaults System to
        /// SystemValuemation, so a newly placed activity targets the direct service path.
        /// </summary>
        public GetToken_V2()
        {
            DynamicValuesEditor.LoadValues(new[] { SystemValuemation, SystemOrchestra });

            System = SystemValuemation;
        }

        /// <summary>
        /// Used twice in Execute: it is appended to the base URL when System is SystemValuemation,
        /// and it is sent as the value of the ServiceUrlHeaderForOrchestra header on every request.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/gettoken";
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";

        #region arguments

        [Description("USU Username")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed at design time. Execute
        /// compares it by exact string equality, and any value other than SystemValuemation takes
        /// the branch that posts to USUUrl unchanged.
        /// </summary>
        [Description(
            "Choose wether you would like to connect to Valuemation directly or through Orchestra. System = Valuemation will add /vmweb/services/api/gettoken at the end of the USU URL.")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("System")]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor),
            typeof(PropertyValueEditor))]
        public string System { get; set; }

        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor),
            typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Valuemation or Orchestra URL without function suffix ex. https://valuemation:8443")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("USU URL")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> USUUrl { get; set; }

        [Description("AccessToken")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("AccessToken")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AccessToken { get; set; }

        [Description("ClientId")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("ClientId")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientId { get; set; }

        /// <summary>
        /// When this argument evaluates to a non-null value, GetPassword decrypts it instead of the
        /// Password property. An empty string is not null, so it still wins over Password.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the USU Username. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        #endregion

        #region Outputs

        /// <summary>
        /// Typed as object. On success it receives a USUValuemationToken; it stays unset when the
        /// activity is disabled or any error occurs.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the token of the authenticated user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }

        #endregion
        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled is Yes, the activity does nothing at all, tracks nothing and leaves
            // Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    string password = string.Empty; ;

                    password = GetPassword(context);

                    //build request body
                    var tokenRequest = new TokenRequest
                    {
                        password = password,
                        username = Username.Get(context)
                    };

                    Uri uri;

                    if (this.System == SystemValuemation)
                    {
                        uri = new Uri(USUUrl.Get(context) + ServiceUrlForValueMation);
                    }
                    else
                    {
                        uri = new Uri(USUUrl.Get(context));
                    }

                    var httpContent = new StringContent(tokenRequest.SerializeToJson(), Encoding.UTF8,
                        "application/json");

                    // The header is added no matter which System is chosen.
                    httpContent.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    var responseContent = string.Empty;

                    HttpStatusCode statusCode;

                    using (var httpClient = new HttpClient())
                    {
                        // Blocks the workflow thread until the POST completes. The HttpClient is
                        // disposed when the using block ends, after the body and status code have
                        // been copied out.
                        var response15 = httpClient.PostAsync(uri, httpContent)
                            .GetAwaiter().GetResult();

                        responseContent = response15.Content.ReadAsStringAsync().GetAwaiter()
                            .GetResult(); // read return string, contains the how complete result

                        statusCode = response15.StatusCode; // get the status code
                    }

                    var returnCode = string.Empty;
                    // Only a 200 status with a non-blank body counts as success. Any other status,
                    // or an empty body with 200, falls into the else branch and throws.
                    if (statusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(responseContent))
                    {
                        try
                        {
                            // If the body is not valid token JSON, this throws. The catch below
                            // tracks the status and body, then rethrows to the outer catch.
                            var tokenResponse = new TokenResponse().DeserializeFromJson(responseContent);

                            // AccessToken, ClientId and USUUrl are read again from the context
                            // rather than reused, so the stored Url is the base URL without the
                            // appended service path.
                            var token = new USUValuemationToken()
                            {
                                Token = tokenResponse.token,
                                AccessToken = AccessToken.Get(context),
                                System = this.System,
                                ClientId = ClientId.Get(context),
                                Url = USUUrl.Get(context)
                            };

                            Output.Set(context, token);
                        }
                        catch (Exception)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("HttpStatuscode ", statusCode.ToString(), context);
                                TrackData("Output", responseContent, context);
                            }

                            throw;
                        }
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("HttpStatuscode ", statusCode.ToString(), context);
                            TrackData("ResponseContent ", responseContent, context);
                        }

                        // This exception is caught by the outer catch below, so it only leaves the
                        // activity when StopOnError is Yes.
                        throw new Exception(string.Format("StatusCode: {0}", statusCode));
                    }

                    // Reached only on success, because both failure paths throw before getting
                    // here.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {//track stuff
                        TrackData("API Response: ", responseContent, context);

                        TrackData("GetToken ReturnCode ", statusCode.ToString(), context);
                    }
                }
                catch (Exception e)
                {//catch and handle the error if there is a problem with the activity
                    // Builds one message from the exception text and, when there is one, the full
                    // text of the inner exception. It is tracked and used as the message of any
                    // rethrown exception.
                    var messageToTrack = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        messageToTrack = messageToTrack + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", messageToTrack, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(messageToTrack); }
                }
            }
        }

        private string GetPassword(NativeActivityContext context)
        {
            string password;
            // The binding is evaluated on each call, so a variable set earlier in the workflow
            // takes priority over the design-time Password.
            if (PasswordBinding.Get(context) == null)
            {
                // Both branches decrypt with the same TripleDES routine and the same key string
                // taken from Globals, so each source must hold a value encrypted that way.
                password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }

            return password;
        }
    }
}
