/*
 * Lists scheduled workflow runs for display and loads a single schedule by id.
 * GetTimestampsScheduledAll reads WfSchedule rows with every recurrence sub-entity and filters
 * them in memory with WhereCall. For each schedule it builds start parameters from the compiled
 * workflow, then loads the related timestamp with its version, display name and category,
 * translating it when the user has a language set. It fills one WorkflowStartParametersDto per
 * schedule, adding a recurrence description and next run time chosen by SchedulerType.
 * GetScheduledWf loads one schedule with the same recurrence data and passes it to the
 * ScheduledWfForStaging constructor; both methods log errors and rethrow them.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
    public partial class SchedulerManagementService : ISchedulerManagementService
    {
        /// <summary>
        /// A null filterTimestampId returns schedules for every timestamp, while a value keeps only
        /// schedules of that timestamp. The result is sorted by ScheduleTime, latest first.
        /// </summary>
        public async Task<List<WorkflowStartParametersDto>> GetTimestampsScheduledAll(int? filterTimestampId = null)
        {
            try
            {
                var schedules = new List<WfSchedule>();

                if (filterTimestampId != null)
                {

                    // WhereCall runs after ToListAsync, so it filters materialized entities in
                    // memory and need not translate to SQL; every row matching the database filter
                    // is loaded first. GroupChild is not included in this branch.
                    schedules = (await _flowsterContext.WfSchedule
                        .Include(x => x.SchedulerWeekly)
                        .Include(x => x.SchedulerDaily)
                        .Include(x => x.SchedulerMonthly)
                        .Include(x => x.SchedulerYearly)
                        .Include(x => x.SchedulerMinutely)
                        .Include(x => x.SchedulerHourly)
                        .Where(x => x.IdWfTimestamp == filterTimestampId)
                        .AsNoTracking()
                        .ToListAsync()).Where(WhereCall).ToList();
                }
                else
                {
                    schedules = (await _flowsterContext.WfSchedule
                        .Include(x => x.GroupChild)
                        .Include(x => x.SchedulerWeekly)
                        .Include(x => x.SchedulerDaily)
                        .Include(x => x.SchedulerMonthly)
                        .Include(x => x.SchedulerYearly)
                        .Include(x => x.SchedulerMinutely)
                        .Include(x => x.SchedulerHourly)
                        .AsNoTracking()
                        .ToListAsync()).Where(WhereCall).ToList();
                }

                var outputList = new List<WorkflowStartParametersDto>();

                foreach (var item in schedules)
                {
                    // x is the DTO returned for this schedule's compiled workflow; the rest of the
                    // loop fills and returns it.
                    var x = await GetWorkflowStartParameters(item.CompiledWorkflow);

                    // Runs one query per schedule to fetch the timestamp with its version, display
                    // name and category chain.
                    var wfTimestamp = await _flowsterContext.WfTimestamp
                        .Include(t => t.WfVersion)
                        .ThenInclude(v => v.WfDisplayName)
                        .ThenInclude(d => d.Category)
                        .Where(t => t.Id == item.IdWfTimestamp)
                        .FirstOrDefaultAsync();
                    
                    // The language id is requested again on every iteration. When it is null, the
                    // untranslated timestamp entity is kept.
                    var userLanguageId = await _userManagementService.GetUserLanguageId();
                    if (userLanguageId != null)
                    {
                        var translated = await _userManagementService
                            .TranslateTimestamps(
                                new List<WfTimestamp> { wfTimestamp },
                                userLanguageId.Value, true, false);
                        // TranslateTimestamps receives a one-element list, so its first result
                        // replaces the loaded entity.
                        wfTimestamp = translated.FirstOrDefault();
                    }

                    // Any exception while copying is swallowed, for example when wfTimestamp is
                    // null and .Timestamp is read. Fields set before the throw keep their values,
                    // later ones stay at their defaults, and the DTO is still added to the output.
                    try
                    {
                        // Uses the last execution time when present; otherwise it falls back to
                        // the submission time.
                        x.Timestamp = item.LastExecutionTime != null ? item.LastExecutionTime.Value : item.SubmitedAt;
                        x.Guid = item.Id.ToString();
                        // For repetitive schedules this is later overwritten with the recurrence's
                        // own Start.
                        x.ScheduleTime = item.StartTime;
                        x.WFSchedulerId = item.Id;
                        x.IdGroupChild = item.IdGroupChild;
                        x.OnlyUserView = item.OnlyUser;
                        x.Fallback = item.Fallback;
                        x.WFTimestamp = wfTimestamp.Timestamp;
                        x.StartTime = item.StartTime;
                        x.HasRun = item.HasRun;
                        x.Version = wfTimestamp?.WfVersion?.Name;
                        x.Category = wfTimestamp?.WfVersion?.WfDisplayName?.Category?.Name;
                        x.WorkflowDisplayName = wfTimestamp?.WfVersion?.WfDisplayName?.DisplayName;
                        // String concatenation treats null as empty, so a missing or unloaded
                        // GroupChild yields a single backslash.
                        x.GroupChildDisplayName = item.GroupChild?.Domain + @"\" + item.GroupChild?.Identifier;
                        x.WFSchedulerId = item.Id;
                        x.TimestampId = item.IdWfTimestamp;
                        x.ScheduleWfState = item.ScheduleWfState;
                        // The stored next execution time is kept. The recurrence helpers below
                        // compute one only when it is null, except the monthly branch.
                        x.NextRunTime = item.NextExecutionTime;
                    }
                    catch { }

                    // Stays empty for one-off schedules and when the sub-entity matching
                    // SchedulerType is missing.
                    string schedulerRepType = "";

                    // Codes 0 to 5 map to daily, weekly, monthly, yearly, minutely and hourly.
                    // Each branch also needs its matching sub-entity to be loaded.
                    if (item.SchedulerType != null)
                    {
                        if (item.SchedulerType == 0 && item.SchedulerDaily != null)
                        {
                            // With RepeatEach 2 this gives "Daily  -  Start on <date> - Repeat
                            // every 2 days", with doubled spaces around the first dash. The date
                            // uses Constants.DefaultFullDateFormat under the invariant culture.
                            schedulerRepType = "Daily" + " " + " - " + " Start on " + item.SchedulerDaily.Start.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) + " - " + "Repeat every" + " " + item.SchedulerDaily.RepeatEach + " " + "days";

                            x.ScheduleTime = item.SchedulerDaily.Start;

                            if (x.NextRunTime == null)
                            {
                                x.NextRunTime = await GetWfDailyNextRunTime(item);
                            }
                        }
                        else if (item.SchedulerType == 1 && item.SchedulerWeekly != null)
                        {

                            schedulerRepType = "Weekly" + " " + " - " + " Start on " + item.SchedulerWeekly.Start.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) + " - " + "Repeat every" + " " + item.SchedulerWeekly.RepeatEachWeek + " " + "weeks";

                            x.ScheduleTime = item.SchedulerWeekly.Start;
                            if (x.NextRunTime == null)
                            {
                                x.NextRunTime = await GetWfWeeklyNextRunTime(item);
                            }
                        }
                        else if (item.SchedulerType == 2 && item.SchedulerMonthly != null)
                        {

                            schedulerRepType = "Monthly" + " " + " - " + " Start on " + item.SchedulerMonthly.Start.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) + " - " + "Repeat every" + " " + item.SchedulerMonthly.RepeatEach + " " + "months";

                            x.ScheduleTime = item.SchedulerMonthly.Start;
                            // Unlike the other branches, monthly always recomputes the next run
                            // time and replaces any stored NextExecutionTime.
                            x.NextRunTime = await GetWfMonthlyNextRunTime(item);
                        }
                        else if (item.SchedulerType == 3 && item.SchedulerYearly != null)
                        {

                            schedulerRepType = "Yearly" + " " + " - " + " Start on " + item.SchedulerYearly.Start.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) + " - " + "Repeat every" + " " + item.SchedulerYearly.RepeatEach + " " + "years";

                            x.ScheduleTime = item.SchedulerYearly.Start;
                            if (x.NextRunTime == null)
                            {
                                x.NextRunTime = await GetWfYearlyNextRunTime(item);
                            }
                        }
                        else if (item.SchedulerType == 4 && item.SchedulerMinutely != null)
                        {

                            schedulerRepType = "Minutely" + " " + " - " + " Start on " + item.SchedulerMinutely.Start.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) + " - " + "Repeat every" + " " + item.SchedulerMinutely.RepeatEach + " " + "minutes";

                            x.ScheduleTime = item.SchedulerMinutely.Start;
                            // Only the minutely and hourly branches copy a TimeRange onto the DTO.
                            x.TimeRange = item.SchedulerMinutely.TimeRange;
                            if (x.NextRunTime == null)
                            {
                                x.NextRunTime = await GetWfMinutelyNextRunTime(item);
                            }
                        }
                        else if (item.SchedulerType == 5 && item.SchedulerHourly != null)
                        {

                            schedulerRepType = "Hourly" + " " + " - " + " Start on " + item.SchedulerHourly.Start.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) + " - " + "Repeat every" + " " + item.SchedulerHourly.RepeatEach + " " + "hours";

                            x.ScheduleTime = item.SchedulerHourly.Start;
                            x.TimeRange = item.SchedulerHourly.TimeRange;
                            if (x.NextRunTime == null)
                            {
                                x.NextRunTime = await GetWfHourlyNextRunTime(item);
                            }
                        }
                        // Set whenever SchedulerType has a value, even when no branch matched and
                        // the description stays empty.
                        x.IsRepetitive = true;

                    }
                    else
                    {
                        x.IsRepetitive = false;
                    }
                    // -1 marks a schedule with no recurrence type.
                    x.SchedulerType = item.SchedulerType ?? -1;

                    x.ScheduledRepetitiveType = schedulerRepType ?? "";
                    x.Aborted = item.Aborted;

                    outputList.Add(x);
                }

                // For repetitive schedules ScheduleTime holds the recurrence start, so ordering is
                // by that start rather than by the schedule's StartTime.
                return outputList.OrderByDescending(wf => wf.ScheduleTime).ToList();
            }
            catch (Exception ex)
            {
                // Logs the failure and then rethrows it, so callers still receive the exception.
                await _loggingService.LogException(nameof(GetTimestampsScheduledAll) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// When no schedule has this id, FirstOrDefaultAsync yields null, and that null is passed
        /// to the ScheduledWfForStaging constructor.
        /// </summary>
        public async Task<ScheduledWfForStaging> GetScheduledWf(int id)
        {
            try
            {
                return new ScheduledWfForStaging(await _flowsterContext.WfSchedule
                    .Include(x => x.SchedulerWeekly)
                    .Include(x => x.SchedulerDaily)
                    .Include(x => x.SchedulerMonthly)
                    .Include(x => x.SchedulerYearly)
                    .Include(x => x.SchedulerMinutely)
                    .Include(x => x.SchedulerHourly)
                    .AsNoTracking()
                    .FirstOrDefaultAsync(x => x.Id == id));
            }
            catch (Exception ex)
            {
                // This log entry carries the name GetTimestampsScheduledAll, so failures from this
                // method are recorded under that label.
                await _loggingService.LogException(nameof(GetTimestampsScheduledAll) + "()", ex);
                throw ex;
            }
        }

    }
}
