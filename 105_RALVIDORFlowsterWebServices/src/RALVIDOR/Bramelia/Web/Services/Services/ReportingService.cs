/*
 * Acts as the web tier's client for the reporting, user-session and scheduled-task endpoints of a
 * REST API, turning most method calls into a single HTTP request through the inherited GetAsync,
 * PostAsync and PutAsync helpers and returning the deserialized response. Routes are built from
 * route prefixes plus path segments or query strings, and compound arguments travel as tuple
 * bodies whose element order the server endpoint must match. Many later methods catch every
 * exception and return an empty list, empty string, false or a new object, so their callers see an
 * empty result rather than an exception. Two methods skip HTTP and read local text files instead,
 * and one builds a schedule-editing view model from the scheduled-task list.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Services.Extensions;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    /// <summary>
    /// Transport and app settings come from HttpClientService; this class adds no mutable state of
    /// its own beyond the readonly route prefixes below.
    /// </summary>
    public class ReportingService : HttpClientService, IReportingService
    {
        /// <summary>
        /// Prefix for reporting endpoints; most methods from GetLogs onward write the same
        /// "api/Reporting" text as a literal, so changing this value alone does not move those
        /// calls.
        /// </summary>
        readonly string _reportingControllerRoute = "api/Reporting";
        /// <summary>
        /// Prefix for the session endpoints, used by CloseNonActiveSessions, the portal/admin
        /// session queries, StartSession, EndSession, UpdateLastActive, ClearSessionsOlderThan and
        /// CheckSessionExistsAsync.
        /// </summary>
        readonly string _userSessionsControllerRoute = "api/UserSessions";
        /// <summary>
        /// Used only by GetScheduledWorkflowDataForEdit to fetch the repetitive schedules.
        /// </summary>
        readonly string _taskScheduledRoute = "api/TaskScheduled";

        /// <summary>
        /// The HttpContext is read once, here, so the app settings handed to the base class are
        /// those of the request in which this service was created.
        /// </summary>
        public ReportingService(HttpClient httpClient, IHttpContextAccessor contextAccessor) : base(httpClient, contextAccessor.HttpContext.GetAppSettings()) { }
        public async Task<DashboardDataDto> GetReportingDashboardData()
        {
            var result = await GetAsync<DashboardDataDto>($"{_reportingControllerRoute}/GetReportingDashboardData");

            return result;
        }

        /// <summary>
        /// Start and end may each be null; both travel together in a two-item Tuple body, so the
        /// server must read the range in the same order.
        /// </summary>
        public async Task<List<KeyValuePair<DateTime, int>>> GetExecutedWfChart(DateTime? start, DateTime? end)
        {
            string query = $"{_reportingControllerRoute}/GetExecutedWfChart";
            List<KeyValuePair<DateTime, int>> result = await PostAsync<List<KeyValuePair<DateTime, int>>>(query, new Tuple<DateTime?, DateTime?>(start, end));

            return result;
        }

        /// <summary>
        /// Sent as PUT with the whole filter object as the body rather than as query parameters.
        /// </summary>
        public async Task<WorkflowReportingVM> WorkflowReportingSummaryFiltered(WorkflowReportingSummaryFiltersVM filter)
        {
            var result = await PutAsync<WorkflowReportingVM>($"{_reportingControllerRoute}/WorkflowReportingSummaryFiltered", filter);

            return result;
        }

        /// <summary>
        /// Same PUT-with-filter pattern as WorkflowReportingSummaryFiltered, against the
        /// pending-summary endpoint.
        /// </summary>
        public async Task<WorkflowPendingVM> GetPendingWorkflowReportingSummary(WorkflowPendingFiltersVM filter)
        {
            var result = await PutAsync<WorkflowPendingVM>($"{_reportingControllerRoute}/PendingReportingSummaryFiltered", filter);

            return result;
        }       

        public async Task<int> GetTrackingDataId(string wfGuid)
        {
            // The guid is placed into the query string exactly as given.
            var route = $"{_reportingControllerRoute}/GetTrackingDataId?wfGuid={wfGuid}";
            var result = await GetAsync<int>(route);

            return result;
        }

        /// <summary>
        /// Defaults mean a plain call sends isApproval=False, idWfTimestamp=-1, skipTracking=False,
        /// skipHiddenCheck=False and skipVisibilityExpressionCheck=True; only the last flag
        /// defaults to true.
        /// </summary>
        public async Task<ReportingDataDto> GetReportingDataForHistory(string wfGuid, bool isApproval = false, int idWfTimestamp = -1, bool skipTracking = false, bool skipHiddenCheck = false, bool skipVisibilityExpressionCheck = true)
        {
            // string.Format renders each bool as "True" or "False", so the server must parse those
            // capitalized forms.
            var route = string.Format("{0}/GetReportingDataForHistory?wfGuid={1}&isApproval={2}&idWfTimestamp={3}&skipTracking={4}&skipHiddenCheck={5}&skipVisibilityExpressionCheck={6}", _reportingControllerRoute, wfGuid, isApproval, idWfTimestamp, skipTracking, skipHiddenCheck, skipVisibilityExpressionCheck);
            var result = await GetAsync<ReportingDataDto>(route);

            return result;
        }
        public async Task<string> GetTrackingDataById(int trackingId)
        {
            // The tracking id is a path segment here, and the response is returned as a raw string
            // for the caller to interpret.
            var route = string.Format("{0}/GetTrackingDataById/{1}", _reportingControllerRoute, trackingId);
            var result = await GetAsync<string>(route);

            return result;
        }

        public async Task<List<dynamic>> GetWorkflowTrackingDataApprovals(string wfGuid, int userId)
        {
            // Both guid and user id become path segments; the element type is dynamic, so the
            // shape of each item is whatever the deserializer builds from the server's JSON.
            var route = string.Format("{0}/GetWorkflowTrackingDataApprovals/{1}/{2}", _reportingControllerRoute, wfGuid, userId);
            var result = await GetAsync<List<dynamic>>(route);

            return result;
        }

        /// <summary>
        /// Builds the edit form for one recurring schedule by downloading every repetitive schedule
        /// and selecting the matching one on the client; when no schedule matches, the returned
        /// model keeps the view model's own defaults and no tab is filled.
        /// </summary>
        public async Task<AdministratorUpdateScheduleVM> GetScheduledWorkflowDataForEdit(int scheduleId)
        {
            List<WorkflowScheduleDto> scheduledWfs = await GetAsync<List<WorkflowScheduleDto>>($"{_taskScheduledRoute}/GetRepetitiveTimestampsScheduledAll");

            // FirstOrDefault keeps the first entry if several share the id and yields null when
            // none match, which the check below relies on.
            WorkflowScheduleDto scheduledWf = scheduledWfs.FirstOrDefault(wf => wf.IdWorkflowScheduled == scheduleId);

            AdministratorUpdateScheduleVM model = new AdministratorUpdateScheduleVM();
            if (scheduledWf != null)
            {
                model.SchedulerId = scheduledWf.SchedulerID.Value;

                // Inverts the stored flag: OnlyUserView true gives false, false gives true, and a
                // missing value gives false.
                model.ViewByAllUsers = scheduledWf.OnlyUserView.HasValue ? !scheduledWf.OnlyUserView.Value : false;
                model.Fallback = scheduledWf.Fallback;
                // A null SchedulerType falls back to the minute tab; any stored integer is cast to
                // ScheduleType as is.
                model.SelectedTab = (ScheduleType)(scheduledWf.SchedulerType.GetValueOrDefault((int)ScheduleType.Minute));

                // Each tab derives StopOnType with the same precedence: a stop-after value wins,
                // then a stop-on date, else Never. For example StopAfterMinute = 5 with
                // StopOnMinute also set still gives After; with both null it gives Never.
                model.MinutelyTab = new AdministratorEditScheduleTabVM {
                    ScheduleType = ScheduleType.Minute,
                    RepeatEach = scheduledWf.RepeatEachMinute,
                    StartTime = scheduledWf.StartMinute,
                    StopOnType = scheduledWf.StopAfterMinute != null ? StopOnType.After : (scheduledWf.StopOnMinute != null ? StopOnType.OnDate : StopOnType.Never),
                    StopAfter = scheduledWf.StopAfterMinute,
                    StopOnDate = scheduledWf.StopOnMinute,
                    StopNever = scheduledWf.StopNeverMinute
                };

                // Unlike the other tabs, a missing StartHour is replaced by the current local
                // time, so this tab always shows a start time.
                model.HourlyTab = new AdministratorEditScheduleTabVM
                {
                    ScheduleType = ScheduleType.Hour,
                    RepeatEach = scheduledWf.RepeatEachHour,
                    StartTime = scheduledWf.StartHour.HasValue ? scheduledWf.StartHour.GetValueOrDefault() : DateTime.Now,
                    StopOnType = scheduledWf.StopAfterHour != null ? StopOnType.After : (scheduledWf.StopOnHour != null ? StopOnType.OnDate : StopOnType.Never),
                    StopAfter = scheduledWf.StopAfterHour,
                    StopOnDate = scheduledWf.StopOnHour,
                    StopNever = scheduledWf.StopNeverHour
                };

                model.DailyTab = new AdministratorEditScheduleTabVM
                {
                    ScheduleType = ScheduleType.Day,
                    RepeatEach = scheduledWf.RepeatEachDaily,
                    StartTime = scheduledWf.StartTimeDaily,
                    StopOnType = scheduledWf.StopAfterDaily != null ? StopOnType.After : (scheduledWf.StopDaily != null ? StopOnType.OnDate : StopOnType.Never),
                    StopAfter = scheduledWf.StopAfterDaily,
                    StopOnDate = scheduledWf.StopDaily,
                    StopNever = scheduledWf.StopNeverDaily
                };

                // The weekly tab alone also carries the seven per-day repeat flags, copied one to
                // one.
                model.WeeklyTab = new AdministratorEditScheduleTabVM
                {
                    ScheduleType = ScheduleType.Week,
                    RepeatEach = scheduledWf.RepeatEachWeek,
                    StartTime = scheduledWf.StartWeek,
                    StopOnType = scheduledWf.Stop_AfterWeek != null ? StopOnType.After : (scheduledWf.Stop_onWeek != null ? StopOnType.OnDate : StopOnType.Never),
                    StopAfter = scheduledWf.Stop_AfterWeek,
                    StopOnDate = scheduledWf.Stop_onWeek,
                    StopNever = scheduledWf.Stop_neverWeek,
                    RepeatDayMWeek = scheduledWf.RepeatDayMWeek,
                    RepeatDayTWeek = scheduledWf.RepeatDayTWeek,
                    RepeatDayWWeek = scheduledWf.RepeatDayWWeek,
                    RepeatDayThWeek = scheduledWf.RepeatDayThWeek,
                    RepeatDayFrWeek = scheduledWf.RepeatDayFrWeek,
                    RepeatDaySaWeek = scheduledWf.RepeatDaySaWeek,
                    RepeatDaySuWeek = scheduledWf.RepeatDaySuWeek,
                };

                model.MonthlyTab = new AdministratorEditScheduleTabVM
                {
                    ScheduleType = ScheduleType.Month,
                    RepeatEach = scheduledWf.RepeatEachMonth,
                    StartTime = scheduledWf.StartMonth,
                    StopOnType = scheduledWf.StopAfterMonth != null ? StopOnType.After : (scheduledWf.StopOnMonth != null ? StopOnType.OnDate : StopOnType.Never),
                    StopAfter = scheduledWf.StopAfterMonth,
                    StopOnDate = scheduledWf.StopOnMonth,
                    StopNever = scheduledWf.StopNeverMonth,
                };

                model.YearlyTab = new AdministratorEditScheduleTabVM
                {
                    ScheduleType = ScheduleType.Year,
                    RepeatEach = scheduledWf.RepeatEachYearly,
                    StartTime = scheduledWf.StartTimeYearly,
                    StopOnType = scheduledWf.StopAfterYearly != null ? StopOnType.After : (scheduledWf.StopOnYearly != null ? StopOnType.OnDate : StopOnType.Never),
                    StopAfter = scheduledWf.StopAfterYearly,
                    StopOnDate = scheduledWf.StopOnYearly,
                    StopNever = scheduledWf.StopNeverYearly
                };
            }

            // All six tabs are filled from the same record whatever SelectedTab is, so switching
            // tabs in the form shows each stored setting.
            return model;
        }

        public async Task<string> GetStoragePath()
        {
            string result = await GetAsync<string>($"{_reportingControllerRoute}/GetStoragePath");
            return result;
        }

        public async Task<List<string>> GetDownloadLinks(string workflowGuid)
        {
            // The workflow guid is posted as the bare request body rather than in the route.
            List<string> result = await PostAsync<List<string>>($"{_reportingControllerRoute}/GetDownloadLinks", workflowGuid);
            return result;
        }

        public async Task<bool> CloseNonActiveSessions()
        {
            // A GET that the route name implies changes session state; the server's boolean result
            // is returned as is.
            bool result = await GetAsync<bool>($"{_userSessionsControllerRoute}/CloseNonActiveSessions");
            return result;
        }

        public async Task<List<Sessions>> GetPortalSessions(string userName, bool isAdmin, DateTime? startDate = null, DateTime? endDate = null)
        {
            // Null dates interpolate as empty text, giving "startDate=&endDate="; non-null dates
            // are formatted with the current culture, so the server must parse that format.
            return await GetAsync<List<Sessions>>($"{_userSessionsControllerRoute}/GetPortalSessions?userName={userName}&isAdmin={isAdmin}&startDate={startDate}&endDate={endDate}");
        }

        public async Task<List<Sessions>> GetAdminSessions()
        {
            return await GetAsync<List<Sessions>>($"{_userSessionsControllerRoute}/GetAdminSessions");
        }

        public async Task<int> StartSession(string username, string machinename, string type)
        {
            // The three values go into the query string as given, and the server's integer result
            // is returned unchanged.
            return await GetAsync<int>($"{_userSessionsControllerRoute}/StartSession?username={username}&machinename={machinename}&type={type}");
        }

        public async Task<bool> EndSession(int sessionId)
        {
            return await GetAsync<bool>($"{_userSessionsControllerRoute}/EndSession?sessionId={sessionId}");
        }

        public async Task<bool> UpdateLastActive(int sessionId)
        {
            return await GetAsync<bool>($"{_userSessionsControllerRoute}/UpdateLastActive?sessionId={sessionId}");
        }

        public async Task<bool> ClearSessionsOlderThan(int type, DateTime olderThan)
        {
            string query = $"{_userSessionsControllerRoute}/ClearSessionsOlderThan";
            // The value tuple is the body; the endpoint must accept the type and cutoff date in
            // that order.
            var res = await PostAsync<bool>(query, (type, olderThan));
            return res;
        }

        /// <summary>
        /// Reads a local file rather than calling the API: each line holding the guid and a "--"
        /// separator contributes the text after the first separator. Any exception, such as a
        /// missing folder or file, discards all results and returns an empty list.
        /// </summary>
        public List<string> GetUrlsByGuid(string guid)
        {
            try
            {
                List<string> urls = new List<string>();

                // The folder is a fixed path beneath the machine-wide common application-data
                // directory, so the result depends on the host running this web app.
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "CentralStorage");

                // Directory.GetFiles returns full paths, so the match is on any path that contains
                // the file name; the first match in enumeration order is used, and null when none
                // match makes the read below throw into the catch.
                string urlsFile = Directory.GetFiles(folder).FirstOrDefault(a => a.Contains("StorageProgramdata.bin"));

                // Lines are filtered by a plain substring match on the guid, so a guid appearing
                // anywhere in a line counts.
                var lines = File.ReadAllLines(urlsFile).Where(a => a.Contains(guid));

                foreach (var line in lines)
                {
                    if (line.Contains("--"))
                    {
                        var relay = line.Split(new string[] { "--" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        urls.Add(relay);
                    }
                }
                
                return urls;
            }
            catch { return new List<string>(); }
        }

        /// <summary>
        /// Same parsing as GetUrlsByGuid but over a different file, with one difference: the list
        /// is created before the try, so on an exception the paths gathered so far are returned
        /// instead of an empty list.
        /// </summary>
        public List<string> GetFilePathsByGuid(string guid)
        {
            List<string> urls = new List<string>();

            try
            {
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "CentralStorage");

                // Matches the first full path containing this file name; if none exists, the null
                // path makes ReadAllLines throw and an empty list comes back.
                string urlsFile = Directory.GetFiles(folder).FirstOrDefault(a => a.Contains("DownloadApps.bin"));
                
                var lines = File.ReadAllLines(urlsFile).Where(a => a.Contains(guid));

                foreach (var line in lines)
                {
                    if (line.Contains("--"))
                    {
                        var relay = line.Split(new string[] { "--" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        urls.Add(relay);
                    }
                }
                
                return urls;
            }
            catch { return urls; }
        }

        public async Task<TopStatistics> TopStatisticsForUser(int userId)
        {
            // The user id goes into the query string of a GET.
            var route = string.Format("{0}/TopStatisticsForUser?userId={1}", _reportingControllerRoute, userId);
            var result = await GetAsync<TopStatistics>(route);

            return result;
        }

        public async Task<Dictionary<DateTime, int>> GetExecutedWfChartForUser(DateTime? start, DateTime? end, int userId)
        {
            string route = $"{_reportingControllerRoute}/GetExecutedWfChartForUser";
            // Unlike GetExecutedWfChart, the result comes back as a dictionary keyed by date, and
            // the user id is the third item of the Tuple body.
            Dictionary<DateTime, int> result = await PostAsync<Dictionary<DateTime, int>>(route, new Tuple<DateTime?, DateTime?, int>(start, end, userId));

            return result;
        }
        /// <summary>
        /// The dashboard methods from here to GetDashboardWfExecutionsCategoriesInfoForUser share
        /// one pattern: post the given DTO to the same-named endpoint and return its view model,
        /// with no exception handling here.
        /// </summary>
        public async Task<DashboardWfTopVM> GetDashboardWfTopInfoForUser(DashboardWfTopInfoDto model)
        {
            string route = $"{_reportingControllerRoute}/GetDashboardWfTopInfoForUser";
            DashboardWfTopVM result = await PostAsync<DashboardWfTopVM>(route, model);

            return result;
        }
        public async Task<DashboardWfExecutionUsageVM> GetDashboardWfExecutionUsageInfoForUser(DashboardWfExecutionUsageInfoDto model)
        {
            string route = $"{_reportingControllerRoute}/GetDashboardWfExecutionUsageInfoForUser";
            DashboardWfExecutionUsageVM result = await PostAsync<DashboardWfExecutionUsageVM>(route, model);

            return result;
        }
        public async Task<DashboardWfCounterVM> GetDashboardWfCounterInfoForUser(DashboardWfCounterInfoDto model)
        {
            string route = $"{_reportingControllerRoute}/GetDashboardWfCounterInfoForUser";
            DashboardWfCounterVM result = await PostAsync<DashboardWfCounterVM>(route, model);

            return result;
        }
        public async Task<DashboardWfStatusVM> GetDashboardWfStatusInfoForUser(DashboardWfStatusInfoDto model)
        {
            string route = $"{_reportingControllerRoute}/GetDashboardWfStatusInfoForUser";
            DashboardWfStatusVM result = await PostAsync<DashboardWfStatusVM>(route, model);

            return result;
        }
        public async Task<DashboardWfApprovalRequestsVM> GetDashboardWfApprovalRequestsInfoForUser(DashboardWfApprovalRequestsInfoDto model)
        {
            string route = $"{_reportingControllerRoute}/GetDashboardWfApprovalRequestsInfoForUser";
            DashboardWfApprovalRequestsVM result = await PostAsync<DashboardWfApprovalRequestsVM>(route, model);

            return result;
        }
        public async Task<DashboardUsersCounterVM> GetDashboardUsersCounterInfoForUser(DashboardUsersCounterInfoDto model)
        {
            string route = $"{_reportingControllerRoute}/GetDashboardUsersCounterInfoForUser";
            DashboardUsersCounterVM result = await PostAsync<DashboardUsersCounterVM>(route, model);

            return result;
        }
        public async Task<DashboardWfExecutionsVM> GetDashboardWfExecutionsInfoForUser(DashboardWfExecutionsInfoDto model)
        {
            string route = $"{_reportingControllerRoute}/GetDashboardWfExecutionsInfoForUser";
            DashboardWfExecutionsVM result = await PostAsync<DashboardWfExecutionsVM>(route, model);

            return result;
        }

        /// <summary>
        /// Last of the dashboard calls; like the others it lets any exception from PostAsync reach
        /// the caller.
        /// </summary>
        public async Task<DashboardWfExecutionsCategoriesVM> GetDashboardWfExecutionsCategoriesInfoForUser(DashboardWfExecutionsCategoriesInfoDto model)
        {
            string route = $"{_reportingControllerRoute}/GetDashboardWfExecutionsCategoriesInfoForUser";
            DashboardWfExecutionsCategoriesVM result = await PostAsync<DashboardWfExecutionsCategoriesVM>(route, model);

            return result;
        }

        /// <summary>
        /// Posts the filter date as the bare body; any failure yields an empty list, so no logs and
        /// a failed call look alike to the caller.
        /// </summary>
        public async Task<List<Log>> GetLogs(System.DateTime filterDate)
        {
            const string route = "api/Reporting/GetLogs";
            try
            {
                return await PostAsync<List<Log>>(route, filterDate);
            }
            catch (Exception ex)
            {
                return new List<Log>();
            }
        }

        public async Task<Tuple<List<Log>, int>> GetLogsLL(DateTime filterDate, int pageSize = 0, int pageNumber = 0)
        {
            const string route = "api/Reporting/GetLogsLL";
            try
            {
                // pageSize and pageNumber default to 0 and are sent as nullable ints in the Tuple;
                // the fallback on failure is an empty list with a count of 0.
                return await PostAsync<Tuple<List<Log>, int>>(route, new Tuple<DateTime, int?, int?>(filterDate, pageSize, pageNumber));
            }
            catch (Exception ex)
            {
                return new Tuple<List<Log>, int>(new List<Log>(), 0);
            }
        }

        public async Task<List<Tuple<Components, int, bool>>> GetComponents()
        {
            const string route = "api/Reporting/GetComponentsStatusAndPing";
            try
            {
                // Posted with a null body; each result item pairs a component with an integer and
                // a flag as returned by the server.
                return await PostAsync<List<Tuple<Components, int, bool>>>(route, null);
            }
            catch (Exception ex)
            {
                return new List<Tuple<Components, int, bool>>();
            }
        }
        
        public async Task<PaginatedResponseVM> GetTrackingDataPaginatedByIdAsync(int id, TrackingDataPaginatedVM trackingData)
        {
            // The id goes in the path and the paging request in the body; exceptions are not
            // caught here.
            var trackingDataPaginated = await PostAsync<PaginatedResponseVM>($"{_reportingControllerRoute}/GetTrackingDataPaginatedById/{id.ToString()}", trackingData);
            return trackingDataPaginated;
        }

        public async Task<List<CertificateInfo>> GetCertificateList(string storeLocation, string storeName, bool showExpired)
        {
            const string route = "api/Reporting/GetCertificateList";
            try
            {
                // Store location, store name and the expired flag travel as a three-item Tuple in
                // that order; failure gives an empty list.
                return await PostAsync<List<CertificateInfo>>(route, new Tuple<string, string, bool>(storeLocation, storeName, showExpired));
            }
            catch (Exception ex)
            {
                return new List<CertificateInfo>();
            }
        }

        public async Task<string> BindCertificateToPort(string port, string thumbprint, string guid, string host)
        {
            const string route = "api/Reporting/BindCertificateToPort";
            try
            {
                // The server's text reply is returned; an empty string stands for any exception.
                return await PostAsync<string>(route, new Tuple<string, string, string, string>(port, thumbprint, guid, host));
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        public async Task<string> DeleteCertificateFromPort(string ip, string port)
        {
            const string route = "api/Reporting/DeleteCertificateFromPort";
            try
            {
                // Address and port are posted as a Tuple in that order; on failure the result is
                // an empty string.
                return await PostAsync<string>(route, new Tuple<string, string>(ip, port));
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        public async Task<GDPRReport> CreateGDPRReport(int idGroupChild)
        {
            const string route = "api/Reporting/CreateGDPRReport";
            try
            {
                // The group child id is the whole body; failure yields a freshly constructed
                // report object.
                return await PostAsync<GDPRReport>(route, idGroupChild);
            }
            catch (Exception ex)
            {
                return new GDPRReport();
            }
        }

        public async Task<GDPRReport> CreateGDPRReportSpecific(string domainUsername)
        {
            const string route = "api/Reporting/CreateGDPRReportSpecific";
            try
            {
                // Same as CreateGDPRReport, keyed by a domain user name sent as the bare body.
                return await PostAsync<GDPRReport>(route, domainUsername);
            }
            catch (Exception ex)
            {
                return new GDPRReport();
            }
        }

        public async Task<string> GetNetshInfo(string ip, string port, bool tableFormat = false)
        {
            const string route = "api/Reporting/GetNetshInfo";
            try
            {
                // tableFormat defaults to false and is the third Tuple item; any exception gives
                // an empty string.
                return await PostAsync<string>(route, new Tuple<string, string, bool>(ip, port, tableFormat));
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        public async Task<int> CheckSessionExistsAsync(string username, string machinename, string type)
        {
            // Mirrors StartSession's query parameters against a check endpoint and returns its
            // integer, with no exception handling.
            return await GetAsync<int>($"{_userSessionsControllerRoute}/CheckSessionExists?username={username}&machinename={machinename}&type={type}");
        }

        public async Task<bool> SaveDataTableConfiguration(int groupChildId, DataTableSection section, DataTableType type, string value)
        {
            const string route = "api/Reporting/SaveDataTableConfiguration";
            try
            {
                // The four values are sent as one value tuple in this order, and false is returned
                // on any exception.
                var dataTableConfig = (groupChildId, section, type, value);
                return await PostAsync<bool>(route, dataTableConfig);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public async Task<string> GetDataTableConfiguration(int groupChildId, DataTableSection section, DataTableType type)
        {
            // Enum values interpolate by name, so a defined member such as a section appears as
            // its identifier in the path; an undefined numeric value would appear as digits.
            var route = $"api/Reporting/GetDataTableConfiguration/{groupChildId}/{section}/{type}";
            try
            {
                return await GetAsync<string>(route);
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        public async Task<bool> ContainsApprovalActivity(string source)
        {
            const string route = "api/Reporting/ContainsApprovalActivity";
            try
            {
                // The source text is posted as the bare body; false covers both a negative answer
                // and any failure.
                return await PostAsync<bool>(route, source);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public async Task<bool> UpdateReportingParameter(int timestampId, ReportingParameter reportingParameter)
        {
            var route = $"api/Reporting/UpdateReportingParameter/{timestampId}";
            try
            {
                // The timestamp id is in the path and the parameter object is the body; false is
                // returned on any exception.
                return await PostAsync<bool>(route, reportingParameter);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public async Task<bool> UpdateReportingParameterDN(int timestampId, int paramID, string paramDN)
        {
            var route = $"api/Reporting/UpdateReportingParameterDN/{timestampId}";
            try
            {
                // Parameter id and its new text travel as a value tuple in that order alongside
                // the timestamp id in the path.
                return await PostAsync<bool>(route, (paramID, paramDN));
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public async Task<List<ReportingParameter>> GetReportingParametersByTimestamp(int timestampId)
        {
            var route = $"api/Reporting/GetReportingParametersByTimestamp/{timestampId}";
            try
            {
                // Any failure yields an empty list, so callers cannot tell it from a timestamp
                // with no parameters.
                return await GetAsync<List<ReportingParameter>>(route);
            }
            catch (Exception ex)
            {
                return new List<ReportingParameter>();
            }
        }
    }
}
