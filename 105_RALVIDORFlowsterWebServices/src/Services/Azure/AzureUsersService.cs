/*
 * Searches Azure AD users by a name prefix through Microsoft Graph, using the application token
 * that AuthenticateClientAsync stores in the session. The Graph client is set up as in
 * AzureGroups, reading the token on each request, and each match becomes a FlowsterUser.
 */
using RALVIDOR.Flowster.Web.Infrastructure.Models.External;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Services.Interfaces.External;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Graph;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Services.Azure
{
    public class AzureUsersService : IExternalUsersService
    {
        private readonly ILogger _logger;
        private readonly ISessionService _sessionService;
        private readonly IExternalAuthentication _azureAuth;
        private readonly GraphServiceClient _graphService;

        public AzureUsersService(ILoggerFactory loggerFactory, ISessionService sessionService, IExternalAuthentication azureAuth)
        {
            _logger = loggerFactory.CreateLogger("AzureGroups");
            _sessionService = sessionService;
            _azureAuth = azureAuth;
            _graphService = new GraphServiceClient(
                    new DelegateAuthenticationProvider(
                        async (requestMessage) =>
                        {
                            requestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
                               "Bearer", GetAzureToken());

                            await Task.FromResult<object>(null);
                        }));
        }

        public async Task<List<FlowsterUser>> GetUsersAsync(string userName)
        {
            try
            {
                List<FlowsterUser> azureUsers = new List<FlowsterUser>();
                // Blank input gives an empty list without a request; a failed request gives null
                // instead.
                if (string.IsNullOrWhiteSpace(userName)) return azureUsers;
                // Quotes are doubled once here because the value goes into five OData literals.
                userName = userName.Replace("'", "''");
                // A user matches when any of the five fields starts with the text. For jo, a user
                // whose displayName or mail begins with jo is returned.
                var filter = "startswith(displayName, '" + userName + "') or startswith(givenName, '" + userName + "') or startswith(surname, '" + userName +
                        "') or startswith(mail, '" + userName + "') or startswith(userPrincipalName, '" + userName + "')";
                // Only the first page from this request is mapped.
                var users = (await _graphService.Users.Request().Filter(filter).GetAsync());
                var total_users = users.Count;

                // UserPrincipalName fills both the second and third FlowsterUser arguments.
                azureUsers = users.Select(g => new FlowsterUser(g.Id, g.UserPrincipalName, g.UserPrincipalName, g.DisplayName)).ToList();


                return azureUsers;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.Message);
            }

            return null;

        }

        public string GetAzureToken()
        {
            return _sessionService.GetValueForKey<string>("AzureClientAccessToken") as string;
        }
    }
}
