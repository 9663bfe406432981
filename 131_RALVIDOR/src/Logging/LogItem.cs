using System;
using RALVIDOR.Exceptions;

namespace RALVIDOR
{
    /// <summary>
    /// One entry of a component's XML debug log file (a LogItem element under the Logs root).
    /// </summary>
    [Serializable]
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
