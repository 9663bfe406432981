/*
 * Monthly trigger stage with two ways to pick months: a list of calendar months or a month
 * interval. Both take an optional repeat in minutes and a day of the month; in the implementation,
 * zero means not set.
 */
using JalraTix.WindowsTaskScheduler.Models;

#region


#endregion

namespace JalraTix.WindowsTaskScheduler.Interface
{
    public interface IMonthlyTriggerSettings
    {
        IScheduleTime SetMonthsToRun(
            int           runEveryXminutes         = 0,
            int           runOnDay                 = 0,
            params        CalendarMonths[] calendarMonths);

        IScheduleTime SetMonthsToRun(int runEveryXminutes                = 0, int runOnDay = 0, int runMonthsApart = 1);
    }
}
