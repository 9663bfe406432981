/*
 * Client-side proxy for eventing operations, service tokens and event logs on a remote API, built
 * on the inherited GetAsync and PostAsync helpers. Each method builds a relative route, mostly
 * under api/Eventing and under api/jwt for token generation, sends any arguments as a body or in
 * the path, and returns the deserialized result. Error handling differs per method:
 * GetAllEventingTypes, GetUsernames and GetLogsFromEvent rethrow, the token methods return the
 * exception message as their string result, and the rest log to the console or stay silent and
 * return an empty object or list, or false. No state is shared between calls apart from the fixed
 * route prefix.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Event;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.Web.Infrastructure;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Event;
using RALVIDOR.Flowster.Web.Services.Extensions;
using EventVM = RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.EventVM;
using Microsoft.AspNetCore.Http;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public class EventingService : HttpClientService, IEventingService
    {
        /// <summary>
        /// Only GetAllEventingTypes builds its route from this prefix; the other methods spell
        /// their routes out in full.
        /// </summary>
        private readonly string _eventingControllerRoute = "api/Eventing";
        /// <summary>
        /// As in the other services, settings come from the HttpContext present when the service is
        /// constructed.
        /// </summary>
        public EventingService(System.Net.Http.HttpClient httpClient, IHttpContextAccessor contextAccessor) : base(httpClient, contextAccessor.HttpContext.GetAppSettings()) { }

        #region Eventing
        public async Task<List<EventListenerType>> GetAllEventingTypes()
        {
            var response = new List<EventListenerType>();

            try
            {
                response = await GetAsync<List<EventListenerType>>($"{_eventingControllerRoute}/GetAllEventingTypes");
            }
            catch (Exception e)
            {
                // The exception is rethrown, so the empty list created above is never returned on
                // failure; callers must handle errors themselves.
                throw e;
            }

            return response;

        }

        public async Task<List<EventAuthenticationDto>> GetAuthentications(bool ignoreTranslations = false)
        {
            // The flag is formatted with bool.ToString, so the path ends in True or False, for
            // example api/Eventing/GetAuthentications/False for the default.
            string route = $"api/Eventing/GetAuthentications/{ignoreTranslations}";
            var response = new List<EventAuthenticationDto>();

            try
            {
                response = await GetAsync<List<EventAuthenticationDto>>(route);
            }
            catch (Exception ex)
            {
                // Only the message is printed; the caller then receives the empty list created
                // before the call.
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        public async Task<List<GroupChildDto>> GetUsernames()
        {
            string route = $"api/Eventing/GetUsernames/";
            var response = new List<GroupChildDto>();

            try
            {
                response = await GetAsync<List<GroupChildDto>>(route);
            }
            catch (Exception ex)
            {
                // Rethrown, so unlike GetAuthentications a failure here reaches the caller instead
                // of yielding an empty list.
                throw ex;
            }

            return response;
        }
        public async Task<bool> AddEvent(int IdAuthentication, string Credential, string IdHTTPMethod, string ContentType, string IdResponseBehaviour, string Name, int IdWF, int EventType, string TypeConfig, string guid)
        {
            string route = $"api/Eventing/AddEvent";

            try
            {
                // The separate parameters are copied into one EventVM body; Id and State are not
                // set here, so they keep the EventVM defaults.
                EventVM events = new EventVM();
                events.Name = Name;
                events.IdAuthentication = IdAuthentication;
                events.IdHTTPMethod = IdHTTPMethod;
                events.Credential = Credential;
                events.ContentType = ContentType;
                events.IdResponseBehaviour = IdResponseBehaviour;
                events.IdWF = IdWF;
                events.EventType = EventType;
                events.TypeConfig = TypeConfig;
                events.guid = guid;

                bool response = await PostAsync<bool>(route, events);
                return response;
            }
            catch
            {
                // The bare catch covers both building the model and the request, and reports any
                // failure as false.
                return false;
            }
        }

        public async Task<bool> EditEvent(int Id, int IdAuthentication, string Credential, string IdHTTPMethod, string ContentType, string IdResponseBehaviour, string Name, int IdWF, int EventType, string TypeConfig, string guid, bool State)
        {
            string route = $"api/Eventing/EditEvent";

            try
            {
                EventVM events = new EventVM();
                // Same mapping as AddEvent, plus Id and State, which AddEvent leaves unset.
                events.Id = Id;
                events.Name = Name;
                events.IdAuthentication = IdAuthentication;
                events.IdHTTPMethod = IdHTTPMethod;
                events.Credential = Credential;
                events.State = State;
                events.ContentType = ContentType;
                events.IdResponseBehaviour = IdResponseBehaviour;
                events.IdWF = IdWF;
                events.EventType = EventType;
                events.TypeConfig = TypeConfig;
                events.guid = guid;

                bool response = await PostAsync<bool>(route, events);
                return response;
            }
            catch
            {
                return false;
            }
        }

        public async Task<List<EventingDto>> GetAllEvents(bool ignoreTranslations = false)
        {
            // The translation flag travels in the path while the body is null, so this POST
            // carries no payload.
            string route = $"api/Eventing/GetAllEvents/{ignoreTranslations}";
            List<EventingDto> response = new List<EventingDto>();

            try
            {
                response = await PostAsync<List<EventingDto>>(route, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        public async Task<bool> DeactivateEventing(int ideventing, bool value)
        {
            string route = $"api/Eventing/DeactivateEventing";

            try
            {
                // Both values are posted as one KeyValuePair, with the event id as Key and the
                // flag as Value.
                return await PostAsync<bool>(route, new KeyValuePair<int, bool>(ideventing, value));
            }
            catch (Exception qe)
            {
                return false;
            }
        }

        public async Task<bool> DeleteEvent(int eventId)
        {
            // The id is carried in the path and the body is null.
            string route = $"api/Eventing/DeleteEvent/{eventId}";

            try
            {
                return await PostAsync<bool>(route, null);
            }
            catch (Exception ex)
            {
                // The whole exception, including its stack trace, is written to the console before
                // false is returned.
                Console.WriteLine(ex);
                return false;
            }
        }

        public async Task<bool> DeleteSelectedEvents(int[] eventIds)
        {
            string route = $"api/Eventing/DeleteSelectedEvents";

            try
            {
                // The full id array is sent in one request; the single bool result covers the
                // whole batch.
                return await PostAsync<bool>(route, eventIds);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        public async Task<string> generateToken(string webhookID)
        {
            // The webhook id is sent twice, once in the path and once as the body.
            string route = $"api/jwt/GenerateEventToken/{webhookID}";
            string response = "";

            try
            {
                response = await PostAsync<string>(route, webhookID);
            }
            catch (Exception ex)
            {
                // On failure the exception message is returned in place of a token, so callers
                // cannot tell an error from a token by the return type alone.
                return ex.Message;
            }

            return response;
        }

        public async Task<string> GenerateServiceToken()
        {
            string route = $"api/jwt/GenerateEventServiceToken/";
            string response = "";

            try
            {
                // Posts with a null body; failure is reported the same way as in generateToken,
                // through the message string.
                response = await PostAsync<string>(route, null);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return response;
        }

        public async Task<bool> SaveServiceToken(string serviceToken)
        {

            string route = $"api/Eventing/SaveServiceToken";
            try
            {
                // The token string is posted as the entire body.
                return await PostAsync<bool>(route, serviceToken);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }
        public async Task<string> GetExistingServiceToken()
        {
            string route = $"api/Eventing/GetExistingServiceToken";
            string response = "";

            try
            {
                response = await GetAsync<string>(route);
            }
            catch (Exception ex)
            {
                // As with token generation, an error surfaces as the exception message instead of
                // a stored token.
                return ex.Message;
            }

            return response;
        }

        #endregion

        #region EventExecutionUsage

        public async Task<DashboardWfExecutionUsageVM> EventExecutionUsageInfoById(DashboardWfExecutionUsageInfoDto model)
        {
            string route = $"api/Eventing/EventExecutionUsageInfoById";
            DashboardWfExecutionUsageVM response = new DashboardWfExecutionUsageVM();

            try
            {
                // Failure logs the message and returns the new, empty view model created above.
                response = await PostAsync<DashboardWfExecutionUsageVM>(route, model);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        #endregion

        public async Task<List<EventLogDto>> GetLogsFromEvent(int eventId)
        {
            string route = $"api/Eventing/GetLogsFromEvent/{eventId}";
            List<EventLogDto> response = new List<EventLogDto>();

            try
            {
                response = await PostAsync<List<EventLogDto>>(route, null);
            }
            catch (Exception ex)
            {
                // Rethrown, so callers receive the exception rather than an empty log list.
                throw ex;
            }

            return response;
        }
    }
}
