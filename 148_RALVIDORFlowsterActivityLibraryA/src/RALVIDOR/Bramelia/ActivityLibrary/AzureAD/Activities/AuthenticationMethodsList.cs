/*
 * Fetches the authentication methods registered for one user from Microsoft Graph and returns them
 * both as the raw JSON string and as a JArray. Execute first gets an authenticated HttpClient. If
 * an AzureADConnectionToken is supplied, GetExistingConnection gets it through MSAL; otherwise
 * GetConnection posts a client-credentials form using the client id, decrypted secret and tenant.
 * The Graph call in GetMethodsList then runs inside a bookmark thread, which sets the outputs
 * through the bookmark id and always resumes the bookmark. Failures before the bookmark go to
 * ThrowException, while failures inside the thread are only tracked.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;


//Microsoft Graph API: https://docs.microsoft.com/en-us/graph/api/user-list-authenticationmethods
namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// Values in the Existing Connection category take precedence over the Connection category
    /// whenever ConnectionToken holds an AzureADConnectionToken.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Authentication Methods List")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/MFA")]
    [CustomDescription("Retrieve a list of authentication methods registered to a user. API Permissions: UserAuthenticationMethod.Read.All.")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.GetAndUpdateDesigner))]
    public class AuthenticationMethodsList : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase

    {
        #region Parameters
        #region Existing Connection
        //Connection Token
        [Category("Existing Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }
        #endregion Existing Connection

        #region Connection Input

        // Client Id
        [Category("Connection")]
        [DisplayName("Client ID")]
        [Description("Enter the client id for the connection (sometimes called AppId).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientId { get; set; }

        // Client Secret
        [Category("Connection")]
        [DisplayName("Client Secret")]
        [Description("Enter the Client Secret for the api.")]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientSecret { get; set; }

        // Client Secret Binding
        [Category("Connection")]
        [DisplayName("Client Secret Binding")]
        [Description("Bind to a variable containing the encrypted Client Secret (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientSecretBinding { get; set; }

        // Tenant Id
        [Category("Connection")]
        [DisplayName("Tenant Id")]
        [Description("Enter the Tenant Id of your organization.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TenantId { get; set; }

        #endregion Connection Input

        #region Parameters
        // User Principal Name
        [Category("Parameter")]
        [RequiredArgument]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName { get; set; }
        #endregion Parameters

        #region Output
        /// <summary>
        /// Holds the full response body, including the outer object that wraps the "value" array.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Result as String")]
        [Description("Outputs the configures authentication methods of a user as json string.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        /// <summary>
        /// Holds only the "value" array taken from the same body that is written to Result.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Result as JArray")]
        [Description("Outputs the configures authentication methods of a user as JArray.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<JArray> ResultJArray { get; set; }
        #endregion Output

        #endregion Parameters

        public AuthenticationMethodsList() : base()
        {
            // Marks the activity as able to go idle, which matches the bookmark that Execute
            // creates and waits on.
            this._CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than "Yes" exits at once, leaving both outputs unset and
            // tracking nothing.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            // A blank UPN also returns silently, before any connection is attempted.
            if (string.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
                return;

            try
            {
                HttpClient httpConnection;
                // The `as` cast yields null both when the argument is unset and when it holds
                // another type, so either case falls back to the Connection inputs.
                var existingConnection = ConnectionToken.Get(context) as AzureADConnectionToken;

                if (existingConnection == null)
                {
                    var clientId = ClientId.Get(context);
                    // A non-blank binding wins over ClientSecret, but both inputs go through the
                    // same TripleDES decryption, so the plain ClientSecret input must also hold
                    // the encrypted form.
                    var clientSecret = !string.IsNullOrWhiteSpace(ClientSecretBinding.Get(context)) ? Decrypt.TripleDES(ClientSecretBinding.Get(context), Globals.GetString(Globals.lsb)) : Decrypt.TripleDES(ClientSecret.Get(context), Globals.GetString(Globals.lsb));
                    var tenatId = TenantId.Get(context);
                    // Blocking on .Result keeps the connection step synchronous, and a failure
                    // arrives here as an AggregateException that the outer catch passes to
                    // ThrowException.
                    httpConnection = GetConnection(clientId, clientSecret, tenatId).Result;
                }
                else
                {
                    httpConnection = GetExistingConnection(existingConnection).Result;
                }
                var upn = UserPrincipalName.Get(context);
            

                // The Graph request starts only when a client was obtained; otherwise "Could not
                // connect." is tracked, and only if TrackOutputs is Yes.
                if (httpConnection != null && !string.IsNullOrWhiteSpace(upn))
                {
                    // Asynchronously execute request

                    var bookmarkId = CreateBookmark(context);

                    // The lambda runs apart from the workflow context, so every output and
                    // tracking call inside it is routed through bookmarkId rather than through
                    // context.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                    {
                        try
                        {
                            var authenticationMethods = GetMethodsList(httpConnection, upn).Result;

                            // An empty body leaves both outputs unset and is tracked whatever
                            // TrackOutputs says.
                            if (!string.IsNullOrEmpty(authenticationMethods))
                            {
                                // Output
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, "Got following Methodes: " + authenticationMethods);
                                }

                                BookmarkSetValue(bookmarkId, Result, authenticationMethods);
                                // The body is expected to look like {"value":[{...},{...}]}, which
                                // yields a two-element JArray. If "value" is absent, the indexer
                                // gives null and ToString throws, which the catch below handles
                                // after Result has already been set.
                                JToken rootProperty = JToken.Parse(authenticationMethods);
                                JArray jArray = JArray.Parse(rootProperty["value"].ToString());
                                BookmarkSetValue(bookmarkId, ResultJArray, jArray);
                            }
                            else
                            {
                                BookmarkTrackData(bookmarkId, "No Authentication Methods found for user " + upn);
                            }
                        }
                        catch (Exception ex)
                        {
                            // With TrackOutputs not set to Yes, an exception here is swallowed
                            // silently and the outputs keep whatever was set before the failure.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. |Exception -> '{1}'", "GetMethodsList", ex));
                            }
                        }
                        finally
                        {
                            // Resuming in finally lets the workflow continue after both success
                            // and failure; without it the instance would stay idle at the
                            // bookmark.
                            ResumeBookmark(bookmarkId);
                        }
                    });
                }
                else
                {
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", "Could not connect.", context);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from connection setup, including the ones wrapped by .Result,
                // but not errors raised later inside the bookmark thread.
                ThrowException(context, ex, "Execute");
            }
        }

        private async Task<string> GetMethodsList(HttpClient azureADConnectionToken, string upn)
        {
            // The UPN is placed into the path unchanged, so alias@domain gives
            // .../users/alias@domain/authentication/methods.
            var requestUri = "Https://graph.microsoft.com/v1.0/users/" + upn + "/authentication/methods";

            HttpClient client = new HttpClient();
            // The request is sent with the caller's client, which already carries the bearer token
            // and the JSON Accept header.
            client = azureADConnectionToken;

            try
            {
                var request = new HttpRequestMessage(new HttpMethod("GET"), requestUri);

                var response = await client.SendAsync(request);

                var content = await response.Content.ReadAsStringAsync();

                // Any status other than 200 throws with the response's string form (status line
                // and headers); the body read above is returned only on 200.
                if(response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception("'GetMethodsList' Error: " + response?.ToString());
                }

                return content;
            }
            catch (Exception ex)
            {
                // Every failure is wrapped here, including the non-200 exception, so that case
                // ends up with the 'GetMethodsList' prefix twice in its message chain.
                throw new Exception("'GetMethodsList' Error" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets a bearer token from the tenant's OAuth2 token endpoint and returns a new HttpClient
        /// carrying that token and a JSON Accept header. Every failure path throws, so a returned
        /// client is never null.
        /// </summary>
        private async Task<HttpClient> GetConnection(string clientId, string clientSecret, string tenantId)
        {
            HttpClient client = null;

            try
            {
                var client1 = new HttpClient();

                Dictionary<string, string> values = new Dictionary<string, string>();
                // These pairs are sent as an application/x-www-form-urlencoded body, and the
                // request carries both a scope and a resource field.
                values.Add("client_id", clientId);
                values.Add("scope", "https://management.azure.com/.default");
                values.Add("grant_type", "client_credentials");
                values.Add("client_secret", clientSecret);
                values.Add("resource", "https://graph.microsoft.com");

                var requestUri = "https://login.microsoftonline.com/" + tenantId + "/oauth2/token";

                FormUrlEncodedContent requestContent = new FormUrlEncodedContent(values);

                var r = await client1.PostAsync(requestUri, requestContent);
                var content1 =  await r.Content.ReadAsStringAsync();
                var obj = JsonConvert.DeserializeObject<Dictionary<string, string>>(content1);

                // The token is detected by a substring search of the raw body; when it is absent,
                // the whole body becomes the exception message, which the catch then wraps.
                if (content1.Contains("access_token"))
                {
                    var accessToken = obj["access_token"];

                    // The same client that requested the token is reused for Graph calls once its
                    // default headers are set.
                    client = client1;
                    var mediaType = new MediaTypeWithQualityHeaderValue("application/json");
                    client.DefaultRequestHeaders.Accept.Add(mediaType);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                }
                else
                {
                    throw new Exception(content1);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetConnection'", ex);
            }
            return client;
        }

        /// <summary>
        /// Builds an MSAL confidential client application from the token's ClientId and TenantId
        /// and gets an app-only token. It returns a new HttpClient with bearer and Accept headers
        /// set, or throws a wrapped exception.
        /// </summary>
        private async Task<HttpClient> GetExistingConnection(AzureADConnectionToken AzureADConnectionTokenObject)
        {
            HttpClient client = null;
            try
            {
                var client1 = new HttpClient();

                // The ".default" scope asks for whatever application permissions have already been
                // granted to the app on Microsoft Graph.
                string[] scopes = new string[] { "https://graph.microsoft.com/.default" };

                // The certificate is used whenever one is present; otherwise ClientSecret is used
                // as is, with no decryption step here.
                var clientApp = AzureADConnectionTokenObject.Certificate == null ? Microsoft.Identity.Client.ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                    .WithTenantId(AzureADConnectionTokenObject.TenantId)
                    .WithClientSecret(AzureADConnectionTokenObject.ClientSecret)
                    .Build() : Microsoft.Identity.Client.ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                    .WithTenantId(AzureADConnectionTokenObject.TenantId)
                    .WithCertificate(AzureADConnectionTokenObject.Certificate)
                    .Build();

                // Awaiting ExecuteAsync surfaces MSAL errors, such as a bad secret or an unknown
                // tenant, as exceptions that the catch below wraps.
                var result = await clientApp.AcquireTokenForClient(scopes).ExecuteAsync();

                var mediaType = new MediaTypeWithQualityHeaderValue("application/json");
                client1.DefaultRequestHeaders.Accept.Add(mediaType);
                client1.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer",
                                            result.AccessToken);

                // The client is assigned only after both headers are set, so a caller never
                // receives a half-configured client.
                client = client1;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetExistingConnection'", ex);
            }
            return client;
        }
    }
}
