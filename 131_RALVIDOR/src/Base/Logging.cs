using RALVIDOR.Exceptions;
using System;

namespace RALVIDOR.Base
{
    /// <summary>
    /// Log levels, most severe first: the logging service drops an entry whose level is above
    /// the configured one.
    /// </summary>
    public enum LogTypeEnum
    {
        Error = 0,
        ErrorLog = 1,
        Database = 2,
        Network = 3,
        Information = 4,
        Debug = 5,
        Trace = 6
    }

    /// <summary>
    /// Where a log entry comes from: the component's IP and its discovery (platform) guid.
    /// </summary>
    public class LoggingDetails
    {
        public string ComponentIP { get; set; }
        public string ClientDiscoveryGuid { get; set; }

        public LoggingDetails()
        {
        }

        public LoggingDetails(string componentIP, string clientDiscoveryGuid)
        {
            ComponentIP = componentIP;
            ClientDiscoveryGuid = clientDiscoveryGuid;
        }
    }

    /// <summary>
    /// One entry of a debug log file (an XML LogItem element under Logs).
    /// </summary>
    public class LogItem
    {
        public string AppHash { get; set; }
        public string LogType { get; set; }
        public DateTime Time { get; set; }
        public string User { get; set; }
        public string Message { get; set; }
        public SerializableException ExceptionItem { get; set; }
    }
}
