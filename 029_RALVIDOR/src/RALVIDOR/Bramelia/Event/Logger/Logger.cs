/*
 * Appends one timestamped line per WriteLog call to the file named by BaseLogging:LogPath, reading
 * the setting and opening the file anew each time.
 */
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Serilog;

using System;
using System.IO;

namespace RALVIDOR.Flowster.Event.Logger
{
    public class Logger
    {
        private readonly IConfiguration _configuration;
        public Logger(IConfiguration iconfiguration)
        {
            _configuration = iconfiguration;

        }
        public void WriteLog(string message)
        {
            String  logFile = _configuration.GetValue<string>("BaseLogging:LogPath");
            // A setting such as %PROGRAMDATA%\Logs\event.log has its token replaced by the common
            // application data folder before the file is opened.
            string programData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Edit the string as needed in case of Environmental Variable
            string actualLogFile= logFile.Replace("%PROGRAMDATA%", programData);

            // Passing true appends to an existing file instead of overwriting it, and the using
            // block closes the file after each line.
            using (StreamWriter w = new StreamWriter(actualLogFile, true))
            {
                w.WriteLine($"{DateTime.Now}:{message}");
            }
           


           
        }
    }
}
