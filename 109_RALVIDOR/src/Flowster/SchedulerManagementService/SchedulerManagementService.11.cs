/*
 * Persists and edits workflow schedules through the shared _flowsterContext EF Core context, and
 * logs caught exceptions through _loggingService instead of rethrowing them. AddScheduledWf and
 * SaveScheduledWorkflow both hand off to SaveStagingScheduled, which writes in a fixed order. It
 * first writes a recurrence row in the table that matches the schedule kind, then the WfSchedule
 * row that points to it through SchedulerId, then any parameter rows that point to the WfSchedule
 * through IdScheduled. Each step is saved before the next because the later rows need the Ids the
 * earlier saves produce. GetWfWeeklyActiveDays turns a stored weekly recurrence into a list of
 * weekdays. ActivateDeactivateScheduledWf and AssignTimestampToSchedule each change one field on
 * an existing WfSchedule found by Id.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SchedulerManagementService.Helper;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
    public partial class SchedulerManagementService : ISchedulerManagementService
    {
        /// <summary>
        /// Reads the seven day flags of the schedule's SchedulerWeekly and returns the matching
        /// days in Monday-to-Sunday order, which differs from DayOfWeek numbering, where Sunday is
        /// 0. For example, flags set for Monday and Friday give [Monday, Friday]. Only a flag equal
        /// to true adds its day, so a false or unset flag leaves it out, and with no flag set the
        /// list is empty.
        /// </summary>
        private async Task<List<DayOfWeek>> GetWfWeeklyActiveDays(DAL.DtoLibrary.Database.WfSchedule workflowScheduled)
        {
            List<DayOfWeek> activeDays = new List<DayOfWeek>();

            // If SchedulerWeekly or the schedule itself is null, the first flag read throws before
            // any day is added. The exception is logged and the empty list is returned, so callers
            // cannot tell a missing weekly row from one with no days set.
            try
            {
                if (workflowScheduled.SchedulerWeekly.RepeatDayM == true)
                    activeDays.Add(DayOfWeek.Monday);

                if (workflowScheduled.SchedulerWeekly.RepeatDayT == true)
                    activeDays.Add(DayOfWeek.Tuesday);

                if (workflowScheduled.SchedulerWeekly.RepeatDayW == true)
                    activeDays.Add(DayOfWeek.Wednesday);

                if (workflowScheduled.SchedulerWeekly.RepeatDayTh == true)
                    activeDays.Add(DayOfWeek.Thursday);

                if (workflowScheduled.SchedulerWeekly.RepeatDayFr == true)
                    activeDays.Add(DayOfWeek.Friday);

                if (workflowScheduled.SchedulerWeekly.RepeatDaySa == true)
                    activeDays.Add(DayOfWeek.Saturday);

                if (workflowScheduled.SchedulerWeekly.RepeatDaySu == true)
                    activeDays.Add(DayOfWeek.Sunday);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetWfWeeklyActiveDays()  WfSchedule", ex);
            }

            return activeDays;
        }
        /// <summary>
        /// Stores a staged workflow schedule and returns the Id of its recurrence row, not the Id
        /// of the WfSchedule row, or -1 when no recurrence row was created.
        /// </summary>
        private async Task<int> SaveStagingScheduled(ScheduledWfForStaging scheduledWf)
        {
            // Stays null for a schedule without recurrence; it is then written to
            // WfSchedule.SchedulerId as null and turned into -1 on return.
            int? schedulerId = null;

            try
            {
                // The switched value itself is never compared. Each case is a guard that needs
                // SchedulerType to be non-null and then picks the recurrence table by
                // ScheduledType, and the first guard that holds wins. When no guard holds, for
                // example when SchedulerType is null, no recurrence row is written.
                switch (scheduledWf.SchedulerType)
                {
                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Minute:

                        // Minute and hour recurrences copy the same seven extended properties,
                        // including TimeRange, each into its own table.
                        DAL.DtoLibrary.Database.SchedulerMinutely schedulerMinutely = new DAL.DtoLibrary.Database.SchedulerMinutely
                        {
                            NumberOfExecutions = scheduledWf.ScheduledWfExtendedProperties.NumberOfExecutions,
                            RepeatEach = scheduledWf.ScheduledWfExtendedProperties.RepeatEach,
                            Start = scheduledWf.ScheduledWfExtendedProperties.Start,
                            StopAfter = scheduledWf.ScheduledWfExtendedProperties.StopAfter,
                            StopNever = scheduledWf.ScheduledWfExtendedProperties.StopNever,
                            StopOn = scheduledWf.ScheduledWfExtendedProperties.StopOn,
                            TimeRange = scheduledWf.ScheduledWfExtendedProperties.TimeRange
                        };

                        _flowsterContext.SchedulerMinutely.Add(schedulerMinutely);
                        // Saved on its own so the database-generated Id is on the entity before it
                        // is read on the next line; the other cases follow the same add, save,
                        // read-Id pattern.
                        await _flowsterContext.SaveChangesAsync();
                        schedulerId = schedulerMinutely.Id;
                        break;

                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Hour:

                        DAL.DtoLibrary.Database.SchedulerHourly schedulerHourly = new DAL.DtoLibrary.Database.SchedulerHourly
                        {
                            NumberOfExecutions = scheduledWf.ScheduledWfExtendedProperties.NumberOfExecutions,
                            RepeatEach = scheduledWf.ScheduledWfExtendedProperties.RepeatEach,
                            Start = scheduledWf.ScheduledWfExtendedProperties.Start,
                            StopAfter = scheduledWf.ScheduledWfExtendedProperties.StopAfter,
                            StopNever = scheduledWf.ScheduledWfExtendedProperties.StopNever,
                            StopOn = scheduledWf.ScheduledWfExtendedProperties.StopOn,
                            TimeRange = scheduledWf.ScheduledWfExtendedProperties.TimeRange
                        };

                        _flowsterContext.SchedulerHourly.Add(schedulerHourly);
                        await _flowsterContext.SaveChangesAsync();
                        schedulerId = schedulerHourly.Id;
                        break;

                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Day:

                        // Daily recurrences copy the same fields as minute and hour ones except
                        // TimeRange.
                        DAL.DtoLibrary.Database.SchedulerDaily schedulerDaily = new DAL.DtoLibrary.Database.SchedulerDaily
                        {
                            NumberOfExecutions = scheduledWf.ScheduledWfExtendedProperties.NumberOfExecutions,
                            RepeatEach = scheduledWf.ScheduledWfExtendedProperties.RepeatEach,
                            Start = scheduledWf.ScheduledWfExtendedProperties.Start,
                            StopAfter = scheduledWf.ScheduledWfExtendedProperties.StopAfter,
                            StopNever = scheduledWf.ScheduledWfExtendedProperties.StopNever,
                            StopOn = scheduledWf.ScheduledWfExtendedProperties.StopOn,
                        };

                        _flowsterContext.SchedulerDaily.Add(schedulerDaily);
                        await _flowsterContext.SaveChangesAsync();
                        schedulerId = schedulerDaily.Id;
                        break;

                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Week:

                        // Weekly recurrences store the seven day flags that GetWfWeeklyActiveDays
                        // later reads, and use RepeatEachWeek in place of RepeatEach.
                        DAL.DtoLibrary.Database.SchedulerWeekly schedulerWeekly = new DAL.DtoLibrary.Database.SchedulerWeekly
                        {
                            NumberOfExecutions = scheduledWf.ScheduledWfExtendedProperties.NumberOfExecutions,
                            RepeatDayFr = scheduledWf.ScheduledWfExtendedProperties.RepeatDayFr,
                            RepeatDayM = scheduledWf.ScheduledWfExtendedProperties.RepeatDayM,
                            RepeatDaySa = scheduledWf.ScheduledWfExtendedProperties.RepeatDaySa,
                            RepeatDaySu = scheduledWf.ScheduledWfExtendedProperties.RepeatDaySu,
                            RepeatDayT = scheduledWf.ScheduledWfExtendedProperties.RepeatDayT,
                            RepeatDayTh = scheduledWf.ScheduledWfExtendedProperties.RepeatDayTh,
                            RepeatDayW = scheduledWf.ScheduledWfExtendedProperties.RepeatDayW,
                            RepeatEachWeek = scheduledWf.ScheduledWfExtendedProperties.RepeatEachWeek,
                            Start = scheduledWf.ScheduledWfExtendedProperties.Start,
                            StopAfter = scheduledWf.ScheduledWfExtendedProperties.StopAfter,
                            StopNever = scheduledWf.ScheduledWfExtendedProperties.StopNever,
                            StopOn = scheduledWf.ScheduledWfExtendedProperties.StopOn
                        };

                        _flowsterContext.SchedulerWeekly.Add(schedulerWeekly);
                        await _flowsterContext.SaveChangesAsync();
                        schedulerId = schedulerWeekly.Id;
                        break;

                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Month:

                        // Monthly recurrences add RepeatAfter to the common fields and carry no
                        // TimeRange.
                        DAL.DtoLibrary.Database.SchedulerMonthly schedulerMonthly = new DAL.DtoLibrary.Database.SchedulerMonthly
                        {
                            NumberOfExecutions = scheduledWf.ScheduledWfExtendedProperties.NumberOfExecutions,
                            RepeatAfter = scheduledWf.ScheduledWfExtendedProperties.RepeatAfter,
                            RepeatEach = scheduledWf.ScheduledWfExtendedProperties.RepeatEach,
                            Start = scheduledWf.ScheduledWfExtendedProperties.Start,
                            StopAfter = scheduledWf.ScheduledWfExtendedProperties.StopAfter,
                            StopNever = scheduledWf.ScheduledWfExtendedProperties.StopNever,
                            StopOn = scheduledWf.ScheduledWfExtendedProperties.StopOn
                        };

                        _flowsterContext.SchedulerMonthly.Add(schedulerMonthly);
                        await _flowsterContext.SaveChangesAsync();
                        schedulerId = schedulerMonthly.Id;
                        break;

                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Year:
                        // Yearly recurrences keep only the common fields, with no TimeRange.
                        DAL.DtoLibrary.Database.SchedulerYearly schedulerYearly = new DAL.DtoLibrary.Database.SchedulerYearly
                        {
                            NumberOfExecutions = scheduledWf.ScheduledWfExtendedProperties.NumberOfExecutions,
                            RepeatEach = scheduledWf.ScheduledWfExtendedProperties.RepeatEach,
                            Start = scheduledWf.ScheduledWfExtendedProperties.Start,
                            StopAfter = scheduledWf.ScheduledWfExtendedProperties.StopAfter,
                            StopNever = scheduledWf.ScheduledWfExtendedProperties.StopNever,
                            StopOn = scheduledWf.ScheduledWfExtendedProperties.StopOn
                        };

                        _flowsterContext.SchedulerYearly.Add(schedulerYearly);
                        await _flowsterContext.SaveChangesAsync();
                        schedulerId = schedulerYearly.Id;
                        break;
                }

                // Built only after the recurrence save, so SchedulerId can hold the new recurrence
                // Id, or null when no recurrence was written.
                DAL.DtoLibrary.Database.WfSchedule newWfSchedule = new DAL.DtoLibrary.Database.WfSchedule
                {
                    Aborted = scheduledWf.Aborted,
                    CompiledApprovalInfo = scheduledWf.CompiledApprovalInfo,
                    CompiledWorkflow = scheduledWf.CompiledWorkflow,
                    Fallback = scheduledWf.Fallback,
                    HasRun = scheduledWf.HasRun,
                    IdGroupChild = scheduledWf.IdGroupChild,
                    IdWfTimestamp = scheduledWf.IdWfTimestamp,
                    OnlyUser = scheduledWf.OnlyUser,
                    SchedulerId = schedulerId,
                    SchedulerType = scheduledWf.SchedulerType,
                    StartTime = scheduledWf.StartTime,
                    SubmitedAt = scheduledWf.SubmitedAt,
                };

                // Uses the same guards as the first switch and computes the first run from the
                // staged data with the matching helper. A schedule without SchedulerType runs once
                // at its StartTime. A non-null SchedulerType whose ScheduledType matches no case
                // leaves NextExecutionTime unset here.
                switch (scheduledWf.SchedulerType)
                {
                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Minute:
                        newWfSchedule.NextExecutionTime = await GetWfMinutelyNextRunTime(scheduledWf, false);
                        break;

                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Hour:
                        newWfSchedule.NextExecutionTime = await GetWfHourlyNextRunTime(scheduledWf, false);
                        break;

                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Day:
                        newWfSchedule.NextExecutionTime = await GetWfDailyNextRunTime(scheduledWf, false);
                        break;

                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Week:
                        newWfSchedule.NextExecutionTime = await GetWfWeeklyNextRunTime(scheduledWf, false);
                        break;

                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Month:
                        newWfSchedule.NextExecutionTime = await GetWfMonthlyNextRunTime(scheduledWf, false);
                        break;

                    case var _ when scheduledWf.SchedulerType != null && scheduledWf.ScheduledType == ScheduleType.Year:
                        newWfSchedule.NextExecutionTime = await GetWfYearlyNextRunTime(scheduledWf, false);
                        break;

                    case var _ when scheduledWf.SchedulerType == null:
                        newWfSchedule.NextExecutionTime = newWfSchedule.StartTime;
                        break;
                }

                _flowsterContext.WfSchedule.Add(newWfSchedule);
                // Must be saved before the parameter rows are built, so newWfSchedule.Id holds the
                // generated key they reference.
                await _flowsterContext.SaveChangesAsync();

                // Parameter rows are written only when at least one of the two lists has entries.
                if (scheduledWf.ScheduledParameters.Any() || scheduledWf.VirtualScheduledParameters.Any())
                {
                    // Each tuple maps Item1 to Name, Item2 to Value and Item3 to DisplayValue. The
                    // Select is lazy, so newWfSchedule.Id is read when AddRange enumerates it,
                    // after the save above.
                    var scheduledParameters = scheduledWf.ScheduledParameters
                        ?.Select(x => new DAL.DtoLibrary.Database.ScheduleParameters
                        {
                            IdScheduled = newWfSchedule.Id,
                            Name = x.Item1,
                            Value = x.Item2,
                            DisplayValue = x.Item3,
                        });

                    // Virtual parameters use the same mapping and go into the same
                    // ScheduleParameters table; only IsVirtual = true sets them apart.
                    var virtualParameters = scheduledWf.VirtualScheduledParameters
                        ?.Select(x => new DAL.DtoLibrary.Database.ScheduleParameters
                        {
                            IdScheduled = newWfSchedule.Id,
                            Name = x.Item1,
                            Value = x.Item2,
                            DisplayValue = x.Item3,
                            IsVirtual = true
                        });

                    _flowsterContext.ScheduleParameters.AddRange(scheduledParameters);
                    _flowsterContext.ScheduleParameters.AddRange(virtualParameters);
                    // One save writes both parameter sets together.
                    await _flowsterContext.SaveChangesAsync();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown, so callers learn of them only through the
                // returned value.
                await _loggingService.LogException($"SaveStagingScheduled()", ex);
            }

            // Returns whatever Id was reached before any failure. If the recurrence row was saved
            // and a later step threw, that Id is still returned even though the WfSchedule or
            // parameter rows may not have been written.
            return schedulerId ?? -1;
        }
        /// <summary>
        /// Stores the schedule and reports the result as a bool, ignoring the recurrence Id.
        /// </summary>
        public async Task<bool> AddScheduledWf(ScheduledWfForStaging scheduledWf)
        {
            try
            {
                // SaveStagingScheduled catches and logs its own exceptions, so reaching the next
                // line means only that the call returned, not that every row was written. False
                // comes only from an exception that escapes it.
                await SaveStagingScheduled(scheduledWf);
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"AddScheduledWf()", ex);
            }

            return false;
        }
        /// <summary>
        /// Runs the same save as AddScheduledWf but passes the recurrence Id through. A result of
        /// -1 means no recurrence row was created, which is also what a one-time schedule gets when
        /// it saved correctly.
        /// </summary>
        public async Task<int> SaveScheduledWorkflow(ScheduledWfForStaging scheduledWf)
        {
            try
            {
                int schedulerId = await SaveStagingScheduled(scheduledWf);
                return schedulerId;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"SaveScheduledWorkflow()", ex);
            }

            return -1;
        }
        /// <summary>
        /// Sets ScheduleWfState from the view model on the WfSchedule with the given Id. Returns
        /// false when no such row exists or an exception is logged, and true after saving even if
        /// the state was already the same.
        /// </summary>
        public async Task<bool> ActivateDeactivateScheduledWf(ScheduledWfActivateVM model)
        {
            try
            {
                DAL.DtoLibrary.Database.WfSchedule wfScheduled = await _flowsterContext.WfSchedule.FirstOrDefaultAsync(o => o.Id == model.WfScheduleId);

                if (wfScheduled != null)
                {
                    wfScheduled.ScheduleWfState = model.ScheduleWfState;

                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"ActivateDeactivateScheduledWf()", ex);
            }

            return false;
        }
        /// <summary>
        /// Links the schedule with Id scheduleId to the timestamp with Id timestampId.
        /// </summary>
        public async Task<bool> AssignTimestampToSchedule(int timestampId, int scheduleId)
        {
            try
            {
                DAL.DtoLibrary.Database.WfSchedule workflowScheduled = await _flowsterContext.WfSchedule.FirstOrDefaultAsync(a => a.Id == scheduleId);

                // A missing schedule is not treated as an error here; it simply leaves nothing
                // changed for the save below.
                if (workflowScheduled != null)
                {
                    workflowScheduled.IdWfTimestamp = timestampId;
                }

                // Success is judged by rows written, so a missing schedule gives false. With EF
                // Core's default change tracking, assigning the IdWfTimestamp the row already
                // holds also counts as no change and gives false.
                return await _flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or the save is logged and turned into a false
                // result below.
                await _loggingService.LogException($"AssignTimestampToSchedule()", ex);
            }

            return false;
        }
    }
}
