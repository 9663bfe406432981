/*
 * Obtains an authentication token from a REST endpoint and packages it, along with the connection
 * settings, as the token object that CreateTicket consumes. The constructor fills the System
 * drop-down with two choices and preselects one. Execute decrypts the password, posts the
 * credentials as JSON and, on a 200 reply with a body, builds the token object on Output. Every
 * failure path throws into one outer handler, which logs it and rethrows only when StopOnError is
 * Yes. The URL is stored without the service suffix so a later activity can append its own path.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    #region Namespaces
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using global::System.Collections.Generic;
    using System.Net.Http;
    using global::System.Text;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using Newtonsoft.Json;
    using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
    using TokenResponse = RALVIDOR.Flowster.ActivityLibrary.USU.Classes.TokenResponse;
    using Cryptography = RALVIDOR.Helpers.Cryptography;
    using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
    using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
    #endregion

    [CustomDescription("Get the token for authentication for the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ShowInToolbox(false)]
    [DisplayName("Get Token")]
    [Designer(typeof(GetTokenDesigner))]
    public sealed class GetToken : RALVIDORActivityBase
    {
        /// <summary>
        /// Appended to the URL only when System equals SystemValuemation. It is also sent as the
        /// header value in both modes.
        /// </summary>
        const string ServiceUrlForValueMation = "/vmweb/services/api/gettoken";
        const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        const string SystemValuemation = "Valuemation";
        const string SystemOrchestra = "Orchestra";
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the GetToken class.
        /// </summary>
        public GetToken()
            : base()
        {
            // Fills the DynamicValuesEditor choices for the System property, then defaults System
            // to the first choice.
            DynamicValuesEditor.LoadValues(new string[] { SystemValuemation, SystemOrchestra });
            System = SystemValuemation;
        }

        #endregion


        #region Properties

        /// <summary>
        /// User name to authenticate
        /// </summary>
        [Description("USU Username")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Selects whether to connect to Valuemation directly or through Orchestra.
        /// </summary>
        [Description("Choose wether you would like to connect to Valuemation directly or through Orchestra. System = Valuemation will add " +ServiceUrlForValueMation+ " at the end of the USU URL.")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("System")]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
        public string System { get; set; }
        /// <summary>
        /// Password of the user to authenticate
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// USU Url without service address (like /vmweb/services/api/gettoken)
        /// </summary>
        [Description("Valuemation or Orchestra URL without function suffix ex. https://valuemation:8443. The Suffix '/services/api/sendMessage' will be added automatically")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("USU URL")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> USUUrl { get; set; }
        /// <summary>
        /// AccessToken belonging to the user corresponding to the ClientId
        /// </summary>
        [Description("AccessToken")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("AccessToken")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AccessToken { get; set; }
        /// <summary>
        /// Valuemation ClientId belonging to the user connected to the accesstoken
        /// </summary>
        [Description("ClientId")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("ClientId")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientId { get; set; }

        /// <summary>
        /// variable binding - in cases when the user wants to send an encripted password from outside of the task
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the USU Username. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Output of the activity
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the token of the authenticated user.")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }

        #endregion
        #region Private Methods

        /// <summary>
        /// Get the token for the user
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {

            // Any value other than the string form of YesNo.Yes skips the activity and leaves
            // Output unset.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    string password = string.Empty;
                    
                        // Decryption happens before any request, so a decryption failure goes
                        // straight to the outer catch.
                        password = GetPassword(context);
                   
                    TokenRequest _tokenRequest = new TokenRequest();
                    _tokenRequest.password = password;
                    _tokenRequest.username = Username.Get(context);
                    Uri _url;
                    if(System==SystemValuemation)
                    {
                        _url = new Uri(USUUrl.Get(context) + ServiceUrlForValueMation);
                    }
                    else
                    {
                        _url = new Uri(USUUrl.Get(context));
                    }
                    
                    var content = new StringContent(_tokenRequest.SerializeToJson(), global::System.Text.Encoding.UTF8, "application/json");
                    // The header carries the service path whichever System is chosen.
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);
                    var _responseContent = string.Empty;
                    // Inside this class the name System resolves to the System property, so
                    // framework types have to be reached through global::System.
                    global::System.Net.HttpStatusCode _statuscode = global::System.Net.HttpStatusCode.NotFound;
                    using (var _client = new HttpClient())
                    {
                        // Blocks on the async calls because Execute is synchronous. HTTP error
                        // statuses do not throw here.
                        var _response = _client.PostAsync(_url, content).GetAwaiter().GetResult();
                        _responseContent = _response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        _statuscode = _response.StatusCode;
                    }
                   
                    // Only a 200 status with a non-blank body yields a token. Every other reply
                    // goes to the else branch and throws.
                    if (_statuscode == global::System.Net.HttpStatusCode.OK&&!string.IsNullOrWhiteSpace(_responseContent))
                    {
                        try
                        {
                            var _tokenResponse = new TokenResponse().DeserializeFromJson(_responseContent);
                            // Only the token value comes from the reply. AccessToken and ClientId
                            // are copied from the inputs, System from the property, and Url is the
                            // raw base URL without the suffix. CreateTicket relies on these fields
                            // to build its own request.
                            RALVIDOR.Flowster.Common.ActivityLibrary.Classes.USUValuemationToken _token1 = new RALVIDOR.Flowster.Common.ActivityLibrary.Classes.USUValuemationToken { Token = _tokenResponse.token,AccessToken=AccessToken.Get(context),System=System,ClientId=ClientId.Get(context),Url=USUUrl.Get(context)};
                            Output.Set(context, _token1);
                        }
                        catch (Exception)
                        {
                            // The status and body are logged for diagnosis, then the original
                            // exception is rethrown with its stack intact so the outer catch can
                            // wrap it.
                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                TrackData("HttpStatuscode ", _statuscode.ToString(), context);
                                TrackData("Output", _responseContent, context);
                            }
                            throw;
                        }
                    }
                    else
                    {
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("HttpStatuscode ", _statuscode.ToString(), context);
                            TrackData("ResponseContent ", _responseContent, context);
                        }
                        // The message contains only the status. The body is visible only through
                        // the tracking above when TrackOutputs is Yes.
                        throw new Exception(string.Format("StatusCode: {0}", _statuscode));
                    }

                    // Reached only after Output has been set, because both failure branches throw.
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("API Response: ", "Token received", context);
                        TrackData("GetToken ReturnCode ", _statuscode.ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    // Builds the same error text format as CreateTicket. The inner exception's
                    // ToString includes its stack trace.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);

                    // Otherwise the error is only logged, the workflow continues and Output stays
                    // unset.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the encrypted password source and decrypts it with TripleDES, using a key read
        /// from Globals. A bound value takes precedence over the design-time Password property.
        /// </summary>
        private string GetPassword(NativeActivityContext context)
        {

            string password;
            // Only null counts as unbound. An empty bound string is still passed to decryption
            // instead of falling back to Password.
            if (PasswordBinding.Get(context) == null)
            {
                password = Cryptography.Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                password = Cryptography.Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }
            return password;
        }
        #endregion


    }

}
