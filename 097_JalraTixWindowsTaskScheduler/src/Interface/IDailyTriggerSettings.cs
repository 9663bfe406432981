/*
 * Daily trigger stage: an optional repeat interval in minutes, followed by start and end settings.
 */
#region


#endregion

namespace JalraTix.WindowsTaskScheduler.Interface
{
    public interface IDailyTriggerSettings
    {
        IScheduleTime RunEveryXMinutes(int? minutes = null);
    }
}
