/*
 * Loads one workflow schedule by id and flattens it, with its daily (SchedulerType 0) or weekly
 * (SchedulerType 1) recurrence settings, into a WorkflowScheduleDto. Each loader reads the
 * schedule row without tracking and copies its fields. It fills in a next run time only when none
 * is stored, then loads the workflow timestamp with its display name, translating it when the user
 * has a language id. It then reloads the schedule with its group child for the user fields and
 * reads comments from the compiled workflow's start parameters. Both loaders share the context and
 * services set in the constructor, and both return an empty DTO when nothing matches or any step
 * throws.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
	public partial class SchedulerManagementService : ISchedulerManagementService
	{
        /// <summary>
        /// Assigned once in the constructor and used by both loaders; every query in this class
        /// goes through this one context.
        /// </summary>
        FlowsterContext _flowsterContext;
		ILoggingService _loggingService;
        IUserManagementService _userManagementService;
        IParametersManagementService _parametersManagementService;

        public SchedulerManagementService(FlowsterContext flowsterContext, ILoggingService loggingService, IUserManagementService userManagementService,
			IParametersManagementService parametersManagementService)
        {
            _flowsterContext = flowsterContext;
            _loggingService = loggingService;
            _userManagementService = userManagementService;
            _parametersManagementService = parametersManagementService;
        }

        /// <summary>
        /// Returns the filled DTO, or a new empty WorkflowScheduleDto when no row matches or an
        /// exception is caught, so the caller cannot tell "not found" from "failed".
        /// </summary>
        private async Task<WorkflowScheduleDto> GetDailyScheduledWorkflow(int scheduleId)
        {
            try
            {
				// AsNoTracking keeps this read-only; all six recurrence navigations are included
				// even though only SchedulerDaily is read below.
				WfSchedule wfScheduleDailyDB = await _flowsterContext.WfSchedule.AsNoTracking().Include(x => x.SchedulerWeekly)
                        .Include(x => x.SchedulerDaily)
                        .Include(x => x.SchedulerMonthly)
                        .Include(x => x.SchedulerYearly)
                        .Include(x => x.SchedulerMinutely)
                        .Include(x => x.SchedulerHourly)
                        .FirstOrDefaultAsync(
                            a =>
                                    a.SchedulerType == 0 
                                    && a.SchedulerDaily != null 
                                    && a.Id == scheduleId);

				if (wfScheduleDailyDB != null)
				{
					WorkflowScheduleDto wfScheduleDaily = new WorkflowScheduleDto
                    {
                        IdWF = wfScheduleDailyDB.IdWfTimestamp,
                        RepeatEachDaily = wfScheduleDailyDB.SchedulerDaily.RepeatEach,
                        StartTimeDaily = wfScheduleDailyDB.SchedulerDaily.Start,
                        StopNeverDaily = wfScheduleDailyDB.SchedulerDaily.StopNever,
                        StopAfterDaily = wfScheduleDailyDB.SchedulerDaily.StopAfter,
                        StopDaily = wfScheduleDailyDB.SchedulerDaily.StopOn,
                        SchedulerID = wfScheduleDailyDB.SchedulerId,
                        Fallback = wfScheduleDailyDB.Fallback ?? false,
                        SchedulerType = wfScheduleDailyDB.SchedulerType,
                        HasRun = wfScheduleDailyDB.HasRun,
                        StartTime = wfScheduleDailyDB.StartTime,
                        SubmitedAt = wfScheduleDailyDB.SubmitedAt,
                        IdWorkflowScheduled = wfScheduleDailyDB.Id,
                        OnlyUserView = wfScheduleDailyDB.OnlyUser,
                        IsViewAllUsersVisible = !wfScheduleDailyDB.OnlyUser ?? true,
                        GroupChild = wfScheduleDailyDB.IdGroupChild,
						LastExecutionTime = wfScheduleDailyDB.LastExecutionTime,
						NextRunTime = wfScheduleDailyDB.NextExecutionTime
                    };
					// A stored NextExecutionTime is used as is; only a null value triggers the
					// calculation from the daily settings just copied into the DTO.
					if (!wfScheduleDaily.NextRunTime.HasValue) //Not updated NextRunTime
					{
						wfScheduleDaily.NextRunTime = await GetWfDailyNextRunTime(wfScheduleDaily);
					}

					WfTimestamp wfTimestamp = await _flowsterContext.WfTimestamp.Include(o => o.WfVersion).ThenInclude(o => o.WfDisplayName).FirstOrDefaultAsync(a => a.Id == wfScheduleDaily.IdWF);
					// Translation runs only when a language id comes back; if the translated list
					// is empty, FirstOrDefault leaves wfTimestamp null.
					int? LanguageId = await _userManagementService.GetUserLanguageId();
					if (LanguageId != null)
					{
						List<WfTimestamp> wfTimestampList = await _userManagementService.TranslateTimestamps(new List<WfTimestamp>() { wfTimestamp }, LanguageId.Value);
						wfTimestamp = wfTimestampList.FirstOrDefault();
					}

					// Reads the same schedule row a second time, now including GroupChild by its
					// string name, because the first query did not include it.
					var groupchildDto = await _flowsterContext.WfSchedule.Include("GroupChild").FirstOrDefaultAsync(a => a.Id == wfScheduleDaily.IdWorkflowScheduled);
					// If either the timestamp or the schedule is missing, file name, display
					// names, identifier, domain and Aborted stay unset.
					if (wfTimestamp != null && groupchildDto != null)
					{
						// Null file name and description become empty strings here, and ?. leaves
						// the three user fields null when the schedule has no group child.
						wfScheduleDaily.FileName = wfTimestamp.Filename ?? "";
						wfScheduleDaily.DisplayName = wfTimestamp.WfVersion.WfDisplayName.DisplayName;
						wfScheduleDaily.Description = wfTimestamp.Description ?? "";
						wfScheduleDaily.Identifier = groupchildDto.GroupChild?.Identifier;
						wfScheduleDaily.DisplayNameUser = groupchildDto.GroupChild?.DisplayName;
						wfScheduleDaily.Domain = groupchildDto.GroupChild?.Domain;
						wfScheduleDaily.WFTimestamp = wfTimestamp.Timestamp;
						wfScheduleDaily.Aborted = groupchildDto.Aborted;
                    }

                    // Start parameters are derived from the compiled workflow stored on the
                    // schedule row; only their Comments are kept.
                    WorkflowStartParametersDto workflowStarCompiledParameters = await GetWorkflowStartParameters(wfScheduleDailyDB.CompiledWorkflow);
                    wfScheduleDaily.Comment = workflowStarCompiledParameters.Comments;
                    // A null ViewAllUsersDefaultConfig is reported as false.
                    wfScheduleDaily.ViewAllUsersDefaultConfig = wfTimestamp.ViewAllUsersDefaultConfig == null ? false : (bool)wfTimestamp.ViewAllUsersDefaultConfig;

                    return wfScheduleDaily;
                }
			}
			catch (Exception ex)
            {
                // The full exception text, stack included, is logged and the exception is not
                // rethrown.
                await _loggingService.LogException(ex.ToString());
            }
            return new WorkflowScheduleDto();
        }

        /// <summary>
        /// Weekly counterpart of the daily loader: same steps and same empty-DTO result on no match
        /// or failure, but it requires SchedulerType 1 and a SchedulerWeekly row.
        /// </summary>
        private async Task<WorkflowScheduleDto> GetWeeklyScheduledWorkflow(int scheduleId)
        {
            try
            {
                WfSchedule wfSchedulesWeeklyDB = await _flowsterContext.WfSchedule.AsNoTracking()
                        .Include(x => x.SchedulerDaily)
                        .Include(x => x.SchedulerMonthly)
                        .Include(x => x.SchedulerYearly)
                        .Include(x => x.SchedulerMinutely)
                        .Include(x => x.SchedulerHourly)
                        .Include(x => x.SchedulerWeekly)
                        .FirstOrDefaultAsync(a => a.SchedulerType == 1
                            && a.SchedulerWeekly != null && a.Id == scheduleId);
				if (wfSchedulesWeeklyDB != null)
				{
					// The seven RepeatDay flags are nullable in the row, and each null is mapped
					// to false so every day reads as a plain yes or no.
					WorkflowScheduleDto wfSchedulesWeekly = new WorkflowScheduleDto
                    {
                        SchedulerID = wfSchedulesWeeklyDB.SchedulerId,
                        SchedulerType = wfSchedulesWeeklyDB.SchedulerType,
                        IdWF = wfSchedulesWeeklyDB.IdWfTimestamp,
                        RepeatEachWeek = wfSchedulesWeeklyDB.SchedulerWeekly.RepeatEachWeek,
                        StartWeek = wfSchedulesWeeklyDB.SchedulerWeekly.Start,
                        RepeatDayMWeek = wfSchedulesWeeklyDB.SchedulerWeekly.RepeatDayM ?? false,
                        RepeatDayTWeek = wfSchedulesWeeklyDB.SchedulerWeekly.RepeatDayT ?? false,
                        RepeatDayWWeek = wfSchedulesWeeklyDB.SchedulerWeekly.RepeatDayW ?? false,
                        RepeatDayThWeek = wfSchedulesWeeklyDB.SchedulerWeekly.RepeatDayTh ?? false,
                        RepeatDayFrWeek = wfSchedulesWeeklyDB.SchedulerWeekly.RepeatDayFr ?? false,
                        RepeatDaySaWeek = wfSchedulesWeeklyDB.SchedulerWeekly.RepeatDaySa ?? false,
                        RepeatDaySuWeek = wfSchedulesWeeklyDB.SchedulerWeekly.RepeatDaySu ?? false,
                        Stop_neverWeek = wfSchedulesWeeklyDB.SchedulerWeekly.StopNever,
                        Stop_AfterWeek = wfSchedulesWeeklyDB.SchedulerWeekly.StopAfter,
                        Stop_onWeek = wfSchedulesWeeklyDB.SchedulerWeekly.StopOn,
                        SubmitedAt = wfSchedulesWeeklyDB.SubmitedAt,
                        IdWorkflowScheduled = wfSchedulesWeeklyDB.Id,
                        OnlyUserView = wfSchedulesWeeklyDB.OnlyUser,
                        GroupChild = wfSchedulesWeeklyDB.IdGroupChild,
                        Fallback = wfSchedulesWeeklyDB.Fallback ?? false,
                        HasRun = wfSchedulesWeeklyDB.HasRun,
                        StartTime = wfSchedulesWeeklyDB.StartTime,
                        IsViewAllUsersVisible =  !wfSchedulesWeeklyDB.OnlyUser ?? true
					};

					// Set after the initializer, but still before the null check below, so a
					// stored NextExecutionTime still skips the weekly calculation.
					wfSchedulesWeekly.LastExecutionTime = wfSchedulesWeeklyDB.LastExecutionTime;
					wfSchedulesWeekly.NextRunTime = wfSchedulesWeeklyDB.NextExecutionTime;
					if (!wfSchedulesWeekly.NextRunTime.HasValue) //Not updated NextRunTime
					{
						wfSchedulesWeekly.NextRunTime = await GetWfWeeklyNextRunTime(wfSchedulesWeekly);
					}

					WfTimestamp wfTimestamp = await _flowsterContext.WfTimestamp.Include(o => o.WfVersion).ThenInclude(o => o.WfDisplayName).FirstOrDefaultAsync(a => a.Id == wfSchedulesWeekly.IdWF);
					int? LanguageId = await _userManagementService.GetUserLanguageId();
					if (LanguageId != null)
					{
						List<WfTimestamp> wfTimestampList = await _userManagementService.TranslateTimestamps(new List<WfTimestamp>() { wfTimestamp }, LanguageId.Value);
						wfTimestamp = wfTimestampList.FirstOrDefault();
					}

					// Second read of this schedule row so that GroupChild is loaded, as in the
					// daily loader.
					var groupchildDto = await _flowsterContext.WfSchedule.Include("GroupChild")
						.FirstOrDefaultAsync(a => a.Id == wfSchedulesWeekly.IdWorkflowScheduled);
					if (wfTimestamp != null && groupchildDto != null)
					{
						// Unlike the daily loader, file name and description are copied without an
						// empty-string default, and GroupChild is read without ?.
						wfSchedulesWeekly.FileName = wfTimestamp.Filename;
						wfSchedulesWeekly.Description = wfTimestamp.Description;
						wfSchedulesWeekly.Identifier = groupchildDto.GroupChild.Identifier;
						wfSchedulesWeekly.DisplayNameUser = groupchildDto.GroupChild.DisplayName;
						wfSchedulesWeekly.Domain = groupchildDto.GroupChild.Domain;
						wfSchedulesWeekly.WFTimestamp = wfTimestamp.Timestamp;
						wfSchedulesWeekly.Aborted = groupchildDto.Aborted;
						wfSchedulesWeekly.DisplayName = wfTimestamp.WfVersion.WfDisplayName.DisplayName;
					}
                    // Comments come from the start parameters of the compiled workflow stored on
                    // the schedule, as in the daily path.
                    WorkflowStartParametersDto workflowStarCompiled = await GetWorkflowStartParameters(wfSchedulesWeeklyDB.CompiledWorkflow);
                    wfSchedulesWeekly.Comment = workflowStarCompiled.Comments;
                    // A null ViewAllUsersDefaultConfig on the timestamp maps to false.
                    wfSchedulesWeekly.ViewAllUsersDefaultConfig = wfTimestamp.ViewAllUsersDefaultConfig == null ? false : (bool)wfTimestamp.ViewAllUsersDefaultConfig;
                    return wfSchedulesWeekly;
				}
			}
			catch (Exception ex)
			{
                // Logged and swallowed, so the method falls through to the empty DTO below.
                await _loggingService.LogException(ex.ToString());
            }
            return new WorkflowScheduleDto();
        }
    }
}
