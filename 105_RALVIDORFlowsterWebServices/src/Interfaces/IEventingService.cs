using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Event;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    /// <summary>
    /// Contract for event listeners, their authentications and logs, and the webhook and service
    /// tokens used to trigger them.
    /// </summary>
    public interface IEventingService
    {
        /// <summary>
        /// Returns the listener types that the EventType argument of AddEvent and EditEvent can
        /// refer to.
        /// </summary>
        Task<List<EventListenerType>> GetAllEventingTypes();

        /// <summary>
        /// Translations are applied unless ignoreTranslations is set to true.
        /// </summary>
        Task<List<EventAuthenticationDto>> GetAuthentications(bool ignoreTranslations = false);

        Task<List<GroupChildDto>> GetUsernames();

        /// <summary>
        /// Translations are applied unless ignoreTranslations is set to true.
        /// </summary>
        Task<List<EventingDto>> GetAllEvents(bool ignoreTranslations = false);

        /// <summary>
        /// Takes the event id and a bool that the call passes along as the flag value for that
        /// event.
        /// </summary>
        Task<bool> DeactivateEventing(int ideventing, bool value);

        /// <summary>
        /// All arguments are positional and several share the type string or int. Swapping two of
        /// them still compiles, so keep the order exactly as declared.
        /// </summary>
        Task<bool> AddEvent(int IdAuthentication, string Credential, string IdHTTPMethod, string ContentType, string IdResponseBehaviour, string Name, int IdWF, int EventType, string TypeConfig, string guid);

        /// <summary>
        /// Uses the same argument order as AddEvent, with the event Id added first and State added
        /// last.
        /// </summary>
        Task<bool> EditEvent(int Id, int IdAuthentication, string Credential, string IdHTTPMethod, string ContentType, string IdResponseBehaviour, string Name, int IdWF, int EventType, string TypeConfig, string guid, bool State);

        Task<bool> DeleteEvent(int eventId);

        /// <summary>
        /// Takes an array of event ids, so several events are removed in a single call instead of
        /// calling DeleteEvent once per id.
        /// </summary>
        Task<bool> DeleteSelectedEvents(int[] eventIds);

        /// <summary>
        /// Generates encoded Token for given webhook ID
        /// </summary>
        /// <param name="webhookID">The webhook id of an event as a string</param>
        /// <returns>Returns encoded token as a string</returns>
        Task<string> generateToken(string webhookID);

        /// <summary>
        /// Generates token for service
        /// </summary>
        /// <returns>Returns a string of the token</returns>
        Task<string> GenerateServiceToken();

        /// <summary>
        /// Saves token in database
        /// </summary>
        /// <param name="serviceToken">Service token to save</param>
        /// <returns>True if succes or false</returns>
        Task<bool> SaveServiceToken(string serviceToken);

        /// <summary>
        /// Get existing service token if exists, else get first token from the secure token table
        /// </summary>
        /// <returns>Returns a string of the token</returns>
        Task<string> GetExistingServiceToken();

        /// <summary>
        /// Gets the workflow execution and usage statistics.
        /// </summary>
        /// <param name="model">The dashboard id.</param>
        /// <returns>The workflow information and execution statistics.</returns>
        Task<DashboardWfExecutionUsageVM> EventExecutionUsageInfoById(DashboardWfExecutionUsageInfoDto model);

        ///<summary>
        /// Gets all logs from event
        /// </summary>
        /// <param name="eventId">The id of the event</param>
        /// <returns>A collection of logs</returns>
        Task<List<EventLogDto>> GetLogsFromEvent(int eventId);
    }
}
