/*
 * Fetches a tenant's approval roles and requests email tokens from the REST API whose base address
 * is AppSettings.RestApi. Each method first hands the injected HttpClient to
 * HttpHelper.ChangeTenantId with the tenant id, then sends its request and deserializes the JSON
 * body with Newtonsoft. A non-success status and any exception both yield null, and only
 * exceptions are also written through ILoggingService with the method name as message.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using ScheduledWorkflows.Helpers;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;
using ScheduledWorkflows.ViewModels;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Services
{
    public class ApprovalService : IApprovalService
    {
        /// <summary>
        /// Passed by reference to HttpHelper.ChangeTenantId before every request, so whatever that
        /// helper sets on it stays in effect for later calls on this instance.
        /// </summary>
        private HttpClient _client;
        private readonly AppSettings _appSettings;
        private readonly ILoggingService _loggingService;

        public ApprovalService(HttpClient client, IOptions<AppSettings> options, ILoggingService loggingService)
        {
            _loggingService = loggingService;
            _client = client;
            _appSettings = options.Value;
        }

        public async Task<List<ApprovalRoleDto>> GetApprovalRolesAsync(int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            try
            {
                var response = await _client.GetAsync(_appSettings.RestApi + "/api/approval/GetApprovalRoles");

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    // An empty JSON array yields an empty list, not null; a body of JSON null
                    // yields null, the same value returned on failure.
                    return JsonConvert.DeserializeObject<List<ApprovalRoleDto>>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetApprovalRolesAsync", tenantId);
                return null;
            }

            return null;
        }

        public async Task<string> GenerateEmailTokenAsync(EmailTokenViewModel emailToken, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            try
            {
                // The token request travels as a JSON body built from all six EmailTokenViewModel
                // properties.
                var json = JsonConvert.SerializeObject(emailToken);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var url = _appSettings.RestApi + $"/api/approval/token";

                var response = await _client.PostAsync(url, content);
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    // The response must be a quoted JSON string; any other body throws, which the
                    // catch turns into a logged null.
                    return JsonConvert.DeserializeObject<string>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GenerateEmailTokenAsync", tenantId);
                return null;
            }

            return null;
        }
    }
}
