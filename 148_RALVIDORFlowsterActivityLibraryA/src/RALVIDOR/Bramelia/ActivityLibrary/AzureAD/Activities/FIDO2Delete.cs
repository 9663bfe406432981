/*
 * Removes every FIDO2 authentication method registered for one user through Microsoft Graph, as a
 * workflow activity that waits on a bookmark while the HTTP work runs. Execute first builds a
 * bearer-authenticated HttpClient. It uses an AzureADConnectionToken passed in, via MSAL client
 * credentials, or else a client id, decrypted secret and tenant id posted to the tenant token
 * endpoint. It then creates a bookmark and hands a callback to BookmarkThread. The callback lists
 * the user's fido2Methods, issues one DELETE per returned id, writes Success and resumes the
 * bookmark in its finally block. Inputs and the connection are resolved before the bookmark is
 * created, so the callback works from the captured client and UPN.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// Execute returns after scheduling the callback; Success is filled later through
    /// BookmarkSetValue rather than set on the context directly.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("FIDO2 Delete")]
    [CustomDescription("Delete the FIDO2 registration of the given user. API Permissions: UserAuthenticationMethod.ReadWrite.All.")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/MFA")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteDesigner))]
    public class FIDO2Delete : RALVIDORActivityBase
    {
        /// <summary>
        /// When this evaluates to an AzureADConnectionToken, its client id, tenant, and certificate
        /// or secret are used and the Connection fields below are ignored; any other value,
        /// including null, falls back to those fields.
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

        [Category("Connection")]
        [DisplayName("Client Secret")]
        [Description("Enter the Client Secret for the api.")]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientSecret { get; set; }

        /// <summary>
        /// Takes precedence over ClientSecret whenever it is not blank. Whichever one is chosen is
        /// passed through Decrypt.TripleDES with the same key, so ClientSecret is also read as an
        /// encrypted value.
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

        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserEdit result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        public FIDO2Delete()
        {
            // Set because Execute creates a bookmark and the workflow has to wait until the
            // callback resumes it.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and TrackOutputs are compared with the string form of YesNo.Yes. When the
            // activity is disabled or the UPN is blank, nothing runs and Success is never
            // assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                if (!string.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
                {
                    try
                    {
                        var act = ConnectionToken.Get(context) as AzureADConnectionToken;
                        HttpClient cli;
                        if (act == null)
                        {
                            string clientId = ClientId.Get(context);
                            string clientSecret = !string.IsNullOrWhiteSpace(ClientSecretBinding.Get(context)) ? Decrypt.TripleDES(ClientSecretBinding.Get(context), Globals.GetString(Globals.lsb)) : Decrypt.TripleDES(ClientSecret.Get(context), Globals.GetString(Globals.lsb));
                            string tenantId = TenantId.Get(context);
                            var contoken = GetConnection(clientId, clientSecret, tenantId);
                            // .Result blocks until the token request finishes. Its failure arrives
                            // as an exception caught by the outer catch and passed to
                            // ThrowException, before any bookmark exists.
                            cli = contoken.Result;
                        }
                        else
                        {
                            var contoken = GetExistingConnection(act);
                            cli = contoken.Result;
                        }
                        var upn = UserPrincipalName.Get(context);
                        // If this check fails, nothing is deleted, Success is not written, and the
                        // only output is an optional 'Could not connect.' trace.
                        if (cli != null && !string.IsNullOrWhiteSpace(upn))
                        {
                            // The bookmark id ties every BookmarkTrackData and BookmarkSetValue
                            // call in the callback to this execution; the finally block must
                            // resume it, otherwise the workflow stays idle.
                            var bookmarkId = CreateBookmark(context);
                            BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                            {
                                try
                                {
                                    bool error = false;
                                    // Fido2List throws on any status other than 200, which lands
                                    // in the catch below and sets Success to false. An empty body
                                    // skips straight to the 'No FIDO2 entries' trace and leaves
                                    // Success true.
                                    string fido2List = Fido2List(cli, upn).Result;
                                    if (!string.IsNullOrEmpty(fido2List))
                                    {
                                        // Graph wraps the methods in an object whose "value" holds
                                        // the array. Only that array is kept and re-serialized,
                                        // and each element is read as string pairs so its "id" can
                                        // be taken. Example: {"value":[{"id":"a"},{"id":"b"}]}
                                        // yields two dictionaries and two DELETE calls. An element
                                        // holding a nested object would make the deserialization
                                        // throw and go to the catch.
                                        fido2List = JArray.Parse(JToken.Parse(fido2List)["value"].ToString()).ToString();
                                        List<Dictionary<string, string>> li = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(fido2List);
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            BookmarkTrackData(bookmarkId, "Got following FIDO2 entries: " + fido2List);
                                        }
                                        // Deletions run one after another. An empty array runs
                                        // none, and Success ends up true.
                                        foreach (Dictionary<string, string> li2 in li)
                                        {
                                            // Fido2Delete throws on any status other than 204.
                                            // That stops the loop, so the remaining ids are not
                                            // attempted and the catch sets Success to false.
                                            var r = Fido2Delete(cli, upn, li2["id"]).Result;
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && r == true)
                                            {
                                                BookmarkTrackData(bookmarkId, "Entry deleted: " + fido2List);
                                            }
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && r == false)
                                            {
                                                BookmarkTrackData(bookmarkId, "Entry couldn't deleted: " + fido2List);
                                                error = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        BookmarkTrackData(bookmarkId, "No FIDO2 entries found for user " + upn);
                                    }
                                    // Exactly one of these two writes happens on the non-exception
                                    // path: false when error was raised, otherwise true.
                                    if (error == true)
                                    {
                                        BookmarkSetValue(bookmarkId, Success, false);
                                    }
                                    if (error == false)
                                    {
                                        BookmarkSetValue(bookmarkId, Success, true);
                                    }
                                    return;
                                }
                                catch (Exception ex)
                                {
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. " + "|Exception -> '{1}'", nameof(FIDO2Delete), ex));
                                    }
                                    BookmarkSetValue(bookmarkId, Success, false);
                                    return;
                                }
                                finally
                                {
                                    // Runs after either return, so the bookmark is resumed whether
                                    // the deletions completed or threw.
                                    ResumeBookmark(bookmarkId);
                                }
                            });
                        }
                        else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "Could not connect.", context);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures raised before the callback is scheduled, such as
                        // decryption or connection setup; exceptions inside the callback's own try
                        // are handled there instead.
                        ThrowException(context, ex, nameof(Execute));
                    }
                }
            }
        }

        private async Task<string> Fido2List(HttpClient azureADConnectionToken, string upn)
        {
            string resource = "Https://graph.microsoft.com/v1.0/users/" + Uri.EscapeDataString(upn) + "/authentication/fido2Methods";
            HttpClient cli = new HttpClient();
            cli = azureADConnectionToken;
            HttpResponseMessage response;
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("GET"), resource);
                response = await cli.SendAsync(request);
                string res = await response.Content.ReadAsStringAsync();
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception("'Fido2List' Error: " + response?.ToString());
                }
                return res;
            }
            catch (Exception ex)
            {
                throw new Exception("'Fido2List' Error" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends DELETE for one method id and returns true only on 204 No Content. Any other status
        /// or transport failure throws rather than returning false. The id is appended as given,
        /// while the UPN is escaped as in Fido2List.
        /// </summary>
        private async Task<bool> Fido2Delete(HttpClient azureADConnectionToken, string upn, string authenticatorID)
        {
            string resource = "Https://graph.microsoft.com/v1.0/users/" + Uri.EscapeDataString(upn) + "/authentication/fido2Methods/" + authenticatorID;
            HttpClient cli = new HttpClient();
            cli = azureADConnectionToken;
            HttpResponseMessage response;
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("DELETE"), resource);
                response = await cli.SendAsync(request);
                string res = await response.Content.ReadAsStringAsync();
                if (response.StatusCode != HttpStatusCode.NoContent)
                {
                    throw new Exception("'Fido2Delete' Responeerror: " + response?.ToString());
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("'Fido2Delete' Error" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Requests an app-only token with the client_credentials grant from the tenant's
        /// oauth2/token endpoint. It returns a new HttpClient carrying the token as a Bearer header
        /// plus an Accept: application/json header. A response whose text lacks "access_token"
        /// becomes the exception message, wrapped by the catch. A body that is not JSON makes the
        /// deserialization throw before that check.
        /// </summary>
        private async Task<HttpClient> GetConnection(string clientId, string clientSecret, string tenantId)
        {
            HttpClient azureADConnectionToken = null;

            try
            {
                HttpClient oHttpClient = new HttpClient();

                Dictionary<string, string> dicPostData = new Dictionary<string, string>();
                dicPostData.Add("client_id", clientId);
                dicPostData.Add("scope", "https://management.azure.com/.default");
                dicPostData.Add("grant_type", "client_credentials");
                dicPostData.Add("client_secret", clientSecret);
                dicPostData.Add("resource", "https://graph.microsoft.com");
                string tokenEndpoint = "https://login.microsoftonline.com/" + tenantId + "/oauth2/token";

                FormUrlEncodedContent postData = new FormUrlEncodedContent(dicPostData);
                HttpResponseMessage response = await oHttpClient.PostAsync(tokenEndpoint, postData);

                string result = await response.Content.ReadAsStringAsync();

                Dictionary<string, string> dicAccessTokenResponse = JsonConvert.DeserializeObject<Dictionary<string, string>>(result);

                if (result.Contains("access_token"))
                {
                    string accessToken = dicAccessTokenResponse["access_token"];
                    MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
                    oHttpClient.DefaultRequestHeaders.Accept.Add(contentType);
                    oHttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    azureADConnectionToken = oHttpClient;
                }
                else
                {
                    throw new Exception(result);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetConnection'", ex);
            }
            return azureADConnectionToken;
        }

        /// <summary>
        /// Builds an MSAL confidential client from the token object's client id and tenant, using
        /// its certificate when one is set and its client secret otherwise. It then acquires a
        /// token for the Graph .default scope. The token and Accept header are attached as in
        /// GetConnection, so Execute gets an equivalent client from either path.
        /// </summary>
        private async Task<HttpClient> GetExistingConnection(AzureADConnectionToken AzureADConnectionTokenObject)
        {
            HttpClient azureADConnectionToken = null;

            try
            {
                HttpClient oHttpClient = new HttpClient();

                string[] scopes = new string[]
                {
                    "https://graph.microsoft.com/.default"
                };

                var authenticationResult = await ((AzureADConnectionTokenObject.Certificate != null) ? ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId).WithTenantId(AzureADConnectionTokenObject.TenantId).WithCertificate(AzureADConnectionTokenObject.Certificate).Build() : ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId).WithTenantId(AzureADConnectionTokenObject.TenantId).WithClientSecret(AzureADConnectionTokenObject.ClientSecret).Build()).AcquireTokenForClient(scopes).ExecuteAsync();

                MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
                oHttpClient.DefaultRequestHeaders.Accept.Add(contentType);
                oHttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authenticationResult.AccessToken);
                azureADConnectionToken = oHttpClient;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetExistingConnection'", ex);
            }
            return azureADConnectionToken;
        }
    }
}
