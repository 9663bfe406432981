#region

using JalraTix.WindowsTaskScheduler.Models;

#endregion

namespace JalraTix.WindowsTaskScheduler.Interface
{
    /// <summary>
    ///methods which return IScheduleTaskExecute interface execute the task created.
    /// </summary>
    public interface IScheduleTaskExecute
    {

        /// <summary>
        /// Returns the shared response. When IsSuccess is false, ErrorMessage carries the reason.
        /// </summary>
        SchedulerResponse Execute();
    }
}
