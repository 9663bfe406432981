#region usings

//--System

using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Identity.Client;

//--Newtonsoft
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

// --- RALVIDOR_Usings
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using Activity = RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers.DeleteDesigner;

#endregion usings

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// Workflow activity that removes every phone authentication method registered for one user
    /// through the Microsoft Graph API. Execute builds an authenticated HttpClient in one of two
    /// ways: from a passed-in connection token through MSAL, or from a client id, a decrypted
    /// secret and a tenant posted to the token endpoint. The Graph work runs in a callback handed
    /// to BookmarkThread under a bookmark created in Execute. That callback lists the user's phone
    /// methods, deletes each one by its id, sets Success and always resumes the bookmark so the
    /// workflow can continue.
    /// </summary>
    [ShowInToolbox(true)]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/MFA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Phone Delete")]
    [CustomDescription("Delete ALL (mobile, alternateMobile and office) MFA Phone registration of the given user. API Permissions: UserAuthenticationMethod.ReadWrite.All.")]
    [Designer(typeof(Activity))]
    public class PhoneDelete : RALVIDORActivityBase
    {
        #region Fields

        #region Properties

        #region Input

        /// <summary>
        /// When this holds an AzureADConnectionToken, its credentials are used and ClientId,
        /// ClientSecret, ClientSecretBinding and TenantId are ignored.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Existing Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> ConnectionToken { get; set; }

        [ShowDropDown(true)]
        [Category("Connection")]
        [DisplayName("Client ID")]
        [Description("Enter the client id for the connection (sometimes called AppId).")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ClientId { get; set; }

        /// <summary>
        /// Expected to hold an encrypted value, because Execute runs it through Decrypt.TripleDES
        /// before use; it is only read when ClientSecretBinding is blank.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Connection")]
        [DisplayName("Client Secret")]
        [Description("Enter the Client Secret for the api.")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ClientSecret { get; set; }

        /// <summary>
        /// Takes precedence over ClientSecret whenever it is not blank or whitespace, and is
        /// decrypted the same way.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Connection")]
        [DisplayName("Client Secret Binding")]
        [Description("Bind to a variable containing the encrypted Client Secret (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ClientSecretBinding { get; set; }

        [ShowDropDown(true)]
        [Category("Connection")]
        [DisplayName("Tenant Id")]
        [Description("Enter the Tenant Id of your organization.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TenantId { get; set; }

        /// <summary>
        /// A blank value makes Execute do nothing at all, so Success is left unset rather than
        /// false.
        /// </summary>
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument()]        
        [Category("Parameter")]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName { get; set; }
       
        #endregion Input

        #region Output

        /// <summary>
        /// Written only from inside the bookmark callback, through BookmarkSetValue, and never
        /// directly in Execute.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserEdit result. True if successful.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Boolean> Success { get; set; }

        #endregion Output

        #endregion Properties

        #endregion Fields

        #region Activity implementation

        /// <summary>
        /// Initializes a new instance of the PhoneDelete class.
        /// </summary>
        public PhoneDelete()
        {
            // Workflow Foundation requires a native activity that waits on a bookmark to be
            // allowed to go idle, and Execute does exactly that.
            _CanInduceIdle = true;
        }


        protected override void Execute(NativeActivityContext context)
        {
            HttpClient azureADConnectionToken;
            String upn;
            string bookmarkId;

            // Disabled activities and blank UPNs skip all work silently; no connection is made and
            // nothing is tracked.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !String.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
            {
                try
                {
                    // The 'as' cast yields null both when no token is bound and when the bound
                    // object is of another type, and either case falls back to the explicit
                    // credentials.
                    var connection = (ConnectionToken.Get(context) as AzureADConnectionToken);
                    azureADConnectionToken = new HttpClient();

                    if (connection == null)
                    {
                        String clientId = ClientId.Get(context);
                        // Both branches use the same key from Globals, so a secret sent from
                        // outside the task must be encrypted with that key as well.
                        String clientSecret = String.IsNullOrWhiteSpace(ClientSecretBinding.Get(context)) ?
                                Decrypt.TripleDES(ClientSecret.Get(context), Globals.GetString(Globals.lsb)) :
                                Decrypt.TripleDES(ClientSecretBinding.Get(context), Globals.GetString(Globals.lsb));
                        String tenantId = TenantId.Get(context);
                        // .Result blocks until the token request finishes; a failure arrives as an
                        // AggregateException that the outer catch hands to ThrowException.
                        azureADConnectionToken = GetConnection(clientId, clientSecret, tenantId).Result;
                    }
                    else
                    {
                        azureADConnectionToken = GetExistingConnection(connection).Result;
                    }
                    upn = UserPrincipalName.Get(context);
                    // Both connection helpers either return a client or throw, so the "Could not
                    // connect" branch is reached only by a blank UPN here; it is also reported
                    // only when TrackOutputs is Yes.
                    if (azureADConnectionToken != null && !String.IsNullOrWhiteSpace(upn))
                    {
                        // The callback reports back through bookmarkId rather than context,
                        // because a NativeActivityContext may not be used after Execute returns.
                        bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                Boolean bError = false;
                                // PhoneList throws on any status other than 200, so an empty
                                // string here means a 200 response with an empty body.
                                String result = PhoneList(azureADConnectionToken, upn).Result;
                                if (!String.IsNullOrEmpty(result))
                                {
                                    // Graph wraps the list as {"value":[...]}, and only that array
                                    // is kept. For example, one mobile entry becomes a dictionary
                                    // with keys such as id, phoneNumber and phoneType, all held as
                                    // strings.
                                    JArray outputArray = JArray.Parse(JToken.Parse(result)["value"].ToString());
                                    result = outputArray.ToString();
                                    var resultObjects = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(result);

                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        BookmarkTrackData(bookmarkId, "Got following Phone entries: " + result);

                                    // Deletes run one at a time in list order. An empty "value"
                                    // array means no iterations, so Success ends up true.
                                    foreach (var entry in resultObjects)
                                    {
                                        // MFAPhoneDelete returns true or throws; a rejected delete
                                        // therefore leaves the loop through the catch below, and
                                        // any remaining entries are not attempted.
                                        var resultDelete = MFAPhoneDelete(azureADConnectionToken, upn, entry["id"]).Result;
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & resultDelete)
                                            BookmarkTrackData(bookmarkId, "Entry deleted: " + result);
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & !resultDelete)
                                        {
                                            BookmarkTrackData(bookmarkId, "Entry couldn't deleted: " + result);
                                            bError = true;
                                        }
                                    }
                                }
                                else
                                    BookmarkTrackData(bookmarkId, "No Phone entries found for user " + upn);

                                // Success is true only if no failure was flagged and no exception
                                // escaped the loop.
                                if (bError)
                                    BookmarkSetValue(bookmarkId, Success, false);
                                if (!bError)
                                    BookmarkSetValue(bookmarkId, Success, true);
                            }
                            catch (Exception error)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. |Exception -> '{1}'", "AuthenticatorDelete", error));
                                // Any exception in the callback, such as a Graph error, a missing
                                // "value" key or a JSON parse failure, reports Success as false
                                // instead of faulting the workflow.
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Runs on every path, so the workflow waiting on the bookmark is
                                // always released.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Error", "Could not connect.", context);
                    }
                }
                catch (Exception exception)
                {
                    // Failures before the callback is handed off, such as decryption or token
                    // errors, surface here, tagged with the name of the executing method.
                    ThrowException(context, exception, MethodInfo.GetCurrentMethod().Name);
                }
            }
        }

        #endregion Activity implementation

        #region Functions

        //--PhoneList
        async Task<string> PhoneList(HttpClient azureADConnectionToken, string upn)
        {
            string APItoCall = "Https://graph.microsoft.com/v1.0/users/" + upn + "/authentication/phoneMethods", FAPhoneMethodsResult;
            HttpClient client = new HttpClient();
            // The caller's client is the one actually used, and its default headers carry the
            // bearer token and the JSON Accept header.
            client = azureADConnectionToken;

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, APItoCall);
                var response = await client.SendAsync(request);
                var result = await response.Content.ReadAsStringAsync();
                // Only 200 OK counts as success. On success the raw JSON body is returned
                // unparsed, and Execute extracts "value" itself.
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception("'PhoneList' Error: " + response?.ToString());
                }
                FAPhoneMethodsResult = result;
            }
            catch (Exception exception)
            {
                // Rewraps every failure, including the non-200 exception just above, so the caller
                // sees a single exception type with the original as its inner exception.
                throw new Exception("'PhoneList' Error" + exception.Message, exception);
            }

            return FAPhoneMethodsResult;
        }
        //--MFAPhoneDelete
        async Task<Boolean> MFAPhoneDelete(HttpClient azureADConnectionToken, string upn, string authenticatorID)
        {
            // authenticatorID is the "id" of one entry returned by PhoneList, appended to the same
            // phoneMethods path.
            string APItoCall = "Https://graph.microsoft.com/v1.0/users/" + upn + "/authentication/phoneMethods/" + authenticatorID;
            HttpClient client = new HttpClient();
            client = azureADConnectionToken;

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Delete, APItoCall);
                var response = await client.SendAsync(request);
                var result = await response.Content.ReadAsStringAsync();
                // Graph answers a successful delete with 204 No Content, and any other status is
                // treated as failure.
                if (response.StatusCode != System.Net.HttpStatusCode.NoContent)
                {
                    throw new Exception("'MFAPhoneDelete' Responeerror: " + response?.ToString());
                }
            }
            catch (Exception exception)
            {
                throw new Exception("'MFAPhoneDelete' Error" + exception.Message, exception);
            }

            return true;
        }

        /// <summary>
        /// Client-credentials grant against the tenant's token endpoint; it returns a client with
        /// the bearer header already set, or throws.
        /// </summary>
        async Task<HttpClient> GetConnection(string clientId, string clientSecret, string tenantId)
        {
            HttpClient httpClient = null;

            try
            {

                var client = new HttpClient();
                // The body is sent form-encoded; because "resource" names Graph, the token issued
                // is meant for Graph calls.
                var requestBody = new Dictionary<string, string>
            {
                { "client_id", clientId},
                { "scope", "https://management.azure.com/.default" },
                { "grant_type", "client_credentials" },
                { "client_secret", clientSecret },
                { "resource", "https://graph.microsoft.com" },
            };

                var tokenEndpoint = "https://login.microsoftonline.com/" + tenantId + "/oauth2/token";
                var requestContent = new FormUrlEncodedContent(requestBody);
                var response = await client.PostAsync(tokenEndpoint, requestContent);
                var responseContent = await response.Content.ReadAsStringAsync();
                // A response that is not a flat JSON object of strings makes this line throw
                // before the access_token check, and the catch below wraps that error too.
                var tokenResponse = JsonConvert.DeserializeObject<Dictionary<string, string>>(responseContent);

                // A missing token puts the whole response body into the thrown message, so the
                // server's error text reaches the inner exception.
                if (responseContent.Contains("access_token"))
                {
                    var accessToken = tokenResponse["access_token"];
                    var defaultRequestHeaders = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");

                    // The headers are set on this new client once, so every later SendAsync
                    // through it carries the same token until the token expires.
                    client.DefaultRequestHeaders.Accept.Add(defaultRequestHeaders);
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
                    httpClient = client;
                }
                else
                {
                    throw new Exception(responseContent);
                }
            }
            catch (Exception exception)
            {
                throw new Exception("An error occured during 'GetConnection'", exception);
            }

            return httpClient;
        }

        /// <summary>
        /// Gets a Graph token for an already-configured app registration through MSAL and returns a
        /// client that carries it.
        /// </summary>
        async Task<HttpClient> GetExistingConnection(AzureADConnectionToken AzureADConnectionTokenObject)
        {
            HttpClient httpClient = null;

            try
            {
                var client = new HttpClient();
                string[] scopes = { "https://graph.microsoft.com/.default" };

                // A certificate is preferred whenever one is present, and otherwise the client
                // secret is used. A new confidential client application is built on every call, so
                // tokens are not reused between activity runs.
                var result = await
                    (AzureADConnectionTokenObject.Certificate != null ?
                    ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                    .WithTenantId(AzureADConnectionTokenObject.TenantId)
                    .WithCertificate(AzureADConnectionTokenObject.Certificate)
                    .Build() :
                    ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                    .WithTenantId(AzureADConnectionTokenObject.TenantId)
                    .WithClientSecret(AzureADConnectionTokenObject.ClientSecret)
                    .Build())
                    .AcquireTokenForClient(scopes)
                    .ExecuteAsync();

                var defaultRequestHeaders = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");
                client.DefaultRequestHeaders.Accept.Add(defaultRequestHeaders);
                // result.AccessToken is the token MSAL acquired for the Graph ".default" scope,
                // meaning the permissions already granted to the app, such as
                // UserAuthenticationMethod.ReadWrite.All.
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", result.AccessToken);
                httpClient = client;
            }
            catch (Exception exception)
            {
                throw new Exception("An error occured during 'GetExistingConnection'", exception);
            }

            return httpClient;
        }

        #endregion Functions
    }
}
