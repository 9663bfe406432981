/*
 * Updates stored workflow schedules from view-model input and records each change as a JSON
 * schedule log entry. The daily, hourly and minutely updaters follow one path. Each finds the
 * WfSchedule by the id parsed from DailyTimestampId, copies the fallback and visibility flags and
 * parses the optional stop settings leniently. It then either updates the recurrence row the
 * schedule points to or attaches a new one, recomputes NextExecutionTime with the matching
 * GetWf...NextRunTime helper, saves, and logs. UpdateScheduleOnce instead drops the recurrence
 * link and makes the start time the next run. The log helpers catch and log their own errors and
 * return false, while the public updaters log and rethrow.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.SchedulerManagementService.Helper;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
    public partial class SchedulerManagementService : ISchedulerManagementService
    {
        /// <summary>
        /// Writes one Info-type ScheduleLog whose Value is the schedule serialized through
        /// ScheduleLogSettingsVM, then saves. It returns true when the save wrote at least one row.
        /// Callers run it after their own save, so a failure here is caught and logged inside and
        /// never rolls back the schedule update.
        /// </summary>
        private async Task<bool> LogSchedulingInfo(WfSchedule wfScheduled)
        {
            // Stays 0 if anything throws, so an exception makes the method return false.
            int result = 0;
            try
            {
                // The log's user is taken from the schedule's IdGroupChild, so that id must match
                // GroupChild.Id for GetScheduleLogs to fill in a user name.
                var i = new ScheduleLog()
                {
                    ScheduleId = wfScheduled.Id,
                    UserId = wfScheduled.IdGroupChild,
                    Timestamp = DateTime.UtcNow,
                    Type = ScheduleLogType.Info,
                    Value = JsonConvert.SerializeObject(new ScheduleLogSettingsVM(wfScheduled))
                };

                await _flowsterContext.ScheduleLog.AddAsync(i);
                // SaveChangesAsync writes every pending change tracked by the shared context, not
                // only this log row.
                result = await _flowsterContext.SaveChangesAsync();
            }
            catch (Exception exc)
            {
                await _loggingService.LogException("LogSchedulingInfo()", exc);
            }

            return result > 0;
        }
        /// <summary>
        /// Turns each parameter tuple into a ScheduleParameterLogVM and stores the whole list as
        /// one Parameters-type log entry. An empty list returns false without writing. A null list
        /// throws on Count, which is caught and logged, so the result is also false.
        /// </summary>
        private async Task<bool> LogSchedulingParametersInfo(List<Tuple<string, string, string, bool?>> scheduleParameters, int scheduleId, int userId)
        {
            int result = 0;
            try
            {
                if (scheduleParameters.Count == 0)
                    return false; //thers no parameters to log

                // Example: three tuples become a JSON array of three entries inside a single log
                // row, not three rows.
                var spvm = scheduleParameters.Select(a => new ScheduleParameterLogVM(a)).ToList();
                var i = new ScheduleLog()
                {
                    ScheduleId = scheduleId,
                    UserId = userId,
                    Timestamp = DateTime.UtcNow,
                    Type = ScheduleLogType.Parameters,
                    Value = JsonConvert.SerializeObject(spvm),
                };

                await _flowsterContext.ScheduleLog.AddAsync(i);
                result = await _flowsterContext.SaveChangesAsync();
            }
            catch (Exception exc)
            {
                await _loggingService.LogException("LogSchedulingParametersInfo()", exc);
            }

            return result > 0;
        }

        /// <summary>
        /// Updates a Once Only Schedule
        /// </summary>
        /// <param name="scheduleOnceInfo"> New information passed from the view to update the schedule</param>
        public async Task<bool> UpdateScheduleOnce(ScheduleOnceVM scheduleOnceInfo)
        {
            // A missing schedule returns false without writing a log entry. Any exception is
            // logged and then rethrown to the caller.
            try
            {
                var schedule = await _flowsterContext.WfSchedule.FirstOrDefaultAsync(a => a.Id == scheduleOnceInfo.ScheduleId);

                if (schedule != null)
                {
                    // Clearing both fields unlinks the schedule from any daily, hourly or minutely
                    // row, which this method does not delete. Because SchedulerId is then null, a
                    // later recurrence update finds no row and creates a new one.
                    schedule.SchedulerType = null;
                    schedule.SchedulerId = null;

                    schedule.StartTime = scheduleOnceInfo.StartTime;
                    schedule.Fallback = scheduleOnceInfo.HasFallback;
                    // OnlyUser is the inverse of the view flag. For example, IsViewByAllUsers true
                    // stores OnlyUser false.
                    schedule.OnlyUser = !scheduleOnceInfo.IsViewByAllUsers;
                    // A once-only schedule has a single run, so the next execution is simply its
                    // start. For example, a start of 14:00 gives a next run of 14:00.
                    schedule.NextExecutionTime = schedule.StartTime;
                    // The result counts only rows written by this save. If every assigned value
                    // equals the stored one, EF Core writes nothing and the method returns false
                    // even though the schedule exists.
                    var result = await _flowsterContext.SaveChangesAsync();
                    // The outcome of the log entry is ignored, so it does not affect the returned
                    // value.
                    await this.LogSchedulingInfo(schedule);
                    return result > 0;
                }
                return false;
            }
            catch (Exception exc)
            {
                await _loggingService.LogException("UpdateScheduleOnce()", exc);
                throw exc;
            }
        }

        /// <summary>
        /// Updates a Daily Schedule
        /// </summary>
        /// <param name="scheduleUpdateVM"> New information passed from the view to update the daily</param>
        public async Task<bool> ScheduleDailyUpdate(ScheduleUpdateVM scheduleUpdateVM)
        {
            try
            {
                // A non-numeric DailyTimestampId throws a FormatException here, which the outer
                // catch logs and rethrows. All three recurrence updaters use this field as the
                // WfSchedule id.
                var dailyID = int.Parse(scheduleUpdateVM.DailyTimestampId);
                var wfSchedule = await _flowsterContext.WfSchedule.FirstOrDefaultAsync(a => a.Id == dailyID);

                // A null ScheduleTime returns false before anything is changed, although the
                // schedule lookup has already run.
                if (scheduleUpdateVM.ScheduleTime == null)
                {
                    return false;
                }

                // When no schedule matches, this block is skipped and the save writes nothing.
                // LogSchedulingInfo then receives null, and its own catch logs the exception this
                // causes. The method still returns true.
                if (wfSchedule != null)
                {
                    wfSchedule.Fallback = scheduleUpdateVM.HasFallback;
                    wfSchedule.OnlyUser = !scheduleUpdateVM.IsViewByAllUsers;
                    // These defaults survive whenever a parse below fails. For example, After
                    // "abc" or null leaves StopAfter null, and StopNever falls back to false.
                    bool? stopNeverValue = false;
                    int? stopAfterValue = null;
                    DateTime? stoponValue = null;
                    // Trim removes commas only at the ends, e.g. "05/03/2024 10:00," becomes
                    // "05/03/2024 10:00". A comma left inside the string makes the ParseExact
                    // calls below throw.
                    scheduleUpdateVM.ScheduleTime = scheduleUpdateVM.ScheduleTime.Trim(','); //removing the auto added ',' comma to detect mutliple time values
                    try
                    {
                        stopNeverValue = bool.Parse(scheduleUpdateVM.StopNever);
                    }
                    catch { };

                    try
                    {
                        stopAfterValue = int.Parse(scheduleUpdateVM.After);
                    }
                    catch { };

                    try
                    {
                        // The format is day/month/year with a 24-hour time and optional seconds,
                        // e.g. "31/12/2024 18:30". Any other text leaves StopOn null.
                        stoponValue = DateTime.ParseExact(scheduleUpdateVM.ScheduleTimeOn, new[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                    }
                    catch { };
                    // The lookup matches on SchedulerId without checking SchedulerType. A null
                    // SchedulerId, as left by a once-only update, matches no row and leads to the
                    // else branch.
                    SchedulerDaily wfdaily = await _flowsterContext.SchedulerDaily.FirstOrDefaultAsync(a => a.Id == wfSchedule.SchedulerId);

                    if (wfdaily != null)
                    {
                        // Unlike the stop settings, Repeat is parsed strictly. Bad input throws
                        // and aborts the update before anything is saved.
                        wfdaily.RepeatEach = Int32.Parse(scheduleUpdateVM.Repeat);
                        // The colon decides the format. "05/03/2024 09:30" keeps its time, while
                        // "05/03/2024" parses to midnight of that day.
                        if (scheduleUpdateVM.ScheduleTime.Contains(":"))
                            wfdaily.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, new[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        else
                            wfdaily.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        wfdaily.StopNever = stopNeverValue;
                        wfdaily.StopAfter = stopAfterValue;
                        wfdaily.StopOn = stoponValue;

                        // Type and id are set on the schedule before it is passed to the next-run
                        // helper.
                        wfSchedule.SchedulerType = (int?)SchedulerType.Daily;
                        wfSchedule.SchedulerId = wfdaily.Id;

                        wfSchedule.NextExecutionTime = await GetWfDailyNextRunTime(wfSchedule);

                    }
                    else
                    {
                        // A new daily row is built from the same parsed values when the schedule
                        // has no matching daily row.
                        var wfDailyTime = new SchedulerDaily
                        {
                            RepeatEach = Int32.Parse(scheduleUpdateVM.Repeat),

                            Start = scheduleUpdateVM.ScheduleTime.Contains(":")
                                ? DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, new[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None)
                                : DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture),

                            StopAfter = stopAfterValue,

                            WfSchedule = new List<WfSchedule>(),

                            StopNever = stopNeverValue,
                            StopOn = stoponValue

                        };

                        // The link is set in both directions through navigation properties.
                        // SchedulerId is not assigned explicitly on this path.
                        wfSchedule.SchedulerDaily = wfDailyTime;
                        wfDailyTime.WfSchedule.Add(wfSchedule);
                        _flowsterContext.SchedulerDaily.AsEnumerable().LastOrDefault();
                        wfSchedule.SchedulerType = (int?)SchedulerType.Daily;
                        // The next run is computed before the new daily row has been saved.
                        wfSchedule.NextExecutionTime = await GetWfDailyNextRunTime(wfSchedule);
                    }
                }
                // One save writes the schedule and any new or changed daily row together. The log
                // entry is written afterwards, in its own save.
                await _flowsterContext.SaveChangesAsync();
                // LOG IT
                await this.LogSchedulingInfo(wfSchedule);
            }
            catch (Exception exc)
            {
                await _loggingService.LogException("ScheduleDailyUpdate()", exc);
                throw exc;
            }

            // Reached whenever no exception occurred, including when no schedule matched the id.
            return true;
        }

        /// <summary>
        /// Updates a Hourly Schedule
        /// </summary>
        /// <param name="scheduleUpdateVM"> New information passed from the view to update the hourly</param>
        public async Task<bool> ScheduleHourlyUpdate(ScheduleUpdateVM scheduleUpdateVM)
        {
            try
            {
                // Same id rule as the daily update: DailyTimestampId holds the WfSchedule id, and
                // non-numeric input throws.
                var hourlyId = int.Parse(scheduleUpdateVM.DailyTimestampId);
                var wfSchedule = await _flowsterContext.WfSchedule.FirstOrDefaultAsync(a => a.Id == hourlyId);

                if (scheduleUpdateVM.ScheduleTime == null)
                {
                    return false;
                }
                // Here the trim runs before the existence check, but the effect is the same as in
                // the daily update.
                scheduleUpdateVM.ScheduleTime = scheduleUpdateVM.ScheduleTime.Trim(','); //removing the auto added ',' comma to detect mutliple time values
                if (wfSchedule != null)
                {
                    wfSchedule.Fallback = scheduleUpdateVM.HasFallback;
                    wfSchedule.OnlyUser = !scheduleUpdateVM.IsViewByAllUsers;

                    // The lookup is by SchedulerId alone, so a schedule without an hourly row gets
                    // a new one in the else branch.
                    SchedulerHourly wfhourly = await _flowsterContext.SchedulerHourly.FirstOrDefaultAsync(a => a.Id == wfSchedule.SchedulerId);

                    bool? stopNeverValue = false;
                    int? stopAfterValue = null;
                    DateTime? stoponValue = null;
                    String timeRange = null;
                    try
                    {
                        stopNeverValue = bool.Parse(scheduleUpdateVM.StopNever);
                    }
                    catch { };

                    try
                    {

                        stopAfterValue = int.Parse(scheduleUpdateVM.After);
                    }
                    catch { };

                    try
                    {
                        stoponValue = DateTime.ParseExact(scheduleUpdateVM.ScheduleTimeOn, new[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                    }
                    catch { };

                    try
                    {
                        // The first two TimeRange entries are joined with a hyphen, e.g.
                        // ["10:00","15:00"] gives "10:00-15:00", and any further entries are
                        // ignored. A null array, or one with fewer than two entries, throws.
                        timeRange = (scheduleUpdateVM.TimeRange[0] + "-" + scheduleUpdateVM.TimeRange[1]).ToString(); // convert both parts of the time table into something like 10:00-15:00
                    }
                    catch (Exception exc)
                    {
                        // Unlike the lenient stop-setting parses, a bad time range is rethrown, so
                        // the update aborts without saving.
                        throw exc;
                    }




                    if (wfhourly != null)
                    {
                        wfhourly.RepeatEach = Int32.Parse(scheduleUpdateVM.Repeat);
                        if (scheduleUpdateVM.ScheduleTime.Contains(":"))
                            wfhourly.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, new[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        else
                            wfhourly.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        wfhourly.StopNever = stopNeverValue;
                        wfhourly.StopAfter = stopAfterValue;
                        wfhourly.StopOn = stoponValue;
                        // The stored window is replaced, not merged with the previous one.
                        wfhourly.TimeRange = timeRange;

                        wfSchedule.SchedulerType = (int?)SchedulerType.Hourly;
                        wfSchedule.SchedulerId = wfhourly.Id;
                        // The helper receives the schedule after its type and id have been set to
                        // hourly.
                        wfSchedule.NextExecutionTime = await GetWfHourlyNextRunTime(wfSchedule);
                    }
                    else
                    {
                        // On this path TimeRange is passed only through the constructor, not set
                        // in the initializer.
                        var wfHourlyTime = new SchedulerHourly(timeRange) //we use the constructor of the hourly with the time range we built
                        {
                            RepeatEach = Int32.Parse(scheduleUpdateVM.Repeat),

                            Start = scheduleUpdateVM.ScheduleTime.Contains(":")
                                ? DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, new[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None)
                                : DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture),

                            StopAfter = stopAfterValue,

                            WfSchedule = new List<WfSchedule>(),

                            StopNever = stopNeverValue,
                            StopOn = stoponValue

                        };

                        wfSchedule.SchedulerHourly = wfHourlyTime;
                        wfHourlyTime.WfSchedule.Add(wfSchedule);
                        _flowsterContext.SchedulerHourly.AsEnumerable().LastOrDefault();
                        wfSchedule.SchedulerType = (int?)SchedulerType.Hourly;
                        // As in the daily case, the next run is computed before the new hourly row
                        // is saved.
                        wfSchedule.NextExecutionTime = await GetWfHourlyNextRunTime(wfSchedule);
                    }

                }
                // The save writes the schedule and the hourly row, and the log follows in a
                // separate save.
                await _flowsterContext.SaveChangesAsync();
                await this.LogSchedulingInfo(wfSchedule);
            }
            catch (Exception exc)
            {
                await _loggingService.LogException("ScheduleHourlyUpdate()", exc);
                throw exc;
            }
            return true;
        }

        /// <summary>
        /// Mirrors the hourly update for minute-based recurrence. It reads the Repeat count, the
        /// start, the stop settings and a two-part time window.
        /// </summary>
        public async Task<bool> ScheduleMinutelyUpdate(ScheduleUpdateVM scheduleUpdateVM)
        {
            try
            {
                var minutelyId = int.Parse(scheduleUpdateVM.DailyTimestampId);
                // The schedule is queried synchronously here, unlike the async lookups in the
                // daily and hourly updates.
                var wfSchedule = _flowsterContext.WfSchedule.Where(a => a.Id == minutelyId).FirstOrDefault();

                if (scheduleUpdateVM.ScheduleTime == null)
                {
                    return false;
                }

                scheduleUpdateVM.ScheduleTime = scheduleUpdateVM.ScheduleTime.Trim(','); //removing the auto added ',' comma to detect mutliple time values

                if (wfSchedule != null)
                {
                    wfSchedule.Fallback = scheduleUpdateVM.HasFallback;
                    wfSchedule.OnlyUser = !scheduleUpdateVM.IsViewByAllUsers;
                    // The lookup is by SchedulerId alone. A schedule without a matching minutely
                    // row gets a new one in the else branch.
                    SchedulerMinutely wfminutely = _flowsterContext.SchedulerMinutely.Where(a => a.Id == wfSchedule.SchedulerId).FirstOrDefault();

                    bool? stopNeverValue = false;
                    int? stopAfterValue = null;
                    DateTime? stoponValue = null;
                    String timeRange = null;
                    try
                    {
                        stopNeverValue = bool.Parse(scheduleUpdateVM.StopNever);
                    }
                    catch { };

                    try
                    {
                        stopAfterValue = int.Parse(scheduleUpdateVM.After);
                    }
                    catch { };
                    try
                    {
                        stoponValue = DateTime.ParseExact(scheduleUpdateVM.ScheduleTimeOn, new[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                    }
                    catch { };

                    try
                    {
                        // For example, ["10:00","11:00"] becomes "10:00-11:00". Fewer than two
                        // entries or a null array throws and aborts the update.
                        timeRange = (scheduleUpdateVM.TimeRange[0] + "-" + scheduleUpdateVM.TimeRange[1]).ToString(); // convert both parts of the time table into something like 10:00-11:00
                    }
                    catch (Exception exc)
                    {
                        throw exc;
                    }
                    if (wfminutely != null)
                    {
                        // Repeat is parsed strictly, so a non-numeric value throws before anything
                        // is saved.
                        wfminutely.RepeatEach = Int32.Parse(scheduleUpdateVM.Repeat);
                        if (scheduleUpdateVM.ScheduleTime.Contains(":"))
                            wfminutely.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, new[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        else
                            wfminutely.Start = DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        wfminutely.StopNever = stopNeverValue;
                        wfminutely.StopAfter = stopAfterValue;
                        wfminutely.StopOn = stoponValue;
                        wfminutely.TimeRange = timeRange;

                        // Minute-based schedules are stored under SchedulerType.Minutes.
                        wfSchedule.SchedulerType = (int?)SchedulerType.Minutes;
                        wfSchedule.SchedulerId = wfminutely.Id;
                        wfSchedule.NextExecutionTime = await GetWfMinutelyNextRunTime(wfSchedule);
                    }
                    else
                    {
                        //we use the constructor of the minutely with the time range we built
                        var wfMinutelyTime = new SchedulerMinutely(timeRange)
                        {
                            RepeatEach = Int32.Parse(scheduleUpdateVM.Repeat),

                            Start = scheduleUpdateVM.ScheduleTime.Contains(":")
                                ? DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, new[] { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None)
                                : DateTime.ParseExact(scheduleUpdateVM.ScheduleTime, "dd/MM/yyyy", CultureInfo.InvariantCulture),

                            StopNever = stopNeverValue,
                            StopAfter = stopAfterValue,
                            StopOn = stoponValue,

                            WfSchedule = new List<WfSchedule>(),
                        };

                        wfSchedule.SchedulerMinutely = wfMinutelyTime;
                        wfMinutelyTime.WfSchedule.Add(wfSchedule);
                        _flowsterContext.SchedulerMinutely.AsEnumerable().LastOrDefault();

                        wfSchedule.SchedulerType = (int?)SchedulerType.Minutes;
                        // The next run is computed before the new minutely row is saved.
                        wfSchedule.NextExecutionTime = await GetWfMinutelyNextRunTime(wfSchedule);
                    }
                }

                // The schedule and any new or changed minutely row are saved together, and the log
                // entry is written after them.
                await _flowsterContext.SaveChangesAsync();
                await this.LogSchedulingInfo(wfSchedule);
            }
            catch (Exception exc)
            {
                await _loggingService.LogException("ScheduleMinutelyUpdate()", exc);
                throw exc;
            }
            // Returns true on every path that does not throw, including when no schedule matched
            // the id.
            return true;
        }
    }
}
