/*
 * Declares the asynchronous contract for the workflow scheduler: reading one-off and repetitive
 * scheduled timestamps, setting a schedule's user and fallback, updating a recurrence for each
 * period kind, and creating, stopping, logging and activating schedules. Every member returns a
 * Task. Most writes return a bool, while ScheduleWorkflow, ScheduleWorkflowAsync and
 * SaveScheduledWorkflow return an int. The staging group adds a second set of calls built around
 * ScheduledWfForStaging and virtual schedule parameters. The partial class
 * SchedulerManagementService implements the contract, and the two queries shown there log any
 * exception and return a list instead of rethrowing.
 */
namespace RALVIDOR.Flowster.SchedulerManagementService.Interfaces
{
    #region References
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    using RALVIDOR.Flowster.SchedulerManagementService.Helper;
    #endregion

    public interface ISchedulerManagementService
    {
        Task<List<WorkflowStartParametersDto>> GetTimestampsScheduled(int id_group_child);

        Task<List<WorkflowStartParametersDto>> GetTimestampsScheduledOnce(int id_group_child);

        Task<WorkflowStartParametersDto> GetTimestampScheduledOnce(int idGroupChild, int scheduleId);

        /// <summary>
        /// Each parameter comes back as a three-string tuple, the same shape
        /// GetVirtualScheduleParameters returns on the staging side.
        /// </summary>
        Task<List<Tuple<string, string, string>>> GetScheduleParameters(int schedId);

        Task<bool> GetScheduledWFUser(int tId);

        Task<bool> GetScheduledFallback(int scheduleId);

        Task<List<WorkflowScheduleDto>> GetRepetitiveTimestampsScheduled();

        Task<int> GetLastRepetitiveScheduled();

        Task<List<WorkflowScheduleDto>> GetRepetitiveTimestampsScheduledAll();

        /// <summary>
        /// When a caller omits the filter, null is passed for filterTimestampId.
        /// </summary>
        Task<List<WorkflowStartParametersDto>> GetTimestampsScheduledAll(int? filterTimestampId = default(int?));

        Task<bool> SetScheduledWFUser(ScheduledWFUserVM scheduleWFUserVM);

        Task<bool> SetScheduledFallback(ScheduledFallbackVM scheduleWFUserVM);

        Task<bool> ScheduleMinutelyUpdate(ScheduleUpdateVM scheduleUpdateVM);

        Task<bool> ScheduleHourlyUpdate(ScheduleUpdateVM scheduleUpdateVM);

        Task<bool> ScheduleDailyUpdate(ScheduleUpdateVM scheduleUpdateVM);

        /// <summary>
        /// Only the weekly update takes its own view model type; the other five period updates
        /// share ScheduleUpdateVM.
        /// </summary>
        Task<bool> ScheduleWeeklyUpdate(ScheduleUpdateWeeklyVM scheduleUpdateWeeklyVM);

        Task<bool> ScheduleMonthlyUpdate(ScheduleUpdateVM scheduleUpdateVM);

        Task<bool> ScheduleYearlyUpdate(ScheduleUpdateVM scheduleUpdateVM);

        Task<bool> EditScheduledWorkflowFromAdministrator(AdministratorUpdateScheduleVM administratorUpdateSchedule);

        Task<bool> StopScheduled(int id);

        /// <summary>
        /// The schedulerType argument picks one of the six recurrence kinds in SchedulerType, so
        /// the same schedule id is read together with a period kind.
        /// </summary>
        Task<WorkflowScheduleDto> GetRepetitiveTimestampScheduled(int scheduleId, SchedulerType schedulerType);

        Task<int> ScheduleWorkflow(ScheduleWorkflowVM scheduleWorkflowVM);

        Task<bool> AddScheduleParameters(ScheduleParametersVM scheduleParametersVM);

        Task<bool> AssignTimestampToSchedule(int timestampId, int scheduleId);

        #region Staging
        /// <summary>
        /// Unlike ScheduleWorkflow, this takes the start parameters and the start time as separate
        /// arguments rather than a single view model.
        /// </summary>
        Task<int> ScheduleWorkflowAsync(WorkflowStartParametersDto parameters, DateTime startTimestamp);
        
        Task<bool> StopScheduledAsync(int id);

        Task<ScheduledWfForStaging> GetScheduledWf(int id);

        Task<bool> AddScheduledWf(ScheduledWfForStaging scheduledWf);

        Task<bool> UpdateScheduleParameters(ScheduleParametersVM scheduleParametersVM);

        Task<bool> UpdateScheduleWorkflow(ScheduleWorkflowVM scheduleWorkflowVM);

        Task<List<Tuple<string, string, string>>> GetVirtualScheduleParameters(int schedId);

        Task<bool> AddVirtualScheduleParameters(ScheduleParametersVM scheduleParametersVM);

        Task<bool> UpdateScheduleOnce(ScheduleOnceVM scheduleOnceInfo);

        /// <summary>
        /// Implemented in the shown partial class, this returns the schedule's log entries oldest
        /// first, with user names filled in where a user is found.
        /// </summary>
        Task<List<ScheduleLogDto>> GetScheduleLogs(int scheduleId);

        /// <summary>
        /// Returns every WfSchedule row for the timestamp as a ScheduleInfoVM, or an empty list if
        /// the query throws.
        /// </summary>
        Task<List<ScheduleInfoVM>> GetSchedulesInfoForTimestamp(int timestampId);

        Task<DateTime> GetNextScheduleDateTime(WorkflowScheduleDto schedule);

        Task<int> SaveScheduledWorkflow(ScheduledWfForStaging scheduledWf);

        Task<bool> ActivateDeactivateScheduledWf(ScheduledWfActivateVM model);
        #endregion
    }
}
