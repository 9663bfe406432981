/*
 * Time stage shared by all frequencies. Start time, start date and end date return the same object
 * so they can be chained. RunDurationFor and SetEndTime switch to a filter stage over the same
 * argument set.
 */
using System;
using JalraTix.WindowsTaskScheduler.Interface;
using JalraTix.WindowsTaskScheduler.Models;

namespace JalraTix.WindowsTaskScheduler
{
    internal class ScheduleTime : BaseSchduleTime, IScheduleTime
    {
        internal ScheduleTime(ScheduleExecute execute) : base(execute)
        {
        }

        public IScheduleTime SetStartTime(TimeSpan timeSpan)
        {
            SetStartTimeArgument(timeSpan);
            return this;
        }

        public IScheduleTime SetStartDate(DateTime dateTime)
        {
            SetStartDateArgument(dateTime);
            return this;
        }

        public IScheduleTime SetEndDate(DateTime dateTime)
        {
            SetEndDateArgument(dateTime);
            return this;
        }


        public IScheduleTimeFilter RunDurationFor(TimeSpan duration)
        {
            // Compares the duration with the repeat interval, but only if one was set earlier in
            // the chain.
            var value = ScheduleExecute.GetArument("RI");

            if (!string.IsNullOrEmpty(value))
            {
                var runEveryMinutes = Convert.ToInt32(value);
                // Only the Hours and Minutes parts are used, e.g. 2 h 15 min gives 135.
                var durationMinutes = (duration.Hours*60)+duration.Minutes;
                // A shorter duration records a failure but chaining goes on; Execute later returns
                // that failure without running.
                if(durationMinutes < runEveryMinutes)
                {
                    ScheduleExecute.Response.IsSuccess = false;
                    ScheduleExecute.Response.ErrorMessage = "Duration minutes should be greater than Run every minutes";
                }

            }
            // Hours are padded to four digits and minutes to two, e.g. 2 h 5 min gives 0002:05.
            ScheduleExecute.SetArgument("DU", $"{duration.Hours:D4}:{duration.Minutes:D2}");
            return new ScheduleTimeFilter(ScheduleExecute);
        }

        public IScheduleTimeFilter SetEndTime(TimeSpan timeSpan)
        {
            // Uses the same TimeSpan text as the start time, e.g. 17:00:00.
            ScheduleExecute.SetArgument("Et", timeSpan.ToString());
            return new ScheduleTimeFilter(ScheduleExecute);
        }
    }
}
