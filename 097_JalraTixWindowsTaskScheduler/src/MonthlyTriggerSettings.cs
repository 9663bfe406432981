/*
 * Monthly stage of the chain: turns method arguments into SCHTASKS.exe switches on the shared
 * argument set. It then returns a time stage over that same set. A minutes or day value of zero or
 * less leaves the matching switch unset.
 */
#region

using System.Linq;
using JalraTix.WindowsTaskScheduler.Interface;
using JalraTix.WindowsTaskScheduler.Models;

#endregion

namespace JalraTix.WindowsTaskScheduler
{
    internal class MonthlyTriggerSettings : BaseScheduler, IMonthlyTriggerSettings
    {
        internal MonthlyTriggerSettings(ScheduleExecute execute) : base(execute)
        {
        }

        public IScheduleTime SetMonthsToRun(
            int runEveryXminutes                = 0, int runOnDay = 0,
            params CalendarMonths[] calendarMonths)
        {
            if (runEveryXminutes > 0)
            {
                ScheduleExecute.SetArgument("RI", runEveryXminutes.ToString());
            }

            if (runOnDay > 0)
            {
                ScheduleExecute.SetArgument("D", runOnDay.ToString());
            }

            // A null array, or one containing All, sets a modifier of 1 instead of a month list.
            // Otherwise the names are joined with commas, e.g. JAN and MAR give "JAN,MAR".
            if (calendarMonths == null || calendarMonths.Contains(CalendarMonths.All))
            {
                ScheduleExecute.SetArgument("MO", "1");
            } else
            {
                ScheduleExecute.SetArgument("M",
                                            string.Join(",", calendarMonths.Select(x => x.ToString())));
            }
            return new ScheduleTime(ScheduleExecute);
        }

        /// <summary>
        /// Month-interval overload: always writes the modifier and never a month list, e.g.
        /// runMonthsApart 3 gives MO 3.
        /// </summary>
        public IScheduleTime SetMonthsToRun(int runEveryXminutes = 0, int runOnDay = 0, int runMonthsApart = 1)
        {
            if (runEveryXminutes > 0)
            {
                ScheduleExecute.SetArgument("RI", runEveryXminutes.ToString());
            }

            if (runOnDay > 0)
            {
                ScheduleExecute.SetArgument("D", runOnDay.ToString());
            }

            ScheduleExecute.SetArgument("MO", runMonthsApart.ToString());

            return new ScheduleTime(ScheduleExecute);
        }
    }
}
