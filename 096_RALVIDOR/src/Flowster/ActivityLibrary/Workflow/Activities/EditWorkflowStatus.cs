/*
 * Switches a workflow, or one timestamped version of it, between active and inactive through a
 * REST API that issues tokens by a form-encoded password grant. Execute checks the required
 * inputs, decrypts the stored or bound password and makes sure the base address ends in a slash.
 * It then runs two calls in order: GetAccessToken posts the credentials to the token endpoint and
 * returns a bearer token, and EditWfStatus uses that token to post the status change and set the
 * boolean Output. Both helpers read the username, client hash and timeout arguments again, so they
 * need the same context Execute received. Failures set Output to false and are tracked, and they
 * are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Security;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Threading;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using System.Security.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Edit Workflow Status")]
    [CustomDescription("Activate or deactivate the specified workflow using the Flowster RestAPI")]
    [ActivityTreePath("Flowster Solutions/Flowster Activities/v4")]
    [ShowInToolbox(false)]
    [Designer(typeof(EditWorkflowStatusDesigner))]
    public sealed class EditWorkflowStatus : RALVIDORActivityBase
    {

        #region Constructor

        public EditWorkflowStatus() : base()
        {
            // Status defaults to the Activate entry of WorkflowStatusEditor.Status and Timeout to
            // one minute; EditWfStatus compares Status against that same entry name.
            Status = WorkflowStatusEditor.Status.Activate.ToString();
            Timeout = 1;

        }
        #endregion


        #region Properties

        #region Parameter Properties

        #region .Edit

        #region .Category Parameters

        [DefaultValue("")]
        [RequiredArgument]
        [Category(Categories.Parameters)]
        [DisplayName("Rest API Address")]
        [Description("Enter the Rest API Address. It can be copied from the Flowster Administrator by selecting the clientApp for the RestAPI")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> restAPIAddress { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category(Categories.Parameters)]
        [DisplayName("ClientHash")]
        [Description("Enter the client hash for the RestAPI. It can be copied from the Flowster Administrator by selecting the clientApp for the RestAPI")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> clientHash { get; set; }

        /// <summary>
        /// When this has a value, EditWfStatus uses it and ignores WorkflowId; at least one of the
        /// two must have a value or Execute fails.
        /// </summary>
        [DefaultValue("")]
        [Category(Categories.Parameters)]
        [DisplayName("Workflow Timestamp ID")]
        [Description("Enter the ID for the workflow timestamp that you want to activate/deactivate. This parameter takes precedence over the 'Workflow ID' parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> WorkflowTimestampId { get; set; }

        [DefaultValue("")]
        [Category(Categories.Parameters)]
        [DisplayName("Workflow ID")]
        [Description("Enter the ID for the workflow in which the workflow timestamps will be deactivated or the last timetamp will be activated")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> WorkflowId { get; set; }

        [Category(Categories.Parameters)]
        [DisplayName("Status")]
        [Description("Choose the new status for the specified workflow")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(WorkflowStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> Status { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category(Categories.Parameters)]
        [DisplayName("Username")]
        [Description("Enter the username with domain (example: \"domain\\\\user\")")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// Holds an encrypted value; Execute decrypts it with TripleDES and uses it only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the user password")]
        [Category(Categories.Parameters)]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category(Categories.Parameters)]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }


        /// <summary>
        /// Minutes applied to the HttpClient of the status call only; the token request keeps the
        /// HttpWebRequest default timeout.
        /// </summary>
        [DefaultValue("")]
        [Category(Categories.Parameters)]
        [DisplayName("Timeout")]
        [Description("Specify the number of minutes to wait for the operation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<uint> Timeout { get; set; }

        #endregion

        #endregion

        #region .OutPut Arguments

        #region Category Read-Only Output

        /// <summary>
        /// Set to false on any caught failure, and to the server's boolean reply only when the
        /// status call returns 200 OK.
        /// </summary>
        [Category(Categories.ReadOnlyOutput)]
        [DisplayName("Output")]
        [Description("Outputs True if the operation succeeded, otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #endregion

        #endregion

        #endregion

        #region Methods

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(username.Get(context)))
                    {
                        throw (new Exception("Please specify a valid Username"));
                    }

                    if (string.IsNullOrWhiteSpace(restAPIAddress.Get(context)))
                    {
                        throw (new Exception("Please specify a valid Rest API Address"));
                    }

                    if (string.IsNullOrWhiteSpace(clientHash.Get(context)))
                    {
                        throw (new Exception("Please specify a valid Client Hash"));
                    }

                    if (string.IsNullOrWhiteSpace(Status.Get(context)))
                    {
                        throw (new Exception("Please specify a valid Status"));
                    }

                    // Fails only when both IDs are empty; either one alone is enough.
                    if(!WorkflowId.Get(context).HasValue)
                    {
                        if (!WorkflowTimestampId.Get(context).HasValue)
                        {
                            throw (new Exception("Please specify a valid 'Workflow Timestamp ID' or 'Workflow ID'"));
                        }
                    }


                    string wfUser = username.Get(context);
                    string pass = "";

                    // The binding wins whenever it evaluates to non-null, even as an empty string;
                    // otherwise the designer-stored Password is used. Both are expected to be
                    // encrypted and go through the same TripleDES decryption.
                    if (PasswordBinding.Get(context) == null)
                    {
                        pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    string wfServer = restAPIAddress.Get(context);

                    // Endpoint paths are appended directly, so a base of "server/api" becomes
                    // "server/api/" and the token call goes to "server/api/token".
                    if (!wfServer.EndsWith("/"))
                    {
                        wfServer = wfServer + "/";
                    }

                    // The token has to be obtained first because EditWfStatus sends it as the
                    // bearer credential.
                    string accessToken = GetAccessToken(wfServer, wfUser, pass, context);

                    
                    EditWfStatus(wfServer, accessToken, context);

                }
                catch (Exception ex)
                {
                    // Output is set before tracking so that the bound variable shows failure even
                    // when the error is swallowed.
                    Output.Set(context, false);

                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw (new Exception(errorMessage));
                }
            }
        }

        /// <summary>
        /// Posts a form-encoded password grant to the token endpoint and returns the access_token
        /// field of the JSON reply. The password is sent as the lowercase hex SHA-256 of the given
        /// value, and the client hash goes in the scope field. Any failure in writing, sending or
        /// parsing is rethrown with a fixed prefix and only the inner message.
        /// </summary>
        public string GetAccessToken(string restApiAddress, string user, string pas, NativeActivityContext context)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(restApiAddress + "token"));

            // sha256encrypt returns uppercase hex, which is lowered here, so the server receives
            // 64 lowercase hex characters.
            string password = sha256encrypt(pas).ToLower();

            string body = string.Format("grant_type=password&username={0}&password={1}&scope={2}",
                user,
                password,
                clientHash.Get(context));

            // Encoding.ASCII turns any non-ASCII character in the user name or client hash into
            // '?', so such values reach the server altered.
            var bodyBytes = Encoding.ASCII.GetBytes(body);

            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";

            // try to get token

            string accessToken = "";

            try
            {
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bodyBytes, 0, bodyBytes.Length);
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    var responseString = new StreamReader(response.GetResponseStream()).ReadToEnd();

                    var serializer = new JavaScriptSerializer();

                    TokenResponse result = serializer.Deserialize<TokenResponse>(responseString);

                    accessToken = result.access_token;
                }
            }
            catch (Exception ex)
            {
                throw (new Exception("An error occured trying to get the access token: " + ex.Message));
            }

            return accessToken;

        }

        /// <summary>
        /// Builds the status-change request. The JSON body carries the client hash and the username
        /// split into domain and name. The query string carries the target status as a boolean plus
        /// either the timestamp ID or the workflow ID. The method blocks on the async HttpClient
        /// calls and maps the reply to Output.
        /// </summary>
        private void EditWfStatus(string restApiAddress, string accessToken, NativeActivityContext context)
        {
            string[] userDomain = username.Get(context).Split('\\');
            string userDom = "";

            if (userDomain.Count() > 1)
            {
                userDom = userDomain.First();
            }

            HttpClient httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            // Timeout is in minutes, so the default of 1 allows 60 seconds for the status call.
            httpClient.Timeout = TimeSpan.FromMinutes(Timeout.Get(context));

            JObject jObjectCall = new JObject();
            jObjectCall.Add(new JProperty("clientHash", clientHash.Get(context)));
            jObjectCall.Add(new JProperty("userDomain", userDom));
            jObjectCall.Add(new JProperty("userName", userDomain.Last()));

            HttpContent postData = new StringContent(JsonConvert.SerializeObject(jObjectCall));
            postData.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            Uri uri;
            
            if(WorkflowTimestampId.Get(context).HasValue)
            {
                // The status parameter is the bool comparison itself, formatted as True when
                // Status equals the Activate name and as False for any other value.
                uri = new Uri(string.Format("{0}WfOperations/EditWorkflowStatus?status={1}&timestampId={2}", restApiAddress, Status.Get(context) == WorkflowStatusEditor.Status.Activate.ToString(), WorkflowTimestampId.Get(context).Value));
            }
            else
            {
                uri = new Uri(string.Format("{0}WfOperations/EditWorkflowStatus?status={1}&workflowId={2}", restApiAddress, Status.Get(context) == WorkflowStatusEditor.Status.Activate.ToString(), WorkflowId.Get(context).Value));
            }

            try
            {
                // .Result blocks the workflow thread until the reply arrives or the client timeout
                // elapses.
                using (var httpResponse = httpClient.PostAsync(uri, postData).Result)
                {
                    string response;

                    // A non-success reply is thrown with its body as the message; reading the body
                    // is best-effort, and the message is empty if that read fails.
                    if (!httpResponse.IsSuccessStatusCode)
                    {
                        string fromErrorContent = "";

                        try
                        {
                            fromErrorContent = httpResponse.Content.ReadAsStringAsync().Result;
                        }
                        catch
                        { }

                        throw (new Exception(fromErrorContent));
                    }

                    response = httpResponse.Content.ReadAsStringAsync().Result;

                    // Other 2xx codes, such as 204, pass the success check above but land in the
                    // else branch and set Output to false.
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        JavaScriptSerializer serializer = new JavaScriptSerializer();

                        // The body must be a bare JSON true or false; anything else throws and is
                        // handled by the catch below.
                        bool result = serializer.Deserialize<bool>(response);

                        Output.Set(context, result);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("ResponseMessage", response, context);
                    }
                    else
                    {
                        Output.Set(context, false);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("ResponseMessage", response, context);
                    }


                }
            }
            catch (Exception)
            {
                // Every exception from the block above is replaced by this fixed message,
                // including the non-success one thrown inside it and a failed parse, so the
                // server's error text does not reach Execute.
                throw (new Exception("The RestAPI did not respond in the allocated time. Please check in Execution Logs the current status of the workflow."));
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of phrase with SHA-256 and returns the 32-byte digest as 64
        /// uppercase hex characters.
        /// </summary>
        public static string sha256encrypt(string phrase)
        {
            UTF8Encoding encoder = new UTF8Encoding();
            SHA256Managed sha256hasher = new SHA256Managed();
            byte[] hashedDataBytes = sha256hasher.ComputeHash(encoder.GetBytes(phrase));
            return byteArrayToString(hashedDataBytes);
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, e.g. {0x0A, 0xFF} becomes "0AFF"; an empty
        /// array gives an empty string.
        /// </summary>
        public static string byteArrayToString(byte[] inputArray)
        {
            StringBuilder output = new StringBuilder("");
            for (int i = 0; i < inputArray.Length; i++)
            {
                output.Append(inputArray[i].ToString("X2"));
            }
            return output.ToString();
        }
        #endregion
    }
}
