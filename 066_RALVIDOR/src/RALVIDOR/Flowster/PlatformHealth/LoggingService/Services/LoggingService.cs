/*
 * Writes log entries either to the Log table or to an XML file in a configured folder, with an
 * optional extra write to a debug log file. LogLine drives everything. It drops entries above the
 * configured level and turns the exception chain into text through GetStringException. It then
 * picks a destination from the "loggingType" app setting. Entries that are already stored only get
 * their timestamp refreshed. Any failure falls back to DebugLogFile.
 */
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using RALVIDOR.Products;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services
{
    /// <summary>
    /// Different methods to log client differently id DEBUG is active
    /// </summary>
    public class LoggingService : ILoggingService
    {
        /// <summary>
        /// These hold the database context for settings and log rows, the tenant database whose Id
        /// goes into every message, and configuration for the log level.
        /// </summary>
        DAL.DtoLibrary.Contexts.FlowsterContext _flowsterContext;
        DAL.TenantLibrary.Database.Database _database;
        IConfiguration _configuration;
        /// <summary>
        /// When this is set from inside the assembly, LogLine also writes each entry to the debug
        /// log file.
        /// </summary>
        public bool IsDebugModeActive { get; internal set; }
        /// <summary>
        /// This is the name of the assembly that Assembly.GetCallingAssembly reports while the
        /// instance is constructed. It is used as the application hash for debug-file writes.
        /// </summary>
        private readonly string _currentAppHash = Assembly.GetCallingAssembly().GetName().Name;

        /// <summary>
        /// This list is static, so all instances share it, and each constructor replaces it with a
        /// new list.
        /// </summary>
        public static List<string> ConnectionMethods { get; private set; }

        public LoggingService(DAL.DtoLibrary.Contexts.FlowsterContext flowsterContext, DAL.TenantLibrary.Database.Database database, IConfiguration configuration)
        {
            _flowsterContext = flowsterContext;
            _database = database;
            _configuration = configuration;
            // Exception text containing any of these method names marks the entry as a network
            // error.
            ConnectionMethods = new List<string>() {
                "System.Net.Sockets.Socket.DoConnect",
                "System.Net.HttpWebRequest.GetRequestStream",
                "System.ServiceModel.Channels.CommunicationObject.Open"
            };
        }

        /// <summary>
        /// Stores log messages in database or uses Xml file instead.
        /// LoggingType App setting dictates logging destination (DB, XML)
        /// </summary>
        /// <returns></returns>
        public async Task<bool> LogLine(LoggingDetails log, string appHash, LogTypeEnum logType, string userName, string message, SerializableException serializableException)
        {
            var success = false;

            // The setting is read synchronously on every call, before the level check.
            var setting = _flowsterContext.AppSetting.FirstOrDefault(x => x.Name == "loggingType");
            string logLevelConfig = _configuration.GetSection("Logging:LogLevel:Default").Value;
            LogTypeEnum logLevelConfigEnum = LogTypeEnum.Error;
            // An empty or unreadable configured level becomes Error. Any entry whose enum value is
            // greater than the configured level is then skipped, and the call returns true without
            // writing anything.
            logLevelConfigEnum = ParseLogLevel(logLevelConfig);

            //Hvis log level i message er lavere end konfigurationen svarer til vi er over trace level i log servicen	
            if (logType > logLevelConfigEnum)
                return true;

            // default is writing to database	
            if (setting == null || setting.Value == "db")
            {
                // The database path is used when the loggingType setting is missing or equals
                // "db". Any other value apart from "network" writes nothing.
                try
                {
                    var serString = GetStringException(serializableException);
                    // The match is a plain substring search over the whole exception text,
                    // including inner exceptions.
                    if (ConnectionMethods.Any(y => serString.Contains(y)))
                    {
                        logType = LogTypeEnum.Network;
                    }

                    // The component IP, client guid and tenant Id are folded into Message. This
                    // makes the duplicate lookup below specific to that component and tenant.
                    var logItemnew = new Log()
                    {
                        ApplicationHash = appHash,
                        Type = logType.ToString(),
                        Timestamp = DateTime.Now,
                        Username = userName,
                        Message = message + " on " + log.ComponentIP + " with guid " + log.ClientDiscoveryGuid + " for tenant " + _database.Id.ToString(),
                        Exception = serString
                    };

                    //database log POST exception to log service
                    var logitem = await _flowsterContext.Log.OrderBy(x => x.Id).LastOrDefaultAsync(x => x.Message == logItemnew.Message && x.Exception == logItemnew.Exception && x.Username == logItemnew.Username);
                    // The newest row with the same Message, Exception and Username is reused, and
                    // only its Timestamp is refreshed. Repeated identical errors therefore stay as
                    // one row instead of many.
                    if (logitem != null)
                    {
                        logitem.Timestamp = DateTime.Now;
                    }
                    else
                    {
                        _flowsterContext.Log.Add(logItemnew);
                    }
                    await _flowsterContext.SaveChangesAsync();

                    success = true;
                }
                catch (Exception ex)
                {
                    var logEx = ex;
                    // If the database write fails, the original exception goes to the debug log
                    // file instead, and the caught exception itself is not recorded.
                    DebugLogFile.WriteErrorSer(serializableException, "CLog.LogLine", LogTypeEnum.Error, _currentAppHash, log.ClientDiscoveryGuid);

                    success = false;
                }



            }
            else if (setting.Value == "network")
            {
                // write to network folder Xml
                try
                {
                    // Any failure in this branch ends up in the catch below. That includes a
                    // missing loggingPath setting, where FirstOrDefault returns null and reading
                    // Value throws.
                    var serString = GetStringException(serializableException);
                    if (ConnectionMethods.Any(y => serString.Contains(y)))
                    {
                        logType = LogTypeEnum.Network;
                    }

                    var logItemnew = new Log()
                    {
                        ApplicationHash = appHash,
                        Type = logType.ToString(),
                        Timestamp = DateTime.Now,
                        Username = userName,
                        Message = message + " on " + log.ComponentIP + " with guid " + log.ClientDiscoveryGuid + " for tenant " + _database.Id.ToString(),
                        Exception = serString
                    };
                    //write to network folder Xml
                    var networkPath = _flowsterContext.AppSetting.FirstOrDefault(x => x.Name == "loggingPath").Value;
                    var filename = Path.Combine(networkPath, "errorLog.xml");
                    // Entries are appended to errorLog.xml in the configured folder.
                    LogXmlFile(logItemnew, filename);
                }
                catch (Exception exf)
                {
                    var logEx = exf;
                    DebugLogFile.WriteErrorSer(serializableException, "CLog.LogLine", LogTypeEnum.Error, _currentAppHash, log.ClientDiscoveryGuid);

                    success = false;
                }
            }

            // The debug write is OR-ed in, so a successful debug write makes the call return true
            // even if the main write failed.
            if (IsDebugModeActive)
                success |= LogDebugLine(logType, message, serializableException, log.ClientDiscoveryGuid);

            return success;
        }

        /// <summary>
        /// Empty input gives Error. Enum.TryParse first tries an exact, case-sensitive member name
        /// or a numeric string.
        /// </summary>
        private LogTypeEnum ParseLogLevel(string logLevelString)
        {
            if (string.IsNullOrWhiteSpace(logLevelString))
                return LogTypeEnum.Error;

            if (Enum.TryParse(logLevelString, out LogTypeEnum result))
                return result;

            // Only trace, debug and information keep their own level. Warning, critical and any
            // unknown name all become Error.
            switch (logLevelString.ToLowerInvariant())
            {
                case "trace":
                    return LogTypeEnum.Trace;
                case "debug":
                    return LogTypeEnum.Debug;
                case "information":
                    return LogTypeEnum.Information;
                case "warning":
                    return LogTypeEnum.Error;
                case "error":
                    return LogTypeEnum.Error;
                case "critical":
                    return LogTypeEnum.Error;
                default:
                    return LogTypeEnum.Error;
            }
        }

        /// <summary>
        /// This builds "Message StackTrace: trace" and calls itself recursively for each inner
        /// exception on a new line prefixed "InnerException: ". A null object gives an empty
        /// string, so callers can use Contains on it safely.
        /// </summary>
        private string GetStringException(SerializableException SerExObject)
        {
            string returnstr = SerExObject != null ? SerExObject.Message + " StackTrace: " + SerExObject.StackTrace : String.Empty;
            if (SerExObject != null && SerExObject.InnerException != null)
            {
                returnstr += Environment.NewLine + "InnerException: " + GetStringException(SerExObject.InnerException);
            }
            return returnstr;
        }

        /// <summary>
        /// Each call opens the file in append mode and writes one indented Log element without an
        /// XML declaration. The file therefore grows as a series of root elements rather than one
        /// XML document.
        /// </summary>
        public static void LogXmlFile(Log instance, string filePath)
        {
            using (TextWriter writer = new StreamWriter(filePath, true))
            {
                // An empty namespace set stops the serializer from adding the xsi and xsd
                // namespace attributes.
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
                XmlSerializer serializer = new XmlSerializer(typeof(Log));
                XmlWriterSettings settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
                using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
                {
                    serializer.Serialize(xmlWriter, instance, ns);
                }
                writer.Close();
            }
        }

        /// <summary>
        /// This returns false without writing when debug mode is off. Otherwise it returns
        /// DebugLogFile's own result.
        /// </summary>
        private bool LogDebugLine(LogTypeEnum LogType, string message, SerializableException serializableException, string platformGuid)
        {
            if (IsDebugModeActive)
            {
                return RALVIDOR.Products.DebugLogFile.WriteErrorSer(serializableException, message, LogType, _currentAppHash, platformGuid);
            }
            return false;
        }
    }
}
