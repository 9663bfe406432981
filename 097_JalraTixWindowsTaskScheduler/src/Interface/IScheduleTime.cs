/*
 * Time stage of the chain. Start and end settings return the same stage. Choosing a duration or an
 * end time moves to the filter stage, which no longer offers those two. Any stage can run the
 * task.
 */
#region

using System;

#endregion

namespace JalraTix.WindowsTaskScheduler.Interface
{
    public interface IScheduleTime:IScheduleTaskExecute
    {
        IScheduleTime SetStartTime(TimeSpan timeSpan);

        IScheduleTime SetStartDate(DateTime dateTime);

        IScheduleTime SetEndDate(DateTime dateTime);

        IScheduleTimeFilter RunDurationFor(TimeSpan duration);

        IScheduleTimeFilter SetEndTime(TimeSpan timeSpan);
    }
}
