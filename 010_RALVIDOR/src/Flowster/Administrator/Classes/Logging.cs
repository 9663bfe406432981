/*
 * Sends exceptions to the administration service for logging and, when that call throws, writes
 * both that failure and the original exception to local debug log files instead.
 */
using System;
using System.Configuration;
using System.Reflection;
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using RALVIDOR.Products;
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// 	Klasse zum Schreiben von Log-Dateien.
    /// </summary>
    public class Logging
    {
        #region [  PROPERTIES  ]
        /// <summary>
        /// Set once when the class is first initialized and used as the application name in local
        /// log entries.
        /// </summary>
        internal static string CurrentAppHash = Assembly.GetCallingAssembly().GetName().Name;
        #endregion [  PROPERTIES  ]

        #region [  Methods  ]

        public static void LogException(Exception e, string message)
        {
            try
            {
                // Wrapped in SerializableException before the exception is handed to the service.
                ServiceInterface.LogException(new SerializableException(e), message);
            }
            catch (Exception ex)
            {
                // The service failure is logged first as Error, then the original exception with
                // its message as ErrorLog, both tagged with the PlatformGuid setting; exceptions
                // from these writes are not caught here.
                DebugLogFile.WriteError(ex, "Logging.LogException", LogTypeEnum.Error, Logging.CurrentAppHash, ConfigurationManager.AppSettings["PlatformGuid"]);
                DebugLogFile.WriteError(e, message, LogTypeEnum.ErrorLog, Logging.CurrentAppHash, ConfigurationManager.AppSettings["PlatformGuid"]);
            }
        }

        #endregion [  Methods  ]
    }
}
