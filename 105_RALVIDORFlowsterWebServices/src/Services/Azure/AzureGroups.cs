/*
 * Queries Azure AD groups through Microsoft Graph, using the application token that
 * AuthenticateClientAsync leaves in the session. One Graph client per instance reads that token at
 * request time, so the token must be stored before any call is sent. Searches go over security
 * groups by name prefix, group members and owners. Errors are logged and turn into a null result.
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
    public class AzureGroups : IExternalGroups
    {
        private readonly ILogger _logger;
        private readonly ISessionService _sessionService;
        private readonly GraphServiceClient _graphService;

        public AzureGroups(ILoggerFactory loggerFactory, ISessionService sessionService)
        {
            _logger = loggerFactory.CreateLogger("AzureGroups");
            _sessionService = sessionService;
            // The header is rebuilt for every request, so a token replaced in the session is
            // picked up without recreating the client.
            _graphService = new GraphServiceClient(
                    new DelegateAuthenticationProvider(
                        async (requestMessage) =>
                        {
                            requestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
                               "Bearer", GetAzureToken());

                            await Task.FromResult<object>(null);
                        }));
        }

        public async Task<List<FlowsterGroup>> GetGroupsAsync(string groupName)
        {
            try
            {
                List<FlowsterGroup> azureGroups = new List<FlowsterGroup>();
                // A blank name returns an empty list without calling Graph, whereas a failed call
                // returns null.
                if (string.IsNullOrWhiteSpace(groupName)) return azureGroups;
                // Doubling quotes escapes the OData literal: Sales' team becomes 'Sales'' team'.
                var filter = "startswith(displayName, '" + groupName.Replace("'", "''") + "') and securityEnabled eq true";
                // Only the page returned by this single request is mapped.
                var groups = (await _graphService.Groups.Request().Filter(filter).GetAsync());
                var total_grps = groups.Count;

                azureGroups = groups.Select(g => new FlowsterGroup(g.Id, g.DisplayName)).ToList();

                return azureGroups;

            }
            catch (Exception ex)
            {
                _logger.LogError(ex.Message);
            }

            return null;
        }

        public async Task<IEnumerable<FlowsterUser>> GetGroupUsersAsync(string groupId)
        {

            try
            {
                var group = await _graphService.Groups[groupId].Request().Expand("members").GetAsync();
                // Each member is read as a User. The Select is deferred, so this mapping runs when
                // the caller enumerates, after this try block has exited.
                return group.Members.Select(m => { var u = m as User; return new FlowsterUser(u.Id, u.UserPrincipalName, u.UserPrincipalName, u.DisplayName); });
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.Message);
            }

            return null;
        }

        public async Task<IEnumerable<FlowsterGroup>> GetGroupsWithUsersAsync(string groupName)
        {
            try
            {
                var groups = await _graphService.Groups.Request().Expand("members").GetAsync();

                // The outer Select is deferred, while ToList materializes each group's users as
                // that group is mapped.
                return groups.Select(g => new FlowsterGroup(g.Id, g.DisplayName, g.Members.Select(u => { var m = u as User; return new FlowsterUser(m.Id, m.UserPrincipalName, m.UserPrincipalName, m.DisplayName); }).ToList()));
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

        public async Task<String> GetGroupUpn(string id)
        {
            try
            {
                String ownerUpn = null;
                // Owners are tried in order, and the first whose user record has a UPN is used.
                var owners = await _graphService.Groups[id].Owners.Request().GetAsync();

                foreach (var owner in owners)
                {
                    var ownerUser = await _graphService.Users[owner.Id].Request().GetAsync();
                    ownerUpn = ownerUser.UserPrincipalName;
                    if (ownerUpn != null)
                    {
                        break;
                    }

                }

                return ownerUpn.Split('@')[1];

            }
            catch (Exception ex)
            {
                _logger.LogError(ex.Message);
            }

            return null;
        }
    }
}
