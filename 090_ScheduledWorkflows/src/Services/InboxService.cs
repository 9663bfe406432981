/*
 * Reads workflow parameters, running-workflow start parameters and workflow timestamps from the
 * REST API's inbox endpoints, and asks it to stop an approval for an activity. Every method passes
 * the shared HttpClient to HttpHelper.ChangeTenantId before its GET, deserializes a successful
 * body with Newtonsoft, and otherwise returns null, or false for the boolean call. Exceptions are
 * logged through ILoggingService with the method name and tenant id before the same fallback is
 * returned. The two calls that return DTOs with dates read them through a fixed-format
 * IsoDateTimeConverter.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Helpers;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ScheduledWorkflows.Helpers;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Services
{
    public class InboxService : IInboxService
    {
        /// <summary>
        /// Handed to HttpHelper.ChangeTenantId on each call; whatever it sets on the client carries
        /// over between calls on this instance.
        /// </summary>
        private HttpClient _client;
        private readonly AppSettings _appSettings;
        private readonly ILoggingService _loggingService;

        public InboxService(HttpClient client, IOptions<AppSettings> options, ILoggingService loggingService)
        {
            _client = client;
            _appSettings = options.Value;
            _loggingService = loggingService;
        }

        public async Task<List<WorkflowParameterDto>> GetParametersAsync(int timestampId, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            try
            {
                // The last two path segments are fixed literals; only timestampId varies between
                // calls.
                var response = await _client.GetAsync(_appSettings.RestApi + $"/api/inbox/GetParametersFromDB/{timestampId}/false/-1");
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<List<WorkflowParameterDto>>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetParametersAsync", tenantId);
                return null;
            }

            return null;
        }

        public async Task<WorkflowStartParametersDto> GetRunParametersAsync(string guid, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            try
            {
                // The guid is appended to the path as given, with no escaping, so it must form a
                // valid path segment.
                var response = await _client.GetAsync(_appSettings.RestApi + "/api/inbox/GetRunningWfStartParameters/" + guid);
                if (response.IsSuccessStatusCode)
                {
                    //START Used for date parsing in order to withstand multiple cultures
                    var localFormat = Constants.DefaultFullDateFormat;
                    // Handed to DeserializeObject below, this converter applies to every DateTime
                    // member of the DTO, reading date text with the fixed
                    // Constants.DefaultFullDateFormat pattern.
                    var dateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = localFormat };
                    //END Used for date parsing in order to withstand multiple cultures

                    var result = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<WorkflowStartParametersDto>(result, new JsonConverter[] { dateTimeConverter });
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetRunParametersAsync", tenantId);
                return null;
            }

            return null;
        }

        public async Task<WorkflowTimestampDto> GetWorkflowTimestampAsync(int wfTimestampId, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            try
            {
                var response = await _client.GetAsync(_appSettings.RestApi + $"/api/inbox/GetWorkflowTimestamp/{wfTimestampId}");
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    //START Used for date parsing in order to withstand multiple cultures
                    var localFormat = Constants.DefaultFullDateFormat;
                    // Same converter setup as in GetRunParametersAsync, only built after the body
                    // is read; the order makes no difference to the result.
                    var dateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = localFormat };
                    //END Used for date parsing in order to withstand multiple cultures
                    return JsonConvert.DeserializeObject<WorkflowTimestampDto>(result, new JsonConverter[] { dateTimeConverter });
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWorkflowTimestampAsync", tenantId);
                return null;
            }

            return null;
        }

        /// <summary>
        /// Sends the detailsId to the StopApprovalFromActivity endpoint with a GET and returns the
        /// JSON boolean the server answers with.
        /// </summary>
        public async Task<bool> StoApprovalForActivityAsync(int detailsId, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            try
            {
                var response = await _client.GetAsync(_appSettings.RestApi + $"/api/inbox/StopApprovalFromActivity/{detailsId}");
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "StoApprovalForActivityAsync", tenantId);
                return false;
            }

            // false covers three cases: the server said false, a non-success status, or an
            // exception, so callers cannot tell them apart.
            return false;
        }
    }
}
