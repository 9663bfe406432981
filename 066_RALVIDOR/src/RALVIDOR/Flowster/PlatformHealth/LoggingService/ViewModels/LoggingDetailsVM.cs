using RALVIDOR.Base;
using RALVIDOR.Exceptions;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels
{
    /// <summary>
    /// The body posted to api/Logging/LogInfo, LogException and LogConnection.
    /// </summary>
    public class LoggingDetailsVM
    {
        public LoggingDetails LoggingDetails { get; set; }
        public string ApplicationHash { get; set; }
        public string UserName { get; set; }
        public string Message { get; set; }
        public SerializableException Exception { get; set; }
    }
}
