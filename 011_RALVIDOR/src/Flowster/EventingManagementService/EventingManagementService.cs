/*
 * Reads and writes eventing data through one injected EF Core FlowsterContext: event definitions,
 * their authentication options and listener types, event execution logs, a shared webhook user and
 * a single general-settings row holding a service token. Every method works on the same context
 * instance. Entities loaded without AsNoTracking stay in its change tracker, and a later
 * SaveChangesAsync on this instance writes any changes made to them. Read methods map entities
 * into DTOs. GetLogsFromEvent derives a status for each log by parsing its stored request and
 * response text, then calls GetWFidFromEventGuid to map the event guid to a workflow id. Error
 * handling differs per method: some log and rethrow, some only rethrow, some log and return an
 * empty result, and one returns the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Event;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.EventingManagementService
{
    public class EventingManagementService : IEventingManagementService
    {
        /// <summary>
        /// Shared by every method below, so tracked entities and pending changes from one call
        /// carry over to later calls on the same service instance.
        /// </summary>
        private FlowsterContext _flowsterContext;
        private readonly ILoggingService _loggingService;


        public EventingManagementService(FlowsterContext flowsterContext, ILoggingService loggingService)
        {
            _flowsterContext = flowsterContext;
            _loggingService = loggingService;
        }

        /// <summary>
        /// gets all event types from the database
        /// </summary>
        /// <returns></returns>
        public async Task<List<EventListenerType>> GetAllEventingTypes()
        {
            var response = new List<EventListenerType>();
            try
            {
                // AsNoTracking returns detached entities, so changes made to them by callers are
                // not saved by later SaveChangesAsync calls here.
                var tempUser = await _flowsterContext.EventListenerType.AsNoTracking().ToListAsync();
                response.AddRange(tempUser);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }
        /// <summary>
        /// get Authentication of Eventing
        /// </summary>
        /// <returns></returns>
        public async Task<List<EventAuthenticationDto>> GetAuthentications()
        {
            List<EventAuthenticationDto> eventAuthenticationDtos = new List<EventAuthenticationDto>();
            try
            {
                // This query is tracked, unlike the listener-type query above, so the loaded rows
                // stay in the context's change tracker.
                var eventAuth = await _flowsterContext.EventAuthentication.ToListAsync();

                eventAuthenticationDtos.AddRange(eventAuth.Select(evt => new EventAuthenticationDto(
                                                                evt.Id,
                                                                evt.Name,
                                                                evt.Code
                                                                                                ))
                                                                .ToList());
            }
            catch (Exception e)
            {
                // On failure only the message is logged and the list built so far (normally empty)
                // is returned, so callers see the same result as when there are no rows.
                await _loggingService.LogException(e.Message, null);
            }
            return eventAuthenticationDtos;
        }
        /// <summary>
        /// Asynchronously retrieves the status of a workflow from the 
        /// database using its unique identifier (GUID).
        /// </summary>
        /// <param name="wfGuid">The unique identifier of the workflow to retrieve the status for.</param>
        /// <returns>A task representing the asynchronous operation.
        /// The task's result is the data object from the 
        /// workflow log, or an empty string if the workflow is not found.</returns>
        public async Task<string> getWfStatus(string wfGuid)
        {

            try
            {

                // FirstOrDefaultAsync yields null when no row has this guid. Reading Data then
                // throws, the catch logs it, and the method falls through to the empty string.
                var result = await _flowsterContext.WfLog
                                            .AsNoTracking()
                                            .FirstOrDefaultAsync(a => a.WfGuid == wfGuid);
                return result.Data;

            }
            catch (Exception e)
            {
                await _loggingService.LogException(e.Message, null);

            }

            return "";
        }

        public async Task<List<GroupChildDto>> GetUsernames()
        {
            List<GroupChildDto> groupchildDto = new List<GroupChildDto>();
            try
            {
                // Loads the whole GroupChild table and keeps only Identifier and Domain for each
                // row.
                var groupedUsers = await _flowsterContext.GroupChild.ToListAsync();
                groupchildDto.AddRange(groupedUsers.Select(us => new GroupChildDto
                    (
                    us.Identifier,
                    us.Domain
                    )
                    ).ToList());

            }
            catch (Exception e)
            {
                await _loggingService.LogException(e.Message, null);
            }
            return groupchildDto;
        }

        /// <summary>
        /// add new event into the database from the client side.
        /// </summary>
        /// <param name="evtVM"></param>
        /// <returns></returns>
        public async Task<bool> AddEvent(EventVM evtVM)
        {
            try
            {
                // Id and State are not copied from the view model, so they keep the entity's
                // default values. The view model's EventType goes into IdEventType.
                Events events = new Events
                {
                    Name = evtVM.Name,
                    IdAuthentication = evtVM.IdAuthentication,
                    IdWF = evtVM.IdWF,
                    IdEventType = evtVM.EventType,
                    TypeConfig = evtVM.TypeConfig,
                    guid = evtVM.guid
                };
                _flowsterContext.Events.Add(events);

                // True only when the save wrote at least one row.
                return await _flowsterContext.SaveChangesAsync() > 0;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddEvent()", ex);
                throw (ex);
            }
        }
        /// <summary>
        /// edit a eventing based on the specific EventingVM
        /// </summary>
        /// <param name="evtVM"></param>
        /// <returns></returns>
        public async Task<bool> EditEvent(EventVM evtVM)
        {
            // Without an Id, Update below could not target an existing row, so the method returns
            // false before touching the database.
            if (!evtVM.Id.HasValue) { return false; }
            try
            {
                // Builds a detached entity with the Id from the view model. Update marks every
                // property as modified, so any Events property not assigned here is written with
                // its default value.
                Events events = new Events
                {
                    Id = evtVM.Id.Value,
                    Name = evtVM.Name,
                    IdAuthentication = evtVM.IdAuthentication,
                    IdWF = evtVM.IdWF,
                    IdEventType = evtVM.EventType,
                    TypeConfig = evtVM.TypeConfig,
                    guid = evtVM.guid,
                    State = evtVM.State
                };
                // If this context already tracks an Events entity with the same Id, for example
                // one loaded by GetAllEvents or DeactivateEventing on this instance, EF Core
                // throws here.
                _flowsterContext.Events.Update(events);
                await _flowsterContext.SaveChangesAsync();
                // Returns true whenever the save completes, whatever the number of rows affected,
                // unlike AddEvent.
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EditEvent()", ex);
                throw (ex);
            }
        }

        /// <summary>
        /// gets all events from the database and added to event dto.
        /// </summary>
        /// <returns></returns>
        public async Task<List<EventingDto>> GetAllEvents()
        {
            List<EventingDto> eventingDtos = new List<EventingDto>();
            try
            {
                // The Include calls load the listener type and authentication in the same query,
                // so evt.EventListenerType.Name can be read below.
                var events = await _flowsterContext.Events
                    .Include(evt => evt.EventListenerType)
                    .Include(evt => evt.EventAuthentication)
                    .ToListAsync();

                // Each event adds two sequential queries: its display name by IdWF, then the
                // category by that display name's IdCategory. N events therefore cost 2N extra
                // round trips.
                foreach (var evt in events)
                {
                    var DisplayName = await _flowsterContext.WfDisplayName.AsNoTracking().FirstOrDefaultAsync(o => o.Id == evt.IdWF);
                    var category = await _flowsterContext.Category.AsNoTracking().FirstOrDefaultAsync(o => o.Id == DisplayName.IdCategory);

                    // The argument order must match the EventingDto constructor: the listener type
                    // name comes before IdEventType, and the display name and category name come
                    // before IdAuthentication.
                    eventingDtos.Add(new EventingDto(
                                            evt.Id,
                                            evt.Name,
                                            evt.IdWF,
                                            evt.EventListenerType.Name,
                                            evt.IdEventType,
                                            DisplayName.DisplayName,
                                            category.Name,
                                            evt.IdAuthentication,
                                            evt.State,
                                            evt.TypeConfig,
                                            evt.guid));

                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return eventingDtos;
        }

        /// <summary>
        /// For Eventing Management Deactivate Event main Function.
        /// </summary>
        /// <param name="ideventing"></param>
        /// <param name="value"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        public async Task<bool> DeactivateEventing(int ideventing, bool value, string username)
        {
            try
            {

                // The entity is loaded tracked, so the state change below is detected at save.
                var result = await _flowsterContext.Events.FirstOrDefaultAsync(a => a.Id == ideventing);
                // The new State is true only when both the stored State and value are false. For
                // example, State false with value false gives true, while State true with value
                // false, or State false with value true, both give false.
                if (!result.State && !value)
                {
                    result.State = true;
                }
                else
                {
                    result.State = false;
                }
                _flowsterContext.Events.Update(result);
                // True when the save wrote at least one row.
                return await _flowsterContext.SaveChangesAsync() > 0;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EditEventing()", ex);

                throw (ex);

            }


        }



        /// <summary>
        /// delete event from the database
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        public async Task<bool> DeleteEvent(int eventId)
        {
            // The lookup runs outside the try. When no event has this id, eventToDelete is null
            // and Remove throws, and the catch rethrows that exception.
            var eventToDelete = await _flowsterContext.Events.FirstOrDefaultAsync(a => a.Id == eventId);
            try
            {

                _flowsterContext.Events.Remove(eventToDelete);
                await _flowsterContext.SaveChangesAsync();

            }
            catch (Exception e)
            {
                throw e;
            }
            // Returned once the save completes.
            return true;
        }

        /// <summary>
        /// Delete multiple Events.
        /// </summary>
        /// <param name="eventIds"></param>
        /// <returns></returns>
        public async Task<bool> DeleteSelectedEvents(int[] eventIds)
        {
            // An empty array skips the loop and returns true without any database work.
            var eventIdList = eventIds.ToList();
            try
            {
                foreach (int eventId in eventIdList)
                {
                    // Each id costs one query and one SaveChangesAsync, so deletions saved before
                    // a failing id stay committed and the loop stops at the failure. A repeated id
                    // finds no row the second time, so Remove gets null and throws.
                    var eventToChange = await _flowsterContext.Events.FirstOrDefaultAsync(a => a.Id.Equals(eventId));
                    _flowsterContext.Events.Remove(eventToChange);
                    await _flowsterContext.SaveChangesAsync();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return true;
        }

        /// <summary>
        /// adds logs into the database
        /// </summary>
        /// <param name="code"></param>
        /// <param name="response"></param>
        /// <param name="timestamp"></param>
        /// <param name="idEvent"></param>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public async Task<bool> EventLogs(int code, string response, DateTime timestamp, int? idEvent, string jObject)
        {
            try
            {
                // The numeric code is stored as Status and the jObject text as RequestInformation.
                // IdEvent may be null.
                EventLogs eventLogs = new EventLogs
                {
                    Timestamp = timestamp,
                    Status = code,
                    RequestInformation = jObject,
                    Response = response,
                    IdEvent = idEvent
                };
                _flowsterContext.EventLogs.Add(eventLogs);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged under this label and then rethrown to the caller.
                await _loggingService.LogException("EventLogs()", ex);
                throw (ex);
            }
        }
        /// <summary>
        /// Function to gather workflow execution information according to a specific eventing
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<DashboardWfExecutionUsageVM> EventExecutionUsageInfoById(DashboardWfExecutionUsageInfoDto model)
        {
            DashboardWfExecutionUsageVM response = new DashboardWfExecutionUsageVM();
            response.Executions = new List<DashboardWfUsageExecutions>();

            try
            {
                // model.UserId is compared against IdEvent, so it carries the event id here. Both
                // date bounds are inclusive.
                var eventingLogs = await _flowsterContext.EventLogs.AsNoTracking().Where(p => p.IdEvent == model.UserId &&
                            model.StartDate <= p.Timestamp && p.Timestamp <= model.EndDate).ToListAsync();

                // Only the calendar dates are compared. A start on one day and an end on the next
                // day gives 1, which selects hourly buckets. A same-day range (0) or a longer
                // range gives daily buckets.
                if ((model.EndDate.Date - model.StartDate.Date).TotalDays == 1)
                {
                    foreach (DateTime timestamp in eventingLogs.Select(o => o.Timestamp).Distinct().ToList())
                    {
                        DashboardWfUsageExecutions tempExecutions = new DashboardWfUsageExecutions();
                        // Truncates the timestamp to the hour, for example 14:37:12 becomes
                        // 14:00:00 on the same date.
                        tempExecutions.Timestamp = timestamp.Date.AddHours(timestamp.Hour);
                        // Counts the logs whose timestamp, truncated the same way, falls in that
                        // hour.
                        tempExecutions.WfExecutionsCount = eventingLogs.Where(o => o.Timestamp.Date.
                                    AddHours(o.Timestamp.Hour) == timestamp.Date.AddHours(timestamp.Hour)).Count();
                        response.Executions.Add(tempExecutions);
                    }

                    // Distinct keeps the order in which the logs were loaded, so the buckets are
                    // sorted ascending by time before returning.
                    response.Executions = response.Executions.OrderBy(o => o.Timestamp).ToList();

                    return response;
                }

                // Daily mode makes one bucket per distinct calendar date and counts the logs on
                // that date.
                foreach (DateTime timestamp in eventingLogs.Select(o => o.Timestamp.Date).Distinct().ToList())
                {

                    DashboardWfUsageExecutions tempExecutions = new DashboardWfUsageExecutions();
                    tempExecutions.Timestamp = timestamp;
                    tempExecutions.WfExecutionsCount = eventingLogs.Where(o => o.Timestamp.Date == timestamp).Count();

                    response.Executions.Add(tempExecutions);
                }

                // Sorted ascending by date, as in the hourly branch.
                response.Executions = response.Executions.OrderBy(o => o.Timestamp).ToList();
                return response;

            }
            catch (Exception e)
            {
                await _loggingService.LogException("EventExecutionUsageInfoById()", e);
                throw e;
            }
        }
        /// <summary>
        /// Returns null when no row matches. The guid is compared as its Guid.ToString() text,
        /// which is lowercase and hyphenated.
        /// </summary>
        public async Task<WfLog> GetWfLogs(Guid wfguid)
        {
            try
            {
                // This query is tracked, so the returned WfLog stays attached to the shared
                // context.
                return await _flowsterContext.WfLog.FirstOrDefaultAsync(x => x.WfGuid == wfguid.ToString());

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// gets logs from the database
        /// </summary> 
        /// <param name="eventId"></param>
        /// <returns></returns>
        public async Task<List<EventLogDto>> GetLogsFromEvent(int eventId)
        {
            List<EventLogDto> eventingLogDtos = new List<EventLogDto>();
            try
            {
                // Loads every event log and filters by eventId in memory below.
                var eventLogs = await _flowsterContext.EventLogs.ToListAsync();

                foreach (var log in eventLogs)
                {
                    if (log.IdEvent == eventId)
                    {
                        // Takes the second space-separated token of the request text, splits it on
                        // '/' and keeps the last segment. For example, "POST /api/event/abc"
                        // yields "abc", which is used as the event guid.
                        String eventGuid = log.RequestInformation.Split(' ')[1].Split('/').AsEnumerable().Reverse().ToArray()[0];
                        int status = 0;
                        // 24-hour format with seconds, independent of the log's original DateTime
                        // kind.
                        string timestamp = log.Timestamp.ToString("yyyy-MM-dd HH:mm:ss");

                        // An HTTP status of 400 or more is reported as is. Otherwise the
                        // workflow's own status code is parsed out of the stored response JSON
                        // text.
                        if (log.Status >= 400)
                        {
                            status = log.Status;
                        }
                        else
                        {
                            //check if the workflow was correctly executed by reading from the Json from Response field in EventLog
                            int workflowStatusCode = 0;

                            // Splits the text by hand instead of parsing JSON. For
                            // {"a":1,"WfStatusCode":500}, the second comma piece is
                            // "WfStatusCode":500 (with quotes), its key matches, and 500 is
                            // parsed. int.Parse throws on non-numeric text, which the catch logs
                            // and rethrows.
                            if (log.Response.Split(',')[1].Split(':')[0] == "\"WfStatusCode\"")
                            {
                                workflowStatusCode = int.Parse(log.Response.Split(',')[1].Split(':')[1]);
                            }
                            else
                            {
                                // Otherwise the text after the third colon, up to the next comma,
                                // is parsed as the code.
                                workflowStatusCode = int.Parse(log.Response.Split(':')[3].Split(',')[0]);
                            }

                            // Workflow codes below 400 are reported as 200. Codes of 400 or more
                            // replace the HTTP status.
                            if (workflowStatusCode >= 400)
                            {
                                status = workflowStatusCode;
                            }
                            else
                            {
                                status = 200;
                            }

                        }

                        //get the workflow ID from the Eventguid taken from the log request
                        int idWorkflow = await GetWFidFromEventGuid(eventGuid);


                        // IdEvent has a value here because it just matched the non-null eventId.
                        eventingLogDtos.Add(new EventLogDto(
                            log.Id,
                            timestamp,
                            status,
                            log.RequestInformation,
                            log.Response,
                            log.IdEvent.Value,
                            idWorkflow
                            )
                        );
                    }
                }

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EventLogs()", ex);
                throw (ex);
            }
            return eventingLogDtos;
        }

        /// <summary>
        /// Function to get the WorkflowID from the Eventguid
        /// </summary>
        /// <param name="eventGuid"></param>
        /// <returns></returns>
        public async Task<int> GetWFidFromEventGuid(string eventGuid)
        {
            // A null guid returns 0 without querying. 0 is also the result when no event matches.
            if (eventGuid == null) { return 0; }

            // SingleOrDefaultAsync returns 0 when no event has the guid and throws when more than
            // one does, so event guids must be unique.
            int idEvent = await _flowsterContext.Events.Where(evt => evt.guid.Equals(eventGuid)).Select(evt => evt.IdWF).SingleOrDefaultAsync();

            return idEvent;
        }

        /// <summary>
        /// function to get Eventing id from the eventGuid
        /// </summary>
        /// <param name="eventGuid"></param>
        /// <returns></returns>
        public async Task<int> GetEventIdFromEventGuid(string eventGuid)
        {
            if (eventGuid == null) { return 0; }

            // Same lookup as GetWFidFromEventGuid but returns the event's own Id, again 0 for no
            // match and an exception for duplicates.
            var idEvent = await _flowsterContext.Events.Where(evt => evt.guid.Equals(eventGuid)).Select(evt => evt.Id).SingleOrDefaultAsync();
            return idEvent;
        }

        public async Task<GroupChild> GetOrCreateWebhookUser()
        {

            // A synchronous query for a user whose Identifier and DisplayName are both "webhook".
            // The first match is reused.
            var user = _flowsterContext.GroupChild
                .Where(usr => usr.Identifier.ToString().Equals("webhook") && usr.DisplayName.ToString().Equals("webhook"))
                .Select(usr => usr)
                .FirstOrDefault();

            if (user == null)
            {
                // No such user exists, so one is created with fixed values and saved. Later calls
                // then find this row instead of creating another.
                try
                {
                    //Create a new webhook user, since it doesnt exist
                    user = new GroupChild
                    {
                        Identifier = "webhook",
                        DisplayName = "webhook",
                        Domain = "custom",
                        IdGroupChildType = 1,
                        IsCustomUser = true

                    };

                    _flowsterContext.GroupChild.Add(user);
                    await _flowsterContext.SaveChangesAsync();
                    // After SaveChangesAsync the entity stays tracked and carries its
                    // database-generated values.
                    return user;
                }
                catch (Exception e)
                {
                    await _loggingService.LogException("Eventing Management Service : GetOrCreateWebhookUser()", e);
                    throw (e);
                }
            }
            else
            {
                return user;
            }


        }

        /// <summary>
        /// Keeps the service token in one settings row: it updates the first existing row, or
        /// inserts a new row when the table is empty.
        /// </summary>
        public async Task<bool> SaveServiceToken(string serviceToken)
        {

            var tempEventGeneralSettings = new EventGeneralSettings
            {
                ServiceToken = serviceToken
            };

            // FirstOrDefault has no ordering, so with several rows the database decides which one
            // is updated.
            var eventGeneral = _flowsterContext.EventGeneralSettings.FirstOrDefault();

            try
            {

                if (eventGeneral != null)
                {
                    // The row is tracked, so changing the property is enough for SaveChangesAsync
                    // to write it.
                    eventGeneral.ServiceToken = serviceToken;

                }
                else
                {
                    _flowsterContext.EventGeneralSettings.Add(tempEventGeneralSettings);
                }
                await _flowsterContext.SaveChangesAsync();
            }
            catch (Exception e)
            {
                throw e;
            }

            return true;
        }

        
        /// <summary>
        /// retrieves the existing ServiceToken from the DB
        /// </summary>
        /// <returns>ServiceToken</returns>
        public async Task<string> GetExistingServiceToken()
        {
            
            // Reads the first settings row, without ordering, outside the try, so query failures
            // propagate to the caller.
            var tempEventGeneralSettings =await _flowsterContext.EventGeneralSettings.FirstOrDefaultAsync();
            
            try
            {
                // A missing row or an empty token both produce the placeholder "N/A".
                if (tempEventGeneralSettings == null || tempEventGeneralSettings.ServiceToken == "")
                {
                    return "N/A";
                }
                else
                {
                    return tempEventGeneralSettings.ServiceToken;

                }
                
            }
            catch (Exception e)
            {
                // The catch covers only the in-memory checks above and returns the exception
                // message as if it were the token.
                return e.Message;
            }

            
        }


    }

}
