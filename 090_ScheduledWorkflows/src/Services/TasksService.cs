/*
 * Drives workflow execution on the REST API's tasks endpoints for a tenant: starting a workflow,
 * sending approval notifications, looking up a pending workflow's guid, running auto-start
 * workflows and cleaning snippet sources for timestamp ids. Each call first passes the shared
 * HttpClient to HttpHelper.ChangeTenantId, then posts or gets and reads the JSON reply.
 * Non-success statuses and exceptions both produce null or false, and exceptions are also logged
 * through ILoggingService. The constructor raises the client timeout to five minutes instead of
 * the HttpClient default of 100 seconds.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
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
    public class TasksService : ITasksService
    {
        private HttpClient _client;
        private readonly AppSettings _appSettings;
        private readonly ILoggingService _loggingService;

        public TasksService(HttpClient client, IOptions<AppSettings> options, ILoggingService loggingService)
        {
            // HttpClient accepts a Timeout change only before it sends its first request, so this
            // has to happen at construction.
            client.Timeout = TimeSpan.FromMinutes(value: 5);
            _client = client;
            _appSettings = options.Value;
            _loggingService = loggingService;
            this._client.Timeout = TimeSpan.FromMinutes(value: 5);
        }

        public async Task<Dictionary<int, string>> StartWorkflowAsync(KeyValuePair<string, WorkflowStartParametersDto> workflowDetails, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            // Newtonsoft writes a KeyValuePair as an object with Key and Value properties, which
            // is the body the RunWorkflowWithLanguage endpoint receives.
            var json = JsonConvert.SerializeObject(workflowDetails);
            var content = new StringContent(json, Encoding.UTF8, "application/json");

            try
            {
                var response = await _client.PostAsync(_appSettings.RestApi + "/api/tasks/RunWorkflowWithLanguage", content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    // JSON object keys are strings; Newtonsoft converts them to the int keys of
                    // the dictionary, and a non-numeric key throws and ends in the logged null.
                    return JsonConvert.DeserializeObject<Dictionary<int, string>>(result);
                }
            }
            catch(Exception ex)
            {
                await _loggingService.LogException(ex, "StartWorkflowAsync", tenantId);
                return null;
            }

            return null;
        }

        public async Task<bool> SendApprovalUserNotifications(int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            try
            {
                // A null content posts an empty body; success is judged from the status code
                // alone.
                var response = await _client.PostAsync(_appSettings.RestApi + "/api/tasks/SendApprovalUserNotifications", null);

                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "SendApprovalUserNotifications", tenantId);
                return false;
            }

            return false;
        }

        public async Task<string> GetPendingWorkflowGuidAsync(int pendingWfId, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            try
            {
                // The id becomes a path segment through ToString, e.g. 42 gives
                // .../GetPendingWorkflowGuid/42.
                var response = await _client.GetAsync(_appSettings.RestApi + "/api/tasks/GetPendingWorkflowGuid/" + pendingWfId.ToString());

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<string>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetPendingWorkflowGuidAsync", tenantId);
                return null;
            }

            return null;
        }

        public async Task<bool> RunAutoStartWorkflows(int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            try
            {
                var response = await _client.PostAsync(_appSettings.RestApi + "/api/tasks/RunAutoStartWorkflows", null);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "RunAutoStartWorkflows", tenantId);
                return false;
            }

            return false;
        }

        public async Task<bool> CleanSnippetSources(List<int> timestampIds, int tenantId)
        {
            try
            {
                // Unlike the other methods, the tenant switch and serialization sit inside the
                // try, so their exceptions are logged and give false.
                HttpHelper.ChangeTenantId(_client, tenantId);

                // The list is sent as a plain JSON array, e.g. [3,7]; a null list serializes to
                // null.
                var json = JsonConvert.SerializeObject(timestampIds);
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                var response = await _client.PostAsync(_appSettings.RestApi + "/api/tasks/CleanSnippetSources", content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "CleanSnippetSources", tenantId);
                return false;
            }

            return false;
        }
    }
}
