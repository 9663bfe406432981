/*
 * Entry contract: create a task and get its trigger stage, or delete or check a task by name.
 */
#region


#endregion

namespace JalraTix.WindowsTaskScheduler.Interface
{
    public interface ITaskSchedulerInitialization
    {
        IScheduleTrigger CreateTask(string taskName,string taskPath);

        bool DeleteTask(string taskName);

        bool CheckTaskExists(string taskName);

    }
}
