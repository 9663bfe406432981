/*
 * Removes every Microsoft Authenticator method registered for one user through Microsoft Graph, as
 * a workflow activity. Execute first builds an HttpClient with a Bearer header in one of two ways:
 * from an AzureADConnectionToken passed in (MSAL client credentials, using either a certificate or
 * a secret), or from a client id, a decrypted secret and a tenant id posted to the tenant's token
 * endpoint. It then creates a bookmark and moves the Graph work to another thread through
 * BookmarkThread. There, MSAuthenticatorList fetches the methods and MSAuthenticatorDelete removes
 * them one by one by id, both through that same client. The outcome is written to Success with
 * BookmarkSetValue, and ResumeBookmark lets the workflow continue.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using System.Net.Http;
using Microsoft.Identity.Client;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    #region Attributes

    // These attributes place the activity in the designer toolbox under the MFA path and bind it
    // to DeleteDesigner. The description names the Graph application permission that the app
    // registration needs.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Authenticator Delete")]
    [CustomDescriptionAttribute("Delete the Microsoft Authenticator registration of the given user. API Permissions: UserAuthenticationMethod.ReadWrite.All.")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/MFA")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteDesigner))]

    #endregion
    public class AuthenticatorDelete : RALVIDORActivityBase
    {
        #region Properties

        #region Category Connection

        #region Input

        /// <summary>
        /// When this holds an AzureADConnectionToken, Execute uses it and ignores ClientId,
        /// ClientSecret, ClientSecretBinding and TenantId. Any other value, including null, falls
        /// through to those four fields.
        /// </summary>
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [Category("Existing Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> ConnectionToken { get; set; }

        #endregion

        #region Input

        /// <summary>
        /// Read only when ConnectionToken does not hold an AzureADConnectionToken.
        /// </summary>
        [Description("Enter the client id for the connection (sometimes called AppId).")]
        [Category("Connection")]
        [DisplayName("Client ID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ClientId { get; set; }

        #endregion

        #region Input

        /// <summary>
        /// Expected to hold a TripleDES-encrypted string. Execute decrypts it only when
        /// ClientSecretBinding is null, empty or whitespace.
        /// </summary>
        [Description("Enter the Client Secret for the api.")]
        [Category("Connection")]
        [DisplayName("Client Secret")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]

        public InArgument<string> ClientSecret { get; set; }
        #endregion

        #region Input

        /// <summary>
        /// Takes priority over ClientSecret whenever it is non-blank, and is decrypted in the same
        /// way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted Client Secret (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [Category("Connection")]
        [DisplayName("Client Secret Binding")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ClientSecretBinding { get; set; }

        #endregion

        #region Input

        /// <summary>
        /// Inserted into the path of the token endpoint URL in GetConnection.
        /// </summary>
        [Description("Enter the Tenant Id of your organization.")]
        [Category("Connection")]
        [DisplayName("Tenant Id")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> TenantId { get; set; }

        #endregion

        #endregion

        #region Category Parameter

        #region Input

        /// <summary>
        /// When this is blank, Execute does nothing at all: it creates no connection, no bookmark,
        /// and Success is never set. The value is concatenated unescaped into the Graph URLs.
        /// </summary>
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Category("Parameter")]
        [DisplayName("User Principal Name")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> UserPrincipalName { get; set; }

        #endregion

        #endregion

        #region Category Output

        #region Output

        /// <summary>
        /// Assigned only on the bookmark thread. It stays unset when the activity is disabled, the
        /// UPN is blank, or no client was obtained.
        /// </summary>
        [Description("Outputs a boolean with the UserEdit result. True if successful.")]
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<bool> Success { get; set; }

        #endregion

        #endregion

        #endregion

        #region Constructors

        public AuthenticatorDelete()
        {
            // Allowing the activity to induce idle is what lets the workflow wait on the bookmark
            // created in Execute while the Graph calls run elsewhere.
            _CanInduceIdle = true;
        }

        #endregion

        #region Methods

        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
           
            // Enabled is compared with the string form of YesNo.Yes, so any other value skips the
            // activity silently.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
            {

                try
                {

                    HttpClient azureADConnectionToken;

                    // The pattern match both checks the type and binds the token object. A null
                    // argument fails the match and takes the credential branch.
                    if (ConnectionToken.Get(context) is AzureADConnectionToken azureADConnectionTokenObject)
                    {
                        //Use ExistingConnection
                        azureADConnectionToken = GetExistingConnection(azureADConnectionTokenObject).Result;
                    }
                    else
                    {
                        //If no ExistingConnection is given create New Connection     
                        string clientId = ClientId.Get(context);
                        // Example: ClientSecretBinding "  " is blank, so ClientSecret is decrypted
                        // instead. Whichever value is chosen must be valid TripleDES output,
                        // otherwise decryption fails and the outer catch reports it.
                        string clientSecret = !string.IsNullOrWhiteSpace(this.ClientSecretBinding.Get(context)) ? Decrypt.TripleDES(this.ClientSecretBinding.Get(context), Globals.GetString(Globals.lsb)) : Decrypt.TripleDES(this.ClientSecret.Get(context), Globals.GetString(Globals.lsb));
                        string tenantId = TenantId.Get(context);

                        // .Result blocks the workflow thread until the token request finishes. A
                        // failure surfaces as an AggregateException, which the outer catch hands
                        // to ThrowException.
                        azureADConnectionToken = GetConnection(clientId, clientSecret, tenantId).Result;
                    }
                    string upn = UserPrincipalName.Get(context);

                    // If either check fails, no bookmark is created, so Success stays unset and
                    // the failure is only tracked.
                    if (azureADConnectionToken != null && !string.IsNullOrWhiteSpace(upn))
                    {
                        #region SendReceipt

                        // Create the boomkmark
                        string bookmarkId = CreateBookmark(context);

                        // Continue on another thread
                        BookmarkThread(
                            context.WorkflowInstanceId,
                            bookmarkId,
                            () =>
                            {
                                // This lambda runs after Execute has returned. Exceptions are
                                // turned into Success = false instead of propagating, and the
                                // finally block resumes the bookmark on every path so the workflow
                                // never waits forever.
                                try
                                {
                                    // Set to true when a deletion reports false. It decides which
                                    // value Success receives below.
                                    System.Boolean flag = false;

                                    // Blocks this background thread on the GET. A status other
                                    // than 200 throws, which lands in the catch below with Success
                                    // = false.
                                    string MSAuthenticator = MSAuthenticatorList(azureADConnectionToken, upn).Result;

                                    // An empty body goes to the "No entries" message. That message
                                    // is tracked regardless of the TrackOutputs setting.
                                    if (!string.IsNullOrEmpty(MSAuthenticator))
                                    {
                                        // Graph wraps the collection in a "value" property. The
                                        // array is extracted and re-serialized so it can be read
                                        // as a list of string dictionaries, e.g.
                                        // {"value":[{"id":"a1"}]} becomes one dictionary holding
                                        // id "a1". An empty array leaves the loop with no work,
                                        // and Success ends up true.
                                        JArray MSAuthenticatorEntries = JArray.Parse(JToken.Parse(MSAuthenticator)["value"].ToString());
                                        MSAuthenticator = MSAuthenticatorEntries.ToString();
                                        List<Dictionary<string, string>> MSAuthenticatorEntrieslist = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(MSAuthenticator);

                                        if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            BookmarkTrackData(bookmarkId, "Got following MS Authenticator entries: " + MSAuthenticator);
                                        }
                                      
                                        foreach (Dictionary<string, string> MSAEntry in MSAuthenticatorEntrieslist)
                                        {
                                            // Deletions run one at a time and each one blocks. If
                                            // an entry has no "id" key, or a delete throws,
                                            // control jumps to the catch and the loop stops, but
                                            // entries deleted before that point stay deleted.
                                            System.Boolean MSAuthenticatorDeleteResult = MSAuthenticatorDelete(azureADConnectionToken, upn, MSAEntry["id"]).Result;

                                            // TrackOutputs is checked again for each entry, so
                                            // per-entry messages appear only when tracking is on.
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && MSAuthenticatorDeleteResult == true)
                                            {
                                                BookmarkTrackData(bookmarkId, "Entry deleted: " + MSAuthenticator);
                                            }
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && MSAuthenticatorDeleteResult == false)
                                            {
                                                BookmarkTrackData(bookmarkId, "Entry couldn't deleted: " + MSAuthenticator);
                                                flag = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the list call returned an empty string, not
                                        // when it returned an empty array.
                                        BookmarkTrackData(bookmarkId, "No Authenticator entries found for user " + upn);
                                    }

                                    // Only one of these two branches runs, because flag is a plain
                                    // bool.
                                    if (flag == true)
                                    {
                                        BookmarkSetValue(bookmarkId, this.Success, false);
                                    }
                                    if (flag == false)
                                    {
                                        BookmarkSetValue(bookmarkId, this.Success, true);
                                    }
                                    // Returning from inside the try still runs the finally block,
                                    // so the bookmark is resumed.
                                    return;
                                }
                                catch (Exception ee)
                                {
                                    // The full exception text is tracked only when tracking is on,
                                    // but Success is set to false in every case.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. |Exception -> '{1}'", nameof(AuthenticatorDelete), ee));
                                    }
                                    BookmarkSetValue(bookmarkId, this.Success, false);
                                    return;
                                }
                                finally
                                {
                                    // Resume the bookmark
                                    ResumeBookmark(bookmarkId);
                                }
                            });
                    }

                    else
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "Could not connect.", context);
                        }
                    }
                    #endregion

                }
                catch (Exception exception)
                {
                    // Catches only failures on the workflow thread, such as decryption, token or
                    // connection errors. Errors on the bookmark thread are handled inside the
                    // lambda.
                    this.ThrowException(context, exception, "Execute");
                }
            }

        }

        #endregion
        #region MSAuthenticatorList
        /// <summary>
        /// Sends GET to the user's microsoftAuthenticatorMethods collection and returns the raw
        /// JSON body, but only for a 200 status. Any other status, or a transport failure, is
        /// rethrown wrapped with the method name.
        /// </summary>
        private async System.Threading.Tasks.Task<string> MSAuthenticatorList(HttpClient azureADConnectionToken, string upn)
        {
            // The UPN is placed into the path as given. A UPN containing characters with special
            // meaning in URLs changes the request path.
            string getRequest = "Https://graph.microsoft.com/v1.0/users/" + upn + "/authentication/microsoftAuthenticatorMethods";
           

            HttpClient azureADConnection = new HttpClient();
            // Requests go through the caller's client, which already carries the Bearer and Accept
            // headers set by GetConnection or GetExistingConnection.
            azureADConnection = azureADConnectionToken;


            try
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, getRequest);
                var response = await azureADConnection.SendAsync(request);
                string data = await response.Content.ReadAsStringAsync();

                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    // The HttpResponseMessage's ToString gives the status line and headers; the
                    // body read above is not included.
                    throw new Exception("'MSAuthenticatorList' Error: " + response?.ToString());
                }
                return data;
            }
            catch (Exception e)
            {
                throw new Exception("'MSAuthenticatorList' Error" + e.Message, e);
            }
        }
        #endregion
        #region MSAuthenticatorDelete
        /// <summary>
        /// Sends DELETE for one authenticator method by id. Only 204 No Content counts as success
        /// and returns true; any other status or a transport error throws instead of returning
        /// false.
        /// </summary>
        private async System.Threading.Tasks.Task<Boolean> MSAuthenticatorDelete(HttpClient azureADConnectionToken, string upn, string authenticatorID)
        {
            string getRequest = "Https://graph.microsoft.com/v1.0/users/" + upn + "/authentication/microsoftAuthenticatorMethods/" + authenticatorID;


            HttpClient azureADConnection = new HttpClient();
            azureADConnection = azureADConnectionToken;


            try
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, getRequest);
                var response = await azureADConnection.SendAsync(request);
                string data = await response.Content.ReadAsStringAsync();

                if (response.StatusCode != System.Net.HttpStatusCode.NoContent)
                {
                    throw new Exception("'MSAuthenticatorDelete' Responeerror: " + response?.ToString());
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("'MSAuthenticatorDelete' Error" + e.Message, e);
            }
        }
        #endregion
        #region GetConnection
        /// <summary>
        /// Performs a client-credentials request against the tenant's oauth2/token endpoint and
        /// returns a new HttpClient whose default headers carry the received access token. Any
        /// failure is rethrown wrapped, so the method either returns a configured client or throws.
        /// </summary>
        private async Task<HttpClient> GetConnection(string clientId, string clientSecret, string tenantId)
        {
            HttpClient HttpClient = null;

            try
            {
                HttpClient client = new HttpClient();

                // Sent as form-urlencoded fields. The endpoint is the one that takes "resource",
                // and it is given the Graph host so the token is issued for Graph.
                Dictionary<string, string> values = new Dictionary<string, string>
                {
                    { "client_id", clientId},
                    { "scope", "https://management.azure.com/.default"},
                    { "grant_type", "client_credentials" },
                    { "client_secret", clientSecret },
                    { "resource", "https://graph.microsoft.com"}
                };
                string resource = "https://login.microsoftonline.com/" + tenantId + "/oauth2/token";

                var content = new FormUrlEncodedContent(values);

                var response = await client.PostAsync(resource, content);

                string responseContent = await response.Content.ReadAsStringAsync();
                // Reads the token response as a flat string-to-string dictionary. A body that is
                // not JSON of that shape throws here, before the access_token check below.
                var dictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(responseContent);

                // Tests the raw text rather than the dictionary. An error response becomes an
                // exception whose message is the whole response body.
                if (responseContent.Contains("access_token"))
                {
                    string token = dictionary["access_token"];
                    System.Net.Http.Headers.MediaTypeWithQualityHeaderValue _ = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");
                    // These are default headers, so every later SendAsync on this client sends
                    // JSON Accept and the Bearer token without setting them per request.
                    client.DefaultRequestHeaders.Accept.Add(_);
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                    HttpClient = client;
                }
                else
                {
                    throw new Exception(responseContent);
                }
            }

            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetConnection'", ex);
            }
            return HttpClient;
        }
        #endregion
        #region GetExistingConnection
        /// <summary>
        /// Acquires a Graph token through MSAL for the app described by the connection object and
        /// returns a new HttpClient with that Bearer token as its default. The certificate is used
        /// when present; otherwise the client secret is used.
        /// </summary>
        private async Task<HttpClient> GetExistingConnection(AzureADConnectionToken AzureADConnectionTokenObject)
        {
            HttpClient HttpClient = null;


            try
            {
                HttpClient client = new HttpClient();

                var scopes = new string[] { "https://graph.microsoft.com/.default" };
                AuthenticationResult authenticationResult = null;


                // A non-null Certificate takes precedence, and ClientSecret is then not read at
                // all.
                if (AzureADConnectionTokenObject.Certificate != null)
                {
                    // With client credentials flows the scopes is ALWAYS of the shape "resource/.default", as the 
                    // application permissions need to be set statically (in the portal), and then granted by a tenant administrator. 
                    IConfidentialClientApplication confidentialClientApplication = ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                        .WithTenantId(AzureADConnectionTokenObject.TenantId)
                        .WithCertificate(AzureADConnectionTokenObject.Certificate)
                        .Build();
                    // AcquireTokenForClient may return a token from MSAL's cache for this
                    // application instance. A new instance is built on each call.
                    authenticationResult = await confidentialClientApplication.AcquireTokenForClient(scopes).ExecuteAsync();

                }
                else
                {
                    // With client credentials flows the scopes is ALWAYS of the shape "resource/.default", as the 
                    // application permissions need to be set statically (in the portal), and then granted by a tenant administrator. 
                    IConfidentialClientApplication confidentialClientApplication = ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                        .WithTenantId(AzureADConnectionTokenObject.TenantId)
                        .WithClientSecret(AzureADConnectionTokenObject.ClientSecret)
                        .Build();
                    authenticationResult = await confidentialClientApplication.AcquireTokenForClient(scopes).ExecuteAsync();

                }




                System.Net.Http.Headers.MediaTypeWithQualityHeaderValue _ = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");
                client.DefaultRequestHeaders.Accept.Add(_);
                // The token is copied into the header once. This client does not refresh it, so it
                // works only while that token is valid.
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", authenticationResult.AccessToken);
                HttpClient = client;

            }

            catch (Exception ex)
            {
                // Wraps any MSAL or header error. Execute then receives it as the inner exception
                // of an AggregateException from .Result.
                throw new Exception("An error occured during 'GetExistingConnection'", ex);
            }
            return HttpClient;
        }
        #endregion

        #endregion
    }
}
