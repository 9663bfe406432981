/*
 * Works out the next run time for a workflow schedule at several repeat frequencies. One family of
 * overloads reads a flat WorkflowScheduleDto (hourly to yearly) and takes an optional setStartTime
 * flag. The other reads the per-frequency sub-object of a WfSchedule (minutely to yearly). Every
 * method tries its checks in a fixed order: a first run close to now, a start that has already
 * passed since submission (now, cut to the minute), a start still in the future, and finally
 * SubmitedAt plus the repeat interval. Hourly and minutely also clamp the result to a daily time
 * window. Failures inside the try block are logged through _loggingService, and the value held at
 * that moment is returned.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.SchedulerManagementService
{
  public partial  class SchedulerManagementService : ISchedulerManagementService
  { 
    /// <summary>
    /// Returns the first branch that matches, in this order. For a schedule that has not run, the
    /// order is: snap a start before the window up to the window start, push a start after the
    /// window end to the next day, or keep a start that is at most two minutes past. For any
    /// schedule it then checks a start between submission and now, a future start, and now falling
    /// outside the window. Only then does it try setStartTime, and last of all SubmitedAt plus
    /// RepeatEachHour hours.
    /// </summary>
    private async Task<DateTime> GetWfHourlyNextRunTime(WorkflowScheduleDto workflowScheduled, bool setStartTime = false)
    {
      DateTime nextRunTime = DateTime.Now;
      TimeSpan start;
      TimeSpan end;
      // With no TimeRange the window covers the whole day, 00:00 to 23:59, so the window checks
      // below never fire.
      start = DateTime.Parse("00:00").TimeOfDay;
      end = DateTime.Parse("23:59").TimeOfDay;
      if (workflowScheduled.TimeRange != null)
      {
        // The left side of the '-' is the window start and the right side is the end, each parsed
        // with DateTime.Parse and reduced to a time of day. This runs outside the try block, so a
        // bad TimeRange throws to the caller instead of being logged.
        start = DateTime.Parse(workflowScheduled.TimeRange.Split('-')[0]).TimeOfDay;
        end = DateTime.Parse(workflowScheduled.TimeRange.Split('-')[1]).TimeOfDay;
      }
      // A start later than the end means the window wraps past midnight. Example: for 22:00-06:00
      // at 23:00, 1380 minutes is past the 360-minute end, so the end becomes 23:59 and the window
      // is 22:00-23:59. At 12:00 the same change applies, which leaves 12:00 outside the window.
      if (start.TotalMinutes > end.TotalMinutes)
      {
        if (nextRunTime.TimeOfDay.TotalMinutes > end.TotalMinutes)
        {
          end = DateTime.Parse("23:59").TimeOfDay;
        }

      }
      // This runs only if the end was not widened above, meaning now is at or before the end.
      // Example: for 22:00-06:00 at 03:00, 180 < 360, so the start drops to 00:00 and the window
      // becomes 00:00-06:00.
      if (start.TotalMinutes > end.TotalMinutes)
      {
        if (nextRunTime.TimeOfDay.TotalMinutes < end.TotalMinutes)
        {
          start = DateTime.Parse("00:00").TimeOfDay;
        }
      }
      try
      {
        if (!workflowScheduled.HasRun)
        {
          // The start can exceed 00:00 only when TimeRange is set, so the raw split below has a
          // string to read. Example: StartHour 07:30 and range 09:00-17:00 gives 540 - 450 = 90
          // minutes, and the result is 09:00 on the same date.
          if (workflowScheduled.StartHour.Value.TimeOfDay.TotalMinutes < start.TotalMinutes)
          {
            return workflowScheduled.StartHour.Value.AddMinutes(DateTime.Parse(workflowScheduled.TimeRange.Split('-')[0]).TimeOfDay.TotalMinutes - workflowScheduled.StartHour.Value.TimeOfDay.TotalMinutes);
          }
        }
        if (!workflowScheduled.HasRun)
        {
          // A first start after the window end moves to the next calendar day at the window start.
          // Example: StartHour 18:30 with 09:00-17:00 gives 09:00 the next day.
          if (end.TotalMinutes < workflowScheduled.StartHour.Value.TimeOfDay.TotalMinutes)
          {
            return workflowScheduled.StartHour.Value.Date.AddDays(1).AddHours(start.Hours).AddMinutes(start.Minutes);
          }
        }
        if (!workflowScheduled.HasRun)
        {
          // The difference is negative for a start in the future, so this returns StartHour for
          // any future first start. It also returns StartHour for one up to two minutes late.
          // Example: start 10:00 at 10:01:30 gives 1.5 < 2.
          if ((nextRunTime - workflowScheduled.StartHour.Value).TotalMinutes < 2)
          {
            return workflowScheduled.StartHour.Value;
          }
        }
       
        // Nullable comparisons are false when either side is null. AddSeconds(-Second) sets the
        // seconds to zero, so 10:15:42 becomes 10:15:00 (sub-second ticks stay).
        if (workflowScheduled.StartHour > workflowScheduled.SubmitedAt && workflowScheduled.StartHour.Value <= nextRunTime)
        {
          return nextRunTime.AddSeconds(-nextRunTime.Second);
        }
        if (workflowScheduled.StartHour > nextRunTime && workflowScheduled.StartHour > workflowScheduled.SubmitedAt)
        {
          return workflowScheduled.StartHour.Value;
        }
        // Outside the window, the next run is the day after LastExecutionTime at the window start.
        // A null LastExecutionTime makes .Value throw, which ends up in the catch below.
        if (start.TotalMinutes > nextRunTime.TimeOfDay.TotalMinutes || end.TotalMinutes < nextRunTime.TimeOfDay.TotalMinutes)
        {
          return DateTime.Parse(workflowScheduled.LastExecutionTime.Value.Date.AddDays(1).AddHours(start.Hours).AddMinutes(start.Minutes).ToString());
        }
        // With the flag set and today's StartHour time still ahead, the run is moved to today at
        // that time.
        if (setStartTime)
        {
          if (workflowScheduled.StartHour?.TimeOfDay > DateTime.Now.TimeOfDay)
          {
            return DateTime.Now.Date + workflowScheduled.StartHour.Value.TimeOfDay;
          }
        }
        // The interval counts from SubmitedAt, not from now, and the result is not checked against
        // the window. Example: submitted 08:00 with RepeatEachHour 2 gives 10:00.
        nextRunTime = (DateTime)workflowScheduled.SubmitedAt;
        nextRunTime = nextRunTime.AddHours((double)workflowScheduled.RepeatEachHour);
      }
      catch (Exception ex)
      {
        // After logging, the method returns nextRunTime as it stood: DateTime.Now, or SubmitedAt
        // if the failure came after that assignment.
        await _loggingService.LogException($"GetWfHourlyNextRunTime() WorkflowScheduleDto", ex);
      }
      return nextRunTime;
    }
    /// <summary>
    /// Follows the same order as the hourly DTO overload, minus the time-window steps. It reads
    /// StartTimeDaily and falls back to SubmitedAt plus RepeatEachDaily days.
    /// </summary>
    private async Task<DateTime> GetWfDailyNextRunTime(WorkflowScheduleDto workflowScheduled, bool setStartTime= false)
    {
      DateTime nextRunTime = DateTime.Now;
      try
      {
        if (!workflowScheduled.HasRun)
        {
          // Any future StartTimeDaily on a schedule that has not run, or one up to two minutes
          // late, is returned as it is.
          if ((nextRunTime - workflowScheduled.StartTimeDaily).TotalMinutes < 2)
          {
            return workflowScheduled.StartTimeDaily;
          }
        }
        if (workflowScheduled.StartTimeDaily > workflowScheduled.SubmitedAt && workflowScheduled.StartTimeDaily <= nextRunTime)
        {
          return nextRunTime.AddSeconds(-nextRunTime.Second);
        }
        if (workflowScheduled.StartTimeDaily > nextRunTime && workflowScheduled.StartTimeDaily > workflowScheduled.SubmitedAt)
        {
          return workflowScheduled.StartTimeDaily;
        }
        if (setStartTime)
        {
          if (workflowScheduled.StartTimeDaily.TimeOfDay > DateTime.Now.TimeOfDay)
          {
            return DateTime.Now.Date + workflowScheduled.StartTimeDaily.TimeOfDay;
          }
        }
        // Example: submitted at 08:00 on some day with RepeatEachDaily 1 gives 08:00 the next day.
        nextRunTime = (DateTime)workflowScheduled.SubmitedAt;
        nextRunTime = nextRunTime.AddDays((double)workflowScheduled.RepeatEachDaily);
      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"GetWfDailyNextRunTime() WorkflowScheduleDto", ex);
      }
      return nextRunTime;
    }
    /// <summary>
    /// Uses the same early checks as the other DTO overloads, but each one also requires the
    /// relevant weekday to be among the flagged days. If none of them match, it walks from a base
    /// date to the next active weekday. On a wrap past the last flagged day, it first skips
    /// RepeatEachWeek weeks.
    /// </summary>
    private async Task <DateTime> GetWfWeeklyNextRunTime(WorkflowScheduleDto workflowScheduled, bool setStartTime = false)
    {
      DateTime nextRunTime = DateTime.Now;
      try
      {
        // The list order follows the flag checks, Monday through Sunday. Last() and
        // FirstOrDefault() below depend on that order.
        var activeDays = await GetWfWeeklyActiveDays(workflowScheduled);

        if (!workflowScheduled.HasRun)
        {
          // A first start within two minutes, or in the future, is kept only if its own weekday is
          // flagged.
          if ((nextRunTime - workflowScheduled.StartWeek).TotalMinutes < 2)
          {
            if (activeDays.Contains(workflowScheduled.StartWeek.DayOfWeek))
            {
              return workflowScheduled.StartWeek;
            }
          }
        }
        // A start already passed only yields "now" when today is a flagged day. Otherwise control
        // falls through to the day walk.
        if (workflowScheduled.StartWeek > workflowScheduled.SubmitedAt && workflowScheduled.StartWeek <= nextRunTime && activeDays.Contains(nextRunTime.DayOfWeek))
        {
          return nextRunTime.AddSeconds(-nextRunTime.Second);
        }
        if (workflowScheduled.StartWeek > nextRunTime && workflowScheduled.StartWeek > workflowScheduled.SubmitedAt)
        {
          if (activeDays.Contains(workflowScheduled.StartWeek.DayOfWeek))
          {
            return workflowScheduled.StartWeek;
          }
        }
        // A schedule that has already run counts from SubmitedAt. One that has not run counts from
        // StartWeek.
        nextRunTime = (DateTime)workflowScheduled.SubmitedAt;
        if (!workflowScheduled.HasRun)
        {
          nextRunTime = workflowScheduled.StartWeek;
        }

        // With no flagged day there is nothing to walk to, so the next check is put 30 days ahead.
        // This also keeps Last() below from running on an empty list.
        if (!activeDays.Any())
        {
          return DateTime.Now.AddDays(30);
        };
        // With setStartTime set, today flagged, and StartWeek's time still ahead, the run is today
        // at that time.
        if (workflowScheduled.StartWeek.TimeOfDay> DateTime.Now.TimeOfDay && activeDays.Contains(DateTime.Now.DayOfWeek)&&  setStartTime)
        {
          return DateTime.Now.Date + workflowScheduled.StartWeek.TimeOfDay;
        }

       
        // Example: Monday and Friday flagged, RepeatEachWeek 1, base a Friday. Adding 7 days lands
        // on the next Friday, and stepping back four days reaches the Monday between, three days
        // after the base.
        if (nextRunTime.DayOfWeek == activeDays.Last())
        {
          nextRunTime = nextRunTime.AddDays(7 * workflowScheduled.RepeatEachWeek);
          var nextRunDay = activeDays.FirstOrDefault();
          while (nextRunTime.DayOfWeek != nextRunDay)
          {
            nextRunTime = nextRunTime.AddDays(-1);
          }

        }
        else
        { 
          // FirstOrDefault yields Sunday (enum value 0) when no flagged day is later in the week.
          // The Contains check catches that, and the smallest enum value is taken instead.
          // Example: Tuesday and Thursday flagged, base Saturday: Sunday is not flagged, so
          // Tuesday is picked.
          DayOfWeek nextRunDay = activeDays.Where(o => o > nextRunTime.DayOfWeek).FirstOrDefault();
            if (!activeDays.Contains(nextRunDay))
            {
              nextRunDay = activeDays.OrderBy(day => day).FirstOrDefault();
            }
          // The forward walk moves at most six days and does not apply RepeatEachWeek.
          while (nextRunTime.DayOfWeek != nextRunDay)
          { 
            nextRunTime = nextRunTime.AddDays(1);
          }
        }
      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"GetWfWeeklyNextRunTime() WorkflowScheduleDto", ex);
      }
      return nextRunTime;
    }
    /// <summary>
    /// Follows the same order as the daily DTO overload, using StartMonth. It falls back to
    /// SubmitedAt plus RepeatEachMonth months.
    /// </summary>
    private async Task<DateTime> GetWfMonthlyNextRunTime(WorkflowScheduleDto workflowScheduled, bool setStartTime = false)
    {
      DateTime nextRunTime = DateTime.Now;
      try
      {  
        if (!workflowScheduled.HasRun)
        {
          if ((nextRunTime - workflowScheduled.StartMonth).TotalMinutes < 2)
          {
            return workflowScheduled.StartMonth;
          }
        }
        if (workflowScheduled.StartMonth > workflowScheduled.SubmitedAt && workflowScheduled.StartMonth <= nextRunTime)
        {
          return nextRunTime.AddSeconds(-nextRunTime.Second);
        }
        if (workflowScheduled.StartMonth > nextRunTime && workflowScheduled.StartMonth > workflowScheduled.SubmitedAt)
        {
          return workflowScheduled.StartMonth;
        }
        if (setStartTime)
        {
          if (workflowScheduled.StartMonth.TimeOfDay > DateTime.Now.TimeOfDay)
          {
            return DateTime.Now.Date + workflowScheduled.StartMonth.TimeOfDay; ;
          }
        }
        nextRunTime = (DateTime)workflowScheduled.SubmitedAt;
        // AddMonths clamps to the last day of the target month. Example: submitted on 31 January
        // with RepeatEachMonth 1 gives 28 or 29 February.
        nextRunTime = nextRunTime.AddMonths((int)(workflowScheduled.RepeatEachMonth));
      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"GetWfMonthlyNextRunTime() WorkflowScheduleDto", ex);
      }
      return nextRunTime;
    }
    /// <summary>
    /// Follows the same order as the daily DTO overload, using StartTimeYearly. It falls back to
    /// SubmitedAt plus RepeatEachYearly years.
    /// </summary>
    private async Task<DateTime> GetWfYearlyNextRunTime(WorkflowScheduleDto workflowScheduled, bool setStartTime = false)
    {
      DateTime nextRunTime = DateTime.Now;
      try
      {
        if (!workflowScheduled.HasRun)
        {
          if ((nextRunTime - workflowScheduled.StartTimeYearly).TotalMinutes < 2)
          {
            return workflowScheduled.StartTimeYearly;
          }
        }
        if (workflowScheduled.StartTimeYearly > workflowScheduled.SubmitedAt && workflowScheduled.StartTimeYearly <= nextRunTime)
        {
          return nextRunTime.AddSeconds(-nextRunTime.Second);
        }
        if (workflowScheduled.StartTimeYearly > nextRunTime && workflowScheduled.StartTimeYearly > workflowScheduled.SubmitedAt)
        {
          return workflowScheduled.StartTimeYearly;
        }
        if (setStartTime)
        {
          if (workflowScheduled.StartTimeYearly.TimeOfDay > DateTime.Now.TimeOfDay)
          {
            return DateTime.Now.Date + workflowScheduled.StartTimeYearly.TimeOfDay;
          }
        }
        nextRunTime = (DateTime)workflowScheduled.SubmitedAt;
        // AddYears clamps 29 February to 28 February in a year that is not a leap year.
        nextRunTime = nextRunTime.AddYears(workflowScheduled.RepeatEachYearly);
      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"GetWfYearlyNextRunTime() WorkflowScheduleDto", ex);
      }
      return nextRunTime;
    }
    /// <summary>
    /// Maps the seven RepeatDay flags to weekdays in Monday-to-Sunday order, so Sunday comes last
    /// even though its enum value is 0. An empty list means no day is flagged.
    /// </summary>
    private async Task<List<DayOfWeek>> GetWfWeeklyActiveDays(WorkflowScheduleDto workflowScheduled)
    {
      List<DayOfWeek> activeDays = new List<DayOfWeek>();
      try
      {
        if (workflowScheduled.RepeatDayMWeek) activeDays.Add(DayOfWeek.Monday);
        if (workflowScheduled.RepeatDayTWeek) activeDays.Add(DayOfWeek.Tuesday);
        if (workflowScheduled.RepeatDayWWeek) activeDays.Add(DayOfWeek.Wednesday);
        if (workflowScheduled.RepeatDayThWeek) activeDays.Add(DayOfWeek.Thursday);
        if (workflowScheduled.RepeatDayFrWeek) activeDays.Add(DayOfWeek.Friday);
        if (workflowScheduled.RepeatDaySaWeek) activeDays.Add(DayOfWeek.Saturday);
        if (workflowScheduled.RepeatDaySuWeek) activeDays.Add(DayOfWeek.Sunday);
      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"GetWfWeeklyActiveDays() WorkflowScheduleDto", ex);
      }
      return activeDays;
    }
    /// <summary>
    /// Same steps as the hourly DTO overload, with no setStartTime step. It reads its window, Start
    /// and RepeatEach from SchedulerMinutely and adds the interval in minutes.
    /// </summary>
    private async Task<DateTime> GetWfMinutelyNextRunTime(WfSchedule workflowScheduled)
    {
      DateTime nextRunTime = DateTime.Now;
      TimeSpan start;
      TimeSpan end;
      start = DateTime.Parse("00:00").TimeOfDay;
      end = DateTime.Parse("23:59").TimeOfDay;
      // A missing TimeRange leaves the full-day window. A null SchedulerMinutely throws here,
      // outside the try block.
      if (workflowScheduled.SchedulerMinutely.TimeRange!=null)
      {
        start = DateTime.Parse(workflowScheduled.SchedulerMinutely.TimeRange.Split('-')[0]).TimeOfDay;
        end = DateTime.Parse(workflowScheduled.SchedulerMinutely.TimeRange.Split('-')[1]).TimeOfDay;
      }
      if (start.TotalMinutes > end.TotalMinutes)
      {
        if (nextRunTime.TimeOfDay.TotalMinutes > end.TotalMinutes)
        {
          end = DateTime.Parse("23:59").TimeOfDay;
        }

      }
      if (start.TotalMinutes > end.TotalMinutes)
      {
        if (nextRunTime.TimeOfDay.TotalMinutes < end.TotalMinutes)
        {
          start = DateTime.Parse("00:00").TimeOfDay;
        }
      }
      try
      {
        if (!workflowScheduled.HasRun)
        {
          if (workflowScheduled.SchedulerMinutely.Start.TimeOfDay.TotalMinutes < start.TotalMinutes)
          {
            // Example: Start 07:50 and range 08:00-18:00 adds 480 - 470 = 10 minutes, giving 08:00
            // the same day.
            return workflowScheduled.SchedulerMinutely.Start.AddMinutes(DateTime.Parse(workflowScheduled.SchedulerMinutely.TimeRange.Split('-')[0]).TimeOfDay.TotalMinutes - workflowScheduled.SchedulerMinutely.Start.TimeOfDay.TotalMinutes);
          }
        }
        if (!workflowScheduled.HasRun)
        {
          if (end.TotalMinutes < workflowScheduled.SchedulerMinutely.Start.TimeOfDay.TotalMinutes)
          {
            return workflowScheduled.SchedulerMinutely.Start.Date.AddDays(1).AddHours(start.Hours).AddMinutes(start.Minutes);
          }
        }
        if (!workflowScheduled.HasRun)
        {
          if ((nextRunTime - workflowScheduled.SchedulerMinutely.Start).TotalMinutes < 2)
          {
            return workflowScheduled.SchedulerMinutely.Start;
          }
        }
       
        if (workflowScheduled.SchedulerMinutely.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerMinutely.Start <= nextRunTime)
        {
          return nextRunTime.AddSeconds(-nextRunTime.Second);
        }
        if (workflowScheduled.SchedulerMinutely.Start > nextRunTime && workflowScheduled.SchedulerMinutely.Start > workflowScheduled.SubmitedAt)
        {
          return workflowScheduled.SchedulerMinutely.Start;
        }
        if (start.TotalMinutes > nextRunTime.TimeOfDay.TotalMinutes || end.TotalMinutes < nextRunTime.TimeOfDay.TotalMinutes)
        {
          // Needs LastExecutionTime. A null value throws inside the try block, so it is logged and
          // the current nextRunTime is returned.
          return DateTime.Parse(workflowScheduled.LastExecutionTime.Value.Date.AddDays(1).AddHours(start.Hours).AddMinutes(start.Minutes).ToString());
        }
        nextRunTime = (DateTime)workflowScheduled.SubmitedAt;
        // Example: submitted 08:00 with RepeatEach 15 gives 08:15. The result is not checked
        // against the window.
        nextRunTime = nextRunTime.AddMinutes((double)workflowScheduled.SchedulerMinutely.RepeatEach);
      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"GetWfMinutelyNextRunTime() WfSchedule", ex);
      }
      return nextRunTime;
    }
    /// <summary>
    /// Same steps as the minutely overload, reading SchedulerHourly and adding RepeatEach hours. It
    /// has no setStartTime step.
    /// </summary>
    private async Task<DateTime> GetWfHourlyNextRunTime(WfSchedule workflowScheduled)
    {
      DateTime nextRunTime = DateTime.Now;
      TimeSpan start;
      TimeSpan end;
      start = DateTime.Parse("00:00").TimeOfDay;
      end = DateTime.Parse("23:59").TimeOfDay;
      if (workflowScheduled.SchedulerHourly.TimeRange!=null)
      {
        start = DateTime.Parse(workflowScheduled.SchedulerHourly.TimeRange.Split('-')[0]).TimeOfDay;
        end = DateTime.Parse(workflowScheduled.SchedulerHourly.TimeRange.Split('-')[1]).TimeOfDay;
      }
      if (start.TotalMinutes > end.TotalMinutes)
      {
        if (nextRunTime.TimeOfDay.TotalMinutes > end.TotalMinutes)
        {
          end = DateTime.Parse("23:59").TimeOfDay;
        }

      }
      if (start.TotalMinutes > end.TotalMinutes)
      {
        if (nextRunTime.TimeOfDay.TotalMinutes < end.TotalMinutes)
        {
          start = DateTime.Parse("00:00").TimeOfDay;
        }
      }
      try
      {
        if (!workflowScheduled.HasRun)
        {
          if (workflowScheduled.SchedulerHourly.Start.TimeOfDay.TotalMinutes < start.TotalMinutes)
          {
            return workflowScheduled.SchedulerHourly.Start.AddMinutes(DateTime.Parse(workflowScheduled.SchedulerHourly.TimeRange.Split('-')[0]).TimeOfDay.TotalMinutes - workflowScheduled.SchedulerHourly.Start.TimeOfDay.TotalMinutes);
          }
        }
        if (!workflowScheduled.HasRun)
        {
          if (end.TotalMinutes < workflowScheduled.SchedulerHourly.Start.TimeOfDay.TotalMinutes)
          {
            return workflowScheduled.SchedulerHourly.Start.Date.AddDays(1).AddHours(start.Hours).AddMinutes(start.Minutes);
          }
        }
        if (!workflowScheduled.HasRun)
        {
          if ((nextRunTime - workflowScheduled.SchedulerHourly.Start).TotalMinutes < 2)
          {
            return workflowScheduled.SchedulerHourly.Start;
          }
        }

        if (workflowScheduled.SchedulerHourly.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerHourly.Start <= nextRunTime)
        {
          return nextRunTime.AddSeconds(-nextRunTime.Second);
        }
        if (workflowScheduled.SchedulerHourly.Start > nextRunTime && workflowScheduled.SchedulerHourly.Start > workflowScheduled.SubmitedAt)
        {
          return workflowScheduled.SchedulerHourly.Start;
        }
        if (start.TotalMinutes > nextRunTime.TimeOfDay.TotalMinutes || end.TotalMinutes < nextRunTime.TimeOfDay.TotalMinutes)
        {
          return DateTime.Parse(workflowScheduled.LastExecutionTime.Value.Date.AddDays(1).AddHours(start.Hours).AddMinutes(start.Minutes).ToString());
        }

        nextRunTime = (DateTime)workflowScheduled.SubmitedAt;
        nextRunTime = nextRunTime.AddHours((double)workflowScheduled.SchedulerHourly.RepeatEach);
      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"GetWfHourlyNextRunTime() WfSchedule", ex);
      }
      return nextRunTime;
    }
    /// <summary>
    /// Uses the same early checks as the DTO daily overload, reading SchedulerDaily, with no
    /// setStartTime step. It falls back to SubmitedAt plus RepeatEach days.
    /// </summary>
    private async Task<DateTime> GetWfDailyNextRunTime(WfSchedule workflowScheduled)
    {
      DateTime nextRunTime = DateTime.Now;
      try
      {
        if (!workflowScheduled.HasRun)
        {
          if ((nextRunTime - workflowScheduled.SchedulerDaily.Start).TotalMinutes < 2)
          {
            return workflowScheduled.SchedulerDaily.Start;
          }
        }
        if (workflowScheduled.SchedulerDaily.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerDaily.Start <= nextRunTime)
        {
          return nextRunTime.AddSeconds(-nextRunTime.Second);
        }
        if (workflowScheduled.SchedulerDaily.Start > nextRunTime && workflowScheduled.SchedulerDaily.Start > workflowScheduled.SubmitedAt)
        {
          return workflowScheduled.SchedulerDaily.Start;
        }
        nextRunTime = (DateTime)workflowScheduled.SubmitedAt;
        nextRunTime = nextRunTime.AddDays((int)(workflowScheduled.SchedulerDaily.RepeatEach));
      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"GetWfDailyNextRunTime() WfSchedule", ex);
      }
      return nextRunTime;
    }
    /// <summary>
    /// Follows the weekly DTO overload, reading SchedulerWeekly, but without the empty-list check,
    /// the setStartTime step or the Contains fallback in the forward walk.
    /// </summary>
    private async Task<DateTime> GetWfWeeklyNextRunTime(WfSchedule workflowScheduled)
    {
      DateTime nextRunTime = DateTime.Now;
      try
      {
        var activeDays = await GetWfWeeklyActiveDays(workflowScheduled);

        if (!workflowScheduled.HasRun)
        {
          if ((nextRunTime - workflowScheduled.SchedulerWeekly.Start).TotalMinutes < 2)
          {
            if (activeDays.Contains(workflowScheduled.SchedulerWeekly.Start.DayOfWeek))
            {
              return workflowScheduled.SchedulerWeekly.Start;
            }
          }
        }
        if (workflowScheduled.SchedulerWeekly.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerWeekly.Start <= nextRunTime && activeDays.Contains(nextRunTime.DayOfWeek))
        {
          return nextRunTime.AddSeconds(-nextRunTime.Second);
        }
        if (workflowScheduled.SchedulerWeekly.Start > nextRunTime && workflowScheduled.SchedulerWeekly.Start > workflowScheduled.SubmitedAt)
        {
          if (activeDays.Contains(workflowScheduled.SchedulerWeekly.Start.DayOfWeek))
          {
            return workflowScheduled.SchedulerWeekly.Start;
          }
        }
        nextRunTime = (DateTime)workflowScheduled.SubmitedAt;
        
        // A schedule that has not run counts from SchedulerWeekly.Start instead of SubmitedAt.
        if (!workflowScheduled.HasRun)
        {
          nextRunTime = workflowScheduled.SchedulerWeekly.Start;
        }
        // With no flagged day, Last() throws InvalidOperationException. The catch logs it, and the
        // value assigned just above is returned.
        if (nextRunTime.DayOfWeek == activeDays.Last())
        {
          nextRunTime = nextRunTime.AddDays(7 * workflowScheduled.SchedulerWeekly.RepeatEachWeek);
          var nextRunDay = activeDays.FirstOrDefault();
          while (nextRunTime.DayOfWeek != nextRunDay)
          {
            nextRunTime = nextRunTime.AddDays(-1);
          }

        }
        else
        {
          // When no flagged day comes later in the week, FirstOrDefault yields Sunday, and the
          // walk stops at the next Sunday whether or not it is flagged.
          var nextRunDay = activeDays.Where(o => o > nextRunTime.DayOfWeek).FirstOrDefault();
          while (nextRunTime.DayOfWeek != nextRunDay)
          {
            nextRunTime = nextRunTime.AddDays(1);
          }
        }
      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"GetWfWeeklyNextRunTime()  WfSchedule", ex);
      }
      return nextRunTime;
    }
    /// <summary>
    /// Uses the same early checks as the other WfSchedule overloads, reading SchedulerMonthly. It
    /// falls back to SubmitedAt plus RepeatEach months, with AddMonths clamping to the month end.
    /// </summary>
    private async Task<DateTime> GetWfMonthlyNextRunTime(WfSchedule workflowScheduled)
    {
      DateTime nextRunTime = DateTime.Now;
      try
      {
        if (!workflowScheduled.HasRun)
        {
          if ((nextRunTime - workflowScheduled.SchedulerMonthly.Start).TotalMinutes < 2)
          {
            return workflowScheduled.SchedulerMonthly.Start;
          }
        }
        if (workflowScheduled.SchedulerMonthly.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerMonthly.Start <= nextRunTime)
        {
          return nextRunTime.AddSeconds(-nextRunTime.Second);
        }
        if (workflowScheduled.SchedulerMonthly.Start > nextRunTime && workflowScheduled.SchedulerMonthly.Start > workflowScheduled.SubmitedAt)
        {
          return workflowScheduled.SchedulerMonthly.Start;
        }
        nextRunTime = (DateTime)workflowScheduled.SubmitedAt;
        nextRunTime = nextRunTime.AddMonths((int)(workflowScheduled.SchedulerMonthly.RepeatEach));
      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"GetWfMonthlyNextRunTime()  WfSchedule", ex);
      }
      return nextRunTime;
    }
    /// <summary>
    /// Uses the same early checks as the other WfSchedule overloads, reading SchedulerYearly. It
    /// falls back to SubmitedAt plus RepeatEach years, so a 29 February submission lands on 28
    /// February in a year that is not a leap year.
    /// </summary>
    private async Task<DateTime> GetWfYearlyNextRunTime(WfSchedule workflowScheduled)
    {
      DateTime nextRunTime = DateTime.Now;
      try
      {
        if (!workflowScheduled.HasRun)
        {
          if ((nextRunTime - workflowScheduled.SchedulerYearly.Start).TotalMinutes < 2)
          {
            return workflowScheduled.SchedulerYearly.Start;
          }
        }
        if (workflowScheduled.SchedulerYearly.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerYearly.Start <= nextRunTime)
        {
          return nextRunTime.AddSeconds(-nextRunTime.Second);
        }
        if (workflowScheduled.SchedulerYearly.Start > nextRunTime && workflowScheduled.SchedulerYearly.Start > workflowScheduled.SubmitedAt)
        {
          return workflowScheduled.SchedulerYearly.Start;
        }
        nextRunTime = (DateTime)workflowScheduled.SubmitedAt;
        nextRunTime = nextRunTime.AddYears(workflowScheduled.SchedulerYearly.RepeatEach);
      }
      catch (Exception ex)
      {
        await _loggingService.LogException($"GetWfYearlyNextRunTime()  WfSchedule", ex);
      }
      return nextRunTime;
    }
  }
}
