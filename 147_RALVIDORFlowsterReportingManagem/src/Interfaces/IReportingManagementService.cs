using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ReportingManagementService.Interfaces {
  /// <summary>
  /// The implementing class is also IDisposable, so code that creates it directly should dispose
  /// it.
  /// </summary>
  public interface IReportingManagementService {
    #region Reporting
    /// <summary>
    /// Gets all the reporting dashboard data
    /// </summary>
    /// <returns></returns>
    Task<DashboardDataDto> GetReportingDashboardData();

    Task<WorkflowReportingVM> WorkflowReportingSummaryFiltered(WorkflowReportingSummaryFiltersVM filter);


    Task<WorkflowPendingVM> PendingReportingSummaryFiltered(WorkflowPendingFiltersVM filter);

#if LEFT_OUT // its implementation in ReportingManagementService.3.cs is not joined (see there)
    /// <summary>
    /// As in WorkflowReportingSummary, the bool and string parameters sit side by side and are easy
    /// to swap. This method adds refreshRequired and idGroupChild.
    /// </summary>
    Task<List<WorkflowReportingDto>> GetPersistanceWorkflowReportingSummary(int pageSize, int pageNumber, ReportingSortColumnEnum sortCol, bool showApproval, bool showApprovalActivity, bool refreshRequired, DateTime? workflowStartFilter, DateTime? workflowEndFilter,
      string userFilter, string domain, string workflowNameFilter,
      DAL.DtoLibrary.Database.Enums.WorkflowStateEnum? status, string trackingValue, int idGroupChild, string paramValue);
#endif

    Task<GroupChildDto> GetChildById(int childId);

    /// <summary>
    /// Both checks take the parameter list to test against, so the outcome depends on that list and
    /// not only on the name.
    /// </summary>
    bool ParameterIsSafe(string parameterName, List<WorkflowParameterDto> parametersList);

    bool IsPassword(string p, List<WorkflowParameterDto> parametersList);

    Task<TopStatistics> TopStatistics();

    Task<TopStatistics> TopStatisticsForUser(int userId);

    Task<List<KeyValuePair<DateTime, int>>> GetExecutedWfChart(DateTime? start, DateTime? end);

    /// <summary>
    /// Unlike the overall chart, the per-user result is a Dictionary, so each date appears at most
    /// once.
    /// </summary>
    Task<Dictionary<DateTime, int>> GetExecutedWfChartForUser(DateTime? start, DateTime? end, int userId);

    Task<DashboardWfTopVM> GetDashboardWfTopInfoForUser(DashboardWfTopInfoDto model);
    Task<DashboardWfExecutionUsageVM> GetDashboardWfExecutionUsageInfoForUser(DashboardWfExecutionUsageInfoDto model);
    Task<DashboardWfCounterVM> GetDashboardWfCounterInfoForUser(DashboardWfCounterInfoDto model);
    Task<DashboardWfStatusVM> GetDashboardWfStatusInfoForUser(DashboardWfStatusInfoDto model);
    Task<DashboardWfApprovalRequestsVM> GetDashboardWfApprovalRequestsInfoForUser(DashboardWfApprovalRequestsInfoDto model);
    Task<DashboardUsersCounterVM> GetDashboardUsersCounterInfoForUser(DashboardUsersCounterInfoDto model);
    Task<DashboardWfExecutionsVM> GetDashboardWfExecutionsInfoForUser(DashboardWfExecutionsInfoDto model);
    Task<DashboardWfExecutionsCategoriesVM> GetDashboardWfExecutionsCategoriesInfoForUser(DashboardWfExecutionsCategoriesInfoDto model);

    Task<List<WorkflowLog>> GetTrackingMentions(string username);
    #endregion
    #region Reporting Management

    bool ContainsApprovalActivity(string source);

    Task<bool> SaveDataTableConfiguration(int groupChildId, DataTableSection section, DataTableType type, string value);

    Task<string> GetDataTableConfiguration(int groupChild, DataTableSection section, DataTableType type);

    Task<bool> UpdateReportingParameter(int timestampId, ReportingParameter parameter);

    Task<bool> UpdateReportingParameterDN(int timestampId, int paramId, string dispName);

    Task<List<ReportingParameter>> GetReportingParametersForTimestamp(int timestampId);

    Task<int> SaveLoggingview(int timestampId, List<ReportingParameter> reportingParameters);

    Task<List<string>> GetDownloadLinks(string workflowGuid);

    #endregion
#if LEFT_OUT // their implementations in ReportingManagementService.7.cs are not joined (see there)
    /// <summary>
    /// Many neighbouring parameters share a type (two bools, two DateTime?, several strings), so
    /// swapped positional arguments still compile. Named arguments guard against this.
    /// </summary>
    Task<WorkflowReportingVM> WorkflowReportingSummary(int pageSize, int pageNumber, ReportingSortColumnEnum sortCol, bool showApproval, bool showApprovalActivity, DateTime? workflowStartFilter, DateTime? workflowEndFilter,
      string userFilter, string domain, string workflowNameFilter,
      DAL.DtoLibrary.Database.Enums.WorkflowStateEnum? status, string trackingValue, string approvedByUser, string parameterValue);

    /// <summary>
    /// Default values are compiled into each calling assembly. Changing them, including the
    /// single-space userFilter, only reaches callers once they are rebuilt.
    /// </summary>
    Task<List<WorkflowReportingDto>> GetAllWorkflowReportingSummary(ReportingSortColumnEnum sortCol, bool showApproval, bool showApprovalActivity, DateTime? workflowStartFilter, DateTime? workflowEndFilter,
      string workflowNameFilter,
      DAL.DtoLibrary.Database.Enums.WorkflowStateEnum? status, string trackingValue, string approvedByUser, string parameterValue, bool IsForRunningWfs = false, string userFilter = " ", DateTime? runningWorkflowStartInterval = null, DateTime? runningWorkflowEndInterval = null);
#endif



  }
}
