/*
 * Deletes every software OATH authentication method registered for one user, through direct
 * Microsoft Graph REST calls. Execute first builds an HttpClient that carries a bearer token. If
 * ConnectionToken holds an AzureADConnectionToken, GetExistingConnection gets the token through
 * MSAL. Otherwise GetConnection posts the decrypted client secret to the tenant's token endpoint.
 * A bookmarked background thread then calls SofttOathList once and SofttOathDelete for each
 * returned id, all on that same client, writes Success and resumes the bookmark.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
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
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Software OATH Delete")]
    [CustomDescription("Delete the OTP registration of the given user. API Permissions: UserAuthenticationMethod.ReadWrite.All.")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/MFA")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteDesigner))]
    public class SoftwareOATHDelete : RALVIDORActivityBase
    {
        #region Parameter

        #region Existing Connection
        /// <summary>
        /// Optional; when it holds an AzureADConnectionToken, the Connection category arguments
        /// below are ignored.
        /// </summary>
        [Category("Existing Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> ConnectionToken { get; set; }

        #endregion

        #region Connection

        /// <summary>
        /// Used only when ConnectionToken is not an AzureADConnectionToken.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Client ID")]
        [Description("Enter the client id for the connection (sometimes called AppId).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientId { get; set; }

        /// <summary>
        /// Holds the encrypted form of the secret; Execute decrypts it and uses it only when
        /// ClientSecretBinding is blank.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Client Secret")]
        [Description("Enter the Client Secret for the api.")]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientSecret { get; set; }

        /// <summary>
        /// Takes precedence over ClientSecret whenever it is not blank or whitespace.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Client Secret Binding")]
        [Description("Bind to a variable containing the encrypted Client Secret (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientSecretBinding { get; set; }

        /// <summary>
        /// Put straight into the token endpoint path by GetConnection.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Tenant Id")]
        [Description("Enter the Tenant Id of your organization.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TenantId { get; set; }

        #endregion

        #region Parameters

        /// <summary>
        /// Inserted as-is into the Graph URL path of both the list call and the delete calls.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName { get; set; }

        #endregion

        #region Read-Only Output

        /// <summary>
        /// Written from the background thread; it stays unassigned on the skip path and the "Could
        /// not connect" path.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserEdit result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        #endregion

        #endregion

        #region Constructor
        public SoftwareOATHDelete() : base()
        {
            // Execution waits on a bookmark while the thread works, so the activity must be able
            // to go idle.
            this._CanInduceIdle = true;
        }
        #endregion

        #region Execute

        /// <summary>
        /// Runs only when Enabled is Yes and a UPN is given; otherwise it returns without output or
        /// tracking.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Check if the parameter is set to deactivate and check if required parameter are set
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !String.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
            {
                try
                {
                    // Defines the connection
                    AzureADConnectionToken azureADConnectionType = (ConnectionToken.Get(context) as AzureADConnectionToken);
                    // This client is replaced by whichever connection method runs below.
                    HttpClient azureADConnectionToken = new HttpClient();

                    // check if the token object or client secret is not null
                    if (azureADConnectionType == null)
                    {
                        // Get input parameter
                        var _ClientId = ClientId.Get(context);
                        // Whichever value is chosen goes through Decrypt.TripleDES with the same
                        // key taken from Globals; for example, a blank binding and a filled
                        // ClientSecret means ClientSecret is decrypted.
                        var _ClientSecret = String.IsNullOrWhiteSpace(ClientSecretBinding.Get(context)) ? Decrypt.TripleDES(ClientSecret.Get(context), Globals.GetString(Globals.lsb)) : Decrypt.TripleDES(ClientSecretBinding.Get(context), Globals.GetString(Globals.lsb));
                        // The connection methods are awaited with Result on the workflow thread;
                        // their exceptions arrive wrapped and reach ThrowException through the
                        // outer catch.
                        var _TenantId = TenantId.Get(context);

                        // Proper connection for app context
                        azureADConnectionToken = GetConnection(_ClientId, _ClientSecret, _TenantId).Result;
                    }
                    else
                    {
                        // Proper connection for existing token context
                        azureADConnectionToken = GetExistingConnection(azureADConnectionType).Result;
                    }

                    // Get distinguished name or username input parameter
                    var _UserPrincipalName = UserPrincipalName.Get(context);

                    // Check for errors
                    if (azureADConnectionToken != null && !string.IsNullOrWhiteSpace(_UserPrincipalName))
                    {
                        // Get bookmark id for next async call
                        var bookmarkId = CreateBookmark(context);

                        // Create the thread so that the connection wait does not block the designer's execution.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                        {
                            // issue starts false, so a user with no entries still ends with
                            // Success true.
                            try
                            {
                                // Default Value
                                bool issue = false;

                                // Get software oath enties
                                string entries = SofttOathList(azureADConnectionToken, _UserPrincipalName).Result;
                                // SofttOathList throws on any status other than 200, so reaching
                                // the else branch needs an OK response with an empty body.
                                if (entries != null && !string.IsNullOrEmpty(entries))
                                {
                                    // Takes the "value" property of the Graph response and turns
                                    // it back into array text; a response without "value" throws
                                    // here and ends in the catch with Success false.
                                    entries = JArray.Parse(JToken.Parse(entries)["value"].ToString()).ToString();
                                    // Each entry becomes a string dictionary; an entry with no
                                    // "id" key throws KeyNotFoundException in the loop.
                                    List<Dictionary<string, string>> JSONResult = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(entries);

                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        // Logs the whole array text once, before any deletion.
                                        BookmarkTrackData(bookmarkId, "Got following Softt OATH entries: " + entries);
                                    }

                                    //Loop through the collection 
                                    foreach (var itm in JSONResult)
                                    {
                                        // Deletions run one at a time, in the order the list
                                        // returned them. SofttOathDelete either returns true or
                                        // throws, so a failed DELETE leaves the loop through the
                                        // catch below. Success is then false and any later entries
                                        // are not deleted.
                                        bool success = SofttOathDelete(azureADConnectionToken, _UserPrincipalName, itm["id"]).Result;
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success == true)
                                        {
                                            BookmarkTrackData(bookmarkId, "Entry deleted: " + entries);
                                        }
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success == false)
                                        {
                                            BookmarkTrackData(bookmarkId, "Entry couldn't deleted: " + entries);
                                            issue = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Logged even when TrackOutputs is No, unlike the other
                                    // messages.
                                    BookmarkTrackData(bookmarkId, "No Soft OATH entries found for user " + _UserPrincipalName);
                                }

                                // set output
                                if (issue == true)
                                {
                                    // Both checks set Success, so it is assigned on every path
                                    // through the try block.
                                    BookmarkSetValue(bookmarkId, Success, false);
                                }
                                if (issue == false)
                                {
                                    BookmarkSetValue(bookmarkId, Success, true);
                                }
                            }
                            catch (Exception excep)
                            {
                                // Issue while execution of implemented code
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The message carries the full exception text, including inner
                                    // exceptions from the HTTP helpers.
                                    BookmarkTrackData(bookmarkId, String.Format("{0} did not execute successfully. |Exception -> '{1}'", "SoftwareOATHDelete", excep));
                                }

                                // set output
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Resume the bookmark to end this activity's execution
                                ResumeBookmark(bookmarkId);
                            }
                        }));
                    }
                    else
                    {
                        // Connection not successful
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Reached when the UPN is blank or no client was built; no bookmark
                            // exists, so the activity completes and Success stays unassigned.
                            TrackData("Error", "Could not connect.", context);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Covers failures while building the connection or starting the thread,
                    // reported with the "Execute" label.
                    ThrowException(context, exc, "Execute");
                }
            }
        }

        /// <summary>
        /// Lists the user's software OATH methods with a GET and returns the raw JSON body, whose
        /// "value" array Execute parses.
        /// </summary>
        private async Task<string> SofttOathList(HttpClient azureADConnectionToken, string upn)
        {
            // Define URI for the search
            string uri = $"Https://graph.microsoft.com/v1.0/users/{upn}/authentication/softwareOathMethods";

            // Get azureADConnectionToken and call api
            HttpClient httpClient = new HttpClient();
            // The caller's client is used because it carries the Accept header and the bearer
            // token set by the connection methods.
            httpClient = azureADConnectionToken;

            try
            {
                var request = new HttpRequestMessage(new HttpMethod("GET"), uri);
                var response = await httpClient.SendAsync(request);
                var responseString = await response.Content.ReadAsStringAsync();

                // Check if successful
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    // The message holds the response's string form, with status and headers but
                    // not the body.
                    throw new System.Exception("'SofttOathList' Error: " + response?.ToString());
                }

                // Returned only for status 200.
                return responseString;
            }
            catch (Exception exc)
            {
                // The catch also wraps the exception thrown above, so callers see the helper name
                // twice with the original as the inner exception.
                throw new System.Exception("'SofttOathList' Error" + exc.Message, exc);
            }
        }

        /// <summary>
        /// Deletes one method by id and returns true when Graph answers 204 No Content.
        /// </summary>
        private async Task<bool> SofttOathDelete(HttpClient azureADConnectionToken, string upn, string authenticatorID)
        {
            // Define URI for the deletion
            string uri = $"Https://graph.microsoft.com/v1.0/users/{upn}/authentication/softwareOathMethods/{authenticatorID}";

            // Get azureADConnectionToken and call api
            HttpClient httpClient = new HttpClient();
            httpClient = azureADConnectionToken;

            try
            {
                // The id from the list response is appended to the same collection path used by
                // SofttOathList.
                var request = new HttpRequestMessage(new HttpMethod("DELETE"), uri);
                var response = await httpClient.SendAsync(request);
                var responseString = await response.Content.ReadAsStringAsync();

                // Check if successful deleted
                if (response.StatusCode != HttpStatusCode.NoContent)
                {
                    // Any status other than 204, including other 2xx codes, is treated as a
                    // failure.
                    throw new System.Exception("'SofttOathDelete' Responeerror: " + response?.ToString());
                }

                return true;
            }
            catch (Exception exc)
            {
                // Every failure, HTTP or transport, comes out as one wrapped exception; this
                // method never returns false.
                throw new System.Exception("'SofttOathDelete' Error" + exc.Message, exc);
            }
        }

        /// <summary>
        /// Get Connection object to run api calls
        /// </summary>
        /// <returns></returns>
        private async Task<HttpClient> GetConnection(string clientId, string clientSecret, string tenantId)
        {
            // Stays null unless a token is found, but every path without a token throws, so a
            // successful call always returns a client.
            HttpClient httpClient = null;
            try
            {
                // csc==client_credentials_flow
                HttpClient client = new HttpClient();
                // Uses the tenant-specific v1 token endpoint, so the tenant id becomes one path
                // segment of the URL.
                string authorityURI = "https://login.microsoftonline.com/" + tenantId + "/oauth2/token";

                // Form
                Dictionary<string, string> values = new Dictionary<string, string>();
                // Client-credentials form: the app's id and secret are exchanged for an app-only
                // token.
                values.Add("client_id", clientId);
                values.Add("scope", "https://management.azure.com/.default");
                values.Add("grant_type", "client_credentials");
                values.Add("client_secret", clientSecret);
                // On the v1 endpoint the resource value picks the token audience, here Microsoft
                // Graph, which the later Graph calls need.
                values.Add("resource", "https://graph.microsoft.com");
                FormUrlEncodedContent content = new FormUrlEncodedContent(values);

                // Post request
                HttpResponseMessage response = await client.PostAsync(authorityURI, content);
                var responseString = await response.Content.ReadAsStringAsync();

                // Check response
                Dictionary<string, string> d = JsonConvert.DeserializeObject<Dictionary<string, string>>(responseString);
                int accessTokenPos = responseString.IndexOf("access_token\":");
                // The raw text is checked for the key before reading it from the dictionary, so an
                // error response goes to the else branch.
                if (responseString.Contains("access_token") == true)
                {
                    string token = d["access_token"];

                    // Accept JSON and the bearer token are set as default headers, so every later
                    // request on this client carries them.
                    MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
                    client.DefaultRequestHeaders.Accept.Add(contentType);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    httpClient = client;
                }
                else
                {
                    // The whole token-endpoint response body becomes the message, which the catch
                    // below keeps as the inner exception.
                    throw new System.Exception(responseString);
                }
            }
            catch (Exception exc)
            {
                // All failures in this method surface under this one message, with the cause as
                // the inner exception.
                throw new System.Exception("An error occured during 'GetConnection'", exc);
            }

            return httpClient;
        }

        /// <summary>
        /// Get Connection object to run api calls
        /// </summary>
        /// <returns></returns>
        private async Task<HttpClient> GetExistingConnection(AzureADConnectionToken AzureADConnectionTokenObject)
        {
            HttpClient httpClient = null;
            try
            {
                // csc==client_credentials_flow
                HttpClient client = new HttpClient();
                // The .default scope asks for the Graph application permissions already granted to
                // the app registration.
                string[] scopes = new string[] { "https://graph.microsoft.com/.default" };
                Microsoft.Identity.Client.AuthenticationResult authBuilder;

                // A certificate on the token object is used in place of the client secret; the
                // secret is used only when no certificate is set.
                if (AzureADConnectionTokenObject.Certificate != null)
                {
                    // Builds a confidential client for the token's app and tenant and gets an
                    // app-only token for the scopes above.
                    authBuilder = await Microsoft.Identity.Client.ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                                                                                                        .WithTenantId(AzureADConnectionTokenObject.TenantId)
                                                                                                        .WithCertificate(AzureADConnectionTokenObject.Certificate)
                                                                                                        .Build().AcquireTokenForClient(scopes).ExecuteAsync();
                }
                else
                {
                    authBuilder = await Microsoft.Identity.Client.ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                                                                                                        .WithTenantId(AzureADConnectionTokenObject.TenantId)
                                                                                                        .WithClientSecret(AzureADConnectionTokenObject.ClientSecret)
                                                                                                        .Build().AcquireTokenForClient(scopes).ExecuteAsync();
                }

                MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
                client.DefaultRequestHeaders.Accept.Add(contentType);
                // Only the access token string from the MSAL result is kept; the client does not
                // renew it.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authBuilder.AccessToken);

                httpClient = client;
            }
            catch (Exception exc)
            {
                // Any MSAL or setup failure is wrapped here, and Execute receives it through
                // Result.
                throw new System.Exception("An error occured during 'GetExistingConnection'", exc);
            }

            return httpClient;
        }

        #endregion
    }
}
