/*
 * Weekly stage: writes the day list, week interval and optional repeat switches to the shared
 * argument set, then returns a time stage.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using JalraTix.WindowsTaskScheduler.Interface;
using JalraTix.WindowsTaskScheduler.Models;

namespace JalraTix.WindowsTaskScheduler
{
    internal class WeeklyTriggerSettings : BaseScheduler,IWeeklyTriggerSettings
    {
        internal WeeklyTriggerSettings(ScheduleExecute execute) : base(execute)
        {
        }

        public IScheduleTime SetWeeksToRun(int runEveryXWeeks = 1,
                           params WeekDays[] weekDays)
        {
            // With no days given, any D switch set earlier is left as it was.
            if (weekDays != null && weekDays.Count()>0)
            {
                ScheduleExecute.SetArgument("D",string.Join(",",weekDays.Select(x=>x.ToString())));
            }


            // Values above 52 mark the response as failed, but MO is still written and the chain
            // continues; Execute will then return without running.
            if (runEveryXWeeks > 52)
            {
                ScheduleExecute.Response.IsSuccess = false;
                ScheduleExecute.Response.ErrorMessage = "RunEveryXWeeks value in SetWeeksToRun method should be less than 52";
              
            }
                ScheduleExecute.SetArgument("MO", runEveryXWeeks.ToString());
            return new ScheduleTime(ScheduleExecute);
        }

        public IScheduleTime SetWeeksToRun(int runEveryXWeeks = 1,
            int runEveryXMinutes=0, 
            params WeekDays[] weekDays)
        {
            // Sets the days and week interval first through the other overload.
            SetWeeksToRun(runEveryXWeeks,weekDays);

            if (runEveryXMinutes >= 60)
            {
                // Splits the minutes into hours and a remainder and adds one to the minute part,
                // e.g. 90 gives DU 0001:31.
                var hours = runEveryXMinutes / 60;
                var remainingMinutes = runEveryXMinutes - (runEveryXMinutes / 60) * 60;
                ScheduleExecute.SetArgument("DU", $"{hours:D4}:{remainingMinutes + 1:D2}");
            }

            // Zero keeps any RI set earlier.
            if (runEveryXMinutes != 0)
            {
                ScheduleExecute.SetArgument("RI", runEveryXMinutes.ToString());
            }

            return new ScheduleTime(ScheduleExecute);
        }
    }
} 
