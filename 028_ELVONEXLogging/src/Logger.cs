/*
 * Appends each message, tagged with the name given to the constructor, to the log file that
 * LoggerUtils.LogFile picks for the current day. When an exception is passed, the message goes to
 * a separate exceptions file.
 */
using System;
using System.IO;

namespace ELVONEX.Logging
{
    /// <summary>
    /// Message Logger
    /// </summary>
    public class Logger
    {

        private string _assembly = "";

        /// <summary>
        /// Class initializer
        /// </summary>
        public Logger(string assembly)
        {
            _assembly = assembly;
        }

        public async void Log(string message, Exception exception = null)
        {
            string logFile = LoggerUtils.LogFile(exception);
            
            using (StreamWriter sw = new StreamWriter(logFile, true))
            {
                await sw.WriteLineAsync();
                // Fields are separated by tabs: the timestamp to hundredths of a second, then the
                // assembly, then the message. An exception's message and stack trace follow on
                // their own lines.
                await sw.WriteLineAsync(exception != null ? DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss.ff") + "\t" + _assembly + "\t" + message + "\n" + exception.Message + "\n" + exception.StackTrace
                                                        : DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss.ff") + "\t" + _assembly + "\t" + message);
            }  
        }
    }
}
