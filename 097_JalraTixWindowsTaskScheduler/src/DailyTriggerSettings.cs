/*
 * Daily stage of the chain: optionally adds a repeat interval in minutes, then hands the same
 * argument set on to the time stage.
 */
#region

using JalraTix.WindowsTaskScheduler.Interface;

#endregion

namespace JalraTix.WindowsTaskScheduler
{
    internal class DailyTriggerSettings : BaseScheduler, IDailyTriggerSettings
    {
        internal DailyTriggerSettings(ScheduleExecute execute) : base(execute)
        {
        }

        public IScheduleTime RunEveryXMinutes(int? minutes = null)
        {
            // A null minutes leaves any RI switch set earlier untouched rather than removing it.
            if (minutes != null) ScheduleExecute.SetArgument("RI", minutes.ToString());

            return new ScheduleTime(ScheduleExecute);
        }
    }
}
