using System;
using System.Reflection;
using RALVIDOR.Classes.Logging;
using RALVIDOR.Exceptions;
using RALVIDOR.Classes.Flowster;
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// 	Klasse zum Schreiben von Log-Dateien.
    /// </summary>
    public class Logging
    {
        #region [  PROPERTIES  ]
        internal static string CurrentAppHash = Assembly.GetCallingAssembly().GetName().Name;
        #endregion [  PROPERTIES  ]

        #region [  Methods  ]

        public static void LogException(Exception e, string message)
        {
            try
            {
                ServiceInterface.LogException(new SerializableException(e), message);
            }
            catch (Exception ex)
            {
                DebugLogFile.WriteError(ex, "Logging.LogException", LogTypeID.ClassException, Logging.CurrentAppHash);
                DebugLogFile.WriteError(e, message, LogTypeID.NoLog, Logging.CurrentAppHash);
            }
        }

        #endregion [  Methods  ]
    }
}
