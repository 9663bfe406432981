using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.UserSessionsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
	[Route("api/[controller]"), Authorize]
    public class ReportingController : Controller
    {
        private IReportingManagementService _reportingManagementService;
        private IWFManagementService _wfManagementService;
        private IApprovalManagementService _approvalManagementService;
        private ILoggingService _loggingService;
        private IUserManagementService _userManagementService;
        private IUserSessionsManagementService _userSessionService;

        public ReportingController(
            IReportingManagementService reportingManagementService,
            IWFManagementService wfManagementService,
            IApprovalManagementService approvalManagementService,
            ILoggingService loggingService,
            IUserManagementService userManagementService,
            IUserSessionsManagementService userSessionService)
        {
            _reportingManagementService = reportingManagementService;
            _wfManagementService = wfManagementService;
            _approvalManagementService = approvalManagementService;
            _loggingService = loggingService;
            _userManagementService = userManagementService;
            _userSessionService = userSessionService;
        }

        [HttpGet, Route("GetReportingDashboardData")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<DashboardDataDto> GetReportingDashboardData()
        {
            try
            {
                var dashboardData = await _reportingManagementService.GetReportingDashboardData();

                return dashboardData;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPut, Route("WorkflowReportingSummaryFiltered")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<WorkflowReportingVM> WorkflowReportingSummaryFiltered([FromBody] WorkflowReportingSummaryFiltersVM options)
        {
            try
            {
                var reports = await _reportingManagementService.WorkflowReportingSummaryFiltered(options);


                return reports;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPut, Route("PendingReportingSummaryFiltered")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<WorkflowPendingVM> PendingReportingSummaryFiltered([FromBody] WorkflowPendingFiltersVM options)
        {
            try
            {
                var reports = await _reportingManagementService.PendingReportingSummaryFiltered(options);


                return reports;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpGet, Route("GetTrackingDataById/{id}")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<string> GetTrackingDataById(int id)
        {
            try
            {
                return await _wfManagementService.GetTrackingDataById(id);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetTrackingDataPaginatedById/{id}")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<PaginatedResponseVM> GetTrackingDataPaginatedByIdAsync(int id, [FromBody] TrackingDataPaginatedVM trackingData)
        {
            try
            {
                return await _wfManagementService.GetTrackingDataPaginatedByIdAsync(id, trackingData);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpGet, Route("GetReportingDataForHistory")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetReportingDataForHistory(string wfGuid, bool isApproval, int idWfTimestamp, bool skipTracking = false, bool skipHiddenCheck = false, bool skipVisibilityExpressionCheck = true)
        {
            try
            {
                ReportingDataDto data;
                try
                {
                    //try to get data for timestamp
                    data = await _wfManagementService.GetReportingData(wfGuid, isApproval, idWfTimestamp, skipTracking, skipHiddenCheck, skipVisibilityExpressionCheck);
                }
                catch (Exception)
                {
                    return BadRequest("Invalid Workflow GUID");
                }

                if (!skipTracking && string.IsNullOrWhiteSpace(data.TrackingData))
                {
                    if (data.WorkflowStatusId == RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Terminated || data.WorkflowStatusId == RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Completed)
                    {
                        data.TrackingData = "No tracking data";
                    }
                    else
                    {
                        data.TrackingData = data.OverallStatus;
                    }
                }
                return Ok(data);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpGet, Route("GetTrackingDataId")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetTrackingDataId(string wfGuid)
        {
            try
            {
                var id = await _wfManagementService.GetTrackingDataId(wfGuid);
                return Ok(id);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("SaveDataTableConfiguration")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> SaveDataTableConfiguration([FromBody] (int id, DataTableSection section, DataTableType type, string config) dataTableConfig)
        {
            try
            {
                var result = await _reportingManagementService.SaveDataTableConfiguration(dataTableConfig.id, dataTableConfig.section, dataTableConfig.type, dataTableConfig.config);
                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("UpdateReportingParameter/{timestampId}")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> UpdateReportingParameter(int timestampId, [FromBody] ReportingParameter reportingParameter)
        {
            try
            {
                var data = await _reportingManagementService.UpdateReportingParameter(timestampId, reportingParameter);
                return Ok(data);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("UpdateReportingParameterDN/{timestampId}")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> UpdateReportingParameterDN(int timestampId, [FromBody] (int paramId, string displayName) data)
        {
            try
            {
                var result = await _reportingManagementService.UpdateReportingParameterDN(timestampId, data.paramId, data.displayName);
                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpGet, Route("GetReportingParametersByTimestamp/{timestampId}")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetReportingParametersByTimestamp(int timestampId)
        {
            try
            {
                var data = await _reportingManagementService.GetReportingParametersForTimestamp(timestampId);
                return Ok(data);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpGet, Route("GetDataTableConfiguration/{groupChildId}/{section}/{type}")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDataTableConfiguration(int groupChildId, DataTableSection section, DataTableType type)
        {
            try
            {
                var result = await _reportingManagementService.GetDataTableConfiguration(groupChildId, section, type);
                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpGet, Route("TopStatisticsForUser")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> TopStatisticsForUser(int userId)
        {
            try
            {
                var statistics = await _reportingManagementService.TopStatisticsForUser(userId);
                return Ok(statistics);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetExecutedWfChart")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetExecutedWfChart([FromBody] Tuple<DateTime?, DateTime?> startEnd)
        {
            try
            {
                var executedWfChart = await _reportingManagementService.GetExecutedWfChart(startEnd.Item1, startEnd.Item2);
                return Ok(executedWfChart);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetExecutedWfChartForUser")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetExecutedWfChartForUser([FromBody] Tuple<DateTime?, DateTime?, int> startEndUserId)
        {
            try
            {
                var executedWfChart = await _reportingManagementService.GetExecutedWfChartForUser(startEndUserId.Item1, startEndUserId.Item2, startEndUserId.Item3);
                return Ok(executedWfChart);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetDashboardWfTopInfoForUser")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDashboardWfTopInfoForUser([FromBody] DashboardWfTopInfoDto model)
        {
            try
            {
                var result = await _reportingManagementService.GetDashboardWfTopInfoForUser(model);

                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetDashboardWfExecutionUsageInfoForUser")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDashboardWfExecutionUsageInfoForUser([FromBody] DashboardWfExecutionUsageInfoDto model)
        {
            try
            {
                var result = await _reportingManagementService.GetDashboardWfExecutionUsageInfoForUser(model);

                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetDashboardWfCounterInfoForUser")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDashboardWfCounterInfoForUser([FromBody] DashboardWfCounterInfoDto model)
        {
            try
            {
                var result = await _reportingManagementService.GetDashboardWfCounterInfoForUser(model);

                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetDashboardWfStatusInfoForUser")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDashboardWfStatusInfoForUser([FromBody] DashboardWfStatusInfoDto model)
        {
            try
            {
                var result = await _reportingManagementService.GetDashboardWfStatusInfoForUser(model);

                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetDashboardWfApprovalRequestsInfoForUser")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDashboardWfApprovalRequestsInfoForUser([FromBody] DashboardWfApprovalRequestsInfoDto model)
        {
            try
            {
                var result = await _reportingManagementService.GetDashboardWfApprovalRequestsInfoForUser(model);

                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetDashboardUsersCounterInfoForUser")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDashboardUsersCounterInfoForUser([FromBody] DashboardUsersCounterInfoDto model)
        {
            try
            {
                var result = await _reportingManagementService.GetDashboardUsersCounterInfoForUser(model);

                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetDashboardWfExecutionsInfoForUser")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDashboardWfExecutionsInfoForUser([FromBody] DashboardWfExecutionsInfoDto model)
        {
            try
            {
                var result = await _reportingManagementService.GetDashboardWfExecutionsInfoForUser(model);

                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetDashboardWfExecutionsCategoriesInfoForUser")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetDashboardWfExecutionsCategoriesInfoForUser([FromBody] DashboardWfExecutionsCategoriesInfoDto model)
        {
            try
            {
                var result = await _reportingManagementService.GetDashboardWfExecutionsCategoriesInfoForUser(model);

                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpGet, Route("GetStoragePath")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<string> GetStoragePath()
        {
            try
            {
                var result = await _approvalManagementService.GetStoragePath();
                return result;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpGet, Route("GetWorkflowTrackingDataApprovals/{wfGuid}/{userId}")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<IActionResult> GetWorkflowTrackingDataApprovals(string wfGuid, int userId)
        {
            try
            {
                var result = await _wfManagementService.GetWorkflowTrackingDataApprovals(wfGuid, userId);
                return Ok(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }
        [HttpPost, Route("GetLogs")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<List<Log>> GetLogs([FromBody] DateTime filterDate)
        {
            try
            {
                return await _loggingService.GetLogs(filterDate);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetLogsLL")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<Tuple<List<Log>,int>> GetLogsLL([FromBody] Tuple<DateTime,int,int> data)
        {
            var filterDate = data.Item1;
            var pageSize = data.Item2;
            var pageNumber = data.Item3;
            try
            {
                return await _loggingService.GetLogsLL(filterDate, pageSize, pageNumber);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetComponentsStatusAndPing")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<List<Tuple<Components, int, bool>>> GetComponentsStatusAndPing()
        {
            try
            {
                return await _loggingService.GetComponentsStatusAndPing();
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetCertificateList")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public List<CertificateInfo> GetCertificateList([FromBody] Tuple<string, string, bool> data)
        {
            try
            {
                return _loggingService.GetCertificateList(data.Item1, data.Item2, data.Item3);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("BindCertificateToPort")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public string BindCertificateToPort([FromBody] Tuple<string, string, string, string> data)
        {
            try
            {
                return _loggingService.BindCertificateToPort(data.Item1, data.Item2, data.Item3, data.Item4);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("DeleteCertificateFromPort")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public string DeleteCertificateFromPort([FromBody] Tuple<string, string> data)
        {
            try
            {
                return _loggingService.DeleteCertificateFromPort(data.Item1, data.Item2);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetNetshInfo")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public string GetNetshInfo([FromBody] Tuple<string, string, bool?> data)
        {
            try
            {
                return _loggingService.GetNetshInfo(data.Item1, data.Item2, data.Item3 ?? false);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("CreateGDPRReport")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<GDPRReport> CreateGDPRReport([FromBody] int idGroupChild)
        {
            var report = new GDPRReport();
            try
            {
                //set title, date and id
                report.Title = "Flowster Studio Personal Report";
                var dbUser = await _userManagementService.GetUserById(idGroupChild);
                report.CreatedFor = dbUser.Domain + @"\" + dbUser.Identifier;
                report.CreatedAt = DateTime.Now.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);
                //set logins
                var sessions = await _userSessionService.GetSessionsForUser(
                    dbUser.IsExternalUser.GetValueOrDefault() ? dbUser.Identifier : dbUser.Domain + @"\" + dbUser.Identifier);
                report.Logins = new List<GDPRReportSession>();
                foreach (var sess in sessions)
                {
                    var sesRep = new GDPRReportSession
                    {
                        EndDate = sess.EndDate?.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) ?? "",
                        Id = sess.Id,
                        LastActive = sess.LastActive?.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) ?? "",
                        MachineName = sess.MachineName,
                        StartDate = sess.StartDate?.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) ?? "",
                        Status = sess.Status,
                        Type = sess.Type,
                        Username = sess.Username
                    };
                    report.Logins.Add(sesRep);
                }
                // set workflow executions
                var filter = new WorkflowReportingSummaryFiltersVM
                {
                    PageSize = 10000,
                    PageNumber = 0,
                    SortColumn = ReportingSortColumnEnum.ASCName,
                    UserFilter = dbUser.Identifier,
                    Domain = dbUser.Domain

                };
                var wfSummary = await _reportingManagementService.WorkflowReportingSummaryFiltered(filter);
                report.WorkflowExecution = new List<WorkflowExecution>();
                foreach (var wfReport in wfSummary.WorkflowReports)
                {
                    var exec = new WorkflowExecution
                    {
                        Duration = wfReport.ExecDuration.ToString(),
                        ExecutedAt = wfReport.ExecTime.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture),
                        ExecutedBy = wfReport.User,
                        Status = wfReport.ExecStatus,
                        Timestamp = wfReport.Timestamp,
                        Version = wfReport.Version,
                        WorkflowName = wfReport.Name
                    };
                    report.WorkflowExecution.Add(exec);
                }
                //set mention logs

                var userMentionedLogs = await _reportingManagementService.GetTrackingMentions(dbUser.Identifier);
                report.WorkflowLog = new List<WorkflowLog>();
                report.WorkflowLog.AddRange(userMentionedLogs);

                //send report
                return report;
            }
            catch (Exception ex)
            {
                //to report too
                report.CreatedFor += " Error:" + ex.Message;
                return report;
            }
        }

        [HttpPost, Route("CreateGDPRReportSpecific")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<GDPRReport> CreateGDPRReportSpecific([FromBody] string domainUsername)
        {
            var report = new GDPRReport();
            try
            {
                //set title, date and id
                report.Title = "Flowster Studio Personal Report";
                var dbUser = await _userManagementService.GetUserForSamAccountAsync(domainUsername.Split(@"\").Last(),
                    domainUsername.Split(@"\").First());
                if (dbUser != null)
                {
                    report.CreatedFor = domainUsername;
                    report.CreatedAt = DateTime.Now.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);
                    //set logins
                    var sessions = await _userSessionService.GetSessionsForUser(
                        dbUser.IsExternalUser.GetValueOrDefault() ? dbUser.Identifier : dbUser.Domain + @"\" + dbUser.Identifier);
                    report.Logins = new List<GDPRReportSession>();
                    foreach (var sess in sessions)
                    {
                        var sesRep = new GDPRReportSession
                        {
                            EndDate = sess.EndDate?.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) ?? "",
                            Id = sess.Id,
                            LastActive = sess.LastActive?.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) ?? "",
                            MachineName = sess.MachineName,
                            StartDate = sess.StartDate?.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) ?? "",
                            Status = sess.Status,
                            Type = sess.Type,
                            Username = sess.Username
                        };
                        report.Logins.Add(sesRep);
                    }
                    // set workflow executions
                    var filter = new WorkflowReportingSummaryFiltersVM
                    {
                        PageSize = 10000,
                        PageNumber = 0,
                        SortColumn = ReportingSortColumnEnum.ASCName,
                        UserFilter = dbUser.Identifier,
                        Domain = dbUser.Domain

                    };
                    var wfSummary = await _reportingManagementService.WorkflowReportingSummaryFiltered(filter);
                    report.WorkflowExecution = new List<WorkflowExecution>();
                    foreach (var wfReport in wfSummary.WorkflowReports)
                    {
                        var exec = new WorkflowExecution
                        {
                            Duration = wfReport.ExecDuration.ToString(),
                            ExecutedAt = wfReport.ExecTime.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture),
                            ExecutedBy = wfReport.User,
                            Status = wfReport.ExecStatus,
                            Timestamp = wfReport.Timestamp,
                            Version = wfReport.Version,
                            WorkflowName = wfReport.Name
                        };
                        report.WorkflowExecution.Add(exec);
                    }

                    //set mention logs

                    var userMentionedLogs = await _reportingManagementService.GetTrackingMentions(dbUser.Identifier);
                    report.WorkflowLog = new List<WorkflowLog>();
                    report.WorkflowLog.AddRange(userMentionedLogs);

                    //send report
                    return report;
                }

                else
                {
                    report.CreatedFor = domainUsername;
                    report.CreatedAt = DateTime.Now.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);
                    var user = "";
                    var domain = "";
                    if (domainUsername.Contains("@"))
                    {
                        user = domainUsername;
                        domain = "";
                    }
                    else
                    {
                        user = domainUsername.Split(@"\").Last();
                        domain = domainUsername.Split(@"\").First();
                    }


                    //set logins
                    var sessions = await _userSessionService.GetSessionsForUser(
                        domainUsername);
                    report.Logins = new List<GDPRReportSession>();
                    foreach (var sess in sessions)
                    {
                        var sesRep = new GDPRReportSession
                        {
                            EndDate = sess.EndDate?.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) ?? "",
                            Id = sess.Id,
                            LastActive = sess.LastActive?.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) ?? "",
                            MachineName = sess.MachineName,
                            StartDate = sess.StartDate?.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) ?? "",
                            Status = sess.Status,
                            Type = sess.Type,
                            Username = sess.Username
                        };
                        report.Logins.Add(sesRep);
                    }
                    // set workflow executions
                    var filter = new WorkflowReportingSummaryFiltersVM
                    {
                        PageSize = 10000,
                        PageNumber = 0,
                        SortColumn = ReportingSortColumnEnum.ASCName,
                        UserFilter = user,
                        Domain = domain

                    };
                    var wfSummary = await _reportingManagementService.WorkflowReportingSummaryFiltered(filter);
                    report.WorkflowExecution = new List<WorkflowExecution>();
                    foreach (var wfReport in wfSummary.WorkflowReports)
                    {
                        var exec = new WorkflowExecution
                        {
                            Duration = wfReport.ExecDuration.ToString(),
                            ExecutedAt = wfReport.ExecTime.ToString(),
                            ExecutedBy = wfReport.User,
                            Status = wfReport.ExecStatus,
                            Timestamp = wfReport.Timestamp,
                            Version = wfReport.Version,
                            WorkflowName = wfReport.Name
                        };
                        report.WorkflowExecution.Add(exec);
                    }
                    //set mention logs

                    var userMentionedLogs = await _reportingManagementService.GetTrackingMentions(user);
                    report.WorkflowLog = new List<WorkflowLog>();
                    report.WorkflowLog.AddRange(userMentionedLogs);

                    //send report
                    return report;
                }



            }
            catch (Exception ex)
            {
                //to report too
                report.CreatedFor += " Error:" + ex.Message;
                return report;
            }
        }

        
        [ApiExplorerSettings(IgnoreApi = true)] // hide this method from swagger
        [HttpPost, Route("ContainsApprovalActivity")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<bool> ContainsApprovalActivity([FromBody] string source)
        {
            try
            {
                return _reportingManagementService.ContainsApprovalActivity(source);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost, Route("GetDownloadLinks")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<List<string>> GetDownloadLinks([FromBody] string workflowGuid)
        {
            try
            {
                return await _reportingManagementService.GetDownloadLinks(workflowGuid);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

#if LEFT_OUT // 147's WorkflowReportingSummary is out of its interface (written against another data model)
        [HttpPut, Route("WorkflowReportingSummary")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<WorkflowReportingVM> WorkflowReportingSummary([FromBody] WorkflowReportingSummaryOptionsVM options)
        {
            try
            {
                var status = EnumHelper.GetWorkflowStatusEnum(options.Status);

                var reports = await _reportingManagementService.WorkflowReportingSummary(
                    options.PageSize,
                    options.PageNumber,
                    options.SortColumn,
                    options.ShowApproval,
                    options.ShowApprovalActivity,
                    options.WorkflowStartFilter,
                    options.WorkflowEndFilter,
                    options.UserFilter,
                    options.Domain,
                    options.WorkflowNameFilter,
                    status,
                    options.TrackingValue,
                    options.ApprovedByUser,
                    options.ParameterValue);

                return reports;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }
#endif

#if LEFT_OUT // 147's GetAllWorkflowReportingSummary is out of its interface (written against another data model)
        [HttpPut, Route("GetAllWorkflowReportingSummary")]
        [DefaultFlowsterHeaders(excludeAuthorization: false, excludeCors: false, excludeAccessTokenKey: false)]
        public async Task<List<WorkflowReportingDto>> GetAllWorkflowReportingSummary([FromBody] WorkflowReportingSummaryOptionsVM options)
        {
            var status = EnumHelper.GetWorkflowStatusEnum(options.Status);
            return await _reportingManagementService.GetAllWorkflowReportingSummary(options.SortColumn,
                options.ShowApproval,
                options.ShowApprovalActivity,
                options.WorkflowStartFilter,
                options.WorkflowEndFilter,
                options.WorkflowNameFilter,
                status,
                options.TrackingValue,
                options.ApprovedByUser,
                options.ParameterValue,
                options.IsForRunningWfs,
                options.UserFilter,
                options.RunningWorkflowStartInterval,
                options.RunningWorkflowEndInterval);
        }
#endif
    }
}
