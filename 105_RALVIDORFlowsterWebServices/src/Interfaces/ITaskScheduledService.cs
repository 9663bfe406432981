/*
 * Declares the asynchronous contract for workflow scheduling. It covers one-time and repetitive
 * schedules, their parameters, logs and activation state. Every method returns a Task, and most
 * methods that change data report their outcome as a bool. Repetitive schedules are updated
 * through one method per recurrence unit, from minutes to years, and each of these takes its
 * settings as strings.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface ITaskScheduledService
    {
        Task<List<WorkflowStartParametersDto>> GetTimestampsScheduled(int id_group_child);

        Task<List<WorkflowStartParametersDto>> GetTimestampsScheduledOnce(int idGroupChild);

        Task<List<WorkflowStartParametersDto>> GetTimestampsScheduledAll(int? filterTimestampID = null);

        /// <summary>
        /// Parameters are read back as three-string tuples. The Add and Update parameter methods
        /// instead take four-item tuples whose last item is a nullable bool.
        /// </summary>
        Task<List<Tuple<string, string, string>>> GetScheduleParameters(int schedId);

        Task<List<Tuple<string, string, string>>> GetVirtualScheduleParameters(int schedId);

        Task<bool> GetScheduledWFUser(int tId);

        Task<List<WorkflowScheduleDto>> GetRepetitiveTimestampsScheduled();

        Task<int> GetLastRepetitiveScheduled();
        Task<List<WorkflowScheduleDto>> GetRepetitiveTimestampsScheduledAll();

        Task<bool> SetScheduledWFUser(int schedId, bool onlyUser);

        Task<bool> SetScheduledFallback(int schedId, bool fallback);

        Task<bool> AssignTimestampToSchedule(int timestampId, int scheduleId);

        /// <summary>
        /// Only the minutely and hourly variants accept the timeRange string array. In all six
        /// variants, hasFallback and isViewByAllUsers default to false.
        /// </summary>
        Task<bool> ScheduleMinutelyUpdate(string repeatMinute, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId, string[] timeRange, bool hasFallback = false, bool isViewByAllUsers = false);

        Task<bool> ScheduleHourlyUpdate(string repeatHour, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId, string[] timeRange, bool hasFallback = false, bool isViewByAllUsers = false);

        Task<bool> ScheduleDailyUpdate(string repeatDay, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId, bool hasFallback = false, bool isViewByAllUsers = false);

        /// <summary>
        /// On top of the settings shared with the other variants, the weekly variant takes seven
        /// extra strings, repM through repSu.
        /// </summary>
        Task<bool> ScheduleWeeklyUpdate(string repeatWeek, string repM, string repT, string repW, string repTh, string repFr, string repSa, string repSu, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId, bool hasFallback = false, bool isViewByAllUsers = false);

        Task<bool> ScheduleMonthlyUpdate(string repeatMonth, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId, bool hasFallback = false, bool isViewByAllUsers = false);

        Task<bool> ScheduleYearlyUpdate(string repeatYear, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId, bool hasFallback = false, bool isViewByAllUsers = false);

        Task<bool> EditScheduledWorkflowFromAdministrator(AdministratorUpdateScheduleVM administratorUpdateSchedule);

        Task<bool> StopScheduled(int id);

        /// <summary>
        /// The lookup needs both the schedule id and a schedulerType int, not just the id.
        /// </summary>
        Task<WorkflowScheduleDto> GetRepetitiveTimestampScheduled(int scheduleId, int schedulerType);

        Task<WorkflowStartParametersDto> GetTimestampScheduledOnce(int groupChild, int scheduleId);

        Task<bool> UpdateScheduleOnce(ScheduleOnceVM scheduleOnceVM);

        Task<DateTime> GetNextScheduleDateTime(WorkflowScheduleDto schedule);

        /// <summary>
        /// The result is an int rather than a bool. The ScheduleType is nullable and may be
        /// omitted.
        /// </summary>
        Task<int> ScheduleWorkflow(WorkflowStartParametersDto parameters, DateTime startTimestamp, ScheduleType? type = null);

        Task<bool> UpdateScheduleWorkflow(WorkflowStartParametersDto parameters);

        /// <summary>
        /// userId defaults to -1 here and in the next two methods when the caller passes none.
        /// </summary>
        Task<bool> AddScheduleParameters(int schedId, List<Tuple<string, string, string, bool?>> parameters, int userId = -1);

        Task<bool> AddVirtualScheduleParameters(int schedId, List<Tuple<string, string, string, bool?>> parameters, int userId = -1);

        Task<bool> UpdateScheduleParameters(int schedId, List<Tuple<string, string, string, bool?>> parameters, int userId = -1);

        Task<List<ScheduleLogDto>> GetScheduleLogs(int schedId);

        Task<List<ScheduleInfoVM>> GetSchedulesInfoForTimestamp(int timestampId);

        /// <summary>
        /// Activation and deactivation share one method, which takes a view model instead of
        /// separate arguments.
        /// </summary>
        Task<bool> ActivateDeactivateScheduledWf(ScheduledWfActivateVM model);
    }
}
