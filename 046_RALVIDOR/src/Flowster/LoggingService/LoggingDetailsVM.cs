using RALVIDOR.Base;
using RALVIDOR.Exceptions;

namespace RALVIDOR.Flowster.LoggingService
{
    /// <summary>
    /// The body posted to the logging service's api/Logging/* routes.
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
