/*
 * Reads one minutely or hourly repeating schedule by id and builds a WorkflowScheduleDto for it,
 * and inserts new schedule rows. GetRepetitiveTimestampScheduled picks a reader by SchedulerType.
 * Each reader loads the schedule row and copies its repeat settings into the DTO. It then fills in
 * names from the workflow timestamp, translated into the user's language when one is set, and user
 * details from the schedule's GroupChild. The readers log any exception and return an empty DTO,
 * while ScheduleWorkflowAsync logs and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SchedulerManagementService.Helper;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.UserManagementService.Interfaces;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
    public partial class SchedulerManagementService : ISchedulerManagementService
    {
        #region Minutely workflow schedule
        /// <summary>
        /// Returns an empty WorkflowScheduleDto both when no matching row exists and when any step
        /// throws, so callers cannot tell "not found" from "failed".
        /// </summary>
        private async Task<WorkflowScheduleDto> GetMinutelyScheduledWorkflow(int scheduleId)
        {
            try
            {
                // The row must have SchedulerType set to Minutes and a SchedulerMinutely row, and
                // the id must match; only SchedulerMinutely is read from the included schedulers.
                // AsNoTracking is used because this row is only read.
                var minutesListDB = await _flowsterContext.WfSchedule
                    .Include(x => x.SchedulerDaily)
                    .Include(x => x.SchedulerMonthly)
                    .Include(x => x.SchedulerYearly)
                    .Include(x => x.SchedulerMinutely)
                    .Include(x => x.SchedulerHourly)
                    .AsNoTracking().FirstOrDefaultAsync(a => a.SchedulerType.HasValue && a.SchedulerType == (int)SchedulerType.Minutes && a.SchedulerMinutely != null && a.Id == scheduleId);

                if (minutesListDB != null)
                {
                    // IsViewAllUsersVisible inverts the nullable OnlyUser. OnlyUser true gives
                    // false, false gives true, and null gives !null, which is null, so the ??
                    // falls back to true. A missing Fallback becomes false.
                    var minutesList = new WorkflowScheduleDto
                    {
                        SchedulerID = minutesListDB.SchedulerId,
                        SchedulerType = minutesListDB.SchedulerType,
                        IdWF = minutesListDB.IdWfTimestamp,
                        RepeatEachMinute = minutesListDB.SchedulerMinutely.RepeatEach,
                        StartMinute = minutesListDB.SchedulerMinutely.Start,
                        StopNeverMinute = minutesListDB.SchedulerMinutely.StopNever,
                        StopAfterMinute = minutesListDB.SchedulerMinutely.StopAfter,
                        StopOnMinute = minutesListDB.SchedulerMinutely.StopOn,
                        TimeRange = minutesListDB.SchedulerMinutely.TimeRange,
                        SubmitedAt = minutesListDB.SubmitedAt,
                        IdWorkflowScheduled = minutesListDB.Id,
                        Fallback = minutesListDB.Fallback ?? false,
                        HasRun = minutesListDB.HasRun,
                        StartTime = minutesListDB.StartTime,
                        IsViewAllUsersVisible = !minutesListDB.OnlyUser ?? true,
                        OnlyUserView = minutesListDB.OnlyUser,
                        GroupChild = minutesListDB.IdGroupChild,
                        LastExecutionTime = minutesListDB.LastExecutionTime,
                        NextRunTime = minutesListDB.NextExecutionTime
                    };

                    // A stored NextExecutionTime is used as is. Only a row without one gets a time
                    // computed from the minutely settings.
                    if (!minutesList.NextRunTime.HasValue)
                        minutesList.NextRunTime = await GetWfMinutelyNextRunTime(minutesList, false);

                    // WfVersion and WfDisplayName are loaded together here because DisplayName is
                    // read through both of them further down.
                    var wfTimestamp = await _flowsterContext.WfTimestamp
                        .Include(o => o.WfVersion)
                            .ThenInclude(o => o.WfDisplayName)
                        .FirstOrDefaultAsync(a => a.Id == minutesList.IdWF);

                    var languageId = await _userManagementService.GetUserLanguageId();

                    if (languageId.HasValue)
                    {
                        // The single timestamp is wrapped in a list for the translation call, and
                        // the first result replaces the untranslated one. If that list comes back
                        // empty, wfTimestamp becomes null and the name block below is skipped.
                        var timestamps = await _userManagementService.TranslateTimestamps(new List<WfTimestamp> { wfTimestamp }, languageId.Value);
                        wfTimestamp = timestamps.FirstOrDefault();
                    }

                    // The same schedule row is queried a second time to load its GroupChild
                    // navigation. The first query did not include it, and the user fields below
                    // come from it.
                    var wfSchedule = await _flowsterContext.WfSchedule
                       .Include(nameof(WfSchedule.GroupChild))
                       .FirstOrDefaultAsync(a => a.Id == minutesList.IdWorkflowScheduled);

                    if (wfTimestamp != null && wfSchedule != null)
                    {
                        minutesList.FileName = wfTimestamp.Filename;
                        minutesList.Description = wfTimestamp.Description;
                        minutesList.Identifier = wfSchedule.GroupChild.Identifier;
                        minutesList.DisplayNameUser = wfSchedule.GroupChild.DisplayName;
                        minutesList.Domain = wfSchedule.GroupChild.Domain;
                        minutesList.WFTimestamp = wfTimestamp.Timestamp;
                        minutesList.Aborted = wfSchedule.Aborted;
                        minutesList.DisplayName = wfTimestamp.WfVersion.WfDisplayName.DisplayName;
                    }

                    // The stored CompiledWorkflow is the serialized WorkflowStartParametersDto
                    // written by ScheduleWorkflowAsync. Only its Comments are copied into the DTO.
                    var parameters = await GetWorkflowStartParameters(minutesListDB.CompiledWorkflow);
                    minutesList.Comment = parameters.Comments;

                    minutesList.ViewAllUsersDefaultConfig = wfTimestamp.ViewAllUsersDefaultConfig ?? false;

                    return minutesList;
                }
            }
            catch (Exception exc)
            {
                // The error is logged and execution falls through to the empty DTO below.
                await _loggingService.LogException(exc.ToString());
            }

            return new WorkflowScheduleDto();
        }
        #endregion

        #region Hourly workflow schedule
        /// <summary>
        /// Mirrors the minutely reader field by field, using the Hourly type, the SchedulerHourly
        /// row and the *Hour DTO properties. It also includes SchedulerWeekly, though only
        /// SchedulerHourly is read.
        /// </summary>
        private async Task<WorkflowScheduleDto> GetHourlyScheduledWorkflow(int scheduleId)
        {
            try
            {
                var hourlyDB = await _flowsterContext.WfSchedule
                    .Include(x => x.SchedulerDaily)
                    .Include(x => x.SchedulerWeekly)
                    .Include(x => x.SchedulerMonthly)
                    .Include(x => x.SchedulerYearly)
                    .Include(x => x.SchedulerMinutely)
                    .Include(x => x.SchedulerHourly)
                    .AsNoTracking().FirstOrDefaultAsync(a => a.SchedulerType.HasValue && a.SchedulerType == (int)SchedulerType.Hourly && a.SchedulerHourly != null && a.Id == scheduleId);

                if (hourlyDB != null)
                {
                    var hourly = new WorkflowScheduleDto
                    {
                        SchedulerID = hourlyDB.SchedulerId,
                        SchedulerType = hourlyDB.SchedulerType,
                        IdWF = hourlyDB.IdWfTimestamp,
                        RepeatEachHour = hourlyDB.SchedulerHourly.RepeatEach,
                        StartHour = hourlyDB.SchedulerHourly.Start,
                        StopNeverHour = hourlyDB.SchedulerHourly.StopNever,
                        StopAfterHour = hourlyDB.SchedulerHourly.StopAfter,
                        StopOnHour = hourlyDB.SchedulerHourly.StopOn,
                        TimeRange = hourlyDB.SchedulerHourly.TimeRange,
                        SubmitedAt = hourlyDB.SubmitedAt,
                        IdWorkflowScheduled = hourlyDB.Id,
                        Fallback = hourlyDB.Fallback ?? false,
                        HasRun = hourlyDB.HasRun,
                        StartTime = hourlyDB.StartTime,
                        IsViewAllUsersVisible = !hourlyDB.OnlyUser ?? true,
                        OnlyUserView = hourlyDB.OnlyUser,
                        GroupChild = hourlyDB.IdGroupChild,
                        LastExecutionTime = hourlyDB.LastExecutionTime,
                        NextRunTime = hourlyDB.NextExecutionTime
                    };

                    // Same rule as the minutely case: a stored next run time wins, and only a
                    // missing one is computed from the hourly settings.
                    if (!hourly.NextRunTime.HasValue)
                        hourly.NextRunTime = await GetWfHourlyNextRunTime(hourly, false);

                    var wfTimestamp = await _flowsterContext.WfTimestamp
                        .Include(o => o.WfVersion)
                            .ThenInclude(o => o.WfDisplayName)
                        .FirstOrDefaultAsync(a => a.Id == hourly.IdWF);

                    // The translation step matches the minutely reader: the timestamp is replaced
                    // only when the user has a language id.
                    var languageId = await _userManagementService.GetUserLanguageId();

                    if (languageId.HasValue)
                    {
                        var timestamps = await _userManagementService.TranslateTimestamps(new List<WfTimestamp> { wfTimestamp }, languageId.Value);
                        wfTimestamp = timestamps.FirstOrDefault();
                    }

                    // This tracked second query exists to load GroupChild for the user fields
                    // copied below.
                    var wfSchedule = await _flowsterContext.WfSchedule
                       .Include(nameof(WfSchedule.GroupChild))
                       .FirstOrDefaultAsync(a => a.Id == hourly.IdWorkflowScheduled);

                    if (wfTimestamp != null && wfSchedule != null)
                    {
                        hourly.FileName = wfTimestamp.Filename;
                        hourly.Description = wfTimestamp.Description;
                        hourly.Identifier = wfSchedule.GroupChild.Identifier;
                        hourly.DisplayNameUser = wfSchedule.GroupChild.DisplayName;
                        hourly.Domain = wfSchedule.GroupChild.Domain;
                        hourly.WFTimestamp = wfTimestamp.Timestamp;
                        hourly.Aborted = wfSchedule.Aborted;
                        hourly.DisplayName = wfTimestamp.WfVersion.WfDisplayName.DisplayName;

                    }

                    // Comments come from the serialized start parameters stored when the schedule
                    // was created.
                    var parameters = await GetWorkflowStartParameters(hourlyDB.CompiledWorkflow);
                    hourly.Comment = parameters.Comments;

                    hourly.ViewAllUsersDefaultConfig = wfTimestamp.ViewAllUsersDefaultConfig ?? false;

                    return hourly;
                }
            }
            catch (Exception exc)
            {
                await _loggingService.LogException(exc.ToString());
            }

            return new WorkflowScheduleDto();
        }
        #endregion
        /// <summary>
        /// Routes to the reader for the given type. A type with no branch here returns an empty DTO
        /// without touching the database.
        /// </summary>
        public async Task<WorkflowScheduleDto> GetRepetitiveTimestampScheduled(int scheduleId, SchedulerType schedulerType)
        {
            try
            {
                if (schedulerType == SchedulerType.Daily)
                    return await GetDailyScheduledWorkflow(scheduleId);

                if (schedulerType == SchedulerType.Weekly)
                    return await GetWeeklyScheduledWorkflow(scheduleId);

                if (schedulerType == SchedulerType.Monthly)
                    return await GetMonthlyScheduledWorkflow(scheduleId);

                if (schedulerType == SchedulerType.Yearly)
                    return await GetYearlyScheduledWorkflow(scheduleId);

                if (schedulerType == SchedulerType.Minutes)
                    return await GetMinutelyScheduledWorkflow(scheduleId);

                if (schedulerType == SchedulerType.Hourly)
                    return await GetHourlyScheduledWorkflow(scheduleId);

                // Reached only for a SchedulerType value that none of the branches above handles.
                return new WorkflowScheduleDto();
            }
            catch (Exception exc)
            {
                // Exceptions thrown by a reader are logged here as well, and the caller still gets
                // an empty DTO rather than an exception.
                await _loggingService.LogException(exc.ToString());
                return new WorkflowScheduleDto();
            }
        }

        /// <summary>
        /// Inserts one WfSchedule row and returns its database id. Exceptions are logged under the
        /// method name and rethrown to the caller.
        /// </summary>
        public async Task<int> ScheduleWorkflowAsync(WorkflowStartParametersDto parameters, DateTime startTimestamp)
        {
            var result = -1;

            try
            {
                // Check if scheduler has a guid set to use that instead of aschedulerId
                if (!String.IsNullOrEmpty(parameters.Guid))
                {
                    // A non-empty Guid short-circuits the insert: it is converted to an int and
                    // returned as the id, so no row is written. A non-numeric Guid makes
                    // Convert.ToInt32 throw FormatException, which goes through the catch below.
                    return Convert.ToInt32(parameters.Guid);
                }

                // The user fields are set on parameters before serialization, so they end up
                // inside CompiledWorkflow. For example, domain "CORP" and display name "svc" give
                // "CORP\svc".
                var groupChild = await _userManagementService.GetUserById(parameters.IdGroupChild);
                parameters.GroupChildDisplayName = groupChild.Domain + "\\" + groupChild.DisplayName;
                parameters.GroupChildIdentifier = groupChild.Identifier;

                // NextExecutionTime starts equal to startTimestamp, so readers that prefer the
                // stored next run time report the start time as the first run. SchedulerType is
                // not set here, and the minutely and hourly readers above only match rows whose
                // SchedulerType has a value. SubmitedAt uses local time through DateTime.Now.
                var scheduleDB = new DAL.DtoLibrary.Database.WfSchedule
                {
                    IdGroupChild = parameters.IdGroupChild,
                    IdWfTimestamp = parameters.TimestampId,
                    StartTime = startTimestamp,
                    SubmitedAt = DateTime.Now,
                    HasRun = false,
                    Aborted = false,
                    CompiledWorkflow = Helpers.Serialization.SerializeObject(parameters),
                    Fallback = parameters.Fallback,
                    NextExecutionTime = startTimestamp,
                    OnlyUser = parameters.OnlyUserView
                };

                _flowsterContext.WfSchedule.Add(scheduleDB);

                // The row is inserted by this save, and EF Core writes the store-generated key
                // back into scheduleDB.Id.
                await _flowsterContext.SaveChangesAsync();

                result = scheduleDB.Id;
            }
            catch (Exception ex)
            {
                // Unlike the readers, this method does not swallow the error: it logs the method
                // name and the exception, then throws again.
                await _loggingService.LogException("ScheduleWorkflowAsync()", ex);
                throw ex;
            }

            return result;
        }
    }
}
