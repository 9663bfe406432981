/*
 * Declares the contract for a service that writes and reads log entries and also handles component
 * status, certificate-to-port bindings, agent logging settings and per-workflow logging switches.
 * Logging, query and toggle members return Tasks, while the certificate and port members return
 * their results synchronously.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.LoggingService.Interfaces
{
    public interface ILoggingService
    {
        RALVIDOR.Base.LoggingDetails LoggingDetails { get; }

        Task<bool> LogInfo(string message, Exception exception = null);

        Task<bool> LogException(string message, Exception exception = null);

        Task<bool> LogConnection(string message, Exception exception = null);

        Task<List<Flowster.DAL.DtoLibrary.Database.Log>> GetLogs(DateTime filterDate);

        /// <summary>
        /// Unlike GetLogs, this takes paging arguments that default to 0 and pairs the log list
        /// with an int.
        /// </summary>
        Task<Tuple<List<Flowster.DAL.DtoLibrary.Database.Log>, int>> GetLogsLL(DateTime filterDate, int pageSize = 0, int pageNumber = 0);

        Task<List<Tuple<Flowster.DAL.DtoLibrary.Database.Components, int, bool>>> GetComponentsStatusAndPing();
        Task<bool> AddComponent(Flowster.DAL.DtoLibrary.Database.Components component, int tenantId);
        string BindCertificateToPort(string port, string thumbprint, string guid, string host);
        string DeleteCertificateFromPort(string ip, string port);
        string GetNetshInfo(string ip, string port, bool tableFormat = false);
        List<Flowster.RestApi.Infrastructure.Models.CertificateInfo> GetCertificateList(string storeLocation, string storeName, bool? UI_chkExpiredCerts);

        /// <summary>
        /// The key-value pair lines up with the logpath and enable arguments that
        /// SetAgentLoggingInfo takes for the same endpoint.
        /// </summary>
        Task<KeyValuePair<string, bool>> GetAgentLoggingInfo(string endpoint);
        Task<bool> SetAgentLoggingInfo(string endpoint, string logpath, bool enable);

        Task<bool> EnableLoggingSelected(List<int> selectedIds);
        Task<bool> DisableLoggingSelected(List<int> selectedIds);
        Task<bool> EnableAllWorkflowsLogging();
        Task<bool> DisableAllWorkflowsLogging();
    }
}
