/*
 * Final stage, reached after a duration or end time is chosen; only start time, start date and end
 * date can still be set before Execute.
 */
using System;

namespace JalraTix.WindowsTaskScheduler.Interface
{
    public interface IScheduleTimeFilter : IScheduleTaskExecute
    {
        IScheduleTimeFilter SetStartTime(TimeSpan timeSpan);
        IScheduleTimeFilter SetStartDate(DateTime dateTime);
        IScheduleTimeFilter SetEndDate(DateTime dateTime);
    }
}
