namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels
{
    /// <summary>
    /// The tenant's workflow mail notification switches (api/Agent/GetNotificationSettings).
    /// </summary>
    public class NotificationSettingsVM
    {
        public bool NotifyWfFail { get; set; }
        public bool NotifyWfSchedule { get; set; }
        public bool NotifyWfSuccess { get; set; }
    }
}
