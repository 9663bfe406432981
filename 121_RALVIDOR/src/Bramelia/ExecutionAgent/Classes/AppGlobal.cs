/*
 * Holds process-wide settings for the execution agent and sends log entries to a remote logging
 * service. The static constructor fills the install folder, platform id and calling assembly name
 * once, before any member is first used. LogException and LogInfo each print to the console, wrap
 * the message in a LoggingDetailsVM and post it through Communication.CallAsync, blocking until
 * the reply arrives, so a failed post yields false rather than an exception.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Exceptions;
using RALVIDOR.Base;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public class AppGlobal
    {
        public static System.IO.DirectoryInfo InstallPath;
        public static string AppHash = "ExecutionAgent";
        public static string PlatformGuid { get; }

        private static string CurrentAppHash { get; }

        static AppGlobal()
        {
            InstallPath = new System.IO.DirectoryInfo(
                System.IO.Path.GetDirectoryName(
                System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.Replace(@"file:///", string.Empty)));
            PlatformGuid = new ConfigManagerValueSetting()["PlatformGuid"];
            // Takes the name reported by GetCallingAssembly while the static constructor runs;
            // LogInfo sends it in LoggingDetails, while LogException uses the fixed
            // "ExecutionAgent" instead.
            CurrentAppHash = System.Reflection.Assembly.GetCallingAssembly().GetName().Name;
        }

        public static string LocalIPAddress()
        {
            return RALVIDOR.Products.Network.GetLocalIp();
        }

        /// <summary>
        /// Log error message and exception, in the remote logging service
        /// </summary>
        public static bool LogException(String message, Exception ex)
        {
            //output in local console, just for debugging
            Console.WriteLine(ex.ToString());
            LoggingDetails loggingDetails = new LoggingDetails(LocalIPAddress(), "ExecutionAgent");

          
            var exVM = new LoggingDetailsVM()
            {
                ApplicationHash = "Execution Agent",
                LoggingDetails = loggingDetails,
                Exception = new SerializableException(ex),
                Message = message,
                UserName = Environment.UserName
            };
            // Waits on .Result; CallAsync catches its own errors and returns default(bool), so
            // false means either the service said no or the post failed.
            bool res = Communication.CallAsync<bool>("/api/Logging/LogException", MethodEnum.POST, exVM).Result;

            return res;
        }
        public static bool LogInfo(String message, Exception ex = null)
        {
            //output in local console, just for debugging
            Console.WriteLine(message);
            LoggingDetails loggingDetails = new LoggingDetails(LocalIPAddress(), CurrentAppHash);
            var exVM = new LoggingDetailsVM()
            {
                LoggingDetails = loggingDetails,
                ApplicationHash = AppHash,
                UserName = Environment.UserName,
                Message = message,
                Exception = (ex !=null) ? new SerializableException(ex) : null 
            };
            bool res = Communication.CallAsync<bool>("/api/Logging/LogInfo", MethodEnum.POST, exVM).Result;

            return res;
        }

        public class LoggingDetailsVM
        {

            public LoggingDetailsVM()
            {

            }
            public LoggingDetails LoggingDetails { get; set; }

            public string ApplicationHash { get; set; }
            public string UserName { get; set; }
            public string Message { get; set; }
            public SerializableException Exception { get; set; }
        }

        public static string DefaultConnectionEndpoint { get; set; }

        // Security
        public static string domain { get; set; }
        public static string pass { get; set; }
        public static string userName { get; set; }
    }
}
