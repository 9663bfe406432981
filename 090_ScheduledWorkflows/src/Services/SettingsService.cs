/*
 * Calls the REST API's settings endpoints for a tenant: sending mail with translations, looking up
 * an account's email, reading the language type and parsing a template. Each method hands the
 * shared HttpClient to HttpHelper.ChangeTenantId, sends its request, and on success deserializes a
 * JSON string. Failures fall back to false for the mail call and to an empty string for the
 * others, with exceptions also logged through ILoggingService.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using ScheduledWorkflows.Entities;
using ScheduledWorkflows.Helpers;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Services
{
    public class SettingsService : ISettingsService
    {
        private HttpClient _client;
        private readonly AppSettings _appSettings;
        private readonly ILoggingService _loggingService;

        public SettingsService(HttpClient client, IOptions<AppSettings> options, ILoggingService loggingService)
        {
            _client = client;
            _appSettings = options.Value;
            _loggingService = loggingService;
        }

        public async Task<bool> SendMailAsync(SendMailWithTranslationsModel model, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);

            // Serialization happens before the try, so an exception here propagates to the caller
            // instead of being logged.
            var json = JsonConvert.SerializeObject(model);
            var content = new StringContent(json, Encoding.UTF8, "application/json");

            try
            {
                var response = await _client.PostAsync(_appSettings.RestApi + "/api/settings/SendMailWithTranslations", content);

                // Only the status code decides success; the response body is not read.
                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "SendMailAsync", tenantId);
                return false;
            }

            return false;
        }

        public async Task<string> GetEmailForAccountAsync(string account, string domain, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);
            try
            {
                // account and domain go into the path unescaped, so characters such as '/' or '?'
                // would change the requested URL.
                var response = await _client.GetAsync(_appSettings.RestApi + $"/api/settings/GetEmailForAccount/{account}/{domain}");

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    // The body must be a JSON string literal; a JSON null deserializes to null,
                    // unlike the empty-string fallback used on failure.
                    return JsonConvert.DeserializeObject<string>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetEmailForAccountAsync", tenantId);
                return string.Empty;
            }

            // string.Empty is returned both for a non-success status and after a logged exception,
            // so it cannot be told from an empty value the server sent.
            return string.Empty;
        }

        public async Task<string> GetLanguageAsync(int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);
            try
            {
                var response = await _client.GetAsync(_appSettings.RestApi + $"/api/settings/GetLanguageType");

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<string>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetLanguageAsync", tenantId);
                return string.Empty;
            }

            return string.Empty;
        }

        public async Task<string> ParseTemplateAsync(ParseTemplateVM parseTemplate, int tenantId)
        {
            HttpHelper.ChangeTenantId(_client, tenantId);
            // As in SendMailAsync, building the body sits outside the try, so serialization errors
            // are not logged here.
            var json = JsonConvert.SerializeObject(parseTemplate);
            var content = new StringContent(json, Encoding.UTF8, "application/json");

            try
            {
                var response = await _client.PostAsync(_appSettings.RestApi + "/api/settings/ParseTemplate", content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<string>(result);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "ParseTemplateAsync", tenantId);
                return string.Empty;
            }

            return string.Empty;
        }
    }
}
