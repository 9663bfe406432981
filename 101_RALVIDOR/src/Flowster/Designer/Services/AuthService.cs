/*
 * Logs the designer in to the REST API and returns a TokenResponse that pairs a JWTToken with an
 * error message. There are three routes: a username and password posted to the JWT endpoint, an
 * Azure AD token from MSAL, or a Google OAuth token; each external token is swapped for an API JWT
 * through the external provider endpoint. On success the JWT is handed to
 * HttpClientService.SetToken, and the other services here also use HttpClientService for their
 * calls. Static fields keep the last password credentials and the external client id between
 * calls. RefreshToken replays those credentials, so it depends on GetTokenAsync having run first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Net.Http;
using Microsoft.Identity.Client;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Security.Cryptography;
using System.Collections.Generic;
using Google.Apis.Auth.OAuth2;
using System.Threading;
using Google.Apis.Util.Store;

namespace RALVIDOR.Flowster.Designer.Services
{
    public static class AuthService
    {
        /// <summary>
        /// GetTokenAsync overwrites _user and _pass on every call, and RefreshToken reuses them.
        /// _clientId is set by the Azure and Google login methods and is posted by GetTenantDtos.
        /// </summary>
        private static string _user, _pass, _clientId;
        /// <summary>
        /// Delegated Microsoft Graph scopes used by the silent and interactive MSAL requests. The
        /// client-credentials path uses its own .default scope instead.
        /// </summary>
        private static readonly string[] _scopes =
        {
            "https://graph.microsoft.com/User.Read",
            "https://graph.microsoft.com/Group.Read.All",
            "https://graph.microsoft.com/GroupMember.Read.All",
            "https://graph.microsoft.com/User.Read.All"
        };
        /// <summary>
        /// Before any GetTokenAsync call, both stored credentials are null, and they are posted as
        /// null.
        /// </summary>
        public static async Task<bool> RefreshToken()
        {
            var res = await GetTokenAsync(_user, _pass);

            // An empty or whitespace message is how every success path below marks success, so it
            // is the only case that yields true.
            if (string.IsNullOrWhiteSpace(res.Exception))
                return true;

            return false;
        }

        public static async Task<TokenResponse> GetTokenAsync(string username, string password)
        {
            _user = username;
            _pass = password;
            var jsSer = new JavaScriptSerializer();
            // Starts as a plain object so that the type tests after the request can tell a
            // JWTToken result from anything else.
            object response = new object();
            try
            {
                response = await HttpClientService.PostAsync<JWTToken>("api/jwt", new { username, password });
            }
            catch (Exception exc)
            {
                // Used when the exception text is not JSON for ErrorClassModel. A parse failure is
                // swallowed, so this default message stays.
                string message = "Connection With Api Failed!";
                try
                {
                    var responseError = jsSer.Deserialize<ErrorClassModel>(exc.Message);
                    if (responseError != null)
                    {
                        message = responseError.Summarry;
                    }
                }
                catch (Exception)
                {
                }
                // A failed request never reaches SetToken, so any token set earlier stays in
                // HttpClientService.
                return new TokenResponse(new JWTToken(), message);
            }
            try
            {
                // A null result from PostAsync fails this pattern test and is reported as a
                // missing-roles message, not as a connection error.
                if (response is JWTToken responseToken)
                {
                    HttpClientService.SetToken(responseToken);
                    return new TokenResponse(responseToken, string.Empty);
                }
                else
                    return new TokenResponse(new JWTToken(), $"User has no roles!");
            }
            catch (Exception)
            {
                // Reached only if SetToken throws. A string response is read as a JSON string to
                // form the message, and anything else becomes the generic credentials message.
                if (response is string resString)
                    return new TokenResponse(new JWTToken(), jsSer.Deserialize<string>(resString));
                else
                    return new TokenResponse(new JWTToken(), $"Invalid credentials");
            }
        }

        /// <summary>
        /// Posts the pair (-1, _clientId). Both a null result and any exception give an empty list,
        /// so the caller cannot tell a failure from having no tenants.
        /// </summary>
        public static async Task<List<TenantDto>> GetTenantDtos()
        {
            string url = "api/FlowsterInstance/LoginBasedAdminTenantDtos";
            var parameters = new Tuple<int, string>(-1, _clientId);
            try
            {
                var responseInstances = await HttpClientService.PostAsync<List<TenantDto>>(url, parameters);
                return responseInstances ?? new List<TenantDto>();
            }
            catch (Exception)
            {
                return new List<TenantDto>();
            }
        }

        /// <summary>
        /// Any exception yields (-1, false). Otherwise the server's pair is returned unchanged, and
        /// that includes null.
        /// </summary>
        public static async Task<Tuple<int, bool>> LogonTenant(string samAccount, int clientId)
        {
            string url = "api/jwt/LogonTenant";
            var parameters = new Tuple<string, int>(samAccount, clientId);
            try
            {
                var response = await HttpClientService.PostAsync<Tuple<int, bool>>(url, parameters);
                return response;
            }
            catch (Exception)
            {
                return new Tuple<int, bool>(-1, false);
            }
        }
        /// <summary>
        /// The tenant name goes in the request body, not in the path. On an exception the message
        /// is written to the console and the empty list created above is returned.
        /// </summary>
        public static async Task<List<GetProviderTypeViewModel>> GetProviderTypesForTenantAsync(string tenant)
        {
            string url = "api/AuthProvider/tenant/";

            List<GetProviderTypeViewModel> response = new List<GetProviderTypeViewModel>();
            try
            {
                response = await HttpClientService.PostAsync<List<GetProviderTypeViewModel>>(url, tenant);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }
        /// <summary>
        /// On an exception this returns a newly constructed AuthProviderDto with default fields,
        /// not null, so callers must check its contents.
        /// </summary>
        public static async Task<AuthProviderDto> GetProviderForTenantByTypeAsync(GetProviderTypeViewModel providerType)
        {
            string url = "api/AuthProvider/tenantType/";

            AuthProviderDto response = new AuthProviderDto();
            try
            {
                response = await HttpClientService.PostAsync<AuthProviderDto>(url, providerType);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return response;
        }
        /// <summary>
        /// Exchanges an external provider's access token for an API JWT. It returns null on any
        /// exception, and both callers report null as a missing-roles message.
        /// </summary>
        private static async Task<JWTToken> GenerateTokenForExternalUserAsync(UserHasAccessViewModel hasAccess)
        {
            string url = "api/externalProvider";
            try
            {
                return await HttpClientService.PostAsync<JWTToken>(url, hasAccess);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Client-credentials login. It first tries the silent cache with _scopes and, when MSAL
        /// asks for UI, falls back to an app-only token for the Graph .default scope. The result is
        /// tagged "azure.client", or is null if both attempts fail to produce a token.
        /// </summary>
        private static async Task<(string id, string token, string provider, DateTime expires)?> AuthenticateClientAsync(string clientId, string clientSecret, string tenantId)
        {
            IConfidentialClientApplication app = ConfidentialClientApplicationBuilder.Create(clientId).WithClientSecret(clientSecret).WithAuthority(AzureCloudInstance.AzurePublic, tenantId, true).Build();

            var accounts = await app.GetAccountsAsync();
            // A confidential client usually has no cached user accounts, so account is normally
            // null here.
            var account = accounts.FirstOrDefault();

            AuthenticationResult result = null;
            try
            {
                result = await app.AcquireTokenSilent(_scopes, account).ExecuteAsync();
            }
            catch (MsalUiRequiredException ex)
            {
                System.Diagnostics.Debug.WriteLine($"MsalUiRequiredException: {ex.Message}");

                try
                {
                    // A failure here leaves result null, so the method returns null rather than
                    // throwing.
                    result = await app.AcquireTokenForClient(new string[] { "https://graph.microsoft.com/.default" }).ExecuteAsync();
                }
                catch (MsalException)
                {
                }
            }

            if (result != null)
            {
                return (result.UniqueId, result.AccessToken, "azure.client", result.ExpiresOn.UtcDateTime);
            }
            return null;
        }

        internal static async Task<TokenResponse> AuthenticateViaOtherProviderAsync(AuthProviderDto authProvider, string tenantName)
        {
            _clientId = authProvider.ClientId;
            // Public client for interactive sign-in, with a loopback redirect and the authority
            // built from the provider's tenant id. The stored _clientId is replaced first, even if
            // the sign-in later fails.
            IPublicClientApplication app = PublicClientApplicationBuilder.Create(authProvider.ClientId).WithRedirectUri("http://localhost").WithAuthority(AzureCloudInstance.AzurePublic, authProvider.TenantId, true).Build();
            var accounts = await app.GetAccountsAsync();
            var account = accounts.FirstOrDefault();

            AuthenticationResult result = null;
            try
            {
                // With no cached account, account is null and AcquireTokenSilent throws
                // MsalUiRequiredException, so a first login always goes to the interactive prompt
                // below.
                result = await app.AcquireTokenSilent(_scopes, account).ExecuteAsync();
            }
            catch (MsalUiRequiredException ex)
            {
                // A MsalUiRequiredException happened on AcquireTokenSilent.
                // This indicates you need to call AcquireTokenInteractive to acquire a token
                System.Diagnostics.Debug.WriteLine($"MsalUiRequiredException: {ex.Message}");

                try
                {
                    result = await app.AcquireTokenInteractive(_scopes)
                                       .WithAccount(accounts.FirstOrDefault())
                                       .WithPrompt(Prompt.SelectAccount)
                                       .ExecuteAsync();
                }
                catch (MsalException msalex)
                {
                    // Cancelling the prompt or any other MSAL error ends the login here, with
                    // MSAL's message as the error.
                    return new TokenResponse(new JWTToken(), msalex.Message);
                }
            }

            if (result != null)
            {
                // The raw Azure id and access token are stored globally before the expiry check
                // and the API exchange, so they are kept even when the API refuses the user.
                Classes.Globals.ExternalId = result.UniqueId;
                Classes.Globals.ExternalToken = result.AccessToken;
                var accessToken = result.AccessToken;
                // A token that has already expired falls through to the credentials message at the
                // end of the method.
                if (result.ExpiresOn > DateTime.UtcNow)
                {
                    var jwtToken = await GenerateTokenForExternalUserAsync(new UserHasAccessViewModel { AccessToken = accessToken, TenantName = tenantName, providerType = 1 /*Azure provider*/ });
                    if (jwtToken != null)
                    {
                        HttpClientService.SetToken(jwtToken);
                        return new TokenResponse(jwtToken, string.Empty);
                    }
                    else
                        return new TokenResponse(new JWTToken(), $"User has no roles!");
                }
            }
            return new TokenResponse(new JWTToken(), $"Invalid credentials");
        }
        /// <summary>
        /// Google login. AuthorizeAsync runs the browser consent flow and stores the resulting
        /// token in a FileDataStore under the application data folder.
        /// </summary>
        public static async Task<TokenResponse> AuthenticateViaGoogleProviderAsync(AuthProviderDto provider, string tenantName)
        {
            _clientId = provider.ClientId;
            String[] scopes = { "https://www.googleapis.com/auth/userinfo.email", "https://www.googleapis.com/auth/plus.login" };
            UserCredential credential;
            credential = await GoogleWebAuthorizationBroker.AuthorizeAsync(
                new ClientSecrets
                {
                    ClientId = provider.ClientId,
                    ClientSecret = provider.ClientSecret
                },
                scopes,
                "user",
                CancellationToken.None,
                new FileDataStore("Auth.Api.Store" + DateTime.Now.ToBinary().ToString(), false),null);

            if (credential != null)
            {
                var accessToken = credential.Token.AccessToken;
                if (!string.IsNullOrWhiteSpace(accessToken))
                {
                    // Same exchange as the Azure path, but marked with provider type 2.
                    var jwtToken = await GenerateTokenForExternalUserAsync(new UserHasAccessViewModel { AccessToken = accessToken, TenantName = tenantName, providerType = 2 /*Google provider*/});
                    if (jwtToken != null)
                    {
                        HttpClientService.SetToken(jwtToken);
                        return new TokenResponse(jwtToken, string.Empty);
                    }
                    else
                        return new TokenResponse(new JWTToken(), $"User has no roles!");
                }
            }
            return new TokenResponse(new JWTToken(), $"Invalid credentials");
        }

    }

    /// <summary>
    /// Result of every login route. Failures carry a new, empty JWTToken, never null, together with
    /// a non-empty message, while success carries an empty message.
    /// </summary>
    public class TokenResponse
    {
        public JWTToken Token { get; set; }
        public string Exception { get; set; }

        public TokenResponse(JWTToken token, string exc)
        {
            this.Token = token;
            this.Exception = exc;
        }
    }

    /// <summary>
    /// Properties without a JsonProperty attribute bind by their own names. Failure results use a
    /// new instance with every field left at its default.
    /// </summary>
    public class JWTToken
    {
        // The REST API's api/jwt answer names these access_token and expires_in.
        [Newtonsoft.Json.JsonProperty("access_token")]
        public string AccessToken { get; set; }
        [Newtonsoft.Json.JsonProperty("expires_in")]
        public string ExpiresIn { get; set; }
        public string UserName { get; set; }
        public int UserId { get; set; }
        public int TenantId { get; set; }
        public string Domain { get; set; }
        public string DisplayName { get; set; }
    }
}
