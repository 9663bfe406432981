/*
 * Defines the one logging call SettingManagement uses: it writes a line with details, app hash,
 * type, user, message and exception, and returns its outcome as Task<bool>.
 */
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces
{
    public interface ILoggingService
    {
        Task<bool> LogLine(LoggingDetails log, string appHash, LogTypeEnum logType, string userName, string message, SerializableException serializableException);
    }
}
