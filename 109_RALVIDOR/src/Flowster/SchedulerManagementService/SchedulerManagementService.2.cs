/*
 * Loads one monthly or yearly workflow schedule by id and turns it into a WorkflowScheduleDto.
 * Each method follows the same steps. It reads the schedule row with its recurrence records and
 * copies the shared and kind-specific fields. It works out the next run time when none is stored,
 * then adds workflow file data, group-child identity and the start-parameter comment. The workflow
 * file data is translated when the user has a language set. Both methods use the context, user
 * management service and logging service held by the partial class, and both return an empty DTO
 * when no row matches or when any step throws.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
    public partial class SchedulerManagementService : ISchedulerManagementService
    {

        #region Private Methods

        /// <summary>
        /// Builds the DTO for a monthly schedule. The scheduleId must name a WfSchedule row whose
        /// SchedulerType is 2; any other id yields an empty DTO rather than null.
        /// </summary>
        private  async Task<WorkflowScheduleDto> GetMonthlyScheduledWorkflow(int scheduleId)
        {
            try
            {
                // The filter requires both SchedulerType 2 and a linked SchedulerMonthly record,
                // so a type-2 row missing its monthly record is treated as not found. AsNoTracking
                // keeps this read-only copy out of the context's change tracker.
                WfSchedule wfSchedulesMonthlyDB = await this._flowsterContext.WfSchedule.Include(x => x.SchedulerDaily)
                    .Include(x => x.SchedulerMonthly).Include(x => x.SchedulerYearly)
                    .Include(x => x.SchedulerMinutely).Include(x => x.SchedulerHourly).AsNoTracking()
                                   .FirstOrDefaultAsync(a => a.SchedulerType.HasValue && a.SchedulerType == 2 && a.SchedulerMonthly != null && a.Id == scheduleId);

                if (wfSchedulesMonthlyDB != null)
                {
                    // IsViewAllUsersVisible is false only when OnlyUser is true. For example, null
                    // gives true, false gives true and true gives false. The right-hand .Value is
                    // reached only when HasValue is true, because || short-circuits.
                    WorkflowScheduleDto wfSchedulesMonthly = new WorkflowScheduleDto()
                    {
                        SchedulerID = wfSchedulesMonthlyDB.SchedulerId,
                        SchedulerType = wfSchedulesMonthlyDB.SchedulerType,
                        IdWF = wfSchedulesMonthlyDB.IdWfTimestamp,
                        RepeatEachMonth = wfSchedulesMonthlyDB.SchedulerMonthly.RepeatEach,
                        StartMonth = wfSchedulesMonthlyDB.SchedulerMonthly.Start,
                        StopNeverMonth = wfSchedulesMonthlyDB.SchedulerMonthly.StopNever,
                        StopAfterMonth = wfSchedulesMonthlyDB.SchedulerMonthly.StopAfter,
                        StopOnMonth = wfSchedulesMonthlyDB.SchedulerMonthly.StopOn,
                        SubmitedAt = wfSchedulesMonthlyDB.SubmitedAt,
                        IdWorkflowScheduled = wfSchedulesMonthlyDB.Id,
                        Fallback = wfSchedulesMonthlyDB.Fallback.GetValueOrDefault(),
                        HasRun = wfSchedulesMonthlyDB.HasRun,
                        StartTime = wfSchedulesMonthlyDB.StartTime,
                        OnlyUserView = wfSchedulesMonthlyDB.OnlyUser,
                        IsViewAllUsersVisible = !wfSchedulesMonthlyDB.OnlyUser.HasValue || (wfSchedulesMonthlyDB.OnlyUser.HasValue ? !wfSchedulesMonthlyDB.OnlyUser.Value : default(bool?)).Value,
                        LastExecutionTime = wfSchedulesMonthlyDB.LastExecutionTime,
                        NextRunTime = wfSchedulesMonthlyDB.NextExecutionTime,
                        GroupChild = wfSchedulesMonthlyDB.IdGroupChild

                    };
                    // A NextExecutionTime stored on the row wins. Only a null value triggers
                    // computing one from the monthly fields already copied into the DTO, passing
                    // false as the second argument.
                    if (wfSchedulesMonthly.NextRunTime == null) { 
                        wfSchedulesMonthly.NextRunTime = await GetWfMonthlyNextRunTime(wfSchedulesMonthly, false);
                    }


                    // The file name, description and display name come from the workflow timestamp
                    // row, loaded with its version and display-name navigation so DisplayName can
                    // be read below.
                    WfTimestamp wfTimestamp = await this._flowsterContext.WfTimestamp.Include(o => o.WfVersion).ThenInclude(o => o.WfDisplayName)
                                                                              .FirstOrDefaultAsync(a => a.Id == wfSchedulesMonthly.IdWF);
                    var userLanguageId = await _userManagementService.GetUserLanguageId();
                    // Translation runs only when the user has a language id. The timestamp is then
                    // replaced by the first translated entry, which is null if the returned list
                    // is empty.
                    if (userLanguageId.HasValue)
                    {
                        List<WfTimestamp> wfTimestampsFromDB = await _userManagementService.TranslateTimestamps(new List<WfTimestamp>() { wfTimestamp }, userLanguageId.Value, true, false);

                        wfTimestamp = wfTimestampsFromDB.FirstOrDefault();
                    }

                    // The same schedule row is read a second time, this time including GroupChild,
                    // because the first query did not load that navigation. This copy is tracked
                    // by the context.
                    WfSchedule scheduler = await this._flowsterContext.WfSchedule.Include("GroupChild")
                                                                 .FirstOrDefaultAsync(a => a.Id == wfSchedulesMonthly.IdWorkflowScheduled);
                    // The descriptive fields are filled only when both the timestamp and the
                    // schedule were found; otherwise they keep their defaults.
                    if (wfTimestamp != null && scheduler != null)
                    {
                        wfSchedulesMonthly.FileName = wfTimestamp.Filename;
                        wfSchedulesMonthly.Description = wfTimestamp.Description;
                        wfSchedulesMonthly.Identifier = scheduler.GroupChild.Identifier;
                        wfSchedulesMonthly.DisplayNameUser = scheduler.GroupChild.DisplayName;
                        wfSchedulesMonthly.Domain = scheduler.GroupChild.Domain;
                        wfSchedulesMonthly.WFTimestamp = wfTimestamp.Timestamp;
                        wfSchedulesMonthly.Aborted = scheduler.Aborted;
                        wfSchedulesMonthly.DisplayName = wfTimestamp.WfVersion.WfDisplayName.DisplayName;
                    };
                    // The comment shown for the schedule is taken from the start parameters parsed
                    // out of the stored compiled workflow.
                    var startParametersObj = await GetWorkflowStartParameters(wfSchedulesMonthlyDB.CompiledWorkflow);
                    wfSchedulesMonthly.Comment = startParametersObj.Comments;
                    // A missing ViewAllUsersDefaultConfig on the timestamp is reported as false.
                    wfSchedulesMonthly.ViewAllUsersDefaultConfig = wfTimestamp.ViewAllUsersDefaultConfig ?? false;
                    return wfSchedulesMonthly;
                }

            }
            catch (Exception exc)
            {
                // The full exception text, including the stack trace, is logged, and execution
                // falls through to the empty result below.
                await this._loggingService.LogException(exc.ToString(), null);
            }

            // An empty DTO is the single failure result, shared by a missing row and a caught
            // exception, so callers cannot tell the two apart.
            return new WorkflowScheduleDto();
        }

        /// <summary>
        /// Builds the DTO for a yearly schedule. It mirrors the monthly method but matches
        /// SchedulerType 3 and copies the SchedulerYearly fields into the yearly-specific DTO
        /// properties.
        /// </summary>
        private async Task<WorkflowScheduleDto> GetYearlyScheduledWorkflow(int scheduleId)
        {
            try
            {
                // The row must have SchedulerType 3 and a linked SchedulerYearly record; otherwise
                // the empty DTO is returned.
                WfSchedule wfSchedulesYearlyDB = await this._flowsterContext.WfSchedule.Include(x => x.SchedulerDaily)
                                                                            .Include(x => x.SchedulerMonthly)
                                                                            .Include(x => x.SchedulerYearly)
                                                                            .Include(x => x.SchedulerMinutely)
                                                                            .Include(x => x.SchedulerHourly).AsNoTracking()
                                                                            .FirstOrDefaultAsync(a => a.SchedulerType.HasValue
                                                                                 && a.SchedulerType == 3 && a.SchedulerYearly != null
                                                                                 && a.Id == scheduleId);

                if (wfSchedulesYearlyDB != null)
                {
                    WorkflowScheduleDto wfSchedulesYearly = new WorkflowScheduleDto()
                    {
                        IdWF = wfSchedulesYearlyDB.IdWfTimestamp,
                        RepeatEachYearly = wfSchedulesYearlyDB.SchedulerYearly.RepeatEach,
                        StartTimeYearly = wfSchedulesYearlyDB.SchedulerYearly.Start,
                        StopNeverYearly = wfSchedulesYearlyDB.SchedulerYearly.StopNever,
                        StopAfterYearly = wfSchedulesYearlyDB.SchedulerYearly.StopAfter,
                        StopOnYearly = wfSchedulesYearlyDB.SchedulerYearly.StopOn,
                        SchedulerID = wfSchedulesYearlyDB.SchedulerId,
                        SchedulerType = wfSchedulesYearlyDB.SchedulerType,
                        SubmitedAt = wfSchedulesYearlyDB.SubmitedAt,
                        IdWorkflowScheduled = wfSchedulesYearlyDB.Id,
                        Fallback = wfSchedulesYearlyDB.Fallback.GetValueOrDefault(),
                        HasRun = wfSchedulesYearlyDB.HasRun,
                        StartTime = wfSchedulesYearlyDB.StartTime,
                        OnlyUserView = wfSchedulesYearlyDB.OnlyUser,
                        IsViewAllUsersVisible = !wfSchedulesYearlyDB.OnlyUser.HasValue || (wfSchedulesYearlyDB.OnlyUser.HasValue ? !wfSchedulesYearlyDB.OnlyUser.Value : default(bool?)).Value,
                        LastExecutionTime = wfSchedulesYearlyDB.LastExecutionTime,
                        NextRunTime = wfSchedulesYearlyDB.NextExecutionTime,
                        GroupChild = wfSchedulesYearlyDB.IdGroupChild
                    };
                    // The next run time is computed from the yearly fields only when the row holds
                    // no stored NextExecutionTime.
                    if (wfSchedulesYearly.NextRunTime == null)
                    { 
                        wfSchedulesYearly.NextRunTime = await GetWfYearlyNextRunTime(wfSchedulesYearly, false);
                    }


                    WfTimestamp wfTimestamp = await this._flowsterContext.WfTimestamp.Include(o => o.WfVersion).ThenInclude(o => o.WfDisplayName)
                                                                              .FirstOrDefaultAsync(a => a.Id == wfSchedulesYearly.IdWF);
                    // As in the monthly method, the timestamp is swapped for its translated form
                    // only when a user language id exists.
                    var userLanguageId = await _userManagementService.GetUserLanguageId();
                    if (userLanguageId.HasValue)
                    {
                        List<WfTimestamp> wfTimestampsFromDB = await _userManagementService.TranslateTimestamps(new List<WfTimestamp>() { wfTimestamp }, userLanguageId.Value, true, false);

                        wfTimestamp = wfTimestampsFromDB.FirstOrDefault();
                    }

                    // The row is reloaded with GroupChild, which supplies the identifier, user
                    // display name and domain.
                    WfSchedule scheduler = await this._flowsterContext.WfSchedule.Include("GroupChild")
                                                                 .FirstOrDefaultAsync(a => a.Id == wfSchedulesYearly.IdWorkflowScheduled);
                    if (wfTimestamp != null && scheduler != null)
                    {
                        wfSchedulesYearly.FileName = wfTimestamp.Filename;
                        wfSchedulesYearly.Description = wfTimestamp.Description;
                        wfSchedulesYearly.Identifier = scheduler.GroupChild.Identifier;
                        wfSchedulesYearly.DisplayNameUser = scheduler.GroupChild.DisplayName;
                        wfSchedulesYearly.Domain = scheduler.GroupChild.Domain;
                        wfSchedulesYearly.WFTimestamp = wfTimestamp.Timestamp;
                        wfSchedulesYearly.Aborted = scheduler.Aborted;
                        wfSchedulesYearly.DisplayName = wfTimestamp.WfVersion.WfDisplayName.DisplayName;

                    };
                    // The schedule comment comes from the start parameters of the stored compiled
                    // workflow.
                    var startParametersObj = await GetWorkflowStartParameters(wfSchedulesYearlyDB.CompiledWorkflow);
                    wfSchedulesYearly.Comment = startParametersObj.Comments;

                    // A null default view-all-users setting counts as false.
                    wfSchedulesYearly.ViewAllUsersDefaultConfig = wfTimestamp.ViewAllUsersDefaultConfig ?? false;
                    return wfSchedulesYearly;
                }
            }
            catch (Exception exc)
            {
                // The exception is logged and the method then returns the empty DTO below.
                await this._loggingService.LogException(exc.ToString(), null);
            }
            return new WorkflowScheduleDto();
        }

        #endregion
    }
}
