/*
 * Builds the path of the log file for one entry in the machine-wide application data folder, and
 * creates the folder and the file if they do not exist. The file name joins the current date
 * (yyyyMMdd) and the user name, with a different name for entries that carry an exception, so each
 * user gets at most two files a day.
 */
using System;
using System.IO;

namespace ELVONEX.Logging
{
    /// <summary>
    /// Class containing all the utilities needed by the Logger library.
    /// </summary>
    public class LoggerUtils
    {

        internal static string LogFile(Exception exception)
        {
            string logFile = string.Empty;
            //Loggin
            string logFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Installer Logs");
            if (!Directory.Exists(logFolder)) {
                Directory.CreateDirectory(logFolder);
            }
            string logFileBase = exception == null ? "FlowsterStudio-installer-info-" + DateTime.Now.ToString("yyyyMMdd") + "_" + Environment.UserName + ".log"
                                                                     : "FlowsterStudio-installer-exceptions-" + DateTime.Now.ToString("yyyyMMdd") + "_" + Environment.UserName + ".log";
            logFile = Path.Combine(logFolder, logFileBase);
            string logHeader = "";
            if (!File.Exists(logFile))
            {
                File.Create(logFile).Dispose();
            }
            // Appends logHeader as a line each time a path is requested, before the caller writes
            // its own entry.
            using (StreamWriter sw = new StreamWriter(logFile, true))
            {
                sw.WriteLine(logHeader);
            }
            return logFile;
        }
    }
}
