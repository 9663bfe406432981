/*
 * Weekly trigger stage: a week interval plus days of the week, with an overload that also takes a
 * repeat interval in minutes. Both overloads hand on to the time stage.
 */
#region

using JalraTix.WindowsTaskScheduler.Models;

#endregion

namespace JalraTix.WindowsTaskScheduler.Interface
{
    public interface IWeeklyTriggerSettings
    {
        IScheduleTime SetWeeksToRun(int runEveryXWeeks         = 1,
                                          params WeekDays[] weekDays);

        IScheduleTime SetWeeksToRun(int runEveryXWeeks         = 1,
                                    int runEveryXMinutes = 0,
                                    params WeekDays[] weekDays);

    }
}
