/*
 * Declares the reporting operations the web layer depends on: dashboard and chart data, workflow
 * history and tracking data, portal sessions, logs, storage paths and download links, certificate
 * bindings to ports, GDPR reports, saved data-table settings and reporting parameters per
 * timestamp. Every member except GetUrlsByGuid and GetFilePathsByGuid returns a task, so those two
 * are the only ones callers use without awaiting.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface IReportingService
    {
        Task<DashboardDataDto> GetReportingDashboardData();
        Task<List<KeyValuePair<DateTime, int>>> GetExecutedWfChart(DateTime? start, DateTime? end);
        Task<WorkflowReportingVM> WorkflowReportingSummaryFiltered(WorkflowReportingSummaryFiltersVM filter);
        Task<WorkflowPendingVM> GetPendingWorkflowReportingSummary(WorkflowPendingFiltersVM filter);
        /// <summary>
        /// Only wfGuid is required; by default the call is not an approval, passes -1 as
        /// idWfTimestamp, and does not skip tracking or the hidden check. It does skip the
        /// visibility-expression check, the one flag whose default is true.
        /// </summary>
        Task<ReportingDataDto> GetReportingDataForHistory(string wfGuid, bool isApproval = false, int idWfTimestamp = -1, bool skipTracking = false, bool skipHiddenCheck = false, bool skipVisibilityExpressionCheck = true);
        Task<List<object>> GetWorkflowTrackingDataApprovals(string wfGuid, int userId);
        Task<AdministratorUpdateScheduleVM> GetScheduledWorkflowDataForEdit(int scheduleId);
        Task<bool> CloseNonActiveSessions();
        Task<List<Sessions>> GetPortalSessions(string userName, bool isAdmin, DateTime? startDate = null, DateTime? endDate = null);
        /// <summary>
        /// CheckSessionExistsAsync and StartSession take the same username, machine name and type
        /// strings and each return an int, while EndSession and UpdateLastActive take an int
        /// session id.
        /// </summary>
        Task<int> CheckSessionExistsAsync(string username, string machinename, string type);
        Task<int> StartSession(string username, string machinename, string type);
        Task<bool> EndSession(int sessionId);
        Task<bool> UpdateLastActive(int sessionId);
        Task<List<Sessions>> GetAdminSessions();
        Task<string> GetStoragePath();
        Task<List<string>> GetDownloadLinks(string workflowGuid);
        /// <summary>
        /// Synchronous, unlike the members around it: both guid lookups return their lists
        /// directly.
        /// </summary>
        List<string> GetUrlsByGuid(string guid);
        List<string> GetFilePathsByGuid(string guid);
        Task<TopStatistics> TopStatisticsForUser(int userId);
        Task<Dictionary<DateTime, int>> GetExecutedWfChartForUser(DateTime? start, DateTime? end, int userId);
        Task<DashboardWfTopVM> GetDashboardWfTopInfoForUser(DashboardWfTopInfoDto model);
        Task<DashboardWfExecutionUsageVM> GetDashboardWfExecutionUsageInfoForUser(DashboardWfExecutionUsageInfoDto model);
        Task<DashboardWfCounterVM> GetDashboardWfCounterInfoForUser(DashboardWfCounterInfoDto model);
        Task<DashboardWfStatusVM> GetDashboardWfStatusInfoForUser(DashboardWfStatusInfoDto model);
        Task<DashboardWfApprovalRequestsVM> GetDashboardWfApprovalRequestsInfoForUser(DashboardWfApprovalRequestsInfoDto model);
        Task<DashboardUsersCounterVM> GetDashboardUsersCounterInfoForUser(DashboardUsersCounterInfoDto model);
        Task<DashboardWfExecutionsVM> GetDashboardWfExecutionsInfoForUser(DashboardWfExecutionsInfoDto model);
        Task<DashboardWfExecutionsCategoriesVM> GetDashboardWfExecutionsCategoriesInfoForUser(DashboardWfExecutionsCategoriesInfoDto model);
        Task<List<Log>> GetLogs(DateTime filterDate);
        /// <summary>
        /// pageSize and pageNumber both default to 0, and the log list comes back paired with a
        /// separate int, unlike GetLogs, which returns the list alone.
        /// </summary>
        Task<Tuple<List<Log>,int>> GetLogsLL(DateTime filterDate, int pageSize=0, int pageNumber=0);
        Task<List<Tuple<Components, int, bool>>> GetComponents();

        /// <summary>
        /// Get Report data of specified tracking data id.
        /// </summary>
        /// <param name="id"> Tracking Data Id</param>
        Task<string> GetTrackingDataById(int id);

        /// <summary>
        /// Get Report data paginated of specified tracking data id.
        /// </summary>
        /// <param name="id">Specific tracking data id</param>
        /// <param name="trackingData">Tracking data information</param>
        Task<PaginatedResponseVM> GetTrackingDataPaginatedByIdAsync(int id, TrackingDataPaginatedVM trackingData);

        Task<List<CertificateInfo>> GetCertificateList(string storeLocation, string storeName, bool showExpired);
        /// <summary>
        /// Binding, deleting and netsh lookups all take the port as a string and return a string;
        /// deletion and lookup address the binding by ip and port.
        /// </summary>
        Task<string> BindCertificateToPort(string port, string thumbprint, string guid,string host);
        Task<string> DeleteCertificateFromPort(string ip, string port);
        Task<string> GetNetshInfo(string ip, string port, bool formatTable = false);
        /// <summary>
        /// A GDPR report can be built from a group child id or, on the next line, from a domain
        /// username.
        /// </summary>
        Task<GDPRReport> CreateGDPRReport(int idGroupChild);
        Task<GDPRReport> CreateGDPRReportSpecific(string domainUsername);
        /// <summary>
        /// Saving and reading use the same three keys, group child id, DataTableSection and
        /// DataTableType, and the setting itself is kept as a string.
        /// </summary>
        Task<bool> SaveDataTableConfiguration(int groupChildId, DataTableSection section, DataTableType type, string value);
        Task<string> GetDataTableConfiguration(int groupChildId, DataTableSection section, DataTableType type);

        /// <summary>
        /// Gets the id of the tracking data from the wf guid.
        /// <param name="wfGuid">Workflow Guid</param>
        /// </summary>
        Task<int> GetTrackingDataId(string wfGuid);

        /// <summary>
        /// Check if there is an approval step.
        /// </summary>
        Task<bool> ContainsApprovalActivity(string source);
        /// <summary>
        /// Here the session type is an int, while the session-start members take it as a string.
        /// </summary>
        Task<bool> ClearSessionsOlderThan(int type, DateTime olderThan);

        /// <summary>
        /// Each reporting-parameter member is keyed by timestampId; the DN variant targets one
        /// parameter by paramID and sets a new paramDN string.
        /// </summary>
        Task<bool> UpdateReportingParameter(int timestampId, ReportingParameter reportingParameter);

        Task<bool> UpdateReportingParameterDN(int timestampId, int paramID, string paramDN);

        Task<List<ReportingParameter>> GetReportingParametersByTimestamp(int timestampId);
    }
}
