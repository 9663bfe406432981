/*
 * First stage after a task is created: picks monthly, daily, weekly or hourly and returns the
 * settings stage for that kind.
 */
#region


#endregion

namespace JalraTix.WindowsTaskScheduler.Interface
{
    public interface IScheduleTrigger
    {
        IMonthlyTriggerSettings RunMonthly();

        IDailyTriggerSettings RunDaily();

        IWeeklyTriggerSettings RunWeekly();

        IScheduleTime RunHourly();
    }
}
