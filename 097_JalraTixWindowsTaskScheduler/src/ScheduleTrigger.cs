/*
 * Trigger stage: each method records the schedule kind in the SC switch and returns the settings
 * stage for that kind, all sharing one argument set. Because only one value per switch is kept, a
 * later call overwrites SC.
 */
#region

using JalraTix.WindowsTaskScheduler.Interface;

#endregion

namespace JalraTix.WindowsTaskScheduler
{
    internal class ScheduleTrigger : BaseScheduler, IScheduleTrigger
    {
        internal ScheduleTrigger(ScheduleExecute execute) : base(execute)
        {
        }


        public IMonthlyTriggerSettings RunMonthly()
        {
            ScheduleExecute.SetArgument("SC", "Monthly");
            return new MonthlyTriggerSettings(ScheduleExecute);
        }

        public IDailyTriggerSettings RunDaily()
        {
            ScheduleExecute.SetArgument("SC", "Daily");
            return new DailyTriggerSettings(ScheduleExecute);
        }

        public IWeeklyTriggerSettings RunWeekly()
        {
            ScheduleExecute.SetArgument("SC", "Weekly");

            return new WeeklyTriggerSettings(ScheduleExecute);
        }

        public IScheduleTime RunHourly()
        {
            // Hourly has no settings stage of its own and goes straight to the time stage.
            ScheduleExecute.SetArgument("SC", "Hourly");            
            return new ScheduleTime(ScheduleExecute);
        }
    }
}
