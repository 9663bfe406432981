/*
 * Last stage of the chain, reached after a duration or end time is set. Start time, start date and
 * end date can still be set, each returning the same object. Execute is inherited from the base
 * class.
 */
#region

using System;
using JalraTix.WindowsTaskScheduler.Interface;

#endregion

namespace JalraTix.WindowsTaskScheduler
{
    internal class ScheduleTimeFilter : BaseSchduleTime, IScheduleTimeFilter
    {
        internal ScheduleTimeFilter(ScheduleExecute execute) : base(execute)
        {
        }

        public IScheduleTimeFilter SetStartTime(TimeSpan timeSpan)
        {
            SetStartTimeArgument(timeSpan);
            return this;
        }

        public IScheduleTimeFilter SetStartDate(DateTime dateTime)
        {
            SetStartDateArgument(dateTime);
            return this;
        }

        public IScheduleTimeFilter SetEndDate(DateTime dateTime)
        {
            SetEndDateArgument(dateTime);
            return this; 
        }
        
    }
}
