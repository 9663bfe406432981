/*
 * Forwards workflow-scheduling operations to a remote REST API whose actions all sit under one
 * route prefix, and hands the server's answers back to callers as tasks. Every method builds a
 * relative URL from that prefix, an action name and its ids, then calls the inherited GetAsync for
 * reads or PostAsync for writes, always passing false as the last argument. Reads return DTOs,
 * lists or scalars; writes post a view model, an id or a DTO and return the server's bool or int.
 * The weekly, monthly and yearly updates first rework the stop condition into a "True"/"False"
 * string, while the other update methods pass their values through unchanged. Only the log,
 * schedule-info and activation calls catch exceptions; every other method lets a failed request
 * reach the caller.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    /// <summary>
    /// Implementation of <see cref="ITaskScheduledService"/>.<br/>
    /// Contains the methods for managing and retrieving scheuled workflows.
    /// </summary>
    public class TaskScheduledService : HttpClientService, ITaskScheduledService
    {
        /// <summary>
        /// Prefix for every request URL built in this class, so changing it moves all calls at
        /// once; it is the only state the class keeps.
        /// </summary>
        private readonly string taskScheduledRoute = "api/TaskScheduled";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="httpClient">HttpClient for HTTP communication on different layers.</param>
        /// <param name="contextAccessor">Accessor of the HttpContext passed in base constructor.</param>
        public TaskScheduledService(HttpClient httpClient, IHttpContextAccessor contextAccessor)
            : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
        }

        /// <summary>
        /// Gets the collection of workflow timestamps scheduled for the given user (with <paramref name="id_group_child"/>).
        /// </summary>
        public Task<List<WorkflowStartParametersDto>> GetTimestampsScheduled(int id_group_child)
        {
            // The id becomes a path segment, e.g. 7 gives
            // "api/TaskScheduled/GetTimestampsScheduled/7"; every GET in this class passes null
            // and false as the trailing arguments.
            return GetAsync<List<WorkflowStartParametersDto>>(
                this.taskScheduledRoute + "/GetTimestampsScheduled/" + id_group_child, null, false);
        }

        /// <summary>
        /// Gets the collection of workflow timestamps scheduled for the given user (with <paramref name="idGroupChild"/>).
        /// This method only retrieves workflow timestamps scheduled to run once.
        /// </summary>
        public Task<List<WorkflowStartParametersDto>> GetTimestampsScheduledOnce(int idGroupChild)
        {
            // Same URL shape as GetTimestampsScheduled, only the action name differs, so the
            // once-only filtering happens on the server.
            return GetAsync<List<WorkflowStartParametersDto>>(
                this.taskScheduledRoute + "/GetTimestampsScheduledOnce/" + idGroupChild, null, false);
        }

        /// <summary>
        /// Gets the collection of workflow timestamps scheduled for all users.
        /// </summary>
        /// <param name="filterTimestampID">Search filter for timestamp scheduled id.</param>
        public Task<List<WorkflowStartParametersDto>> GetTimestampsScheduledAll(int? filterTimestampID=null)
        {
            // With no filter the URL ends at the action name; a filter of 12 adds "/12", giving
            // ".../GetTimestampsScheduledAll/12".
            string id=filterTimestampID==null?"": string.Format("/{0}", filterTimestampID);
            return GetAsync<List<WorkflowStartParametersDto>>(
                this.taskScheduledRoute + "/GetTimestampsScheduledAll"+id, null, false);
        }

        /// <summary>
        /// Gets the collection of workflow timestamps scheduled by <b>administrators</b> for <b>all</b> users.
        /// </summary>
        public Task<List<WorkflowScheduleDto>> GetRepetitiveTimestampsScheduled()
        {
            // Takes no arguments, so the server decides the whole result set.
            return GetAsync<List<WorkflowScheduleDto>>(
                this.taskScheduledRoute + "/GetRepetitiveTimestampsScheduled", null, false);
        }

        /// <summary>
        /// Gets the repetitive schedule (with <paramref name="scheduleId"/>) of the given scheduler type.
        /// </summary>
        /// <param name="scheduleId">Id of the schedule.</param>
        /// <param name="schedulerType">Type of the scheduler.</param>
        public async Task<WorkflowScheduleDto> GetRepetitiveTimestampScheduled(int scheduleId, int schedulerType)
        {
            // Two path segments in a fixed order, schedule id first then scheduler type, e.g. (5,
            // 2) gives ".../GetRepetitiveTimestampScheduled/5/2"; swapping the arguments would
            // address a different schedule.
            WorkflowScheduleDto result = await GetAsync<WorkflowScheduleDto>(
                this.taskScheduledRoute + "/GetRepetitiveTimestampScheduled/" + scheduleId + "/" + schedulerType, null, false);
            return result;

        }
        /// <summary>
        /// Gets the parameters of the given schedule (with <paramref name="schedId"/>).
        /// </summary>
        public async Task<List<Tuple<string, string, string>>> GetScheduleParameters(int schedId)
        {
            // Each entry is a triple of strings as the server sends them; this method does not
            // interpret them.
            List<Tuple<string, string, string>> result = await GetAsync<List<Tuple<string, string, string>>>(
                this.taskScheduledRoute + "/GetScheduleParameters/" + schedId, null, false);
            return result;
        }

        /// <summary>
        /// Reads, for the given id, the flag that SetScheduledWFUser writes.
        /// </summary>
        public Task<bool> GetScheduledWFUser(int tId)
        {
            return GetAsync<bool>(
                this.taskScheduledRoute + "/GetScheduledWFUser/" + tId, null, false);
        }

        /// <summary>
        /// No parameters; the returned integer is passed through as the server sends it.
        /// </summary>
        public Task<int> GetLastRepetitiveScheduled()
        {
            return GetAsync<int>(
                this.taskScheduledRoute + "/GetLastRepetitiveScheduled", null, false);
        }

        /// <summary>
        /// Gets the collection of workflow timestamps scheduled by administrators fot all users.
        /// </summary>
        public Task<List<WorkflowScheduleDto>> GetRepetitiveTimestampsScheduledAll()
        {
            // Same call shape as GetRepetitiveTimestampsScheduled, only the action name differs.
            return GetAsync<List<WorkflowScheduleDto>>(
                this.taskScheduledRoute + "/GetRepetitiveTimestampsScheduledAll", null, false);
        }

        public Task<bool> SetScheduledWFUser(int schedId, bool onlyUser)
        {
            // The two arguments are wrapped in a ScheduledWFUserVM body rather than placed in the
            // URL.
            return PostAsync<bool>(this.taskScheduledRoute + "/SetScheduledWFUser", new ScheduledWFUserVM { ScheduleId = schedId, OnlyUser=onlyUser }, false);
        }
        public Task<bool> SetScheduledFallback(int schedId, bool fallback)
        {
            // Same pattern as SetScheduledWFUser, with the flag carried in a ScheduledFallbackVM.
            return PostAsync<bool>(this.taskScheduledRoute + "/SetScheduledFallback", new ScheduledFallbackVM { ScheduleId = schedId, Fallback = fallback }, false);
        }
        public Task<bool> AssignTimestampToSchedule(int timestampId, int scheduleId)
        {
            // The only method here that sends its ids in the query string and posts a null body,
            // e.g. (3, 9) gives "...?timestampId=3&scheduleId=9".
            return PostAsync<bool>(this.taskScheduledRoute + "/AssignTimestampToSchedule?timestampId="+timestampId+"&scheduleId="+scheduleId, null, false);

        }
        /// <summary>
        /// Updates schedule in a workflow running freaquently by every x minutes.
        /// </summary>
        /// <param name="schedule_time1"></param>
        /// <param name="repeatMinute"></param>
        public Task<bool> ScheduleMinutelyUpdate(string repeatMinute, string schedule_time1, string stopNever,
            string after, string schedule_time_on, string dailyTspId, string[] timeRange
            , bool hasFallback = false, bool isViewByAllUsers = false)
        {
            // Every argument, including stopNever, is copied into the body unchanged, unlike the
            // weekly, monthly and yearly updates, which recompute the stop condition.
            return PostAsync<bool>(this.taskScheduledRoute + "/ScheduleMinutelyUpdate",
                new ScheduleUpdateVM
                {
                    Repeat = repeatMinute,
                    ScheduleTime = schedule_time1,
                    StopNever = stopNever,
                    After = after,
                    ScheduleTimeOn = schedule_time_on,
                    DailyTimestampId = dailyTspId,
                    HasFallback = hasFallback,
                    IsViewByAllUsers = isViewByAllUsers,
                    TimeRange = timeRange
                }, false);

        }

        /// <summary>
        /// Updates schedule in a workflow running freaquently by every x hours.
        /// </summary>
        /// <param name="schedule_time1"></param>
        /// <param name="repeatHour"></param>
        public Task<bool> ScheduleHourlyUpdate(string repeatHour, string schedule_time1, string stopNever, string after, string schedule_time_on,
            string dailyTspId, string[] timeRange
            , bool hasFallback = false, bool isViewByAllUsers = false)
        {
            // Same body as the minutely update; only the action name tells the server that Repeat
            // counts hours.
            return PostAsync<bool>(this.taskScheduledRoute + "/ScheduleHourlyUpdate",
                new ScheduleUpdateVM
                {
                    Repeat = repeatHour,
                    ScheduleTime = schedule_time1,
                    StopNever = stopNever,
                    After = after,
                    ScheduleTimeOn = schedule_time_on,
                    DailyTimestampId = dailyTspId,
                    HasFallback = hasFallback,
                    IsViewByAllUsers = isViewByAllUsers,
                    TimeRange = timeRange
                }, false);
        }

        /// <summary>
        /// Updates schedule in a workflow running freaquently by every x days.
        /// </summary>
        /// <param name="schedule_time1"></param>
        /// <param name="repeatDay"></param>
        public Task<bool> ScheduleDailyUpdate(string repeatDay, string schedule_time1, string stopNever, string after, string schedule_time_on
            , string dailyTspId, bool hasFallback = false, bool isViewByAllUsers = false)
        {
            // Unlike the minutely and hourly updates, no time range is passed, so TimeRange is not
            // set on the body.
            return PostAsync<bool>(this.taskScheduledRoute + "/ScheduleDailyUpdate",
                new ScheduleUpdateVM
                {
                    Repeat = repeatDay,
                    ScheduleTime = schedule_time1,
                    StopNever = stopNever,
                    After = after,
                    ScheduleTimeOn = schedule_time_on,
                    DailyTimestampId = dailyTspId,
                    HasFallback = hasFallback,
                    IsViewByAllUsers = isViewByAllUsers
                }, false);

        }

        /// <summary>
        /// Updates schedule in a workflow running freaquently by every x week.
        /// </summary>
        /// <param name="schedule_time1"></param>
        /// <param name="repeatWeek"></param>
        public Task<bool> ScheduleWeeklyUpdate(string repeatWeek, string repM, string repT, string repW, string repTh, string repFr,
            string repSa, string repSu,
            string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId,
            bool hasFallback = false, bool isViewByAllUsers = false)
        {
            // The caller's stopNever is ignored and rebuilt from after alone: "" or "0" give "on",
            // any other value, null included, gives "". So a caller with an end value in
            // schedule_time_on but after "" still ends up with "on".
            stopNever = (!(after == "" || after == "0")) ? "" : "on";

            // StopNever is "True" when the rebuilt flag is "on" or both after and schedule_time_on
            // are null, otherwise "False"; e.g. after "5" gives "False", after "0" gives "True". A
            // null after is sent as "".
            return PostAsync<bool>(this.taskScheduledRoute + "/ScheduleWeeklyUpdate",
                new ScheduleUpdateWeeklyVM
                {
                    Repeat = repeatWeek,
                    RepeatMonday = repM,
                    RepeatTuesday = repT,
                    RepeatWednesday = repW,
                    RepeatThursday = repTh,
                    RepeatFriday = repFr,
                    RepeatSaturday = repSa,
                    RepeatSunday = repSu,
                    ScheduleTime = schedule_time1,
                    StopNever = (stopNever == "on" || after == null && schedule_time_on == null) ? "True" : "False",
                    After = after == null ? "" : after,
                    ScheduleTimeOn = schedule_time_on,
                    DailyTimestampId = dailyTspId,
                    HasFallback = hasFallback,
                    IsViewByAllUsers = isViewByAllUsers
                }, false);
        }

        /// <summary>
        /// Updates schedule in a workflow running freaquently by every x months.
        /// </summary>
        /// <param name="schedule_time1"></param>
        /// <param name="repeatMonth"></param>
        public Task<bool> ScheduleMonthlyUpdate(string repeatMonth, string schedule_time1, string stopNever, string after, string schedule_time_on
            , string dailyTspId, bool hasFallback = false, bool isViewByAllUsers = false)
        {
            // Unlike the weekly and yearly updates, a non-empty schedule_time_on also clears the
            // flag, so after "" with an end value set gives "" and finally "False", while after ""
            // with no end value gives "on" and "True".
            stopNever = (!(after == "" || after == "0") || (schedule_time_on != "" && schedule_time_on != null)) ? "" : "on";

            // Builds StopNever and After with the same rules as the weekly update; only the way
            // stopNever was rebuilt above differs.
            return PostAsync<bool>(this.taskScheduledRoute + "/ScheduleMonthlyUpdate",
                new ScheduleUpdateVM
                {
                    Repeat = repeatMonth,
                    ScheduleTime = schedule_time1,
                    StopNever = (stopNever == "on" || after == null && schedule_time_on == null) ? "True" : "False",
                    After = (after == null) ? "" : after,
                    ScheduleTimeOn = schedule_time_on,
                    DailyTimestampId = dailyTspId,
                    HasFallback = hasFallback,
                    IsViewByAllUsers = isViewByAllUsers
                }, false);
        }

        /// <summary>
        /// Updates schedule in a workflow running freaquently by every x years.
        /// </summary>
        /// <param name="schedule_time1"></param>
        /// <param name="repeatYear"></param>
        public Task<bool> ScheduleYearlyUpdate(string repeatYear, string schedule_time1, string stopNever, string after, string schedule_time_on
            , string dailyTspId, bool hasFallback = false, bool isViewByAllUsers = false)
        {
            // Same rebuilding as the weekly update: only after decides, so a set schedule_time_on
            // with after "" or "0" still yields "on".
            stopNever = (!(after == "" || after == "0")) ? "" : "on";

            // With both after and schedule_time_on null the rebuilt flag is "", but the null check
            // still makes StopNever "True"; After then goes out as "".
            return PostAsync<bool>(this.taskScheduledRoute + "/ScheduleYearlyUpdate",
                new ScheduleUpdateVM
                {
                    Repeat = repeatYear,
                    ScheduleTime = schedule_time1,
                    StopNever = (stopNever == "on" || after == null && schedule_time_on == null) ? "True" : "False",
                    After = (after == null) ? "" : after,
                    ScheduleTimeOn = schedule_time_on,
                    DailyTimestampId = dailyTspId,
                    HasFallback = hasFallback,
                    IsViewByAllUsers = isViewByAllUsers
                }, false);
        }

        /// <summary>
        /// The administrator view model is posted exactly as received, with no reshaping.
        /// </summary>
        public Task<bool> EditScheduledWorkflowFromAdministrator(AdministratorUpdateScheduleVM administratorUpdateSchedule)
        {
            return PostAsync<bool>(
                this.taskScheduledRoute + "/EditScheduledWorkflowFromAdministrator", administratorUpdateSchedule, false);
        }

        /// <summary>
        /// Stops the scheduled workflow (with <paramref name="id"/>).
        /// </summary>
        public Task<bool> StopScheduled(int id)
        {
            // The bare integer id is posted as the body, not wrapped in a view model or placed in
            // the URL.
            return PostAsync<bool>(this.taskScheduledRoute + "/StopScheduled", id, false);
        }

        /// <summary>
        /// Creates Workflow Schedule.
        /// </summary>
        public Task<int> ScheduleWorkflow(WorkflowStartParametersDto parameters, DateTime startTimestamp, ScheduleType? type = null)
        {
            // Wraps the parameters, start time and optional type in one body; a null type is sent
            // as null. The integer the server returns is passed back to the caller as is.
            return PostAsync<int>(this.taskScheduledRoute + "/ScheduleWorkflow",
                new ScheduleWorkflowVM { Parameters = parameters, StartTimestamp = startTimestamp, Type = type },
                false);
        }


        /// <summary>
        /// When the caller omits userId, -1 goes out as IdGroupChild; the body shape is shared with
        /// UpdateScheduleParameters and AddVirtualScheduleParameters.
        /// </summary>
        public Task<bool> AddScheduleParameters(int schedId, List<Tuple<string, string, string, bool?>> parameters, int userId = -1)
        {
            return PostAsync<bool>(this.taskScheduledRoute + "/AddScheduleParameters", new ScheduleParametersVM { Parameters = parameters, ScheduleId = schedId, IdGroupChild = userId }
            , false);
        }

        /// <summary>
        /// Reuses ScheduleWorkflowVM but sets only Parameters, so StartTimestamp and Type keep
        /// their default values in the body.
        /// </summary>
        public async Task<bool> UpdateScheduleWorkflow(WorkflowStartParametersDto parameters)
        {
            bool result = await PostAsync<bool>(this.taskScheduledRoute + "/UpdateScheduleWorkflow",
                new ScheduleWorkflowVM { Parameters = parameters },
                false);
            return result;
        }

        /// <summary>
        /// Same body as AddScheduleParameters, including the -1 default for userId; only the action
        /// name differs.
        /// </summary>
        public async Task<bool> UpdateScheduleParameters(int schedId, List<Tuple<string, string, string, bool?>> parameters, int userId = -1)
        {
            bool result= await PostAsync<bool>(this.taskScheduledRoute + "/UpdateScheduleParameters", new ScheduleParametersVM { Parameters = parameters, ScheduleId = schedId, IdGroupChild = userId }
            , false);
            return result;
        }

        /// <summary>
        /// Mirrors GetScheduleParameters against the virtual endpoint, with the same URL shape and
        /// triple-of-strings result.
        /// </summary>
        public async Task<List<Tuple<string, string, string>>> GetVirtualScheduleParameters(int schedId)
        {
            List<Tuple<string, string, string>> result = await GetAsync<List<Tuple<string, string, string>>>(
                this.taskScheduledRoute + "/GetVirtualScheduleParameters/" + schedId, null, false);
            return result;
        }
        /// <summary>
        /// Mirrors AddScheduleParameters against the virtual endpoint, with the same body and -1
        /// default.
        /// </summary>
        public async Task<bool> AddVirtualScheduleParameters(int schedId, List<Tuple<string, string, string, bool?>> parameters, int userId = -1)
        {
            bool result = await PostAsync<bool>(this.taskScheduledRoute + "/AddVirtualScheduleParameters", new ScheduleParametersVM { Parameters = parameters, ScheduleId = schedId, IdGroupChild = userId }
            , false);
            return result;
        }

        /// <summary>
        /// Although it only reads a value, this uses POST so that the whole schedule DTO can travel
        /// as the request body.
        /// </summary>
        public async Task<DateTime> GetNextScheduleDateTime(WorkflowScheduleDto schedule)
        {
            DateTime result = await PostAsync<DateTime>(this.taskScheduledRoute + "/GetNextScheduleDateTime", schedule, false);
            return result;
        }

        public async Task<WorkflowStartParametersDto> GetTimestampScheduledOnce(int groupChild, int scheduleId)
        {
            // Path segments go group child first, then schedule id, e.g. (4, 11) gives
            // ".../GetTimestampScheduledOnce/4/11".
            WorkflowStartParametersDto result = await GetAsync<WorkflowStartParametersDto>(this.taskScheduledRoute + "/GetTimestampScheduledOnce/"+groupChild+"/"+ scheduleId, null, false);
            return result;
        }

        public async Task<bool> UpdateScheduleOnce(ScheduleOnceVM scheduleOnceVM)
        {
            // The view model is posted unchanged and the server's bool is returned.
            bool result = await PostAsync<bool>(this.taskScheduledRoute + "/UpdateScheduleOnce", scheduleOnceVM, false);
            return result;
        }

        public async Task<List<ScheduleLogDto>> GetScheduleLogs(int schedId)
        {
            // Any exception from the request is caught here, so callers never see a failure from
            // this method.
            try
            {
                List<ScheduleLogDto> result = 
                    await GetAsync<List<ScheduleLogDto>>(
                       $"{this.taskScheduledRoute}/GetScheduleLogs/{schedId}", null, false);
                return result;
            }
            catch (Exception ex)
            {
                // The exception is only written to standard output; no error reaches the caller.
                Console.WriteLine(ex);
            }
            // Reached only after a caught exception, so callers get the same empty list for a
            // failed request as for a schedule with no logs.
            return new List<ScheduleLogDto>();
        }

        public async Task<List<ScheduleInfoVM>> GetSchedulesInfoForTimestamp(int timestampId)
        {
            // Same catch-and-continue handling as GetScheduleLogs.
            try
            {
                List<ScheduleInfoVM> result =
                    await GetAsync<List<ScheduleInfoVM>>(
                       $"{this.taskScheduledRoute}/GetSchedulesInfoForTimestamp/{timestampId}", null, false);
                return result;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            // An empty list after a failure looks the same to callers as a timestamp with no
            // schedules.
            return new List<ScheduleInfoVM>();
        }

        public async Task<bool> ActivateDeactivateScheduledWf(ScheduledWfActivateVM model)
        {

            // A failed request is caught here instead of reaching the caller.
            try
            {
                bool result =
                    await PostAsync<bool>(this.taskScheduledRoute + "/ActivateDeactivateScheduledWf", model, false);
                return result;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            // False after an exception cannot be told apart from the server answering false.
            return false;
        }
    }
}
