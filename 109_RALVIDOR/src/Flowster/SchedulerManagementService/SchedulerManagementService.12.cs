/*
 * Builds the full list of workflow schedules in six passes, one per recurrence kind: daily,
 * weekly, monthly, yearly, minutely and hourly. Each pass reads WfSchedule rows with that kind's
 * detail record and the linked group child. It keeps rows whose SchedulerType matches and whose
 * detail record exists, and maps them into WorkflowScheduleDto objects. A loop in each pass then
 * fills a missing next run time through the kind's helper and copies name, comment and visibility
 * data from the linked WfTimestamp, translated when the current user has a language id. The six
 * lists are concatenated, and any exception is logged and turns the whole result into an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SchedulerManagementService.Helper;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
// ReSharper disable AccessToModifiedClosure



namespace RALVIDOR.Flowster.SchedulerManagementService
{
    public partial class SchedulerManagementService : ISchedulerManagementService
    {
        #region Public Methods

        /// <summary>
        /// Returns schedules regardless of owner or state: no filtering by user, OnlyUser flag or
        /// ScheduleWfState happens here, and those values are only copied into the DTOs. Each DTO
        /// gets the recurrence fields of its own kind, and this method leaves the other kinds'
        /// fields unset.
        /// </summary>
        public async Task<List<WorkflowScheduleDto>> GetAllWorkflowScheduler()
        {
            // One try block covers the language lookup, all six queries and every per-row lookup.
            // A failure in any single step therefore discards the schedules already gathered, and
            // the caller receives the empty list from the catch block.
            try
            {
                // Accumulator for the final result; it stays empty until the six per-kind lists
                // are appended at the end.
                var wfscheduler = new List<WorkflowScheduleDto>();
                
                // Fetched once and reused by all six enrichment loops; a null value means no
                // translation is requested and timestamps are used as stored.
                var languageId = await _userManagementService.GetUserLanguageId();

                // DAILY
                Func<WfSchedule, object, SchedulerType, bool> checkScheduleNull = delegate (WfSchedule schedule, object schedulingObject, SchedulerType scheduleType)
                {
                    // A row qualifies only when all three hold: SchedulerType is set, it equals
                    // the numeric value of the requested kind, and the detail record passed in is
                    // not null. Example: a row whose SchedulerType equals
                    // (int)SchedulerType.Weekly but which has no SchedulerWeekly record fails the
                    // weekly check.
                    if (schedule.SchedulerType.HasValue && schedule.SchedulerType == (int)scheduleType && schedulingObject != null)
                    {
                        return true;
                    }

                    // A null SchedulerType, a different type value or a missing detail record all
                    // end here, and the row is dropped silently.
                    return false;
                };

                // The Include calls load SchedulerDaily and GroupChild so the filter and
                // projection can read them, and AsNoTracking leaves the rows untracked by the
                // context. The projection copies the stored NextExecutionTime into NextRunTime,
                // gives empty Identifier, DisplayNameUser and Domain strings when GroupChild is
                // missing, and turns a null Fallback into false.
                var dailyScheduleList = await _flowsterContext.WfSchedule
                    .Include(x => x.SchedulerDaily)
                    .Include(x => x.GroupChild)
                    .AsNoTracking()
                    .Where(schedule => checkScheduleNull(schedule, schedule.SchedulerDaily, SchedulerType.Daily))
                    .Select(w => new WorkflowScheduleDto
                    {
                        IdWF = w.IdWfTimestamp,
                        RepeatEachDaily = w.SchedulerDaily.RepeatEach,
                        StartTimeDaily = w.SchedulerDaily.Start,
                        StopNeverDaily = w.SchedulerDaily.StopNever,
                        StopAfterDaily = w.SchedulerDaily.StopAfter,
                        StopDaily = w.SchedulerDaily.StopOn,
                        SchedulerID = w.SchedulerId,
                        SchedulerType = w.SchedulerType,
                        SubmitedAt = w.SubmitedAt,
                        IdWorkflowScheduled = w.Id,
                        OnlyUserView = w.OnlyUser,
                        GroupChild = w.IdGroupChild,
                        Fallback = w.Fallback ?? false,
                        HasRun = w.HasRun,
                        StartTime = w.StartTime,
                        Identifier = w.GroupChild != null ? w.GroupChild.Identifier : string.Empty,
                        DisplayNameUser = w.GroupChild != null ? w.GroupChild.DisplayName : string.Empty,
                        Domain = w.GroupChild != null ? w.GroupChild.Domain : string.Empty,
                        ScheduleWfState = w.ScheduleWfState,
                        LastExecutionTime = w.LastExecutionTime,
                        NextRunTime = w.NextExecutionTime
                    }).ToListAsync();

                // Enrichment awaits each database call in turn, so a pass over n schedules issues
                // n WfTimestamp lookups plus up to n translation calls; three daily schedules mean
                // three separate timestamp queries.
                foreach (var w in dailyScheduleList)
                {
                    // The stored next execution time wins, and the helper is consulted only when
                    // it is null. This method keeps the computed value on the DTO and does not
                    // save it.
                    if (!w.NextRunTime.HasValue)
                    {
                        w.NextRunTime = await GetWfDailyNextRunTime(w);
                    }
                    // Loads the workflow timestamp named by IdWF, together with its version and
                    // that version's display-name record, which the DisplayName copy below reads
                    // through. FirstOrDefaultAsync yields null when no timestamp has that id.
                    var wf = await _flowsterContext.WfTimestamp
                        .Include(x => x.WfVersion)
                        .ThenInclude(o => o.WfDisplayName)
                        .FirstOrDefaultAsync(a => a.Id == w.IdWF);

                    // The nullable language id is cast to int only inside this check, so
                    // translation is skipped entirely for users without a language.
                    if (languageId != null)
                    {
                        // The timestamp is wrapped in a one-element list for the translation
                        // service, and the first element of its result replaces wf.
                        wf = (await _userManagementService.TranslateTimestamps(new List<WfTimestamp> { wf }, (int)languageId)).FirstOrDefault();
                    }

                    // When wf is null, the DTO keeps only the schedule data from the projection,
                    // and its name, comment and file fields stay unset.
                    if (wf != null)
                    {
                        // Only the daily pass turns null Comment, Filename and Description into
                        // empty strings. The other five passes copy these values unchanged, so
                        // callers can see null there for non-daily schedules.
                        w.Comment = wf.Comment ?? "";
                        w.FileName = wf.Filename ?? "";
                        w.Description = wf.Description ?? "";
                        w.WFTimestamp = wf.Timestamp;
                        // Reads through WfVersion and WfDisplayName, both loaded by the Include
                        // and ThenInclude above.
                        w.DisplayName = wf.WfVersion.WfDisplayName.DisplayName;
                        // A null IsViewAllUsersVisible becomes true and a null
                        // ViewAllUsersDefaultConfig becomes false; this pairing is repeated in
                        // every pass.
                        w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible ?? true;
                        w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig ?? false;
                    }
                }

                // WEEKLY
                var weeklyScheduleList = await _flowsterContext.WfSchedule
                    .Include(x => x.GroupChild)
                    .Include(x => x.SchedulerWeekly)
                    .AsNoTracking()
                    .Where(schedule => checkScheduleNull(schedule, schedule.SchedulerWeekly, SchedulerType.Weekly))
                    .Select(w =>
                        new WorkflowScheduleDto
                        {
                            SchedulerID = w.SchedulerId,
                            SchedulerType = w.SchedulerType,
                            IdWF = w.IdWfTimestamp,
                            RepeatEachWeek = w.SchedulerWeekly.RepeatEachWeek,
                            StartWeek = w.SchedulerWeekly.Start,
                            Stop_neverWeek = w.SchedulerWeekly.StopNever,
                            Stop_AfterWeek = w.SchedulerWeekly.StopAfter,
                            Stop_onWeek = w.SchedulerWeekly.StopOn,
                            RepeatDayMWeek = w.SchedulerWeekly.RepeatDayM ?? false,
                            RepeatDayTWeek = w.SchedulerWeekly.RepeatDayT ?? false,
                            RepeatDayWWeek = w.SchedulerWeekly.RepeatDayW ?? false,
                            RepeatDayThWeek = w.SchedulerWeekly.RepeatDayTh ?? false,
                            RepeatDayFrWeek = w.SchedulerWeekly.RepeatDayFr ?? false,
                            RepeatDaySaWeek = w.SchedulerWeekly.RepeatDaySa ?? false,
                            RepeatDaySuWeek = w.SchedulerWeekly.RepeatDaySu ?? false,
                            SubmitedAt = w.SubmitedAt,
                            IdWorkflowScheduled = w.Id,
                            OnlyUserView = w.OnlyUser,
                            GroupChild = w.IdGroupChild,
                            Fallback = w.Fallback ?? false,
                            HasRun = w.HasRun,
                            StartTime = w.StartTime,
                            Identifier = w.GroupChild != null ? w.GroupChild.Identifier : string.Empty,
                            DisplayNameUser = w.GroupChild != null ? w.GroupChild.DisplayName : string.Empty,
                            Domain = w.GroupChild != null ? w.GroupChild.Domain : string.Empty,
                            ScheduleWfState = w.ScheduleWfState,
                            LastExecutionTime = w.LastExecutionTime,
                            NextRunTime = w.NextExecutionTime
                        }).ToListAsync();

                // The weekly projection already turns each of the seven RepeatDay flags from null
                // to false, so a weekly schedule with no stored day flags arrives with all seven
                // false. This loop repeats the daily enrichment steps with the weekly helper.
                foreach (var w in weeklyScheduleList)
                {
                    if (!w.NextRunTime.HasValue)
                    {
                        // Receives the DTO with the weekly start, stop and repeat-day fields set.
                        w.NextRunTime = await GetWfWeeklyNextRunTime(w);
                    }
                    var wf = await _flowsterContext.WfTimestamp
                        .Include(x => x.WfVersion)
                        .ThenInclude(o => o.WfDisplayName).FirstOrDefaultAsync(a => a.Id == w.IdWF);

                    if (languageId != null)
                    {
                        wf = (await _userManagementService.TranslateTimestamps(new List<WfTimestamp> { wf }, (int)languageId)).FirstOrDefault();
                    }

                    if (wf != null)
                    {
                        // Copied without the empty-string fallback used in the daily pass.
                        w.Comment = wf.Comment;
                        w.FileName = wf.Filename;
                        w.Description = wf.Description;
                        w.WFTimestamp = wf.Timestamp;
                        w.DisplayName = wf.WfVersion.WfDisplayName.DisplayName;
                        w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible ?? true;
                        w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig ?? false;
                    }
                }

                // MONTHLY
                var monthlyScheduleList = await _flowsterContext.WfSchedule
                    .Include(x => x.GroupChild)
                    .Include(x => x.SchedulerMonthly)
                    .AsNoTracking()
                    .Where(schedule => checkScheduleNull(schedule, schedule.SchedulerMonthly, SchedulerType.Monthly))
                    .Select(w =>
                        new WorkflowScheduleDto
                        {
                            SchedulerID = w.SchedulerId,
                            SchedulerType = w.SchedulerType,
                            IdWF = w.IdWfTimestamp,
                            RepeatEachMonth = w.SchedulerMonthly.RepeatEach,
                            StartMonth = w.SchedulerMonthly.Start,
                            StopNeverMonth = w.SchedulerMonthly.StopNever,
                            StopAfterMonth = w.SchedulerMonthly.StopAfter,
                            StopOnMonth = w.SchedulerMonthly.StopOn,
                            SubmitedAt = w.SubmitedAt,
                            IdWorkflowScheduled = w.Id,
                            OnlyUserView = w.OnlyUser,
                            GroupChild = w.IdGroupChild,
                            Fallback = w.Fallback ?? false,
                            HasRun = w.HasRun,
                            StartTime = w.StartTime,
                            Identifier = w.GroupChild != null ? w.GroupChild.Identifier : string.Empty,
                            DisplayNameUser = w.GroupChild != null ? w.GroupChild.DisplayName : string.Empty,
                            Domain = w.GroupChild != null ? w.GroupChild.Domain : string.Empty,
                            ScheduleWfState = w.ScheduleWfState,
                            LastExecutionTime = w.LastExecutionTime,
                            NextRunTime = w.NextExecutionTime
                        }).ToListAsync();

                // Monthly DTOs carry RepeatEachMonth, StartMonth and the three monthly stop
                // fields. Enrichment keeps the same order as the other passes: next run time
                // first, then timestamp lookup, translation and copy.
                foreach (var w in monthlyScheduleList)
                {
                    if (!w.NextRunTime.HasValue)
                    {
                        // Only reached when the stored NextExecutionTime was null.
                        w.NextRunTime = await GetWfMonthlyNextRunTime(w);
                    }
                    var wf = await _flowsterContext.WfTimestamp
                        .Include(x => x.WfVersion)
                        .ThenInclude(o => o.WfDisplayName)
                        .FirstOrDefaultAsync(a => a.Id == w.IdWF);

                    if (languageId != null)
                    {
                        wf = (await _userManagementService.TranslateTimestamps(new List<WfTimestamp> { wf }, (int)languageId)).FirstOrDefault();
                    }

                    if (wf != null)
                    {
                        w.Comment = wf.Comment;
                        w.FileName = wf.Filename;
                        w.Description = wf.Description;
                        w.WFTimestamp = wf.Timestamp;
                        w.DisplayName = wf.WfVersion.WfDisplayName.DisplayName;
                        w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible ?? true;
                        w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig ?? false;
                    }
                }

                // YEARLY
                var yearlyScheduleList = await _flowsterContext.WfSchedule
                    .Include(x => x.GroupChild)
                    .Include(x => x.SchedulerYearly)
                    .AsNoTracking()
                    .Where(schedule => checkScheduleNull(schedule, schedule.SchedulerYearly, SchedulerType.Yearly))
                    .Select(w => new WorkflowScheduleDto
                    {
                        IdWF = w.IdWfTimestamp,
                        RepeatEachYearly = w.SchedulerYearly.RepeatEach,
                        StartTimeYearly = w.SchedulerYearly.Start,
                        StopNeverYearly = w.SchedulerYearly.StopNever,
                        StopAfterYearly = w.SchedulerYearly.StopAfter,
                        StopOnYearly = w.SchedulerYearly.StopOn,
                        SchedulerID = w.SchedulerId,
                        SchedulerType = w.SchedulerType,
                        SubmitedAt = w.SubmitedAt,
                        IdWorkflowScheduled = w.Id,
                        OnlyUserView = w.OnlyUser,
                        GroupChild = w.IdGroupChild,
                        Fallback = w.Fallback ?? false,
                        HasRun = w.HasRun,
                        StartTime = w.StartTime,
                        Identifier = w.GroupChild != null ? w.GroupChild.Identifier : string.Empty,
                        DisplayNameUser = w.GroupChild != null ? w.GroupChild.DisplayName : string.Empty,
                        Domain = w.GroupChild != null ? w.GroupChild.Domain : string.Empty,
                        ScheduleWfState = w.ScheduleWfState,
                        LastExecutionTime = w.LastExecutionTime,
                        NextRunTime = w.NextExecutionTime
                    }).ToListAsync();

                // Yearly DTOs carry RepeatEachYearly, StartTimeYearly and the yearly stop fields,
                // then go through the same enrichment steps.
                foreach (var w in yearlyScheduleList)
                {
                    if (!w.NextRunTime.HasValue)
                    {
                        // Only reached when the stored NextExecutionTime was null.
                        w.NextRunTime = await GetWfYearlyNextRunTime(w);
                    }
                    var wf = await _flowsterContext.WfTimestamp
                        .Include(x => x.WfVersion)
                        .ThenInclude(o => o.WfDisplayName)
                        .FirstOrDefaultAsync(a => a.Id == w.IdWF);

                    if (languageId != null)
                    {
                        wf = (await _userManagementService.TranslateTimestamps(new List<WfTimestamp> { wf }, (int)languageId)).FirstOrDefault();
                    }

                    if (wf != null)
                    {
                        w.Comment = wf.Comment;
                        w.FileName = wf.Filename;
                        w.Description = wf.Description;
                        w.WFTimestamp = wf.Timestamp;
                        w.DisplayName = wf.WfVersion.WfDisplayName.DisplayName;
                        w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible ?? true;
                        w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig ?? false;
                    }
                }

                //MINUTELY
                var minutelyScheduleList = await _flowsterContext.WfSchedule
                    .Include(x => x.GroupChild)
                    .Include(x => x.SchedulerMinutely)
                    .AsNoTracking()
                    .Where(schedule => checkScheduleNull(schedule, schedule.SchedulerMinutely, SchedulerType.Minutes))
                    .ToListAsync();

                // Unlike the four passes above, the minutely query loads the WfSchedule entities
                // first, and the DTO mapping then runs as ordinary C# over the loaded objects.
                // TimeRange is taken unchanged from the SchedulerMinutely record.
                var wfMinutelySchedulerLists = minutelyScheduleList.Select(w => new WorkflowScheduleDto
                {
                    SchedulerID = w.SchedulerId,
                    SchedulerType = w.SchedulerType,
                    IdWF = w.IdWfTimestamp,
                    RepeatEachMinute = w.SchedulerMinutely.RepeatEach,
                    StartMinute = w.SchedulerMinutely.Start,
                    StopNeverMinute = w.SchedulerMinutely.StopNever,
                    StopAfterMinute = w.SchedulerMinutely.StopAfter,
                    StopOnMinute = w.SchedulerMinutely.StopOn,
                    TimeRange = w.SchedulerMinutely.TimeRange,
                    SubmitedAt = w.SubmitedAt,
                    IdWorkflowScheduled = w.Id,
                    OnlyUserView = w.OnlyUser,
                    GroupChild = w.IdGroupChild,
                    Fallback = w.Fallback ?? false,
                    HasRun = w.HasRun,
                    StartTime = w.StartTime,
                    Identifier = w.GroupChild != null ? w.GroupChild.Identifier : string.Empty,
                    DisplayNameUser = w.GroupChild != null ? w.GroupChild.DisplayName : string.Empty,
                    Domain = w.GroupChild != null ? w.GroupChild.Domain : string.Empty,
                    ScheduleWfState = w.ScheduleWfState,
                    LastExecutionTime = w.LastExecutionTime,
                    NextRunTime = w.NextExecutionTime
                }).ToList();

                // Iterates the DTO list built above, not the entity list, so NextRunTime and the
                // copied fields land in the objects that are returned.
                foreach (var w in wfMinutelySchedulerLists)
                {
                    if (!w.NextRunTime.HasValue)
                    {
                        // Receives the DTO with the minutely repeat, start, stop and TimeRange
                        // fields set.
                        w.NextRunTime = await GetWfMinutelyNextRunTime(w);
                    }
                    var wf = await _flowsterContext.WfTimestamp
                        .Include(x => x.WfVersion)
                        .ThenInclude(o => o.WfDisplayName).FirstOrDefaultAsync(a => a.Id == w.IdWF);

                    if (languageId != null)
                    {
                        wf = (await _userManagementService.TranslateTimestamps(new List<WfTimestamp> { wf }, (int)languageId)).FirstOrDefault();
                    }

                    if (wf != null)
                    {
                        w.Comment = wf.Comment;
                        w.FileName = wf.Filename;
                        w.Description = wf.Description;
                        w.WFTimestamp = wf.Timestamp;
                        w.DisplayName = wf.WfVersion.WfDisplayName.DisplayName;
                        w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible ?? true;
                        w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig ?? false;
                    }
                }

                //HOURLY
                var hourlyScheduleList = await _flowsterContext.WfSchedule
                    .Include(x => x.GroupChild)
                    .Include(x => x.SchedulerHourly)
                    .AsNoTracking().ToListAsync();

                // The hourly query loads every WfSchedule row with its GroupChild and
                // SchedulerHourly, whatever its type, and the type check runs here in memory. With
                // 100 schedules of which 5 are hourly, all 100 are read and 95 are dropped by this
                // Where.
                var wfHourlySchedulerLists =
                    hourlyScheduleList
                        .Where(schedule => checkScheduleNull(schedule, schedule.SchedulerHourly, SchedulerType.Hourly))
                        .Select(w => new WorkflowScheduleDto
                        {
                            SchedulerID = w.SchedulerId,
                            SchedulerType = w.SchedulerType,
                            IdWF = w.IdWfTimestamp,
                            RepeatEachHour = w.SchedulerHourly.RepeatEach,
                            StartHour = w.SchedulerHourly.Start,
                            StopNeverHour = w.SchedulerHourly.StopNever,
                            StopAfterHour = w.SchedulerHourly.StopAfter,
                            StopOnHour = w.SchedulerHourly.StopOn,
                            TimeRange = w.SchedulerHourly.TimeRange,
                            SubmitedAt = w.SubmitedAt,
                            IdWorkflowScheduled = w.Id,
                            OnlyUserView = w.OnlyUser,
                            GroupChild = w.IdGroupChild,
                            Fallback = w.Fallback ?? false,
                            HasRun = w.HasRun,
                            StartTime = w.StartTime,
                            Identifier = w.GroupChild != null ? w.GroupChild.Identifier : string.Empty,
                            DisplayNameUser = w.GroupChild != null ? w.GroupChild.DisplayName : string.Empty,
                            Domain = w.GroupChild != null ? w.GroupChild.Domain : string.Empty,
                            ScheduleWfState = w.ScheduleWfState,
                            LastExecutionTime = w.LastExecutionTime,
                            NextRunTime = w.NextExecutionTime
                        }).ToList();

                // Works on the DTO list, so the values set here are the ones returned.
                foreach (var w in wfHourlySchedulerLists)
                {
                    if (!w.NextRunTime.HasValue)
                    {
                        // Receives the DTO with the hourly repeat, start, stop and TimeRange
                        // fields set.
                        w.NextRunTime = await GetWfHourlyNextRunTime(w);
                    }
                    var wf = await _flowsterContext.WfTimestamp
                        .Include(x => x.WfVersion)
                        .ThenInclude(o => o.WfDisplayName).FirstOrDefaultAsync(a => a.Id == w.IdWF);

                    if (languageId != null)
                    {
                        wf = (await _userManagementService.TranslateTimestamps(new List<WfTimestamp> { wf }, (int)languageId)).FirstOrDefault();
                    }
                    if (wf != null)
                    {
                        w.Comment = wf.Comment;
                        w.FileName = wf.Filename;
                        w.Description = wf.Description;
                        w.WFTimestamp = wf.Timestamp;
                        w.DisplayName = wf.WfVersion.WfDisplayName.DisplayName;
                        w.IsViewAllUsersVisible = wf.IsViewAllUsersVisible ?? true;
                        w.ViewAllUsersDefaultConfig = wf.ViewAllUsersDefaultConfig ?? false;
                    }
                }

                // The result is ordered by kind as minutely, hourly, daily, monthly, weekly,
                // yearly, which differs from the order the passes ran in. Within each kind, rows
                // keep the order in which their list was built.
                wfscheduler.AddRange(wfMinutelySchedulerLists.ToArray());
                wfscheduler.AddRange(wfHourlySchedulerLists.ToArray());
                wfscheduler.AddRange(dailyScheduleList.ToArray());
                wfscheduler.AddRange(monthlyScheduleList.ToArray());
                wfscheduler.AddRange(weeklyScheduleList.ToArray());
                wfscheduler.AddRange(yearlyScheduleList.ToArray());

                //return list of workflow schedule object
                return wfscheduler;
            }
            catch (Exception ex)
            {
                // ToString on the exception includes its stack trace and inner exceptions, so the
                // full failure reaches the log.
                await _loggingService.LogException(ex.ToString());
                // Returning an empty list instead of rethrowing means callers cannot tell a failed
                // read from a system with no schedules.
                return new List<WorkflowScheduleDto>();
            }
        }

        #endregion Public Methods
    }
}
