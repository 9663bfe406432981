using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Redirect;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    /// <summary>
    /// Client for the api/Settings and api/WFLogs routes. Each call writes the exception message to
    /// the console and returns a fallback: null for objects and strings, -1 for the settings
    /// result, false for flags, and an empty endpoint with logging off for the agent info.
    /// </summary>
    public class SettingsService : HttpClientService, ISettingsService
    {
        private readonly ISessionService _sessionService;

        /// <summary>
        /// The base client is configured from app settings taken from the HttpContext that is
        /// current when this service is built.
        /// </summary>
        public SettingsService(HttpClient httpClient, ISessionService sessionService,
            Microsoft.AspNetCore.Http.IHttpContextAccessor contextAccessor) : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
            _sessionService = sessionService;
        }

        /// <summary>
        /// Get the current user settings using its group child id
        /// </summary>
        /// <returns></returns>
        public async Task<UserSettingsVM> GetUserSettingsAsync(int groupChildId)
        {
            // Settings are looked up by group child id, not by user id.
            var route = $"api/Settings/UserSettings/{groupChildId}";

            try
            {
                var response = await GetAsync<UserSettingsVM>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Add/Edit user settings
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public async Task<int> SetUserSettingsAsync(UserSettingsVM settings)
        {
            var route = $"api/Settings/UserSettings";

            try
            {
                // -1 stands for a failed call. Any other value is whatever the API returns.
                var response = await PostAsync<int>(route, settings);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Method used to set the client secury token and return true/false with the response based on its existence
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public async Task<bool> SetClientToken(ClientSecurityVM details)
        {
            var route = $"api/Settings/SetClientToken";

            try
            {
                // False also comes back when the call throws, not only when the API answers false.
                var response = await PostAsync<bool>(route, details);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method used to get the agent endpoint and if logging is enabled
        /// </summary>
        /// <param name="endpoint"></param>
        /// <returns></returns>
        public async Task<KeyValuePair<string, bool>> GetAgentLoggingInfo(string endpoint)
        {
            var route = $"api/WFLogs/GetAgentLoggingInfo";

            try
            {
                // The endpoint string alone is the request body. On failure the pair is ("",
                // false), which reads the same as logging being disabled.
                var response = await PostAsync<KeyValuePair<string, bool>>(route, endpoint);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return new KeyValuePair<string, bool>("", false);
            }
        }

        /// <summary>
        /// Save the logging info on the traffic controller
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="localpath"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        public async Task<bool> SetAgentLoggingInfo(string endpoint, string localpath, bool enable)
        {
            var route = $"api/WFLogs/SetAgentLoggingInfo";

            try
            {
                // Sent as a three-element tuple. Element names exist only at compile time, so the
                // order endpoint, localpath, enable is what carries meaning.
                var response = await PostAsync<bool>(route, (endpoint, localpath, enable));
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method used to enable logging for the selected workflows
        /// </summary>
        /// <param name="selectedIds"></param>
        /// <returns></returns>
        public async Task<bool> EnableLoggingSelected(List<int> selectedIds)
        {
            var route = $"api/WFLogs/EnableLoggingSelected";

            try
            {
                // selectedIds is posted as given. An empty list is sent as is, with no check here.
                var response = await PostAsync<bool>(route, selectedIds);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method used to disable logging for the selcted workflow
        /// </summary>
        /// <param name="selectedIds"></param>
        /// <returns></returns>
        public async Task<bool> DisableLoggingSelected(List<int> selectedIds)
        {
            var route = $"api/WFLogs/DisableLoggingSelected";

            try
            {
                var response = await PostAsync<bool>(route, selectedIds);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method used to enable all workflow Logging
        /// </summary>
        /// <returns></returns>
        public async Task<bool> EnableAllWorkflowsLogging()
        {
            var route = $"api/WFLogs/EnableAllWorkflowsLogging";

            try
            {
                // No body is sent. The route alone selects the action.
                var response = await PostAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method used to disable all workflows logging
        /// </summary>
        /// <returns></returns>
        public async Task<bool> DisableAllWorkflowsLogging()
        {
            var route = $"api/WFLogs/DisableAllWorkflowsLogging";

            try
            {
                var response = await PostAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method used to Change the rsa keys
        /// </summary>
        /// <returns></returns>
        public async Task<bool> ChangeRSAKeys()
        {
            var route = $"api/Settings/ChangeRSAKeys";

            try
            {
                var response = await PostAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method used to get public and private keys
        /// </summary>
        /// <returns></returns>
        public async Task<Tuple<string, string>> GetRSAKeys()
        {
            var route = $"api/Settings/GetRSAKeys";

            try
            {
                // Item1 and Item2 are the two strings in the order the API returns them. Null
                // comes back on failure, so check before reading either item.
                var response = await GetAsync<Tuple<string, string>>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Check if custom style exists for user
        /// </summary>
        /// <returns></returns>
        public async Task<bool> HasCustomThemeStyle(int? userId, CustomThemeType type)
        {
            // A null userId formats as empty text, giving
            // api/Settings/HasCustomThemeStyle//{type}. The type is written as its enum member
            // name.
            var route = $"api/Settings/HasCustomThemeStyle/{userId}/{type}";

            try
            {
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Delete custom theme style
        /// </summary>
        /// <returns></returns>
        public async Task<bool> ClearCustomTheme(int? userId, CustomThemeType type)
        {
        
            // Same route shape as HasCustomThemeStyle, including the null userId case, but sent as
            // DELETE.
            var route = $"api/Settings/ClearCustomTheme/{userId}/{type}";

            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method used to save a custom theme style
        /// </summary>
        /// <param name="theme"></param>
        /// <returns></returns>
        public async Task<bool> SetCustomTheme(CustomThemeVM theme)
        {
            var route = $"api/Settings/SetCustomTheme";

            try
            {
                var response = await PostAsync<bool>(route, theme);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method used to get a custom theme style
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public async Task<string> GetCustomThemeStyle(int? userId, CustomThemeType type)
        {
            var route = $"api/Settings/GetCustomThemeStyle/{userId}/{type}";

            try
            {
                // On failure this returns null, not empty text as GetScriptContent does.
                var response = await GetAsync<string>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Get redirect URL
        /// </summary>
        /// <returns></returns>
        public async Task<RedirectSetting> GetRedirectLocation()
        {
            var route = $"api/Settings/GetRedirectLocation";

            try
            {
                var response = await GetAsync<RedirectSetting>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Set redirect URL
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<bool> SetRedirectLocation(RedirectSetting model)
        {
            var route = $"api/Settings/SetRedirectLocation";

            try
            {
                // False covers both a refusal from the API and an exception. The message of the
                // latter is only written to the console.
                var response = await PostAsync<bool>(route, model);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
    }
}
