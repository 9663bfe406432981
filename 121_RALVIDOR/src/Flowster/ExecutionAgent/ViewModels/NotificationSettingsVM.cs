/*
 * Three boolean flags for workflow failure, schedule and success notifications.
 */
namespace RALVIDOR.Flowster.ExecutionAgent.ViewModels
{
    public class NotificationSettingsVM
    {
        public bool NotifyWfFail { get; set; }
        public bool NotifyWfSchedule { get; set; }
        public bool NotifyWfSuccess { get; set; }
    }
}
