/*
 * Contract for a stage that applies a default trigger and then moves to the time stage.
 */
namespace JalraTix.WindowsTaskScheduler.Interface
{
  public interface IBaseTriggerSettings
  {
    IScheduleTime SetDefaultTrigger();
    }
}
