/*
 * Resets an Azure AD user's password through Microsoft Graph as a workflow activity. Execute reads
 * and decrypts the connection and password arguments, then calls GetConnection, which posts the
 * username, password and client credentials to the Azure AD token endpoint and returns an
 * HttpClient carrying the bearer token. The Graph update runs on a bookmark thread:
 * ChangeUserPassword sends a PATCH with the new passwordProfile, and the thread records the
 * outcome in Success before resuming the bookmark. All argument values are read from the context
 * inside Execute and captured by the thread's closure, because the context cannot be used once
 * Execute returns.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.IO;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using Attributes = RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Text;
using Newtonsoft.Json;
using Microsoft.Identity.Client;
using System.Security.Claims;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// Designer metadata that places the activity in the Azure AD password management branch of the
    /// toolbox tree and shows it under the display name given below.
    /// </summary>
    [Attributes.ActivityTreePath("Flowster Solutions/Azure Active Directory/Password Management")]
    [Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [CustomDescription("Change the password of an Azure AD User. API Permissions: User.ReadWrite.All, User.ManageIdentities.All, Directory.ReadWrite.All. The User mube be member of the role Password Administrator")]
    [Designer(typeof(Designers.EditDesigner))]
    [Attributes.ShowInToolbox(true)]
    [DisplayName("User Password Reset")]
    public class UserPasswordReset : RALVIDORActivityBase
    {
        #region Connection

        /// <summary>
        /// Read as given, with no decryption, and sent as client_id in the token request.
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Connection")]
        [DisplayName("Client ID")]
        [Description("Enter the client id for the connection (sometimes called AppId).")]
        public InArgument<string> ClientId { get; set; }

        /// <summary>
        /// Holds an encrypted value. Execute decrypts it only when ClientSecretBinding is blank, so
        /// a non-blank binding always takes its place.
        /// </summary>
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Connection")]
        [DisplayName("Client Secret")]
        [Description("Enter the Client Secret for the api.")]
        public InArgument<string> ClientSecret { get; set; }

        /// <summary>
        /// Also expected to hold an encrypted value. It goes through the same Decrypt.TripleDES
        /// call and key as ClientSecret.
        /// </summary>
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Connection")]
        [DisplayName("Client Secret Binding")]
        [Description("Bind to a variable containing the encrypted Client Secret (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        public InArgument<string> ClientSecretBinding { get; set; }

        /// <summary>
        /// Account used to obtain the token, sent as username in the password grant. It is not the
        /// account whose password is changed; that one is UserPrincipalName.
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Connection")]
        [DisplayName("Username")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Encrypted password of the Username account. AzurePasswordBinding replaces it whenever
        /// that binding is non-blank.
        /// </summary>
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Connection")]
        [DisplayName("Password")]
        [Description("Enter the password for the user.")]
        public InArgument<string> AzurePassword { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Connection")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        public InArgument<string> AzurePasswordBinding { get; set; }


        #endregion

        #region Parameter

        /// <summary>
        /// Target of the reset. A blank value makes Execute do nothing at all and leaves Success
        /// unset. It is escaped with Uri.EscapeDataString before it goes into the Graph URL.
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Parameter")]
        [Browsable(true)]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        public InArgument<string> UserPrincipalName { get; set; }

        /// <summary>
        /// Lowest-priority source of the new password, used only when both bindings below are
        /// blank. It is decrypted before use.
        /// </summary>
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Parameter")]
        [Browsable(true)]
        [DisplayName("User Password")]
        [Description("Enter the password for the updated user. The password needs to satisfy the minimum requirements as specified in the password policies property. By default, a strong password is required.")]
        public InArgument<string> UserPassword { get; set; }

        /// <summary>
        /// Highest-priority source of the new password. Execute checks it first and decrypts it.
        /// </summary>
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Parameter")]
        [Browsable(true)]
        [DisplayName("User Password Binding")]
        [Description("Bind to a variable containing the encrypted user password (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        public InArgument<string> UserPasswordBinding { get; set; }

        /// <summary>
        /// Second in priority, after UserPasswordBinding. Unlike the other two sources, it is used
        /// as is, with no decryption.
        /// </summary>
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Parameter")]
        [Browsable(true)]
        [DisplayName("User Password Cleartext Binding ")]
        [Description("Bind to a variable containing the Cleartext user password.")]
        public InArgument<string> CleartextUserPasswordBinding { get; set; }

        /// <summary>
        /// Held as text rather than as an argument. Execute turns it into a bool with
        /// Convert.ToBoolean, so any non-null text other than "True" or "False" throws a
        /// FormatException that ends in ThrowException.
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Parameter")]
        [Browsable(true)]
        [DisplayName("Force Change Password Next Sign In With Mfa")]
        [Description("If true, at next sign-in, the user must perform a multi-factor authentication (MFA) before being forced to change their password. The behavior is identical to forceChangePasswordNextSignIn except that the user is required to first perform a multi-factor authentication before password change. After a password change, this property will be automatically reset to false. If not set, default is false.")]
        public string ForceChangePasswordNextSignInWithMfa { get; set; }

        /// <summary>
        /// Parsed the same way as ForceChangePasswordNextSignInWithMfa. Both values are sent
        /// together in the passwordProfile.
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Parameter")]
        [Browsable(true)]
        [DisplayName("Force Change Password Next SignIn")]
        [Description("True if the user must change her password on the next login; otherwise false. If not set, default is false. NOTE: For Azure B2C tenants, set to false and instead use custom policies and user flows to force password reset at first sign in.")]
        public string ForceChangePasswordNextSignIn { get; set; }

        /// <summary>
        /// Set from the bookmark thread: true only when Graph answered 204, false on any exception
        /// during the change. It is not set when Execute skips the work or fails before the
        /// bookmark is created.
        /// </summary>
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Attributes.ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserEdit result. True if successful.")]
        public OutArgument<bool> Success { get; set; }
        #endregion

        public UserPasswordReset()
        {
            // Marks the activity as able to go idle, which the bookmark created in Execute depends
            // on.
            _CanInduceIdle = true;
            // Defaults: the MFA-gated forced change is on and the plain forced change is off. The
            // enum names give the strings "True" and "False" that Convert.ToBoolean parses later.
            ForceChangePasswordNextSignInWithMfa = ParameterEditors.TrueFalseEditor.TrueFalse.True.ToString();
            ForceChangePasswordNextSignIn = ParameterEditors.TrueFalseEditor.TrueFalse.False.ToString();
        }
        protected override void Execute(NativeActivityContext context)
        {
            // Work happens only when Enabled is "Yes" and a target UPN is present. Otherwise the
            // activity completes without calling Graph or setting Success.
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(UserPrincipalName.Get(context)))
            {
                try
                {
                    string clientId = ClientId.Get(context);
                    // A non-blank binding takes precedence over the ClientSecret property. Either
                    // way the value is decrypted with the key from Globals.GetString(Globals.lsb).
                    string clientSecret = string.IsNullOrWhiteSpace(ClientSecretBinding.Get(context)) ? Decrypt.TripleDES(ClientSecret.Get(context), Globals.GetString(Globals.lsb)) : Decrypt.TripleDES(ClientSecretBinding.Get(context), Globals.GetString(Globals.lsb));
                    string username = Username.Get(context);
                    string password = string.IsNullOrWhiteSpace(AzurePasswordBinding.Get(context)) ? Decrypt.TripleDES(AzurePassword.Get(context), Globals.GetString(Globals.lsb)) : Decrypt.TripleDES(AzurePasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    // Blocks on the async token request. A failure surfaces here wrapped in an
                    // AggregateException and is handled by the outer catch.
                    HttpClient azureADConnectionToken = GetConnection(clientId, clientSecret, password, username).Result;

                    var upn = UserPrincipalName.Get(context);

                    string CleartextPasswordParameter;

                    // Precedence for the new password: encrypted binding, then cleartext binding,
                    // then the encrypted UserPassword property. For example, if only
                    // CleartextUserPasswordBinding is set to "Pa55word!", that text is sent
                    // unchanged.
                    if (!string.IsNullOrWhiteSpace(UserPasswordBinding.Get(context)))
                    {
                        CleartextPasswordParameter = Decrypt.TripleDES(UserPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrWhiteSpace(CleartextUserPasswordBinding.Get(context)))
                    {
                        CleartextPasswordParameter = CleartextUserPasswordBinding.Get(context);
                    }
                    else
                    {
                        CleartextPasswordParameter = Decrypt.TripleDES(UserPassword.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // Checked on the resolved value, after any decryption has been applied.
                    if (string.IsNullOrWhiteSpace(CleartextPasswordParameter))
                    {
                        ThrowException(context, new Exception("The new Password can't be empty!"), "Execute");
                    }

                    // Parsed here, before the bookmark, so a malformed flag fails on the workflow
                    // thread and reaches the outer catch instead of the bookmark thread.
                    bool forceChangePasswordNextSignIn = Convert.ToBoolean(ForceChangePasswordNextSignIn);
                    bool forceChangePasswordNextSignInWithMfa = Convert.ToBoolean(ForceChangePasswordNextSignInWithMfa);

                    if (azureADConnectionToken != null && !string.IsNullOrWhiteSpace(upn))
                    {
                        // The bookmark id ties the background thread's tracking, output value and
                        // resume call to this activity instance.
                        string bookmarkId = CreateBookmark(context);
                        // Runs the Graph call off the workflow thread. The lambda uses only
                        // captured locals and the bookmark id, never the context.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // ChangeUserPassword either returns true or throws, so a false
                                // Success comes only through the catch below.
                                bool successfulExecution = ChangeUserPassword(azureADConnectionToken, forceChangePasswordNextSignIn, forceChangePasswordNextSignInWithMfa, CleartextPasswordParameter, upn).Result;

                                // Tracking messages are written only when TrackOutputs is "Yes".
                                // Success is set either way.
                                if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString() & successfulExecution == true)
                                {
                                    BookmarkTrackData(bookmarkId, $"The user password was successfully changed!");
                                }
                                else if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString() & successfulExecution == false)
                                {
                                    BookmarkTrackData(bookmarkId, $"The user password was NOT successfully changed!");
                                }

                                BookmarkSetValue(bookmarkId, Success, successfulExecution);
                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The full exception text, including inner exceptions from the
                                    // token or Graph calls, goes into the tracked message.
                                    BookmarkTrackData(bookmarkId, $"{nameof(UserPasswordReset)} did not execute successfully. |Exception -> '{ex}'");
                                }
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Placed in finally so the waiting workflow resumes on success and
                                // failure alike. Without this call the instance would stay
                                // suspended on the bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // Reached when no client or UPN is available. Only a tracking message is
                        // written: no exception is raised and Success stays unset.
                        if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", $"UserPasswordReset could not be updated. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Covers decryption, token, parsing and validation failures raised before the
                    // bookmark thread starts.
                    ThrowException(context, ex, "Execute");
                }
            }
        }

        /// <summary>
        /// Sends one PATCH to the Graph users endpoint to set passwordProfile. It returns true when
        /// Graph answers 204 No Content; any other status or error is thrown as an exception that
        /// carries the original one as its inner exception.
        /// </summary>
        private async Task<bool> ChangeUserPassword(HttpClient azureADConnectionToken, bool forceChangePasswordNextSignIn, bool forceChangePasswordNextSignInWithMfa, string CleartextPasswordParameter, string upn)
        {
            var query = $"Https://graph.microsoft.com/v1.0/users/" + Uri.EscapeDataString(upn);
            HttpClient meGraphClient = new HttpClient();
            // The request goes through the client returned by GetConnection, which already carries
            // the bearer token and the JSON Accept header.
            meGraphClient = azureADConnectionToken;
            string jsonResult = "";

            try
            {
                // Create the request body.
                var partialUserObj = new
                {
                    passwordProfile = new Dictionary<string, object>
                    {
                        { "forceChangePasswordNextSignIn", forceChangePasswordNextSignIn },
                        { "forceChangePasswordNextSignInWithMfa", forceChangePasswordNextSignInWithMfa },
                        { "password", CleartextPasswordParameter }
                    }
                };

                var serializationSettings = new JsonSerializerSettings();
                serializationSettings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;
                // With the constructor's default flags this serializes to
                // {"passwordProfile":{"forceChangePasswordNextSignIn":false,"forceChangePasswordNextSignInWithMfa":true,"password":"..."}}.
                // The dictionary keys keep their exact casing.
                var requestBodyJson = JsonConvert.SerializeObject(partialUserObj, serializationSettings);

                // Setup the HTTP request.
                HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), query);
                // PATCH updates only the properties in the body and leaves the rest of the user
                // object unchanged.
                request.Content = new StringContent(requestBodyJson, Encoding.UTF8, "application/json");

                // Issue the request.
                HttpResponseMessage response = await meGraphClient.SendAsync(request);
                // The body is read before the status check, but only the status decides the
                // result.
                jsonResult = await response.Content.ReadAsStringAsync();

                // Check for status, one user property modified returns 204 - no content
                if (response.StatusCode != System.Net.HttpStatusCode.NoContent)
                {
                    // The message holds the response's status line and headers through ToString,
                    // not the body read above.
                    throw new Exception("Error: " + response?.ToString());
                }

                return true;
            }
            catch (Exception ex)
            {
                // Keeps the message and nests the original exception, so callers see it as
                // InnerException.
                throw new Exception(ex.Message, ex);
            }

        }
        /// <summary>
        /// Gets a Graph token with the OAuth2 password grant against the common v1 token endpoint
        /// and returns a new HttpClient preset with it. It never returns null, because a response
        /// without an access token is thrown as an exception.
        /// </summary>
        private async Task<HttpClient> GetConnection(string clientId, string clientSecret, string password, string username)
        {
            HttpClient httpClient = null;

            try
            {
                HttpClient client = new HttpClient();

                // Form fields for the password grant. The resource field names Graph as the token
                // audience, as the v1 endpoint expects.
                var body = new Dictionary<string, string>()
            {
                {"client_id", clientId},
                {"scope", "user.read%20openid%20profile%20offline_access"},
                {"grant_type", "password"},
                {"password", password},
                {"username", username},
                {"client_secret", clientSecret},
                {"resource", "https://graph.microsoft.com"}
            };

                //Get the access_token
                string result = await (await client.PostAsync("https://login.microsoftonline.com/common/oauth2/token", new FormUrlEncodedContent(body))).Content.ReadAsStringAsync();
                // The token is cut out of the raw JSON text instead of being deserialized, so the
                // steps below depend on the exact layout of the response.
                int pFrom = result.IndexOf("access_token\":");
                if (pFrom != -1)
                {
                    // Skips the 14-character key plus its opening quote. Worked example: for
                    // {"access_token":"abc","refresh_token":"xyz"}, pFrom is 2 and res starts at
                    // abc.
                    String res = result.Substring(pFrom + 15);
                    // Drops the closing quote and brace, so res becomes abc","refresh_token":"xyz
                    // (25 characters).
                    res = res.Substring(0, res.Length - 2);
                    int pTo = res.IndexOf("refresh_token\":");
                    // token is everything from refresh_token onward, here refresh_token":"xyz (19
                    // characters). If refresh_token is absent, pTo is -1 and Substring throws,
                    // which ends in the catch below.
                    String token = res.Substring(pTo);
                    // Removes the three separator characters "," before refresh_token: a length of
                    // 25 - 19 - 3 = 3 gives "abc". This expects refresh_token to follow
                    // access_token directly.
                    String access = res.Substring(0, res.Length - token.Length - 3);

                    MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
                    // The headers are set on the client itself, so every later request through it,
                    // including the PATCH, sends them.
                    client.DefaultRequestHeaders.Accept.Add(contentType);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", access);

                    httpClient = client;
                }
                else
                {
                    // The raw token endpoint response becomes the message, and the catch below
                    // wraps it again.
                    throw new Exception($"{result}");
                }

            }
            catch (Exception ex)
            {
                // Every failure, including the one above, leaves as a single exception with this
                // message and the cause as InnerException.
                throw new Exception("An error occured during 'GetConnection'", ex);
            }

            // Only reached after the client was assigned, since every other path throws.
            return httpClient;
        }
    }
}
