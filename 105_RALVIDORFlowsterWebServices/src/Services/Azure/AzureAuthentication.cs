/*
 * Signs in to Azure AD with MSAL, either interactively as a user or as the application with a
 * client secret, and keeps the tokens and UTC expiry times in the session through ISessionService.
 * GetUserProfileAsync and GetMemberGroups send the stored user token to Microsoft Graph's /me
 * endpoints and return null until AuthenticateAsync has stored one. The application token goes
 * under the key that AzureGroups and AzureUsersService read. Caught MsalException and Graph
 * failures are logged and come back as null.
 */
using RALVIDOR.Flowster.Web.Infrastructure.Models.External;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Services.Interfaces.External;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Services.Azure
{
    public class AzureAuthentication : IExternalAuthentication
    {
        private readonly ILogger _logger;
        private readonly ISessionService _sessionService;
        /// <summary>
        /// Delegated Graph permissions requested at interactive sign-in, for reading users, groups
        /// and memberships.
        /// </summary>
        private readonly string[] _scopes = { "https://graph.microsoft.com/User.Read", "https://graph.microsoft.com/Group.Read.All", "https://graph.microsoft.com/GroupMember.Read.All", "https://graph.microsoft.com/User.Read.All" };

        public AzureAuthentication(ILoggerFactory loggerFactory, ISessionService sessionService)
        {
            _logger = loggerFactory.CreateLogger("AzureAuthentication");
            _sessionService = sessionService;
        }

        public async Task<AuthResult> AuthenticateAsync(string clientId, string tenantId)
        {
            // The app is rebuilt on every call, so the account list below comes only from this
            // instance's token cache. The authority is the given tenant in the public cloud, with
            // validation on.
            var app = PublicClientApplicationBuilder.Create(clientId)
                   .WithRedirectUri("http://localhost")
                   .WithAuthority(AzureCloudInstance.AzurePublic
                   , tenantId
                    , true)
                   .Build();

            var accounts = await app.GetAccountsAsync();
            AuthenticationResult result = null;
            AuthResult returnValue = null;

            try
            {
                // With no cached account, FirstOrDefault gives null, and the SelectAccount prompt
                // makes the user pick an account.
                result = await app.AcquireTokenInteractive(_scopes)
                        .WithAccount(accounts.FirstOrDefault())
                        .WithPrompt(Microsoft.Identity.Client.Prompt.SelectAccount)
                        .ExecuteAsync();


            }
            catch (MsalException msal)
            {
                // Only MsalException is caught; result stays null, so null is returned and the
                // session is left unchanged.
                _logger.LogError(msal.Message);
            }

            if (result != null)
            {
                // GetToken and IsTokenValid read these keys back.
                _sessionService.SetValueForKey<string>("ExternalAccessToken", result.AccessToken);
                _sessionService.SetValueForKey<string>("AzureAccount", result.Account.Username);
                _sessionService.SetValueForKey<DateTime>("AzureExpires", result.ExpiresOn.UtcDateTime);
                returnValue = new AuthResult(result.UniqueId, result.AccessToken, result.Account.Username, result.ExpiresOn.UtcDateTime);
            }
            return returnValue;
        }

        public async Task<AuthResult> AuthenticateClientAsync(string clientId, string clientSecret, string tenantId)
        {
            // Client-credentials flow: the token belongs to the application, so there is no
            // account or prompt.
            var app = ConfidentialClientApplicationBuilder.Create(clientId)
                  .WithClientSecret(clientSecret)
                  .WithAuthority(AzureCloudInstance.AzurePublic
                  , tenantId
                  , true)
                  .Build();

            AuthenticationResult result = null;
            // .default requests every application permission already granted to the app
            // registration.
            String[] scopes = new string[] { "https://graph.microsoft.com/.default" };
            AuthResult returnValue = null;

            try
            {
                result = await app.AcquireTokenForClient(scopes)
                        .ExecuteAsync();
            }
            catch (MsalException msal)
            {
                _logger.LogError(msal.Message);
            }
            if (result != null)
            {
                // These keys are separate from the user-token keys, so both sign-ins can coexist
                // in one session.
                _sessionService.SetValueForKey<string>("AzureClientAccessToken", result.AccessToken);
                _sessionService.SetValueForKey<DateTime>("AzureClientExpires", result.ExpiresOn.UtcDateTime);
                // No user exists in this flow, so the fixed name azure.client fills the user-name
                // position.
                returnValue = new AuthResult(result.UniqueId, result.AccessToken, "azure.client", result.ExpiresOn.UtcDateTime);
            }
            return returnValue;
        }

        public string GetToken()
        {
            // The as cast yields null when the stored value is not a string, and callers then skip
            // the Graph call.
            return _sessionService.GetValueForKey<string>("ExternalAccessToken") as string;
        }

        public async Task<FlowsterUser> GetUserProfileAsync()
        {
            try
            {
                String accessToken = GetToken();

                if (!string.IsNullOrEmpty(accessToken))
                {
                    // The delegate captures the token read above and adds it as a Bearer header to
                    // each request.
                    GraphServiceClient graphClient = new GraphServiceClient(
                     new DelegateAuthenticationProvider(
                            async (requestMessage) =>
                            {
                                requestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
                                   "Bearer", accessToken);

                                // Completes at once; it only gives the async lambda something to
                                // await.
                                await Task.FromResult<object>(null);
                            }));

                    User user = await graphClient.Me.Request().GetAsync();

                    return new FlowsterUser(user.Id, user.UserPrincipalName, user.UserPrincipalName, user.DisplayName);
                }

            }
            catch (Exception ex)
            {
                _logger.LogError(ex.Message);
            }

            return null;
        }

        public async Task<IEnumerable<string>> GetMemberGroups()
        {
            try
            {
                String accessToken = GetToken();

                if (!string.IsNullOrEmpty(accessToken))
                {
                    GraphServiceClient graphClient = new GraphServiceClient(
                     new DelegateAuthenticationProvider(
                            async (requestMessage) =>
                            {
                                requestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
                                   "Bearer", accessToken);

                                await Task.FromResult<object>(null);
                            }));

                    // With securityEnabledOnly set to true, this returns the ids of the security
                    // groups the user belongs to, including through nested groups.
                    var groups = await graphClient.Me.GetMemberGroups(true).Request().PostAsync();

                    var result = from g in groups select g;
                    return result;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.Message);
            }

            return null;
        }

        public bool IsTokenValid()
        {
            var expires = _sessionService.GetValueForKey<DateTime>("AzureExpires") as DateTime?;

            // Gives true only when an expiry is stored and it lies before now. For example, an
            // expiry one hour ago gives true. No expiry, or a future one, gives false.
            if (expires != null && expires < DateTime.UtcNow)
            {
                return true;
            }

            return false;
        }

        public bool IsClientTokenValid()
        {
            // Same test as IsTokenValid, applied to the expiry saved by AuthenticateClientAsync.
            var expires = _sessionService.GetValueForKey<DateTime>("AzureClientExpires") as DateTime?;

            if (expires != null && expires < DateTime.UtcNow)
            {
                return true;
            }

            return false;

        }

    }
}
