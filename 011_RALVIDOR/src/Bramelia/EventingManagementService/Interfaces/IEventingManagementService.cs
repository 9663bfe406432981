/*
 * Declares the asynchronous contract for managing events: lookups used when setting one up,
 * adding, editing, deactivating and deleting events, writing and reading event logs, mapping event
 * GUIDs to ids, dashboard usage figures, and a webhook user with a stored service token. Every
 * member returns a Task, so callers await each result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Event;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;

namespace RALVIDOR.Flowster.EventingManagementService.Interfaces
{
    public interface IEventingManagementService
    {
        Task<List<EventListenerType>> GetAllEventingTypes();
        Task<List<EventAuthenticationDto>> GetAuthentications();
        Task<List<GroupChildDto>> GetUsernames();
        Task<bool> AddEvent(EventVM evtVM);
        Task<bool> EditEvent(EventVM evtVM);
        Task<List<EventingDto>> GetAllEvents();
        Task<bool> DeactivateEventing(int ideventing, bool value, string username);
        Task<bool> DeleteEvent(int eventId);
        Task<bool> DeleteSelectedEvents(int[] eventIds);
        /// <summary>
        /// Takes the workflow GUID as a string, while GetWfLogs takes a Guid, so callers may need
        /// to convert between the two forms.
        /// </summary>
        Task<string> getWfStatus(string wfGuid);
        /// <summary>
        /// idEvent is nullable, so a log entry can be passed without an event id.
        /// </summary>
        Task<bool> EventLogs(int code, string response, DateTime timestamp, int? idEvent, string jObject);
        Task<DashboardWfExecutionUsageVM> EventExecutionUsageInfoById(DashboardWfExecutionUsageInfoDto model);
        Task<WfLog> GetWfLogs(Guid wfguid);
        Task<List<EventLogDto>> GetLogsFromEvent(int eventId);
        Task<int> GetWFidFromEventGuid(string eventGuid);
        Task<int> GetEventIdFromEventGuid(string eventGuid);
        Task<GroupChild> GetOrCreateWebhookUser();
        Task<bool> SaveServiceToken(string serviceToken);
        Task<string> GetExistingServiceToken();
    }
}
