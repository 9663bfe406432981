/*
 * Signs in to Azure AD through MSAL and keeps the resulting tokens and their expiry times in the
 * request's session. AuthenticateAsync runs an interactive user sign-in and stores the delegated
 * access token. AuthenticateClientAsync gets an app-only token with a client secret and stores it
 * under separate keys. GetUserProfileAsync and GetMemberGroups read the delegated token back from
 * the session and call Microsoft Graph with it, so they only do work after a successful
 * AuthenticateAsync in the same session. IsTokenValid and IsClientTokenValid compare the stored
 * expiry times with the current UTC time.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WebApps.Services
{
    /// <summary>
    /// Result holder returned by both authenticate methods; ExpiresOn is filled from the token's
    /// UTC expiry.
    /// </summary>
    public class AuthResult
    {
        public AuthResult()
        {
            // nothing
        }

        public AuthResult(string id, string token, string username, DateTime expiresOn)
        {
            this.Id = id;
            this.Token = token;
            this.Username = username;
            this.ExpiresOn = expiresOn;
        }

        public string Token { get; set; }
        public string Id { get; set; }
        public string Username { get; set; }
        public DateTime ExpiresOn { get; set; }
    }

    public class AzureAuthentication : IExternalAuthentication
    {
        private readonly ILogger _logger;
		private readonly ISessionService _sessionService;

		/// <summary>
		/// Delegated Graph permissions, all four requested together on each interactive sign-in.
		/// </summary>
		private readonly string[] _scopes = { "https://graph.microsoft.com/User.Read",
									"https://graph.microsoft.com/Group.Read.All",
									"https://graph.microsoft.com/GroupMember.Read.All",
								    "https://graph.microsoft.com/User.Read.All"
		};

            public AzureAuthentication(ILoggerFactory loggerFactory, ISessionService sessionService)
        {
            this._logger = loggerFactory.CreateLogger("AzureAuthentication");
			this._sessionService = sessionService;
        }

        public async Task<AuthResult> AuthenticateAsync(string clientId, string tenantId)
        {
			Microsoft.Identity.Client.IPublicClientApplication app;
            // tenantId selects the directory in the public Azure cloud, and the third
            // WithAuthority argument turns on authority validation.
            app = Microsoft.Identity.Client.PublicClientApplicationBuilder.Create(clientId)
                .WithRedirectUri("http://localhost")
                .WithAuthority(Microsoft.Identity.Client.AzureCloudInstance.AzurePublic, tenantId, true)
                .Build();

            // Accounts already in this client's cache; the first one, if any, is passed as a hint,
            // and FirstOrDefault yields null when the list is empty.
            var accounts = await app.GetAccountsAsync();

            Microsoft.Identity.Client.AuthenticationResult result = null;
            AuthResult returnValue = null;

            // MSAL failures are logged and swallowed, which leaves result null so the method
            // returns null instead of throwing; other exception types still propagate to the
            // caller.
            try
            {
                // The SelectAccount prompt makes the user pick an account even when a hint account
                // is given.
                result = await app.AcquireTokenInteractive(_scopes)
                    .WithAccount(accounts.FirstOrDefault())
                    .WithPrompt(Microsoft.Identity.Client.Prompt.SelectAccount)
                    .ExecuteAsync();
            }
            catch (Microsoft.Identity.Client.MsalException msal)
            {
                this._logger.LogError(msal.Message);
            }

            // Only a successful sign-in writes the session: the token, account name and UTC expiry
            // go under the keys that GetToken and IsTokenValid read back.
            if (result != null)
            {
				_sessionService.SetValueForKey<string>("ExternalAccessToken", result.AccessToken);
				_sessionService.SetValueForKey<string>("AzureAccount", result.Account.Username);
				_sessionService.SetValueForKey<DateTime>("AzureExpires", result.ExpiresOn.UtcDateTime);
				returnValue = new AuthResult(result.UniqueId, result.AccessToken, result.Account.Username, result.ExpiresOn.UtcDateTime);
            }

            return returnValue;
        }

		/// <summary>
		/// App-only flow: the client secret is exchanged for a token that carries the application's
		/// own granted permissions, and no user is involved; the .default scope asks for all of
		/// them.
		/// </summary>
		public async Task<AuthResult> AuthenticateClientAsync(string clientId, string clientSecret, string tenantId)
		{
			Microsoft.Identity.Client.IConfidentialClientApplication app;
			app = Microsoft.Identity.Client.ConfidentialClientApplicationBuilder.Create(clientId)
				.WithClientSecret(clientSecret)
				.WithAuthority(Microsoft.Identity.Client.AzureCloudInstance.AzurePublic, tenantId, true)
				.Build();

			Microsoft.Identity.Client.AuthenticationResult result = null;
			AuthResult returnValue = null;
			string[] _scopesApp = { "https://graph.microsoft.com/.default" };


			try
			{
				result = await app.AcquireTokenForClient(_scopesApp).ExecuteAsync();
			}
			catch (Microsoft.Identity.Client.MsalException msal)
			{
				this._logger.LogError(msal.Message);
			}

			// Stored under the AzureClient keys, separate from the delegated token's keys;
			// Username is a fixed label because no user account exists in this flow.
			if (result != null)
			{
				_sessionService.SetValueForKey<string>("AzureClientAccessToken", result.AccessToken);
				_sessionService.SetValueForKey<DateTime>("AzureClientExpires", result.ExpiresOn.UtcDateTime);
				returnValue = new AuthResult(result.UniqueId, result.AccessToken, "azure.client", result.ExpiresOn.UtcDateTime);
			}

			return returnValue;
		}

		/// <summary>
		/// Returns the delegated token saved by AuthenticateAsync; the app-only token is not read
		/// here.
		/// </summary>
		public string GetToken()
		{
			return this._sessionService.GetValueForKey<string>("ExternalAccessToken") as string;
		}

		/// <summary>
		/// Builds a Graph client that puts the session token into a Bearer header on each request,
		/// reads the signed-in user and maps Id, UserPrincipalName (passed twice) and DisplayName.
		/// It returns null when the session holds no token, and also when any exception is thrown,
		/// such as a rejected token; the exception is logged first.
		/// </summary>
		public async Task<RALVIDOR.Flowster.WebApps.Models.FlowsterUser> GetUserProfileAsync()
		{
			try
          {
                string accessToken = this.GetToken();
				if (!string.IsNullOrEmpty(accessToken))
				{
					Microsoft.Graph.GraphServiceClient graphClient = new Microsoft.Graph.GraphServiceClient(
						new Microsoft.Graph.DelegateAuthenticationProvider(async (requestMessage) =>
						{
							requestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
							// Completes at once; it only satisfies the async delegate signature.
							await System.Threading.Tasks.Task.FromResult<object>(null);
						}));
					Microsoft.Graph.User me = await graphClient.Me.Request().GetAsync();
					return new Models.FlowsterUser(me.Id, me.UserPrincipalName, me.UserPrincipalName, me.DisplayName);
				}
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex.Message);
            }

            return null;
		}

		/// <summary>
		/// Returns the IDs of the user's groups through Graph getMemberGroups with
		/// securityEnabledOnly set to true, so only security groups come back; returns null when no
		/// token is stored or any exception is logged.
		/// </summary>
		public async Task<IEnumerable<string>> GetMemberGroups()
		{
			try
			{
				string accessToken = this.GetToken();
				if (!string.IsNullOrEmpty(accessToken))
				{
					Microsoft.Graph.GraphServiceClient graphClient = new Microsoft.Graph.GraphServiceClient(
						new Microsoft.Graph.DelegateAuthenticationProvider(async (requestMessage) =>
						{
							requestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
							await System.Threading.Tasks.Task.FromResult<object>(null);
						}));
					var groups = await graphClient.Me.GetMemberGroups(true)
						.Request()
						.PostAsync();

					return groups.Select(g => g);
				}
			}
			catch (Exception ex)
			{
				this._logger.LogError(ex.Message);
			}

			return null;
		}

		/// <summary>
		/// True only when an expiry is stored under AzureExpires and lies after the current UTC
		/// time; AuthenticateAsync stores UtcDateTime, so both sides are UTC. A missing value gives
		/// false.
		/// </summary>
		public bool IsTokenValid()
		{
			DateTime? expires = this._sessionService.GetValueForKey<DateTime>("AzureExpires") as DateTime?;
			if (expires != null)
			{
				if (expires > DateTime.UtcNow)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Same check for the app-only token, using the AzureClientExpires key written by
		/// AuthenticateClientAsync.
		/// </summary>
		public bool IsClientTokenValid()
		{
			DateTime? expires = this._sessionService.GetValueForKey<DateTime>("AzureClientExpires") as DateTime?;
			if (expires != null)
			{
				if (expires > DateTime.UtcNow)
				{
					return true;
				}
			}

			return false;
		}
	}
}
