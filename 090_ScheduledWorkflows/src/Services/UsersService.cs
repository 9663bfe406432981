/*
 * Queries the REST API's user endpoints for a tenant: members of a domain group, the user behind
 * an account, and a user's id by identifier and domain. Each method passes the shared HttpClient
 * to HttpHelper.ChangeTenantId, sends its request and deserializes the JSON reply on success.
 * Failures give null for the object and list results and 0 for the id, and exceptions are also
 * logged through ILoggingService.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using ScheduledWorkflows.Helpers;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Services
{
    public class UsersService : IUserService
    {
        /// <summary>
        /// Handed to HttpHelper.ChangeTenantId on every call, so whatever it sets carries over
        /// between methods of this instance.
        /// </summary>
        private HttpClient _client;
        private readonly AppSettings _appSettings;
        private readonly ILoggingService _loggingService;

        public UsersService(HttpClient client, IOptions<AppSettings> options, ILoggingService loggingService)
        {
            _client = client;
            _appSettings = options.Value;
            _loggingService = loggingService;
        }

        public async Task<List<string>> GetUsersInDomainGroupAsync(Tuple<GroupChildDto, string> data, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);
            // Newtonsoft writes the Tuple as an object with Item1 holding the group child and
            // Item2 the string; serialization sits outside the try, so its errors are not logged.
            var json = JsonConvert.SerializeObject(data);
            var content = new StringContent(json, Encoding.UTF8, "application/json");

            try
            {
                var response = await _client.PostAsync(_appSettings.RestApi + "/api/user/GetUsersInDomainGroup", content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<List<string>>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetUsersInDomainGroupAsync", tenantId);
                return null;
            }

            return null;
        }

        public async Task<GroupChildDto> GetUserForAccountAsync(string address, string domain, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);
            try
            {
                // address and domain are inserted into the path unescaped; the GET sends no body.
                var response = await _client.GetAsync(_appSettings.RestApi + $"/api/user/GetUserForAccount/{address}/{domain}");

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<GroupChildDto>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetUserForAccountAsync", tenantId);
                return null;
            }
            return null;
        }

        public async Task<int> GetUserIdByIdentifierAndDomain(string identifier, string domain, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            try
            {
                var response = await _client.GetAsync(_appSettings.RestApi + $"/api/user/GetUserIdByIdentifierAndDomain/{identifier}/{domain}");

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    // 0 comes back both for a failed call and for a 0 the server sends, so callers
                    // cannot rely on it alone to detect failure.
                    return JsonConvert.DeserializeObject<int>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetUserIdByIdentifierAndDomain", tenantId);
                return 0;
            }

            return 0;
        }
    }
}
