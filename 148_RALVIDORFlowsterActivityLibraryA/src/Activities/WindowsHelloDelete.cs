/*
 * Deletes every Windows Hello for Business method registered for one user through Microsoft Graph,
 * as a workflow activity that does nothing unless Enabled is Yes and a UPN is given. Execute first
 * builds an HttpClient carrying a bearer token. It uses GetExistingConnection when ConnectionToken
 * holds an AzureADConnectionToken, and otherwise GetConnection with the ClientId, decrypted secret
 * and TenantId inputs. It then creates a bookmark and hands the real work to a lambda that calls
 * WindowsHelloList, calls HelloDelete once per returned id, writes Success and resumes the
 * bookmark. Both helpers reuse that one authenticated client, so the connection step must run
 * first.
 */
using System;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using System.Threading.Tasks;
using System.Net.Http;
using Microsoft.Graph;
using System.Net.Http.Headers;
using System.Collections.Generic;
using static RALVIDOR.Flowster.ActivityLibrary.AzureAD.Globals;
using Microsoft.Identity.Client;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using RALVIDOR.Helpers.Cryptography;


namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// Enabled, TrackOutputs and the bookmark and tracking helpers used in Execute come from
    /// RALVIDORActivityBase, not from this class.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Windows Hello Delete")]
    [CustomDescription("Delete the Windows Hello for Business registration of the given user. API Permissions: UserAuthenticationMethod.ReadWrite.All.")]
    [ActivityTreePathAttribute("Flowster Solutions/Azure Active Directory/MFA")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteDesigner))]

    public class WindowsHelloDelete : RALVIDORActivityBase
    {

        /// <summary>
        /// Optional. When it holds an AzureADConnectionToken, the Connection category inputs are
        /// ignored; any other object, or none, makes Execute fall back to them.
        /// </summary>
        [Category("Existing Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        [Category("Connection")]
        [DisplayName("Client ID")]
        [Description("Enter the client id for the connection (sometimes called AppId).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientId { get; set; }

        /// <summary>
        /// Read only when ClientSecretBinding is blank. The value is passed through
        /// Decrypt.TripleDES before use, so it is expected in encrypted form.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Client Secret")]
        [Description("Enter the Client Secret for the api.")]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientSecret { get; set; }

        /// <summary>
        /// Takes precedence over ClientSecret whenever it is not blank or whitespace, and is
        /// decrypted the same way.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Client Secret Binding")]
        [Description("Bind to a variable containing the encrypted Client Secret (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientSecretBinding { get; set; }

        [Category("Connection")]
        [DisplayName("Tenant Id")]
        [Description("Enter the Tenant Id of your organization.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TenantId { get; set; }

        /// <summary>
        /// Execute skips all work when this is blank or whitespace. The value is inserted unchanged
        /// into the Graph request paths.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName { get; set; }

        /// <summary>
        /// Written through BookmarkSetValue inside the bookmark lambda, not directly in Execute. It
        /// stays unset when Enabled is not Yes, the UPN is blank, or no client could be built.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserEdit result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        public WindowsHelloDelete()
        {
            // Execute creates a bookmark, which the workflow runtime only allows for an activity
            // that can induce idle.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and TrackOutputs are string settings compared against the YesNo editor's Yes
            // value.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
            {
                try
                {
                    // The as cast yields null for any object that is not an
                    // AzureADConnectionToken, which sends control to the client id and secret
                    // path.
                    AzureADConnectionToken connectionToken = ConnectionToken.Get(context) as AzureADConnectionToken;
                    HttpClient azureADConnectionToken = new HttpClient();

                    if (connectionToken == null)
                    {
                        var clientId = ClientId.Get(context);
                        // The binding wins over the plain secret when it has text. Either value is
                        // decrypted with Decrypt.TripleDES, using the key returned by
                        // GetString(lsb).
                        var clientSecret = !string.IsNullOrWhiteSpace(ClientSecretBinding.Get(context)) ? Decrypt.TripleDES(ClientSecretBinding.Get(context), GetString(lsb)) : Decrypt.TripleDES(ClientSecret.Get(context), GetString(lsb));
                        var tenantId = TenantId.Get(context);

                        // .Result blocks until the token request finishes. A failure surfaces as
                        // an AggregateException, which the outer catch passes to ThrowException.
                        azureADConnectionToken = GetConnection(clientId, clientSecret, tenantId).Result;
                    }
                    else
                    {
                        azureADConnectionToken = GetExistingConnection(connectionToken).Result;
                    }

                    var upn = UserPrincipalName.Get(context);


                    if (azureADConnectionToken != null && !string.IsNullOrWhiteSpace(upn))
                    {
                        // Everything past this point runs in the lambda handed to BookmarkThread,
                        // so its errors are reported through tracking and Success rather than
                        // ThrowException.
                        var bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {

                                // True here means a failed delete was seen; starting false lets
                                // Success end true when no failure is recorded.
                                bool noErr = false;
                                var jResult = WindowsHelloList(azureADConnectionToken, upn).Result;

                                if (!string.IsNullOrEmpty(jResult))
                                {
                                    // Graph returns the methods under a value array.
                                    // Re-serialising it as a JArray and then as a list of string
                                    // dictionaries lets each entry's id be read by key. An empty
                                    // array gives no loop passes and Success true.
                                    var jObject = JToken.Parse(jResult)["value"];

                                    jResult = JArray.Parse(jObject.ToString()).ToString();
                                    var json = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(jResult);

                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, "Got following MS Authenticator entries: " + jResult);
                                    }
                                    
                                    // Example: two entries with ids A and B produce two DELETE
                                    // calls, for A and then B, in array order.
                                    foreach (var item in json)
                                    {
                                        // HelloDelete throws on any status other than 204. A
                                        // rejected delete therefore jumps to the catch below,
                                        // which sets Success false, and the remaining entries are
                                        // not attempted.
                                        bool result = HelloDelete(azureADConnectionToken, upn, item["id"]).Result;
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == true)
                                        {
                                            BookmarkTrackData(bookmarkId, "Entry deleted: " + jResult);
                                        }
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == false)
                                        {
                                            BookmarkTrackData(bookmarkId, "Entry couldn't deleted: " + jResult);
                                            noErr = true;
                                        }
                                    }

                                }
                                else
                                {
                                    // Reached only for an empty response body, since
                                    // WindowsHelloList throws on any non-200 status. This message
                                    // is tracked even when TrackOutputs is not Yes.
                                    BookmarkTrackData(bookmarkId, "No Authenticator entries found for user " + upn);
                                }

                                if (noErr)
                                {
                                    BookmarkSetValue(bookmarkId, Success, false);
                                }
                                if (!noErr)
                                {
                                    BookmarkSetValue(bookmarkId, Success, true);
                                }

                            }
                            catch (Exception ex)
                            {
                                // The full exception text, including inner exceptions wrapped by
                                // the helpers, is tracked only when TrackOutputs is Yes; Success
                                // is set false either way.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. |Exception -> '{1}'", "WindowsHelloDelete", ex));
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Placed in finally so the bookmark is resumed after both success
                                // and any exception, letting the workflow continue past this
                                // activity.
                                ResumeBookmark(bookmarkId);
                            }
                        });

                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) TrackData("Error", "Could not connect.", context);
                }
                catch (Exception ex)
                {
                    // Failures before the bookmark exists, such as secret decryption or the token
                    // request, go to the base class's ThrowException, tagged with the method name.
                    ThrowException(context, ex, "Execute");
                }
            }
        }

        /// <summary>
        /// Sends a GET for the user's Windows Hello for Business methods and returns the raw JSON
        /// body. Any status other than 200 OK throws.
        /// </summary>
        private async Task<string> WindowsHelloList(HttpClient azureADConnectionToken, string upn)
        {
            string jsonUserRequest = "Https://graph.microsoft.com/v1.0/users/" + upn + "/authentication/windowsHelloForBusinessMethods";

            var client = new HttpClient();
            // The caller's authenticated client replaces the new one, so the Accept and bearer
            // headers set by GetConnection or GetExistingConnection go with the request.
            client = azureADConnectionToken;
            try
            {
                HttpRequestMessage get = new HttpRequestMessage(new HttpMethod("GET"), jsonUserRequest);
                HttpResponseMessage response = await client.SendAsync(get);
                string responseString = await response.Content.ReadAsStringAsync();

                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception("'WindowsHelloList' Error: " + response?.ToString());
                }
                return responseString;
            }
            catch (Exception e)
            {
                // Every failure, including the status error above, is rewrapped, so callers get
                // the original as InnerException.
                throw new Exception("'WindowsHelloList' Error" + e.Message, e);
            }
        }

        /// <summary>
        /// Deletes one method by its id and returns true only on 204 No Content. Any other outcome
        /// throws instead of returning false.
        /// </summary>
        private async Task<bool> HelloDelete(HttpClient azureADConnectionToken, string upn, string authenticatorID)
        {
            string jsonUserRequest = "Https://graph.microsoft.com/v1.0/users/" + upn + "/authentication/windowsHelloForBusinessMethods/" + authenticatorID;
            var client = new HttpClient();
            client = azureADConnectionToken;

            try
            {
                HttpRequestMessage get = new HttpRequestMessage(new HttpMethod("DELETE"), jsonUserRequest);
                HttpResponseMessage response = await client.SendAsync(get);
                var responseString = await response.Content.ReadAsStringAsync();


                if (response.StatusCode != System.Net.HttpStatusCode.NoContent)
                {
                    throw new Exception("'HelloDelete' Responeerror: " + response?.ToString());
                }
                else return true;


            }
            catch (Exception e)
            {
                throw new Exception("'HelloDelete' Error" + e.Message, e);
            }
        }

        /// <summary>
        /// Gets an app-only token with the OAuth2 client credentials grant. It posts the form to
        /// the tenant's token endpoint with Graph as the resource, and on success returns a new
        /// client carrying that token.
        /// </summary>
        private async Task<HttpClient> GetConnection(string clientId, string clientSecret, string tenantId)
        {
            HttpClient result = null;
            try
            {
                HttpClient client = new HttpClient();
                var values = new Dictionary<string, string>
            {
                { "client_id", clientId },
                { "scope", "https://management.azure.com/.default" },
                { "grant_type", "client_credentials" },
                { "client_secret", clientSecret },
                { "resource", "https://graph.microsoft.com" }
            };

                string tenantUrl = "https://login.microsoftonline.com/" + tenantId + "/oauth2/token";

                var requestMessage = new FormUrlEncodedContent(values);
                HttpResponseMessage response = await client.PostAsync(tenantUrl, requestMessage);

                string responseString = await response.Content.ReadAsStringAsync();
                // The body is deserialised before the check below, so a body that does not fit a
                // string-to-string dictionary throws here and is wrapped by the catch.
                Dictionary<string, string> connectionResult = JsonConvert.DeserializeObject<Dictionary<string, string>>(responseString);

                // Success is detected by the substring access_token in the raw body. Otherwise the
                // body itself becomes the exception message, which the catch wraps.
                if (responseString.Contains("access_token"))
                {
                    string accessToken = connectionResult["access_token"];

                    MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
                    client.DefaultRequestHeaders.Accept.Add(contentType);
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);

                    result = client;
                }

                else throw new Exception(responseString);

            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetConnection'", ex);
            }

            return result;
        }

        /// <summary>
        /// Builds an MSAL confidential client from the stored connection token, using its
        /// certificate when one is present and its client secret otherwise. It then requests a
        /// token with Graph's .default scope, which asks for the application permissions already
        /// granted to the app.
        /// </summary>
        private async Task<HttpClient> GetExistingConnection(AzureADConnectionToken AzureADConnectionTokenObject)
        {
            HttpClient result = null;
            try
            {
                HttpClient client = new HttpClient();
                var scopes = new string[] { "https://graph.microsoft.com/.default" };
                IConfidentialClientApplication app;

                if (AzureADConnectionTokenObject.Certificate != null)
                {
                    app = ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                        .WithTenantId(AzureADConnectionTokenObject.TenantId)
                        .WithCertificate(AzureADConnectionTokenObject.Certificate)
                        .Build();
                }
                else
                {
                    app = ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                        .WithTenantId(AzureADConnectionTokenObject.TenantId)
                        .WithClientSecret(AzureADConnectionTokenObject.ClientSecret)
                        .Build();
                }

                var authResult = await app.AcquireTokenForClient(scopes).ExecuteAsync();

                // These are the same Accept and bearer headers GetConnection sets, so the list and
                // delete helpers treat either client alike.
                MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
                client.DefaultRequestHeaders.Accept.Add(contentType);
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", authResult.AccessToken);

                result = client;
            }
            catch (Exception ex)
            {
                // Any failure while building the app or acquiring the token is rethrown wrapped,
                // with this method's name in the message.
                throw new Exception("An error occured during 'GetExistingConnection'", ex);
            }
            return result;
        }
    }
}
