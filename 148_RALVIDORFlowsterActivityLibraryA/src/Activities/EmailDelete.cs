/*
 * Removes every email authentication method registered for one user through Microsoft Graph, as a
 * workflow activity. Execute builds an HttpClient that carries a bearer token. The token comes
 * either from an AzureADConnectionToken object through MSAL, or from a client id, a decrypted
 * secret and a tenant id posted to the OAuth2 token endpoint. It then creates a bookmark and
 * starts a separate thread, where EmailList fetches the user's email methods and MailDelete
 * removes each one by id. That thread writes Success and the tracking messages through the
 * bookmark and resumes it in a finally block.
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
using System.Threading;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// These attributes place the activity under the MFA toolbox path, give its display name and
    /// description, and show it with DeleteDesigner.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("EMail Delete")]
    [CustomDescription("Delete the MFA E-Mail registration of the given user. API Permissions: UserAuthenticationMethod.ReadWrite.All.")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/MFA")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers.DeleteDesigner))]
    public class EmailDelete : RALVIDORActivityBase
    {
        /// <summary>
        /// Only a value that is an AzureADConnectionToken counts; any other object becomes null
        /// through the "as" cast in Execute, and the Connection fields are used instead.
        /// </summary>
        [Category("Existing Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> ConnectionToken { get; set; }

        [Category("Connection")]
        [DisplayName("Client ID")]
        [Description("Enter the client id for the connection (sometimes called AppId).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ClientId { get; set; }

        /// <summary>
        /// Execute passes this value through Decrypt.TripleDES before sending it, so it is used in
        /// encrypted form.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Client Secret")]
        [Description("Enter the Client Secret for the api.")]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ClientSecret { get; set; }

        /// <summary>
        /// When this is not blank it takes precedence over ClientSecret and is decrypted with the
        /// same key.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Client Secret Binding")]
        [Description("Bind to a variable containing the encrypted Client Secret (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ClientSecretBinding { get; set; }

        [Category("Connection")]
        [DisplayName("Tenant Id")]
        [Description("Enter the Tenant Id of your organization.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> TenantId { get; set; }

        /// <summary>
        /// Execute does nothing when this is blank, and the value is concatenated directly into the
        /// Graph request paths.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UserPrincipalName { get; set; }

        /// <summary>
        /// Written only from the worker thread through BookmarkSetValue, so it stays unset when the
        /// activity is disabled, the UPN is blank or no client is obtained.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserEdit result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        public EmailDelete()
        {
            // Needed because Execute creates a bookmark, and Windows Workflow Foundation only
            // allows bookmarks in activities that can induce idle.
            _CanInduceIdle = true;
        }


        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the string form of YesNo.Yes, so any other value skips the
            // whole activity silently.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString() && (!string.IsNullOrWhiteSpace(UserPrincipalName.Get(context))))
            {
                try
                {
                    HttpClient azureADConnectionToken;
                    // A null result here means no usable connection object was bound, so a fresh
                    // token is requested from the credentials below.
                    AzureADConnectionToken _token = this.ConnectionToken.Get(context) as AzureADConnectionToken;
                    azureADConnectionToken = new HttpClient();
                    if (_token == null)
                    {
                        string clientId = this.ClientId.Get(context);
                        // Example: with ClientSecretBinding blank, ClientSecret is decrypted; with
                        // both set, only the binding is used.
                        string clientSecret = (!String.IsNullOrWhiteSpace(ClientSecretBinding.Get(context)))
                            ? Decrypt.TripleDES(ClientSecretBinding.Get(context), Globals.GetString(Globals.lsb))
                            : Decrypt.TripleDES(this.ClientSecret.Get(context), Globals.GetString(Globals.lsb));
                        string tenantId = this.TenantId.Get(context);
                        // Result blocks on the async call; a failure in GetConnection surfaces as
                        // an AggregateException and reaches the outer catch.
                        azureADConnectionToken = GetConnection(clientId, clientSecret, tenantId).Result;
                    }
                    else
                        azureADConnectionToken = GetExistingConnection(_token).Result;

                    var upn = this.UserPrincipalName.Get(context);

                    // When no client is available the activity only tracks "Could not connect."
                    // and leaves Success unset.
                    if ((azureADConnectionToken != null) && !String.IsNullOrWhiteSpace(upn))
                    {

                        // The bookmark is created before the thread starts, so the workflow waits
                        // on it until ResumeBookmark runs in the thread's finally block.
                        string bookmarkId = base.CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                        {
                            bool hasError = false;
                            try
                            {
                                // Runs on the worker thread, so blocking on Result here does not
                                // hold the workflow scheduler.
                                string _result = EmailList(azureADConnectionToken, upn).Result;

                                // EmailList throws on any non-200 status, so this branch is taken
                                // only for an empty body from a successful call.
                                if (!String.IsNullOrEmpty(_result))
                                {

                                    // Graph wraps the list in a "value" property. Example:
                                    // {"value":[{"id":"a","emailAddress":"x"}]} becomes
                                    // [{"id":"a","emailAddress":"x"}], which deserializes into one
                                    // dictionary. An empty array gives no iterations and Success
                                    // ends as true.
                                    _result = JArray.Parse(JToken.Parse(_result)["value"].ToString()).ToString();
                                    List<Dictionary<string, string>> _resultObject = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(_result);
                                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        base.BookmarkTrackData(bookmarkId, "Got following E-Mail entries: " + _result);
                                    foreach (var r in _resultObject)
                                    {
                                        // Entries are deleted one at a time. MailDelete either
                                        // returns true or throws, so the first failed delete jumps
                                        // to the catch below and later entries are left in place.
                                        var deletePhone = MailDelete(azureADConnectionToken, upn, r["id"]).Result;
                                        if ((base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) && (deletePhone == true))
                                            base.BookmarkTrackData(bookmarkId, "Entry deleted: " + _result);
                                        if ((base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) && (deletePhone == false))
                                        {
                                            base.BookmarkTrackData(bookmarkId, "Entry couldn't deleted: " + _result);
                                            hasError = true;
                                        }
                                    }
                                }
                                else
                                    base.BookmarkTrackData(bookmarkId, "No E-Mail entries found for user " + upn);

                                //set success Output
                                if (hasError)
                                    BookmarkSetValue(bookmarkId, Success, false);
                                // Exactly one of these two writes runs, so Success always gets a
                                // value when the thread finishes normally.
                                if (!hasError)
                                    BookmarkSetValue(bookmarkId, Success, true);
                            }
                            catch (Exception ex)
                            {
                                // Any exception from listing, parsing or deleting ends here, and
                                // Success is set to false.
                                if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    base.BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. |Exception -> '{1}'", "EmailDelete", ex));

                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Resuming in finally lets the workflow continue after both
                                // success and failure; without it the instance would wait on the
                                // bookmark indefinitely.
                                base.ResumeBookmark(bookmarkId);
                            }
                        }));//EndThread
                    }
                    else
                    {
                        // track data
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) base.TrackData("Error", "Could not connect.", context);
                    }
                }
                catch (Exception ex)
                {
                    // Covers failures before the thread starts, such as decryption errors or token
                    // acquisition errors.
                    base.ThrowException(context, ex, "Execute");
                }
            }
        }
        /// <summary>
        /// Sends a GET to the user's emailMethods collection and returns the raw JSON body; any
        /// status other than 200 OK is turned into an exception.
        /// </summary>
        private async Task<string> EmailList(HttpClient azureADConnectionToken, string upn)
        {
            string uriCreate = "Https://graph.microsoft.com/v1.0/users/" + upn + "/authentication/emailMethods";

            var client = new HttpClient();
            // The passed-in client is used, so the request carries the Accept and bearer headers
            // set by GetConnection or GetExistingConnection.
            client = azureADConnectionToken;

            HttpResponseMessage response;

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, uriCreate);

                //Sending request
                response = await client.SendAsync(request);
                string _result = await response.Content.ReadAsStringAsync();

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    // The message includes the response's ToString text, which holds the status
                    // code and headers, not the body.
                    throw new Exception("'EmailList' Error: " + response?.ToString());
                }

                return _result;
            }
            catch (Exception ex)
            {
                // The inner exception is kept, and its message is appended directly after the
                // prefix with no separator.
                throw new Exception("'EmailList' Error" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes one email method by its Graph id and expects 204 No Content; it returns true on
        /// that status and otherwise throws, so it never returns false.
        /// </summary>
        private async Task<bool> MailDelete(HttpClient azureADConnectionToken, string upn, string authenticatorID)
        {
            var uriCreate = $"Https://graph.microsoft.com/v1.0/users/{upn}/authentication/emailMethods/{authenticatorID}";

            var client = new HttpClient();
            client = azureADConnectionToken;

            HttpResponseMessage response;

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Delete, uriCreate);

                //Sending request
                response = await client.SendAsync(request);
                string _result = await response.Content.ReadAsStringAsync();

                if (response.StatusCode != HttpStatusCode.NoContent)
                {
                    throw new Exception("'MailDelete' Responeerror: " + response?.ToString());
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("'MailDelete' Error" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Posts a client-credentials form to the tenant's OAuth2 token endpoint, with a resource
        /// parameter for Graph. On success it returns a new client whose default headers carry the
        /// bearer token.
        /// </summary>
        private async Task<HttpClient> GetConnection(string clientId, string clientSecret, string tenantId)
        {
            HttpClient azureADConnectionToken = null;
            try
            {
                HttpClient client = new HttpClient();

                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("client_id", clientId);
                dict.Add("scope", "https://management.azure.com/.default");
                dict.Add("grant_type", "client_credentials");
                dict.Add("client_secret", clientSecret);
                dict.Add("resource", "https://graph.microsoft.com");

                string uriCreate = @"https://login.microsoftonline.com/" + tenantId + "/oauth2/token";
                HttpResponseMessage response = await client.PostAsync(uriCreate, new FormUrlEncodedContent(dict));

                string _result = await response.Content.ReadAsStringAsync();
                // The token response is read as a flat string dictionary, and the access token is
                // looked up from it by key.
                Dictionary<string, string> resultObject = JsonConvert.DeserializeObject<Dictionary<string, string>>(_result);
                int idx = _result.IndexOf("access_token\":");

                // The raw text is checked for "access_token"; an error response, such as invalid
                // credentials, is thrown with its body as the message and then wrapped by the
                // catch below.
                if (_result.Contains("access_token"))
                {
                    //put access token
                    string authorizationToken = resultObject["access_token"];
                    // Add an Accept header for JSON format.
                    var headerValue = new MediaTypeWithQualityHeaderValue("application/json");
                    client.DefaultRequestHeaders.Accept.Add(headerValue);

                    client.DefaultRequestHeaders.Authorization =
                   new AuthenticationHeaderValue("Bearer", authorizationToken);

                    azureADConnectionToken = client;
                }
                else
                {
                    throw new Exception(_result);
                }
            }
            catch (Exception ex)
            {
                // Callers see this fixed message, with the original error as the inner exception.
                throw new Exception("An error occured during 'GetConnection'", ex);
            }
            return azureADConnectionToken;
        }
        /// <summary>
        /// Gets a Graph token for an existing connection object through an MSAL confidential
        /// client, using the .default scope.
        /// </summary>
        private async Task<HttpClient> GetExistingConnection(AzureADConnectionToken AzureADConnectionTokenObject)
        {
            HttpClient azureADConnectionToken = null;
            try
            {
                HttpClient client = new HttpClient();

                string[] scopes = new string[1] { "https://graph.microsoft.com/.default" };
                Microsoft.Identity.Client.AuthenticationResult result;

                // A certificate takes precedence when present; otherwise the object's client
                // secret is used as it is, without the decryption applied to the Connection
                // fields.
                if (AzureADConnectionTokenObject.Certificate != null)
                    result = await Microsoft.Identity.Client.ConfidentialClientApplicationBuilder
                                   .Create(AzureADConnectionTokenObject.ClientId)
                                   .WithTenantId(AzureADConnectionTokenObject.TenantId)
                                   .WithCertificate(AzureADConnectionTokenObject.Certificate)
                                   .Build()
                                   .AcquireTokenForClient(scopes)
                                   .ExecuteAsync();
                else
                    result = await Microsoft.Identity.Client.ConfidentialClientApplicationBuilder
                                   .Create(AzureADConnectionTokenObject.ClientId)
                                   .WithTenantId(AzureADConnectionTokenObject.TenantId)
                                   .WithClientSecret(AzureADConnectionTokenObject.ClientSecret)
                                   .Build()
                                   .AcquireTokenForClient(scopes)
                                   .ExecuteAsync();

                // Add an Accept header for JSON format.
                var headerValue = new MediaTypeWithQualityHeaderValue("application/json");
                client.DefaultRequestHeaders.Accept.Add(headerValue);

                // The token is acquired once per Execute call, and every Graph request in that run
                // reuses it from the client's default headers.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", result.AccessToken);

                azureADConnectionToken = client;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetExistingConnection'", ex);
            }
            return azureADConnectionToken;
        }
    }
}
