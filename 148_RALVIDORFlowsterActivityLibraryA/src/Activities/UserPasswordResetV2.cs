/*
 * Resets an Azure AD user's password through Microsoft Graph as a workflow activity. When the
 * activity is enabled and a UPN is given, Execute builds a bearer-authenticated HttpClient in one
 * of two ways. It uses GetExistingConnection (MSAL) when a connection token object is bound, and
 * otherwise GetConnection, a raw client-credentials token request. It then picks the new password
 * from one of three inputs. The Graph PATCH in ChangeUserPassword runs on a thread started by
 * BookmarkThread, which reports Success and tracking text through the bookmark id and resumes the
 * bookmark in a finally block. Errors before that thread reach ThrowException, while errors inside
 * it become Success = false.
 */
#region

using RALVIDOR.Helpers.Cryptography;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using Microsoft.Graph;
using Microsoft.Identity.Client;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// The permission and role text in this description matches the Forbidden message that
    /// ChangeUserPassword throws, so change both together.
    /// </summary>
    [CustomDescription("Change the password of an Azure AD User. Required: API Permissions: User.ReadWrite.All (Application), Admin Consent granted, and User Administrator or Password Administrator role assigned to the service principal.")]
    [DisplayName("User Password Reset V2")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Password Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(EditDesigner))]
    public class UserPasswordResetV2 : RALVIDORActivityBase
    {
        /// <summary>
        /// _CanInduceIdle lets the workflow idle while the bookmark created in Execute is pending.
        /// The two flags default to the string form of the editor enum values ("False" and "True"),
        /// the text that Execute later parses with Convert.ToBoolean.
        /// </summary>
        public UserPasswordResetV2()
        {
            _CanInduceIdle = true;
            ForceChangePasswordNextSignInWithMfa = TrueFalseEditor.TrueFalse.False.ToString();
            ForceChangePasswordNextSignIn = TrueFalseEditor.TrueFalse.True.ToString();
        }

        /// <summary>
        /// Typed as object and cast with "as" in Execute. A value of any other type, or no value,
        /// falls back to the ClientId, secret and TenantId inputs.
        /// </summary>
        [Category("Existing Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description(
            "Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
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
        /// Treated as ciphertext: Execute runs it through Decrypt.TripleDES, and only when
        /// ClientSecretBinding is blank or whitespace.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Client Secret")]
        [Description("Enter the Client Secret for the api.")]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientSecret { get; set; }

        /// <summary>
        /// Takes precedence over ClientSecret whenever it holds any non-whitespace text.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Client Secret Binding")]
        [Description(
            "Bind to a variable containing the encrypted Client Secret (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientSecretBinding { get; set; }

        /// <summary>
        /// Concatenated unescaped into the token endpoint path in GetConnection, so it must be a
        /// bare tenant id or domain.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Tenant Id")]
        [Description("Enter the Tenant Id of your organization.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TenantId { get; set; }

        /// <summary>
        /// A blank value makes Execute do nothing at all: no call, no tracking and no Success
        /// value. Otherwise it is URL-escaped into the Graph user path.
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
        /// Third choice for the new password, used only when both bindings below are blank. It is
        /// decrypted like the other encrypted inputs, not used as typed.
        /// </summary>
        [Category("Parameter")]
        [DisplayName("User Password")]
        [Description("Enter the password for the updated user. The password needs to satisfy the minimum requirements as specified in the password policies property. By default, a strong password is required.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPassword { get; set; }

        /// <summary>
        /// First choice for the new password; it is decrypted with the same key as the client
        /// secret.
        /// </summary>
        [Category("Parameter")]
        [DisplayName("User Password Binding")]
        [Description(
            "Bind to a variable containing the encrypted user password (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPasswordBinding { get; set; }

        /// <summary>
        /// Second choice, used as-is without decryption, and only when UserPasswordBinding is
        /// blank.
        /// </summary>
        [Category("Parameter")]
        [DisplayName("User Password Cleartext Binding ")]
        [Description("Bind to a variable containing the Cleartext user password.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CleartextUserPasswordBinding { get; set; }

        /// <summary>
        /// A plain string, not an InArgument, so it is fixed at design time. Convert.ToBoolean
        /// accepts "True"/"False" in any case, and any other text throws a FormatException that the
        /// outer catch hands to ThrowException.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("Force Change Password Next Sign In With Mfa")]
        [Description("If true, at next sign-in, the user must perform a multi-factor authentication (MFA) before being forced to change their password. The behavior is identical to forceChangePasswordNextSignIn except that the user is required to first perform a multi-factor authentication before password change. After a password change, this property will be automatically reset to false. If not set, default is false.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string ForceChangePasswordNextSignInWithMfa { get; set; }

        /// <summary>
        /// Parsed the same way as the MFA flag; both values are copied into the PasswordProfile
        /// sent to Graph.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("Force Change Password Next SignIn")]
        [Description("True if the user must change her password on the next login; otherwise false. If not set, default is false. NOTE: For Azure B2C tenants, set to false and instead use custom policies and user flows to force password reset at first sign in.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string ForceChangePasswordNextSignIn { get; set; }

        /// <summary>
        /// Assigned only from the worker thread via BookmarkSetValue. It is true only on a 204
        /// response and false when that thread catches an exception.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserEdit result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }


        /// <summary>
        /// Runs in three phases on the workflow thread: connection, password choice, and flag
        /// parsing. It then hands the network call to a bookmarked thread and returns, leaving the
        /// workflow idle until ResumeBookmark.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the enum's string form, so any other text disables the
            // activity silently.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
            {
                try
                {
                    HttpClient azureADConnectionToken;
                    // A bound object of the wrong type yields null here instead of throwing, which
                    // routes to the credential inputs below.
                    var azureADConnectionTokenObject = ConnectionToken.Get(context) as AzureADConnectionToken;
                    if (azureADConnectionTokenObject == null)
                    {
                        var clientId = ClientId.Get(context);
                        string decClientSecret;
                        // Both branches decrypt with the same key string, so a binding and a typed
                        // secret must be encrypted the same way.
                        if (!string.IsNullOrWhiteSpace(ClientSecretBinding.Get(context)))
                        {
                            decClientSecret = Decrypt.TripleDES(ClientSecretBinding.Get(context), Globals.GetString(Globals.lsb));
                        }
                        else
                        {
                            decClientSecret = Decrypt.TripleDES(ClientSecret.Get(context), Globals.GetString(Globals.lsb));
                        }
                        var tenantId = TenantId.Get(context);

                        // .Result blocks this thread until the token request completes. A failure
                        // arrives as an AggregateException wrapping GetConnection's exception,
                        // which the outer catch passes on.
                        azureADConnectionToken = GetConnection(clientId, decClientSecret, tenantId).Result;
                    }
                    else
                    {
                        // The connection object carries its own client id, tenant and credential,
                        // so the Connection category inputs are ignored on this path.
                        azureADConnectionToken = GetExistingConnection(azureADConnectionTokenObject).Result;
                    }

                    var upn = UserPrincipalName.Get(context);

                    // Precedence, traced: with UserPasswordBinding = "" and
                    // CleartextUserPasswordBinding = "Pw1!", the second branch returns "Pw1!"
                    // untouched. If both are filled, the encrypted binding wins.
                    var password = "";

                    if (!string.IsNullOrWhiteSpace(UserPasswordBinding.Get(context)))
                    {
                        password = Decrypt.TripleDES(UserPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrWhiteSpace(CleartextUserPasswordBinding.Get(context)))
                    {
                        password = CleartextUserPasswordBinding.Get(context);
                    }
                    else
                    {
                        password = Decrypt.TripleDES(UserPassword.Get(context), Globals.GetString(Globals.lsb));

                    }

                    // Also catches a decryption that yields empty or whitespace text, for example
                    // when all three password inputs are blank.
                    if (string.IsNullOrWhiteSpace(password))
                    {
                        ThrowException(context, new Exception("The new Password can't be empty!"), "Execute");
                    }

                    // Parsed before the bookmark is created, so a bad flag string fails
                    // synchronously through the outer catch rather than inside the thread.
                    var forceChangePasswordNextSignIn = Convert.ToBoolean(ForceChangePasswordNextSignIn);
                    var forceChangePasswordNextSignInWithMfa = Convert.ToBoolean(ForceChangePasswordNextSignInWithMfa);

                    // This branch hands all further work to a background thread through a
                    // bookmark, and a null client or blank UPN skips it. The lambda never uses
                    // context; every value it needs is captured in locals, and all output goes
                    // through bookmarkId.
                    if (azureADConnectionToken != null && !string.IsNullOrWhiteSpace(upn))
                    {
                        // The id ties together the tracking, output and resume calls made later
                        // from the worker thread.
                        var bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                        {
                            try
                            {
                                // .Result blocks the worker thread, not the workflow thread. A
                                // non-204 response throws from ChangeUserPassword and lands in the
                                // catch below.
                                var result = ChangeUserPassword(azureADConnectionToken, 
                                   forceChangePasswordNextSignIn,
                                   forceChangePasswordNextSignInWithMfa,
                                   password,
                                   upn).Result;

                                // Both operands are bool, so the non-short-circuit & gives the
                                // same outcome as &&. Tracking text is written only when
                                // TrackOutputs is Yes.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & result)
                                {
                                    BookmarkTrackData(bookmarkId, "The user password was successfully changed!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & !result)
                                {
                                    BookmarkTrackData(bookmarkId, "The user password was NOT successfully changed!");
                                }
                                // Runs whether or not tracking is on, so Success is set on every
                                // path that reaches the Graph call.
                                BookmarkSetValue(bookmarkId, Success, result);

                            }
                            catch (Exception ee)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // Interpolating ee uses its ToString, so the tracked text
                                    // includes the exception type, message, inner exceptions and
                                    // stack trace.
                                    BookmarkTrackData(bookmarkId, $"{"UserPasswordReset"} did not execute successfully. |Exception -> '{ee}'");
                                }
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // In finally, so the workflow always resumes, even after an
                                // exception, instead of waiting on the bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        }));
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // On this path no exception is raised and Success is left unassigned.
                            // The only sign of failure is this tracking entry, and only when
                            // tracking is on.
                            TrackData("Error", $"UserPasswordReset could not be updated. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Catches failures from the connection, password and flag steps, not from the
                    // worker thread, which has already been started by then.
                    ThrowException(context, e, "Execute");
                }
            }
        }

        /// <summary>
        /// Sends a PATCH to the Graph user resource with only the password profile in the body. It
        /// returns true on 204 No Content and throws on any other status.
        /// </summary>
        private async Task<bool> ChangeUserPassword(HttpClient azureADConnectionToken, 
           bool forceChangePasswordNextSignIn,
           bool forceChangePasswordNextSignInWithMfa,
           string password,
           string upn)
        {
            try
            {
                // Only PasswordProfile is assigned. With NullValueHandling.Ignore below, the other
                // User properties are dropped from the body, so a PATCH does not overwrite them.
                var user = new Microsoft.Graph.User
                {
                    PasswordProfile = new PasswordProfile
                    {
                        ForceChangePasswordNextSignIn = forceChangePasswordNextSignIn,
                        ForceChangePasswordNextSignInWithMfa = forceChangePasswordNextSignInWithMfa,
                        Password = password
                    }
                };

                var url = "https://graph.microsoft.com/v1.0/users/" + Uri.EscapeDataString(upn);

                // The camel-case resolver turns PasswordProfile into "passwordProfile" and
                // ForceChangePasswordNextSignIn into "forceChangePasswordNextSignIn", the property
                // names Graph uses in JSON.
                var jsonString = JsonConvert.SerializeObject(user,
                    new JsonSerializerSettings
                    {
                        ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver(),
                        NullValueHandling = NullValueHandling.Ignore
                    });

                // PATCH is built from its name; on a PATCH, Graph changes only the properties
                // present in the body.
                var request = new HttpRequestMessage(new HttpMethod("PATCH"), url);
                request.Content = new StringContent(jsonString, System.Text.Encoding.UTF8, "application/json");

                var response = await azureADConnectionToken.SendAsync(request);

                // Only 204 counts as success, so any other status throws, even another 2xx, and
                // the body is read to carry Graph's error text.
                if (response.StatusCode != System.Net.HttpStatusCode.NoContent)
                {
                    var json = await response.Content.ReadAsStringAsync();

                    // 403 gets a message naming the required permission and role, with the raw
                    // response appended.
                    if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                    {
                        throw new Exception("Insufficient permissions. Ensure the Azure AD app has 'User.ReadWrite.All' API permission with admin consent and the service principal has 'User Administrator' or 'Password Administrator' role. Response: " + json);
                    }

                    throw new Exception(string.Format("Error: {0} - {1}. Response: {2}", response.StatusCode, response.ReasonPhrase, json));
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // Rewraps with the same message and keeps the original as inner exception. The
                // caller's catch turns it into Success = false.
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Performs the OAuth2 client-credentials grant against the tenant's v2.0 token endpoint
        /// and returns a new HttpClient with the bearer token and a JSON Accept header set. It
        /// throws, wrapped, on any failure, so it never returns null.
        /// </summary>
        private async Task<HttpClient> GetConnection(string clientId, string clientSecret, string tenantId)
        {
            HttpClient result = null;
            try
            {
                var client = new HttpClient();

                var dict = new Dictionary<string, string>();
                dict.Add("client_id", clientId);
                dict.Add("client_secret", clientSecret);
                // The ".default" scope requests all application permissions already consented for
                // Graph, instead of naming them one by one.
                dict.Add("scope", "https://graph.microsoft.com/.default");
                dict.Add("grant_type", "client_credentials");

                string url = "https://login.microsoftonline.com/" + tenantId + "/oauth2/v2.0/token";

                // The token endpoint expects form-encoded fields, not JSON, hence
                // FormUrlEncodedContent.
                var req = new FormUrlEncodedContent(dict);

                var response = await client.PostAsync(url, req);
                var content = await response.Content.ReadAsStringAsync();
                var v = JsonConvert.DeserializeObject<Dictionary<string, string>>(content);
                // Success is detected by the text "access_token" appearing anywhere in the body.
                // Otherwise the whole body becomes the exception message, so the token service's
                // error text reaches the caller.
                if (content.Contains("access_token"))
                {
                    string accessToken = v["access_token"];

                    var type = new MediaTypeWithQualityHeaderValue("application/json");
                    client.DefaultRequestHeaders.Accept.Add(type);

                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                    result = client;
                }
                else
                {
                    throw new Exception(content);
                }
            }
            catch (Exception e)
            {
                // The inner exception keeps the token service's message; the outer one names the
                // step that failed.
                throw new Exception("An error occured during 'GetConnection'", e);
            }

            return result;
        }

        /// <summary>
        /// Gets an app-only Graph token with MSAL from the stored connection details and returns a
        /// new HttpClient set up the same way as in GetConnection.
        /// </summary>
        private async Task<HttpClient> GetExistingConnection(AzureADConnectionToken AzureADConnectionTokenObject)
        {
            HttpClient result = null;
            try
            {
                var client = new HttpClient();

                var scopes = new[] { "https://graph.microsoft.com/.default" };
                // A non-null certificate takes precedence, and the client secret is used only when
                // no certificate is present. A new confidential client is built on every call.
                var authenticationResult = await (AzureADConnectionTokenObject.Certificate != null 
                    ? ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                        .WithTenantId(AzureADConnectionTokenObject.TenantId)
                        .WithCertificate(AzureADConnectionTokenObject.Certificate).Build()
                    : ConfidentialClientApplicationBuilder.Create(AzureADConnectionTokenObject.ClientId)
                        .WithTenantId(AzureADConnectionTokenObject.TenantId)
                        .WithClientSecret(AzureADConnectionTokenObject.ClientSecret).Build()
                    )
                    .AcquireTokenForClient(scopes)
                    .ExecuteAsync();

                var type = new MediaTypeWithQualityHeaderValue("application/json");
                client.DefaultRequestHeaders.Accept.Add(type);

                // Only the access token string is kept; the token's expiry is not tracked, so the
                // client is meant for this one request.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authenticationResult.AccessToken);
                result = client;
                        
            }
            catch (Exception e)
            {
                // Wraps MSAL failures, such as a bad tenant or credential, under a message naming
                // this step, with the original as inner exception.
                throw new Exception("An error occured during 'GetExistingConnection'", e);
            }

            return result;
        }
    }
}
