/*
 * Serves the administrator reporting area: most page actions return a partial view when the
 * session's "CurrentApp" is "newAdministrator" or isAdmin is set, and redirect to the inbox
 * otherwise. Data actions answer DataTables-style JSON built from the reporting, task, inbox,
 * scheduler and instance services. Per-user column layouts are stored as JSON through the
 * reporting service, and the execution logs layout is also cached in the session under
 * "ExecutionLogsSorting", where later sort requests map a column index to a sort field. Scheduled
 * workflows are exported as zips built under wwwroot/uploads. They are imported in two requests:
 * upload and extract, then create the timestamp, profiles and schedule from the extracted files.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.Reporting;
using RALVIDOR.Flowster.Web.Services;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Web.Controllers.Administrator
{
    /// <summary>
    /// Most actions read their user context from session keys such as "userID", "TenantId",
    /// "domain", "shortUsername" and "CurrentApp". They fall back to -1 when "userID" is missing,
    /// so service calls receive -1 rather than failing.
    /// </summary>
    public class ReportingController : Controller
    {
        /// <summary>
        /// These service references are set once by the constructor and shared by all actions;
        /// several actions block on their tasks with .Result instead of awaiting them.
        /// </summary>
        private readonly IReportingService _reportingService;
        private readonly ITaskScheduledService _taskScheduledService;
        private readonly IInboxService _inboxService;
        private readonly ITasksService _tasksService;
        /// <summary>
        /// WebRootPath from this environment is the base of the "uploads" folder that the import
        /// and export actions use as their working area.
        /// </summary>
        private readonly IHostingEnvironment _env;
        private readonly IInstanceService _instanceService;
        private readonly IUserService _userService;
        /// <summary>
        /// Only Index assigns this field; the other actions declare a local string of the same name
        /// that holds the "CurrentApp" session value and hides this field.
        /// </summary>
        private NavbarStyle navbarStyle;
        /// <summary>
        /// Read for the "GUID" key of the "RestApiOptions" section in About and ChangeBinding.
        /// </summary>
        public IConfiguration Configuration { get; }

        /// <summary>
        /// The first parameter is stored as the reporting service despite its name; every injected
        /// dependency is kept in a readonly field.
        /// </summary>
        public ReportingController(IReportingService historyService, ITaskScheduledService taskScheduledService, IInboxService inboxService, ITasksService tasksService, IConfiguration configuration
            , IHostingEnvironment env, IInstanceService instanceService, IUserService userService)
        {
            _reportingService = historyService;
            _taskScheduledService = taskScheduledService;
            _inboxService = inboxService;
            _tasksService = tasksService;
            _userService = userService;
            _env = env;
            _instanceService = instanceService;
            this.Configuration = configuration;
        }

        // GET: /<controller>/
        public IActionResult Index(bool isAdmin)
        {
            // The local string hides the NavbarStyle field and only holds the session's current
            // application name for the gate below.
            string navbarStyle = HttpContext.Session.GetString("CurrentApp");

            // Either the session marks the administrator app or the caller passes isAdmin=true;
            // unlike the other page actions, Index returns the same view when neither holds and
            // only skips the navbar reset.
            if (navbarStyle == "newAdministrator" || isAdmin)
            {
                //---> Create Navbar for styling
                this.navbarStyle = new NavbarStyle(HttpContext.Session);
                this.navbarStyle.ClearNavbar();
                HttpContext.Session.SetString("Reporting", "active");
            }
            // Index returns a full view, while the sibling actions return partial views meant to
            // be loaded into this page.
            return View();
        }

        public IActionResult Dashboard(bool isAdmin)
        {
            string navbarStyle = HttpContext.Session.GetString("CurrentApp");

            if (navbarStyle == "newAdministrator" || isAdmin)
            {
                HttpContext.Session.SetString("Reporting", "active");
                // The "Reporting" session flag is set before the partial view is returned, so the
                // navbar marks the reporting section as active.
                return PartialView("Dashboard");
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }

        /// <summary>
        /// The persist-state setting is looked up before the gate, so it is fetched even when the
        /// request ends in a redirect.
        /// </summary>
        public async Task<IActionResult> ExecutionLogs(bool isAdmin)
        {
            int? clientId = HttpContext.Session.GetInt32("clientID");
            bool showPersistState = true;
            if (clientId != null)
            {
                // The tenant setting is only consulted when the session has a client id; without
                // one the saved-state column stays shown.
                var hidePersistStateSetting = await _tasksService.GetCurrentTenantClientSettingValueByHash("Hide-PersistState").ConfigureAwait(false);
                // The comparison ignores case and treats null as not hidden: "TRUE" becomes "true"
                // and hides the column, while null, "false" or any other text leaves
                // showPersistState true.
                showPersistState = (hidePersistStateSetting?.ToLower()) != "true";
            }
            // The view reads this flag from ViewData to decide whether to render the persist-state
            // column.
            ViewData["showPersistState"] = showPersistState;

            string currentApp = HttpContext.Session.GetString("CurrentApp");

            if (currentApp == "newAdministrator" || isAdmin)
            {
                HttpContext.Session.SetString("Reporting", "active");
                return PartialView("ExecutionLogs");
            }
            return RedirectToAction("Index", "Inbox");
        }

        /// <summary>
        /// Same gate as Dashboard: the partial view when in the administrator app or isAdmin,
        /// otherwise the inbox.
        /// </summary>
        public IActionResult RunningWorkflows(bool isAdmin)
        {
            string navbarStyle = HttpContext.Session.GetString("CurrentApp");

            if (navbarStyle == "newAdministrator" || isAdmin)
            {
                HttpContext.Session.SetString("Reporting", "active");
                return PartialView("RunningWorkflows");
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }

        /// <summary>
        /// Pending workflows page; its table data comes from GetPendingWorkflowReportingSummary.
        /// </summary>
        public IActionResult PendingWorkflows(bool isAdmin)
        {
            string navbarStyle = HttpContext.Session.GetString("CurrentApp");

            if (navbarStyle == "newAdministrator" || isAdmin)
            {
                HttpContext.Session.SetString("Reporting", "active");
                return PartialView("PendingWorkflows");
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }

        /// <summary>
        /// Scheduled workflows page; its table data comes from GetTimestampsScheduledAll and its
        /// column layout from GetScheduleDataTableColumns.
        /// </summary>
        public IActionResult ScheduledWorkflows(bool isAdmin)
        {
            string navbarStyle = HttpContext.Session.GetString("CurrentApp");

            if (navbarStyle == "newAdministrator" || isAdmin)
            {
                HttpContext.Session.SetString("Reporting", "active");
                return PartialView("ScheduledWorkflows");
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }

        /// <summary>
        /// Admin sessions page; its table data comes from GetAdminSessions.
        /// </summary>
        public IActionResult AdminSessions(bool isAdmin)
        {
            string navbarStyle = HttpContext.Session.GetString("CurrentApp");

            if (navbarStyle == "newAdministrator" || isAdmin)
            {
                HttpContext.Session.SetString("Reporting", "active");
                return PartialView("AdminSessions");
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }

        public IActionResult PlatformLogs(bool isAdmin)
        {
            string navbarStyle = HttpContext.Session.GetString("CurrentApp");

            if (navbarStyle == "newAdministrator" || isAdmin)
            {
                HttpContext.Session.SetString("Reporting", "active");
                return PartialView("PlatformLogs");
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }
        /// <summary>
        /// Platform status page; the component list itself is rendered by PlatformStatusPartial,
        /// which has no gate of its own.
        /// </summary>
        public IActionResult PlatformStatus(bool isAdmin)
        {
            string navbarStyle = HttpContext.Session.GetString("CurrentApp");
            if (navbarStyle == "newAdministrator" || isAdmin)
            {
                HttpContext.Session.SetString("Reporting", "active");
                return PartialView("PlatformStatus");
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }

        /// <summary>
        /// Builds the component list and decides ViewBag.CanChangeCert, which the partial view uses
        /// to offer certificate changes; every service call blocks on .Result.
        /// </summary>
        public IActionResult PlatformStatusPartial()
        {
            var components = _reportingService.GetComponents().Result;



            //create can change cert variable
            int? tenantId = HttpContext.Session.GetInt32("TenantId");
            // The short user name and domain identify the user for the master-tenant check below.
            string shortUsername = HttpContext.Session.GetString("shortUsername");
            string domain = HttpContext.Session.GetString("domain");
            bool isMasterTenantUser = _tasksService.IsUserMasterTenant(shortUsername, domain).Result;
            List<TenantDto> tenants = this._instanceService.GetAllTenants().Result;
            // Tenants are sorted by Id so the first tenant is the one with the smallest Id; for
            // Ids 3, 1 and 7 that is tenant 1.
            TenantDto firstTenant = tenants.OrderBy(x => x.Id).FirstOrDefault();
            // Certificate changes are allowed for master-tenant users or when the session tenant
            // is the smallest-Id tenant; with tenants 3, 1 and 7 and session TenantId 1 the flag
            // is true, and a missing TenantId (null) never equals an Id.
            if (isMasterTenantUser || firstTenant.Id == tenantId)
            {
                ViewBag.CanChangeCert = true;
            }
            else
            {
                ViewBag.CanChangeCert = false;
            }

            return PartialView("PlatformStatusPartial", components);
        }

        /// <summary>
        /// Collects the component list, build and install dates, the platform GUID and third-party
        /// credits for the About partial view.
        /// </summary>
        public IActionResult About(bool isAdmin)
        {
            string navbarStyle = HttpContext.Session.GetString("CurrentApp");

            if (navbarStyle == "newAdministrator" || isAdmin)
            {
                var components = _reportingService.GetComponents().Result;

                // The build date shown is the last write time of the running assembly file,
                // formatted with Constants.DefaultDateFormat under the invariant culture.
                FileInfo file = new FileInfo(Assembly.GetExecutingAssembly().Location);
                DateTime buildDate=file.LastWriteTime;
                ViewData["buildDate"]=buildDate.ToString(RALVIDOR.Helpers.Constants.DefaultDateFormat, System.Globalization.CultureInfo.InvariantCulture);
                // The install date is read from the InstallDate setting and passed to the view as
                // returned.
                ViewData["installDate"] = _tasksService.GetSetting(SettingEnum.InstallDate).Result;
                ViewData["platformGuid"] = Configuration.GetSection("RestApiOptions")["GUID"];

                var credits = new List<CreditMember>();

                // CodeBase is a file URI, so it goes through Uri.LocalPath to get a plain file
                // system path before taking its directory.
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                var uri = new Uri(codeBase);
                string assemblyPath = uri.LocalPath;
                var parentPath = new DirectoryInfo(Path.GetDirectoryName(assemblyPath)).FullName;
                string creditsPath = Path.Combine(parentPath, "Credits");



                // The "Credits" folder must sit next to the assembly; GetDirectories throws if it
                // does not exist.
                DirectoryInfo dir = new DirectoryInfo(creditsPath);
                DirectoryInfo[] dirs = dir.GetDirectories();

                // Each subdirectory becomes one credit entry named after the directory, so the
                // list follows the directory listing order.
                foreach (DirectoryInfo subdir in dirs)
                {
                    var newCredit = new CreditMember();
                    newCredit.Name = subdir.Name;

                    FileInfo[] files = subdir.GetFiles("*.*");

                    foreach (FileInfo file2 in files)
                    {
                        // The match is on the full path, so text in the directory name counts too;
                        // "Homepage" is tested first, and when several files match, the last one
                        // read wins.
                        if (file2.FullName.Contains("Homepage"))
                        {
                            // Reading all the content of the file
                            // using File.ReadAllText() method
                            newCredit.HomePage = System.IO.File.ReadAllText(file2.FullName);
                        }
                        else if (file2.FullName.Contains("License"))
                        {
                            // Reading all the content of the file
                            // using File.ReadAllText() method
                            newCredit.LicenseContent = System.IO.File.ReadAllText(file2.FullName);
                        }
                    }
                    // An entry is added even if no Homepage or License file was found, leaving
                    // those properties unset.
                    credits.Add(newCredit);
                }
                ViewData["credits"] = credits;

                HttpContext.Session.SetString("Reporting", "active");
                return PartialView("About", components);
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }

        /// <summary>
        /// Lists users for the GDPR page; the user list is only loaded when the gate passes.
        /// </summary>
        public async Task<IActionResult> GDPR(bool isAdmin)
        {
            string currentApp = HttpContext.Session.GetString("CurrentApp");

            if (currentApp == "newAdministrator" || isAdmin)
            {
                // Only children whose ChildType is User are kept, so groups returned by
                // GetAllChildrenAsync are left out.
                var users = (await _userService.GetAllChildrenAsync()).Where(x => x.ChildType == GroupChildTypeEnum.User || x.ChildType == GroupChildTypeEnum.User).ToList();
                ViewData["users"] = users;
                HttpContext.Session.SetString("Reporting", "active");
                return PartialView("GDPR");
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }

        /// <summary>
        /// Returns the whole log list since a start date; without FromDate the window starts one
        /// month before the current local time.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> GetAllLogsData(ReportingLogsOptionsVM options)
        {
            DateTime date = DateTime.Now.AddMonths(-1);
            if (options.FromDate != null)
            {
                // FromDate must be exactly dd/MM/yyyy, so "05/03/2024"-style input parses while
                // "5/3/2024" throws a FormatException that is not caught here.
                date = DateTime.ParseExact(options.FromDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }

            var logs = await _reportingService.GetLogs(date).ConfigureAwait(false);


            // draw and recordsTotal are both the list length because this endpoint does not page.
            return Ok(new
            {
                draw = logs.Count,
                recordsTotal = logs.Count,
                data = logs
            });
        }


        /// <summary>
        /// Paged variant of GetAllLogsData: the service returns one page plus the total count as a
        /// tuple.
        /// </summary>
        public async Task<ActionResult> GetAllLogsDataLL(ReportingLogsOptionsVM options)
        {
            DateTime date = DateTime.Now.AddMonths(-1);
            // A DisplayLength of 0 leaves both page size and number at 0 and passes them to the
            // service as they are.
            var pageSize = 0;
            var pageNumber = 0;
            if (options.FromDate != null)
            {
                date = DateTime.ParseExact(options.FromDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            if (options.DisplayLength != 0)
            {
                pageSize = options.DisplayLength;
                // The page number is zero-based and derived from the row offset; DisplayStart 50
                // with DisplayLength 25 gives page 2, and an offset that is not a multiple rounds
                // down, so 60 with 25 also gives 2.
                pageNumber = options.DisplayStart / options.DisplayLength;
            }
            var data = await _reportingService.GetLogsLL(date, pageSize, pageNumber).ConfigureAwait(false);
            var logs = data.Item1;
            var logsTotalCount = data.Item2;

            // The total from the service, not the page length, is reported so the client can
            // compute the page count.
            return Ok(new
            {
                draw = logsTotalCount,
                recordsTotal = logsTotalCount,
                data = logs
            });
        }

        /// <summary>
        /// Maps a client column index back to a sort field through the layout cached under
        /// "ExecutionLogsSorting", which GetExecutionLogsDataTableColumns and
        /// SaveExecutionLogsColumns write; with Name=0 and Category=1 cached, index 0 yields
        /// SortColumnExecutionLogs.Name.
        /// </summary>
        private async Task<SortColumnExecutionLogs> GetSortIndexByCurrentColumnId(int columnOrderIndex)
        {
            try
            {
                // Without a cached layout the object is null and the method falls through to the
                // raw cast at the end.
                ExecutionLogsDataTableOrderIndex tableOrderIndex = HttpContext.Session.GetObjectFromJson<ExecutionLogsDataTableOrderIndex>("ExecutionLogsSorting");
                if (tableOrderIndex != null)
                {
                    PropertyInfo[] properties = tableOrderIndex.GetType().GetProperties();
                    // Each property value is unboxed to int, so a null property throws; the
                    // exception is caught, logged and the raw cast is used. If two properties hold
                    // the same index, the first in reflection order wins.
                    PropertyInfo propertyName = properties.FirstOrDefault(a => (int)a.GetValue(tableOrderIndex) == columnOrderIndex);
                    if (propertyName != null)
                    {
                        SortColumnExecutionLogs sortingLogs = SortColumnExecutionLogs.NotAvailable;
                        // The property name must equal an enum member name; otherwise TryParse
                        // fails and the raw cast below is used.
                        bool isOK = Enum.TryParse(propertyName.Name, out sortingLogs);
                        if (isOK)
                        {
                            return sortingLogs;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged with the request context and not rethrown, so sorting still
                // falls back to the raw index.
                await LogExceptionExtension.LogFlowsterException(e, HttpContext);
            }

            // The raw index is cast without checking that it names a defined member; an undefined
            // value reaches the callers' switch default and becomes NoSort.
            return (SortColumnExecutionLogs)columnOrderIndex;

        }

        /// <summary>
        /// Returns the stored file paths for a workflow run as JSON, or an empty array when there
        /// are none or the lookup throws.
        /// </summary>
        public async Task<JsonResult> GetLocalStoragePaths(string workflowGuid)
        {
            try
            {
                // This service call is synchronous, unlike most reporting calls in this
                // controller.
                var paths = _reportingService.GetFilePathsByGuid(workflowGuid);
                if (paths.Count > 0)
                {
                    return Json(paths);
                }
            }
            catch (Exception e)
            {
                await LogExceptionExtension.LogFlowsterException(e, HttpContext);
            }
            return Json(new string[0]);
        }

        /// <summary>
        /// Returns download links for a workflow run; null and empty results both become an empty
        /// JSON array, and errors are logged and also give an empty array.
        /// </summary>
        public async Task<JsonResult> GetDownloadLinks(string workflowGuid)
        {
            try
            {
                List<string> filesNames = await _reportingService.GetDownloadLinks(workflowGuid);
                if (filesNames != null)
                {
                    if (filesNames.Count > 0)
                    {
                        var jsonResult = Json(filesNames);
                        return jsonResult;
                    }
                }
                return Json(new string[0]);
            }
            catch (Exception e)
            {
                await LogExceptionExtension.LogFlowsterException(e, HttpContext);
                return Json(new string[0]);
            }
        }

        /// <summary>
        /// Execution logs query that pages, filters and sorts on the server; unlike
        /// GetAllWorkflowReportingSummary it passes the session user id and has no try/catch, so
        /// parse or service errors reach the caller.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> WorkflowReportingSummary(ReportingFilterOptionsVM options)
        {
            // The page length is kept in the session under "iDisplayLength" on every request.
            HttpContext.Session.SetInt32("iDisplayLength", options.DisplayLength);
            // The column index is translated through the cached execution logs layout before
            // choosing a sort.
            SortColumnExecutionLogs sortColumn = await GetSortIndexByCurrentColumnId(options.SortColumn);
            ReportingSortColumnEnum sort;
            switch (sortColumn)
            {
                case SortColumnExecutionLogs.Category:
                    // Only the exact string "asc" gives ascending order; "ASC", null or anything
                    // else gives the descending member.
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCCategory : ReportingSortColumnEnum.DESCCategory;
                    break;
                case SortColumnExecutionLogs.Name:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCName : ReportingSortColumnEnum.DESCName;
                    break;
                case SortColumnExecutionLogs.Version:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCVersion : ReportingSortColumnEnum.DESCVersion;
                    break;
                case SortColumnExecutionLogs.Timestamp:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCTimestamp : ReportingSortColumnEnum.DESCTimestamp;
                    break;
                case SortColumnExecutionLogs.User:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCExecBy : ReportingSortColumnEnum.DESCExecBy;
                    break;
                case SortColumnExecutionLogs.ExecTime:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCExecAt : ReportingSortColumnEnum.DESCExecAt;
                    break;
                case SortColumnExecutionLogs.ExecDuration:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCDuration : ReportingSortColumnEnum.DESCDuration;
                    break;
                case SortColumnExecutionLogs.Status:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCStatus : ReportingSortColumnEnum.DESCStatus;
                    break;
                default:
                    sort = ReportingSortColumnEnum.NoSort;
                    break;
            }
            int workflowReportsCount = 0;





            DateTime? fromDate = null;
            DateTime? toDate = null;

            if (options.FromDate != null)
            {
                fromDate = DateTime.ParseExact(options.FromDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            if (options.ToDate != null)
            {
                toDate = DateTime.ParseExact(options.ToDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }

            // The upper bound is moved one day ahead so the whole ToDate day is included: a ToDate
            // of the 5th becomes midnight of the 6th. A missing ToDate stays null.
            DateTime? endDate = toDate.HasValue ? toDate.Value.AddDays(1) : toDate;


            // Domain is always sent as an empty string and the report type is fixed to
            // ExecutionLogs.
            var filter = new WorkflowReportingSummaryFiltersVM()
            {
                SortColumn = sort,
                ShowOnlyApprovalWfs = options.ShowWorkflowsWithApproval,
                WorkflowStartFilter = fromDate,
                WorkflowEndFilter = endDate,
                UserFilter = options.UserName,
                Domain = "",
                WorkflowNameFilter = options.WorkflowName,
                Status = options.WorkflowStatus,
                TrackingValue = options.Tracking,
                ApprovedByUser = options.ApprovedByUser,
                ParameterValue = options.InArgumentValue,
                ReportType = ReportType.ExecutionLogs,
                UserId = HttpContext.Session.GetInt32("userID")
            };

            if (options.DisplayLength != 0)
            {
                filter.PageSize = options.DisplayLength;
                // Page number is DisplayStart / DisplayLength, zero-based; with DisplayLength 0
                // the paging properties keep their defaults.
                filter.PageNumber = options.DisplayStart / options.DisplayLength;
            }

            var wfSummary = await _reportingService.WorkflowReportingSummaryFiltered(filter).ConfigureAwait(false);
            workflowReportsCount = wfSummary.TotalCount;

            // draw and recordsTotal both carry the service total, not the page row count.
            return Ok(new
            {
                draw = workflowReportsCount,
                recordsTotal = workflowReportsCount,
                data = wfSummary.WorkflowReports
            });

        }

        /// <summary>
        /// Returns one page of tracking data for a record id; any exception is swallowed and the
        /// response is built from a newly constructed PaginatedResponseVM.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> GetTrackingDataPaginatedById(int id, TrackingDataPaginatedVM trackingData)
        {
            PaginatedResponseVM trackingDataResult = new PaginatedResponseVM();
            try
            {
                trackingDataResult = await _reportingService.GetTrackingDataPaginatedByIdAsync(id, trackingData);

            }
            catch (Exception)
            {
            }
            return Ok(new
            {
                draw = trackingDataResult.TotalRecords,
                recordsTotal = trackingDataResult.TotalRecords,
                data = trackingDataResult.Items
            });

        }

        /// <summary>
        /// Chart data for executed workflows between optional dd/MM/yyyy bounds; a blank bound is
        /// passed as null.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> GetExecutedWfChart(string start, string end)
        {
            DateTime? startTime = null;
            if (!string.IsNullOrWhiteSpace(start))
                startTime = DateTime.ParseExact(start, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime? endDate = null;
            if (!string.IsNullOrWhiteSpace(end))
                endDate = DateTime.ParseExact(end, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(1);
            var executedWfChart = await _reportingService.GetExecutedWfChart(startTime, endDate).ConfigureAwait(false);
            List<KeyValuePair<string, int>> resultList = new List<KeyValuePair<string, int>>();
            if (executedWfChart != null)
            {
                foreach (var item in executedWfChart)
                {
                    // Each key is formatted with Constants.DefaultDateFormat so the chart receives
                    // label strings with their counts; a null result gives an empty list.
                    resultList.Add(new KeyValuePair<string, int>(item.Key.ToString(Constants.DefaultDateFormat), item.Value));
                }
            }

            return Ok(resultList);
        }

        /// <summary>
        /// Pending workflows query; the sort column index is cast straight to SortColumnPending
        /// with no session layout lookup.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> GetPendingWorkflowReportingSummary(ReportingPendingFilterOptionsVM options)
        {
            SortColumnPending sortColumn = (SortColumnPending)options.SortColumn;
            ReportingPendingSortColumnEnum sort;
            switch (sortColumn)
            {
                case SortColumnPending.Id:
                    sort = options.SortDirection == "asc" ? ReportingPendingSortColumnEnum.ASCId : ReportingPendingSortColumnEnum.DESCId;
                    break;
                case SortColumnPending.Name:
                    sort = options.SortDirection == "asc" ? ReportingPendingSortColumnEnum.ASCName : ReportingPendingSortColumnEnum.DESCName;
                    break;
                case SortColumnPending.Version:
                    sort = options.SortDirection == "asc" ? ReportingPendingSortColumnEnum.ASCVersion : ReportingPendingSortColumnEnum.DESCVersion;
                    break;
                case SortColumnPending.SubmittedAt:
                    sort = options.SortDirection == "asc" ? ReportingPendingSortColumnEnum.ASCSubmittedAt : ReportingPendingSortColumnEnum.DESCSubmittedAt;
                    break;
                case SortColumnPending.RuntimeGroup:
                    sort = options.SortDirection == "asc" ? ReportingPendingSortColumnEnum.ASCRuntimeGroup : ReportingPendingSortColumnEnum.DESCRuntimeGroup;
                    break;
                case SortColumnPending.RuntimeBinding:
                    sort = options.SortDirection == "asc" ? ReportingPendingSortColumnEnum.ASCRuntimeBinding : ReportingPendingSortColumnEnum.DESCRuntimeBinding;
                    break;
                default:
                    sort = ReportingPendingSortColumnEnum.NoSort;
                    break;
            }
            List<PendingReportingDto> pendingWorkflowReports = new List<PendingReportingDto>();
            int pendingWorkflowReportsCount = 0;
            try
            {
                var filter = new WorkflowPendingFiltersVM()
                {
                    SortColumn = sort,
                    ReportType = ReportType.PendingWorkflows,
                    WorkflowName = options.WorkflowName
                };
                // The date range is applied only when both bounds are given, and neither bound is
                // shifted by a day.
                if (options.FromDate != null && options.ToDate != null)
                {
                    filter.FromDate = DateTime.ParseExact(options.FromDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    filter.ToDate = DateTime.ParseExact(options.ToDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                if (options.DisplayLength != 0)
                {
                    filter.PageSize = options.DisplayLength;
                    filter.PageNumber = options.DisplayStart / options.DisplayLength;
                }

                // Any exception in parsing or the service call is swallowed, giving an empty list
                // with count 0.
                var reports = await _reportingService.GetPendingWorkflowReportingSummary(filter).ConfigureAwait(false);
                pendingWorkflowReports = reports.WorkflowPendings;
                pendingWorkflowReportsCount = reports.TotalCount;
            }
            catch (Exception)
            {
            }

            return Ok(new
            {
                draw = pendingWorkflowReportsCount,
                recordsTotal = pendingWorkflowReportsCount,
                data = pendingWorkflowReports
            });
        }

        /// <summary>
        /// Serves both the execution logs and the running workflows tables, chosen by
        /// IsForRunningWfs.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> GetAllWorkflowReportingSummary(ReportingFilterOptionsVM options)
        {
            SortColumnExecutionLogs sortColumn = SortColumnExecutionLogs.NotAvailable;
            if (!options.IsForRunningWfs)
            {
                // Execution logs indexes go through the cached column layout because columns can
                // be reordered or hidden.
                sortColumn = await GetSortIndexByCurrentColumnId(options.SortColumn).ConfigureAwait(false);
            }
            else
            {
                RunningWorkflowsSort runningWfSort = (RunningWorkflowsSort)options.SortColumn;
                // For running workflows the index is cast to RunningWorkflowsSort and its member
                // name is parsed case-insensitively into SortColumnExecutionLogs; if the name does
                // not exist there, TryParse leaves the enum's zero value in sortColumn, not
                // NotAvailable.
                Enum.TryParse(runningWfSort.ToString(), true, out sortColumn);
            }
            ReportingSortColumnEnum sort;
            switch (sortColumn)
            {
                case SortColumnExecutionLogs.Category:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCCategory : ReportingSortColumnEnum.DESCCategory;
                    break;
                case SortColumnExecutionLogs.Name:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCName : ReportingSortColumnEnum.DESCName;
                    break;
                case SortColumnExecutionLogs.Version:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCVersion : ReportingSortColumnEnum.DESCVersion;
                    break;
                case SortColumnExecutionLogs.Timestamp:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCTimestamp : ReportingSortColumnEnum.DESCTimestamp;
                    break;
                case SortColumnExecutionLogs.User:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCExecBy : ReportingSortColumnEnum.DESCExecBy;
                    break;
                case SortColumnExecutionLogs.ExecTime:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCExecAt : ReportingSortColumnEnum.DESCExecAt;
                    break;
                case SortColumnExecutionLogs.ExecDuration:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCDuration : ReportingSortColumnEnum.DESCDuration;
                    break;
                case SortColumnExecutionLogs.Status:
                    sort = options.SortDirection == "asc" ? ReportingSortColumnEnum.ASCStatus : ReportingSortColumnEnum.DESCStatus;
                    break;
                default:
                    sort = ReportingSortColumnEnum.NoSort;
                    break;
            }
            List<WorkflowReportingDto> workflowReports = new List<WorkflowReportingDto>();
            int workflowReportsCount = 0;
            try
            {
                DateTime? fromDate = null;
                DateTime? toDate = null;
                if (options.FromDate != null)
                {
                    fromDate = DateTime.ParseExact(options.FromDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                if (options.ToDate != null)
                {
                    toDate = DateTime.ParseExact(options.ToDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                DateTime? runningStartDate = null;
                DateTime? runningEndDate = null;
                if (options.IsForRunningWfs)
                {
                    // The running-interval bounds are parsed only for the running workflows table,
                    // and the end bound gets no extra day.
                    if (!string.IsNullOrWhiteSpace(options.RunningWorkflowStartInterval))
                    {
                        runningStartDate = DateTime.ParseExact(options.RunningWorkflowStartInterval, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    }

                    if (!string.IsNullOrWhiteSpace(options.RunningWorkflowEndInterval))
                    {
                        runningEndDate = DateTime.ParseExact(options.RunningWorkflowEndInterval, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    }
                }

                // As elsewhere, ToDate is shifted by one day so that day is included.
                DateTime? endDate = toDate.HasValue ? toDate.Value.AddDays(1) : toDate;

                var filter = new WorkflowReportingSummaryFiltersVM()
                {
                    SortColumn = sort,
                    ShowOnlyApprovalWfs = options.ShowWorkflowsWithApproval,
                    WorkflowStartFilter = fromDate,
                    WorkflowEndFilter = endDate,
                    UserFilter = options.UserName,
                    WorkflowNameFilter = options.WorkflowName,
                    Status = options.WorkflowStatus,
                    TrackingValue = options.Tracking,
                    ApprovedByUser = options.ApprovedByUser,
                    ParameterValue = options.InArgumentValue,
                    RunningWorkflowStartInterval = runningStartDate,
                    RunningWorkflowEndInterval = runningEndDate,
                    ReportType = ReportType.ExecutionLogs
                };

                if (options.DisplayLength != 0)
                {
                    filter.PageSize = options.DisplayLength;
                    filter.PageNumber = options.DisplayStart / options.DisplayLength;
                }

                // Failures here are swallowed, so the table receives an empty list and a count of
                // 0 rather than an error.
                var reports = await _reportingService.WorkflowReportingSummaryFiltered(filter).ConfigureAwait(false);
                workflowReports = reports.WorkflowReports;
                workflowReportsCount = reports.TotalCount;
            }
            catch (Exception)
            {
            }
            // Parameters are shown unless the user's saved execution logs layout exists and hides
            // the DisplayValues column.
            bool showParameters = true;
            int? userId = HttpContext.Session.GetInt32("userID");
            //Get data table configuration for number of columns to display when showing report modal
            string dataTableConfiguration = await _reportingService.GetDataTableConfiguration(
                userId.GetValueOrDefault(-1),
                DataTableSection.ExecutionLogs,
                DataTableType.ColVisibility).ConfigureAwait(false);
            if (!string.IsNullOrWhiteSpace(dataTableConfiguration))
            {
                DataTableParametersConfiguration dataTableConfigurationObject = JsonConvert.DeserializeObject<DataTableParametersConfiguration>(dataTableConfiguration);
                //Check the display values setting
                int displayValuesEnabled = dataTableConfigurationObject?.ExecutionLogsColumns?.DisplayValues ?? -1;
                // Both checks are needed: {"ExecutionLogsColumns":{"DisplayValues":-1}} hides
                // parameters, but with ExecutionLogsColumns null the -1 comes from the fallback
                // and parameters stay shown.
                if (displayValuesEnabled < 0 && dataTableConfigurationObject?.ExecutionLogsColumns != null)
                {
                    showParameters = false;
                }
            }
            if (showParameters)
            {
                // One reporting-parameter lookup is made per row of the page, and only parameters
                // marked IsVisible are attached.
                foreach (WorkflowReportingDto workflowReport in workflowReports)
                {
                    //For each workflow see if the runtime user has permission to see the parameter display names and values
                    List<ReportingParameter> reportingParameters = await _reportingService.GetReportingParametersByTimestamp(workflowReport.ID_WF_Timestamp);
                    workflowReport.ReportingParameters = reportingParameters.Where(a => a.IsVisible).ToList();
                }
            }

            return Ok(new
            {
                draw = workflowReportsCount,
                recordsTotal = workflowReportsCount,
                data = workflowReports
            });
        }

        /// <summary>
        /// Stops running workflows one at a time; the returned list holds one result per GUID in
        /// request order.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> StopRunning(List<string> wfGuids)
        {
            var results = new List<bool>();
            foreach (var wfGuid in wfGuids)
            {
                bool result = await _inboxService.StopRunning(wfGuid);
                results.Add(result);
            }
            return Ok(results);
        }

        /// <summary>
        /// Deletes pending workflows sequentially, returning one bool per id in the same order.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> DeletePending(List<int> wfids)
        {
            List<bool> results = new List<bool>();
            foreach (var wfid in wfids)
            {
                bool result = await _inboxService.DeletePending(wfid);
                results.Add(result);
            }
            return Ok(results);
        }

        /// <summary>
        /// Stops scheduled workflows sequentially, returning one bool per id in the same order.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> StopScheduled(List<int> wfIds)
        {
            List<bool> results = new List<bool>();
            foreach (var wfId in wfIds)
            {
                bool result = await _taskScheduledService.StopScheduled(wfId);
                results.Add(result);
            }
            return Ok(results);
        }

        /// <summary>
        /// Builds the parameter list for a report row: either the stored visible parameters of a
        /// timestamp (fromReporting) or a JSON list sent by the client, then refreshes each with
        /// current values from the history data, matched by DisplayName.
        /// </summary>
        public async Task<List<ReportingParameter>> GetDataTableReportingParameters(string wfGuid, string parametersContent, int idWfTimestamp = -1, bool fromReporting = false)
        {
            try
            {
                List<ReportingParameter> parameters = new List<ReportingParameter>();
                if (fromReporting)
                {
                    parameters = await _reportingService.GetReportingParametersByTimestamp(idWfTimestamp).ConfigureAwait(false);
                    parameters = parameters.Where(a => a.IsVisible).ToList();
                }
                else
                {
                    //Get proper parameter values. 
                    //For the Schedule pages use the parsed values from the WorkflowParserHelper. 
                    //Timestamp-related reports will use GetReportingDataForHistoryAsync for the proper values.
                    parameters = JsonConvert.DeserializeObject<List<ReportingParameter>>(parametersContent);
                }
                // The history data is only fetched when there is at least one parameter to
                // refresh.
                if (parameters != null && parameters.Count > 0)
                {
                    ReportingDataDto reportingDataDto = await _reportingService.GetReportingDataForHistory(wfGuid,
                        false, idWfTimestamp, true, true).ConfigureAwait(false);
                    //Convert display values to proper value if coming from reporting
                    var currentParameters = reportingDataDto.Parameters;
                    List<ReportingParameter> reportingParameters = new List<ReportingParameter>();
                    foreach (ReportingParameter paramName in parameters)
                    {
                        //Get the update value for each parameter
                        var paramInfo = currentParameters.FirstOrDefault(a => a.DisplayName == paramName.DisplayName);
                        // A matched entry is only copied when its DisplayName is non-null, so
                        // parameters without such a match are left out of the returned list.
                        if (paramInfo.DisplayName!=null)
                        {
                            // SentValue falls back to "" while DisplayValue keeps a null value,
                            // and the control type defaults to TextBox; visibility flags come from
                            // the requested parameter, values from the history data.
                            var dataTableParameter = new ReportingParameter()
                            {
                                Name = paramInfo.DisplayName, 
                                SentValue = paramInfo.Value??"", 
                                DisplayValue = paramInfo.Value,
                                DisplayName = paramName.DisplayName??"",
                                ShowDisplayValue = paramName.ShowDisplayValue,
                                ShowSentValue = paramName.ShowSentValue,
                                IsVisible = paramName.IsVisible,
                                IsVirtual = paramName.IsVirtual,
                                ControlType = paramInfo.ControlType??CustomControlTypeEnum.TextBox
                            };

                            reportingParameters.Add(dataTableParameter);
                        }
                    }
                    return reportingParameters;
                }
            }
            catch (Exception e)
            {
                await LogExceptionExtension.LogFlowsterException(e, HttpContext);
            }
            // Reached for an empty or null parameter list and after a logged exception.
            return new List<ReportingParameter>();
        }

        /// <summary>
        /// Loads the tracking modal; the ViewData values let the modal issue its follow-up
        /// requests, and it opens on the "basic" tab.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> GetWorkflowTrackingDataModal(string wfGuid, bool isApproval = false, int idWfTimestamp = -1)
        {
            ReportingDataDto wfTrackingData = await _reportingService.GetReportingDataForHistory(wfGuid,
                                    isApproval, idWfTimestamp, true, true).ConfigureAwait(false);
            ViewData["WfGuid"] = wfGuid;
            ViewData["IsApproval"] = isApproval;
            ViewData["IdWfTimestamp"] = idWfTimestamp;
            ViewData["TrackingDataSelectedTab"] = "basic";

            return PartialView("WorkflowTrackingDataModal", wfTrackingData);
        }

        [HttpGet]
        public async Task<ActionResult> GetWorkflowTrackingDataApprovals(string wfGuid)
        {
            int userId = HttpContext.Session.GetInt32("userID").GetValueOrDefault(-1);
            // The "as" cast yields null when the service result is not a List<dynamic>, which is
            // then sent as data: null.
            List<dynamic> wfTrackingDataApprovals = await _reportingService.GetWorkflowTrackingDataApprovals(wfGuid, userId) as List<dynamic>;
            return Ok(new
            {
                data = wfTrackingDataApprovals
            });
        }

        /// <summary>
        /// Echoes the posted filter options into the modal so it can repeat the same query.
        /// </summary>
        [HttpPost]
        public ActionResult GetExecutionLogsReportModal(ReportingFilterOptionsVM options)
        {
            return PartialView("ExecutionLogsReportModal", options);

        }

        [HttpPost]
        public ActionResult GetRunningWorkflowsReportModal(ReportingFilterOptionsVM options)
        {
            return PartialView("RunningWorkflowsReportModal", options);

        }

        /// <summary>
        /// Refreshes client-sent visible schedule parameters with stored values; the scheduler
        /// returns tuples of name, sent value and display value, and virtual parameters are
        /// appended to the same list.
        /// </summary>
        public async Task<List<ReportingParameter>> GetSchedulingReportingParameters(int schedulerId, string visibleParametersContent)
        {
            try
            {
                var param = await _taskScheduledService.GetScheduleParameters(schedulerId);
                var virtualParam = await _taskScheduledService.GetVirtualScheduleParameters(schedulerId);
                param.AddRange(virtualParam);
                List<ReportingParameter> visibleParameters = JsonConvert.DeserializeObject<List<ReportingParameter>>(visibleParametersContent);
                if (visibleParameters != null)
                {
                    foreach (ReportingParameter visibleParameter in visibleParameters)
                    {
                        //Get the update value for each parameter
                        var paramInfo = param.FirstOrDefault(a => a.Item1 == visibleParameter.Name);
                        if (paramInfo != null)
                        {
                            visibleParameter.SentValue = paramInfo.Item2 ?? "";
                            // A blank display value falls back to the sent value: ("Region", "EU",
                            // "") gives SentValue "EU" and DisplayValue "EU", while ("Region",
                            // "EU", "Europe") gives DisplayValue "Europe".
                            visibleParameter.DisplayValue = string.IsNullOrWhiteSpace(paramInfo.Item3) ? paramInfo.Item2 ?? "" : paramInfo.Item3;
                        }
                    }
                    return visibleParameters;
                }
            }
            catch (Exception e)
            {
                await LogExceptionExtension.LogFlowsterException(e, HttpContext);
            }
            // A JSON "null" list or any logged exception results in an empty list.
            return new List<ReportingParameter>();
        }

        /// <summary>
        /// Lists scheduled workflows for the table, with visible reporting parameters attached
        /// unless the user's scheduling layout hides DisplayValues.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> GetTimestampsScheduledAll(ReportingFilterOptionsVM options)
        {
            int? userId = HttpContext.Session.GetInt32("userID");
            bool showParameters = true;
            //Get a list of the scheduled wfs
            var scheduledWfs = await ReportingHelper.GetReportingTimestampsScheduled(HttpContext, _taskScheduledService, _tasksService, options);
            // The saved layout is only read when there are rows; with none the parameter loop has
            // nothing to do.
            if(scheduledWfs.Any())
            {
                //Get data table configuration for number of columns to display when showing report modal
                string dataTableConfiguration = await _reportingService.GetDataTableConfiguration(
                    userId.GetValueOrDefault(-1),
                    DataTableSection.Scheduling,
                    DataTableType.ColVisibility).ConfigureAwait(false);
                if (!string.IsNullOrWhiteSpace(dataTableConfiguration))
                {
                    DataTableParametersConfiguration dataTableConfigurationObject = JsonConvert.DeserializeObject<DataTableParametersConfiguration>(dataTableConfiguration);
                    //Check the display values setting
                    int displayValuesColumn = dataTableConfigurationObject.SchedulingColumns?.DisplayValues ?? -1;
                    // As for execution logs, parameters are hidden only when SchedulingColumns
                    // exists and its DisplayValues is negative.
                    if (displayValuesColumn < 0 && dataTableConfigurationObject.SchedulingColumns != null)
                    {
                        showParameters = false;
                    }
                }
            }

            if (showParameters)
            {
                // One reporting-parameter lookup is made per scheduled workflow, keyed by its
                // TimestampId.
                foreach (WorkflowStartParametersDto scheduledWF in scheduledWfs)
                {
                    //For each scheduled WF see if the runtime user has permission to see the parameter display names and values
                    int timestampId = scheduledWF.TimestampId;
                    List<ReportingParameter> reportingParameters = await _reportingService.GetReportingParametersByTimestamp(timestampId);
                    scheduledWF.ReportingParameters = reportingParameters.Where(a => a.IsVisible).ToList();
                }
            }

            // draw and recordsTotal are the full list length since this endpoint returns every row
            // at once.
            return Ok(new
            {
                draw = scheduledWfs.Count,
                recordsTotal = scheduledWfs.Count,
                data = scheduledWfs
            });
        }

        [HttpPost]
        public ActionResult GetScheduledWorkflowsReportModal(ReportingFilterOptionsVM options)
        {
            return PartialView("ScheduledWorkflowsReportModal", options);
        }

        [HttpGet]
        public async Task<ActionResult> GetScheduledWorkflowEditModal(int scheduleId)
        {
            // Loads the editable schedule data for the edit modal by schedule id.
            AdministratorUpdateScheduleVM model = await _reportingService.GetScheduledWorkflowDataForEdit(scheduleId);
            return PartialView("ScheduledWorkflowEditModal", model);
        }

        /// <summary>
        /// Shows a schedule's parameters with password values masked; timestampId -1 is passed on
        /// when none is given.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> GetScheduledWorkflowViewParametersViewModal(int scheduleId, int timestampId = -1)
        {
            List<WorkflowParameterDto> workflowParameters = await _inboxService.GetParametersFromDB(timestampId, true, -1);

            List<Tuple<string, string, string>> scheduledWfParameters = await _taskScheduledService.GetScheduleParameters(scheduleId);

            List<Tuple<string, string, string>> virtualScheduledParameters = await _taskScheduledService.GetVirtualScheduleParameters(scheduleId);

            // Union on Tuple compares all three items by value, so a virtual parameter identical
            // in name, value and display value to a regular one appears once.
            scheduledWfParameters = scheduledWfParameters.Union(virtualScheduledParameters).ToList();

            for (int i = 0; i < scheduledWfParameters.Count; i++)
            {
                // A parameter is masked when its name matches a timestamp parameter whose control
                // type is PasswordBox; both the sent and display values become "Encrypted".
                if (workflowParameters.Any(workflowParameter => workflowParameter.ControlTypeID == CustomControlTypeEnum.PasswordBox && scheduledWfParameters[i].Item1 == workflowParameter.Name))
                {
                    scheduledWfParameters[i] = new Tuple<string, string, string>(scheduledWfParameters[i].Item1, "Encrypted", "Encrypted");
                }
            }

            return PartialView("ViewParametersModal", scheduledWfParameters);
        }

        /// <summary>
        /// Returns the scheduler's bool directly as the response body.
        /// </summary>
        [HttpPost]
        public async Task<bool> UpdateScheduledWorkflow(AdministratorUpdateScheduleVM administratorUpdateSchedule)
        {
            bool result = await _taskScheduledService.EditScheduledWorkflowFromAdministrator(administratorUpdateSchedule);
            return result;
        }

        /// <summary>
        /// Delegates to ReportingHelper with the session user id, or -1 when there is none.
        /// </summary>
        public async Task<JsonResult> GetReportingParameters(int id)
        {
            int userId = HttpContext.Session.GetInt32("userID").GetValueOrDefault(-1);
            List<ReportingParameter> listParams = await ReportingHelper.GetReportingParameters(_inboxService, _reportingService, id, userId);
            return Json(listParams);
        }

        /// <summary>
        /// Builds a reporting parameter from the stored parameter's name and display name plus the
        /// given flags and ids, and saves it for the timestamp; errors are logged and return false.
        /// </summary>
        private async Task<bool> AddReportingParameter(int parameterId, int timestampId, bool isVisible, bool isVirtual = false, bool showSentValue = false, bool showDisplayValue = false)
        {
            try
            {
                //Get the parameter name and display name
                WorkflowParameterDto parameterFound = await _tasksService.GetParameterValues(parameterId, false);
                ReportingParameter newReportingParameter = new ReportingParameter()
                {
                    DisplayName = parameterFound.DisplayName,
                    Id = parameterId,
                    IsVirtual = isVirtual,
                    IsVisible = isVisible,
                    Name = parameterFound.Name,
                    ShowDisplayValue = showDisplayValue,
                    ShowSentValue = showSentValue
                };
                bool result = await _reportingService.UpdateReportingParameter(timestampId, newReportingParameter);
                return result;
            }
            catch (Exception e)
            {
                await LogExceptionExtension.LogFlowsterException(e, HttpContext);
                return false;
            }
        }

        /// <summary>
        /// Saves visibility flags for one parameter of a timestamp; Id and IsVirtual are taken from
        /// the stored parameter, the visibility flags from the request, and errors give false.
        /// </summary>
        public async Task<JsonResult> UpdateParameterVisibility(int timestampId, int parameterId, bool isVisible, bool isVirtual = false, bool showSentValue = false, bool showDisplayValue = false)
        {
            try
            {
                //Get the parameter name and display name
                WorkflowParameterDto parameterFound = await _tasksService.GetParameterValues(parameterId, false);
                ReportingParameter reportingParameter = new ReportingParameter();
                reportingParameter.DisplayName = parameterFound.DisplayName;
                reportingParameter.Id = parameterFound.Id;
                reportingParameter.IsVirtual = parameterFound.IsVirtual;
                reportingParameter.IsVisible = isVisible;
                reportingParameter.Name = parameterFound.Name;
                reportingParameter.ShowDisplayValue = showDisplayValue;
                reportingParameter.ShowSentValue = showSentValue;
                bool result = await _reportingService.UpdateReportingParameter(timestampId, reportingParameter);
                return Json(result);
            }
            catch (Exception e)
            {
                await LogExceptionExtension.LogFlowsterException(e, HttpContext);
            }
            return Json(false);
        }

        /// <summary>
        /// Returns the scheduling table's column layout: the user's saved layout, or a default
        /// order numbered 0 to 18 when none is stored.
        /// </summary>
        public async Task<JsonResult> GetScheduleDataTableColumns()
        {

            ScheduleDataTableOrderIndex dataTableOrderIndex = new ScheduleDataTableOrderIndex();
            int userId = HttpContext.Session.GetInt32("userID").GetValueOrDefault(-1);
            string result = await _reportingService.GetDataTableConfiguration(userId, DataTableSection.Scheduling, DataTableType.ColVisibility);
            var dataTableConfig = JsonConvert.DeserializeObject<DataTableParametersConfiguration>(result);
            // Falls back to defaults when the stored text is blank, deserializes to null, or has
            // no SchedulingColumns.
            if (string.IsNullOrWhiteSpace(result) || dataTableConfig == null || (dataTableConfig != null && dataTableConfig.SchedulingColumns == null))
            {
                dataTableOrderIndex.Category = 0;
                dataTableOrderIndex.WorkflowDisplayName = 1;
                dataTableOrderIndex.Version = 2;
                dataTableOrderIndex.WfTimestamp = 3;
                dataTableOrderIndex.DisplayValues = 4;
                dataTableOrderIndex.GroupChildDisplayName = 5;
                dataTableOrderIndex.StartTime = 6;
                dataTableOrderIndex.Timestamp = 7;
                dataTableOrderIndex.NextRunTime = 8;
                dataTableOrderIndex.TimeRange = 9;
                dataTableOrderIndex.OnlyUserView = 10;
                dataTableOrderIndex.Fallback = 11;
                dataTableOrderIndex.Comments = 12;
                dataTableOrderIndex.ScheduledRepetitiveType = 13;
                dataTableOrderIndex.Actions = 14;
                dataTableOrderIndex.WfSchedulerId = 15;
                dataTableOrderIndex.HasRun = 16;
                dataTableOrderIndex.TimestampId = 17;
                dataTableOrderIndex.ScheduleWfState = 18;
            }
            else
            {
                // Saved indexes are used as stored, without the renumbering done for the execution
                // logs layout.
                dataTableOrderIndex = dataTableConfig.SchedulingColumns;
            }

            // The last four columns are passed with isVisible false so they exist for data binding
            // but are hidden and not searchable.
            return Json(new SchedulingDataTable() {
                Category = GetDataTableColumn(dataTableOrderIndex.Category), 
                Version = GetDataTableColumn(dataTableOrderIndex.Version), 
                DisplayValues = GetDataTableColumn(dataTableOrderIndex.DisplayValues), 
                WorkflowDisplayName = GetDataTableColumn(dataTableOrderIndex.WorkflowDisplayName), 
                WfTimestamp = GetDataTableColumn(dataTableOrderIndex.WfTimestamp),
                GroupChildDisplayName = GetDataTableColumn(dataTableOrderIndex.GroupChildDisplayName),
                StartTime = GetDataTableColumn(dataTableOrderIndex.StartTime),
                Timestamp = GetDataTableColumn(dataTableOrderIndex.Timestamp),
                NextRunTime = GetDataTableColumn(dataTableOrderIndex.NextRunTime),
                TimeRange = GetDataTableColumn(dataTableOrderIndex.TimeRange),
                OnlyUserView = GetDataTableColumn(dataTableOrderIndex.OnlyUserView),
                Fallback = GetDataTableColumn(dataTableOrderIndex.Fallback),
                Comments = GetDataTableColumn(dataTableOrderIndex.Comments),
                ScheduledRepetitiveType = GetDataTableColumn(dataTableOrderIndex.ScheduledRepetitiveType),
                Actions = GetDataTableColumn(dataTableOrderIndex.Actions),
                WfSchedulerId = GetDataTableColumn(dataTableOrderIndex.WfSchedulerId, false),
                HasRun = GetDataTableColumn(dataTableOrderIndex.HasRun, false),
                TimestampId = GetDataTableColumn(dataTableOrderIndex.TimestampId, false),
                ScheduleWfState = GetDataTableColumn(dataTableOrderIndex.ScheduleWfState, false)});
        }

        /// <summary>
        /// Hidden columns get value null
        /// </summary>
        /// <param name="orderIndex"></param>
        /// <param name="isVisible"></param>
        /// <returns></returns>
        public DataTableColumn GetDataTableColumn(int orderIndex, bool isVisible=true)
        {
            
            // Only -1 means removed; any other value, including other negatives, produces a column
            // object with that OrderIndex.
            if (orderIndex == -1)
            {
                //Not visible, so sorting is not available
                return null;
            }
            if (!isVisible)
            {
                //Hidden column without sorting/searching
                return new DataTableColumn {
                    IsSearchable = false,
                    IsVisible = false,
                    OrderIndex = orderIndex
                };
            }
            else
            {
                return new DataTableColumn { 
                    IsSearchable = true,
                    IsVisible = true,
                    OrderIndex = orderIndex};
            }
            
            
        }

        /// <summary>
        /// Clears only the scheduling layout and keeps other sections of the user's configuration,
        /// so the next GetScheduleDataTableColumns call returns the default order.
        /// </summary>
        public async Task<JsonResult> ResetSchedulingColumnsConfiguration()
        {
            int userId = HttpContext.Session.GetInt32("userID").GetValueOrDefault(-1);
            string dataTableConfig = await _reportingService.GetDataTableConfiguration(userId, DataTableSection.Scheduling, DataTableType.ColVisibility);
            //Deserialize to get last datatable configuration
            DataTableParametersConfiguration dataTableConfigObject = JsonConvert.DeserializeObject<DataTableParametersConfiguration>(dataTableConfig);
            // A missing or empty configuration starts from a new object so the save below still
            // writes valid JSON.
            if (dataTableConfigObject == null)
            {
                dataTableConfigObject = new DataTableParametersConfiguration();
            }
            //Set scheduling columns to default value null
            dataTableConfigObject.SchedulingColumns = null;
            //Serialize new data table configuration
            string serializedObject = JsonConvert.SerializeObject(dataTableConfigObject);
            //Save the new data table configuration
            bool result = await _reportingService.SaveDataTableConfiguration(userId, DataTableSection.Scheduling, DataTableType.ColVisibility, serializedObject);
            return Json(result);
        }

        /// <summary>
        /// Replaces the scheduling layout with the posted indexes as sent; other sections of the
        /// stored configuration are preserved.
        /// </summary>
        public async Task<JsonResult> SaveSchedulingColumns(ScheduleDataTableOrderIndex columnsConfiguration)
        {
            int userId = HttpContext.Session.GetInt32("userID").GetValueOrDefault(-1);
            string dataTableConfig = await _reportingService.GetDataTableConfiguration(userId, DataTableSection.Scheduling, DataTableType.ColVisibility);
            //Deserialize to get last datatable configuration
            DataTableParametersConfiguration dataTableConfigObject = JsonConvert.DeserializeObject<DataTableParametersConfiguration>(dataTableConfig);
            if (dataTableConfigObject == null)
            {
                dataTableConfigObject = new DataTableParametersConfiguration();
            }
            //Set new scheduling columns configuration object
            dataTableConfigObject.SchedulingColumns = columnsConfiguration;
            //Serialize new data table configuration
            string data = JsonConvert.SerializeObject(dataTableConfigObject);
            //Save the new data table configuration
            bool result = await _reportingService.SaveDataTableConfiguration(userId, DataTableSection.Scheduling, DataTableType.ColVisibility, data);
            return Json(result);
        }

        /// <summary>
        /// Returns the execution logs layout and caches it in the session for sort lookups; a saved
        /// layout is renumbered so visible columns get consecutive indexes.
        /// </summary>
        public async Task<JsonResult> GetExecutionLogsDataTableColumns()
        {
            ExecutionLogsDataTableOrderIndex dataTableOrderIndex = new ExecutionLogsDataTableOrderIndex();
            int userId = HttpContext.Session.GetInt32("userID").GetValueOrDefault(-1);
            string result = await _reportingService.GetDataTableConfiguration(userId, DataTableSection.ExecutionLogs, DataTableType.ColVisibility);
            var dataTableConfig = JsonConvert.DeserializeObject<DataTableParametersConfiguration>(result);
            // Defaults cover 13 columns numbered 0 to 12 when nothing usable is stored.
            if (string.IsNullOrWhiteSpace(result) || dataTableConfig == null || (dataTableConfig != null && dataTableConfig.ExecutionLogsColumns == null))
            {
                dataTableOrderIndex.Category = 0;
                dataTableOrderIndex.Name = 1;
                dataTableOrderIndex.Version = 2;
                dataTableOrderIndex.Timestamp = 3;
                dataTableOrderIndex.User = 4;
                dataTableOrderIndex.ExecTime = 5;
                dataTableOrderIndex.ExecDuration = 6;
                dataTableOrderIndex.Status = 7;
                dataTableOrderIndex.Details = 8;
                dataTableOrderIndex.DisplayValues = 9;
                dataTableOrderIndex.SavedState = 10;
                dataTableOrderIndex.PersistanceDetails = 11;
                dataTableOrderIndex.CentralStoragePath = 12;
            }
            else
            {
                dataTableOrderIndex = dataTableConfig.ExecutionLogsColumns;
                PropertyInfo[] columns = dataTableOrderIndex.GetType().GetProperties();

                // Columns that are null or -1 are skipped and the rest are ordered by their stored
                // index; OrderBy keeps reflection order for ties.
                var orderedColumns = columns.Where(a => a.GetValue(dataTableOrderIndex) != null && (int)a.GetValue(dataTableOrderIndex) != -1).OrderBy(x => x.GetValue(dataTableOrderIndex));
                int i = 0;
                foreach (var column in orderedColumns)
                {
                    // Renumbering closes gaps: Category=0, Name=3, Version=-1, Timestamp=5 becomes
                    // Category 0, Name 1, Timestamp 2, with Version left at -1. Only the session
                    // copy changes; the stored configuration keeps its original numbers.
                    column.SetValue(dataTableOrderIndex, i);
                    i++;
                }

            }

            // This cached layout is what GetSortIndexByCurrentColumnId reads, so sorting relies on
            // this action having run in the session first.
            HttpContext.Session.SetObjectAsJson("ExecutionLogsSorting",dataTableOrderIndex);

            return Json(new ExecutionLogsDataTable()
            {
                Category = GetDataTableColumn(dataTableOrderIndex.Category), 
                Version = GetDataTableColumn(dataTableOrderIndex.Version), 
                DisplayValues = GetDataTableColumn(dataTableOrderIndex.DisplayValues), 
                Name = GetDataTableColumn(dataTableOrderIndex.Name), 
                Timestamp = GetDataTableColumn(dataTableOrderIndex.Timestamp),
                User = GetDataTableColumn(dataTableOrderIndex.User),
                ExecTime = GetDataTableColumn(dataTableOrderIndex.ExecTime),
                ExecDuration = GetDataTableColumn(dataTableOrderIndex.ExecDuration),
                Status = GetDataTableColumn(dataTableOrderIndex.Status),
                Details = GetDataTableColumn(dataTableOrderIndex.Details),
                SavedState = GetDataTableColumn(dataTableOrderIndex.SavedState),
                PersistanceDetails = GetDataTableColumn(dataTableOrderIndex.PersistanceDetails),
                CentralStoragePath = GetDataTableColumn(dataTableOrderIndex.CentralStoragePath)
            });
        }

        /// <summary>
        /// Clears the stored execution logs layout and the session copy so sorting falls back to
        /// raw column indexes until the layout is requested again.
        /// </summary>
        public async Task<JsonResult> ResetExecutionLogsColumnsConfiguration()
        {
            int userId = HttpContext.Session.GetInt32("userID").GetValueOrDefault(-1);
            string dataTableConfig = await _reportingService.GetDataTableConfiguration(userId, DataTableSection.ExecutionLogs, DataTableType.ColVisibility);
            //Deserialize to get last datatable configuration
            DataTableParametersConfiguration dataTableConfigObject = JsonConvert.DeserializeObject<DataTableParametersConfiguration>(dataTableConfig);
            if (dataTableConfigObject == null)
            {
                dataTableConfigObject = new DataTableParametersConfiguration();
            }
            //Set ExecutionLogsColumns to default value null
            dataTableConfigObject.ExecutionLogsColumns = null;
            HttpContext.Session.Remove("ExecutionLogsSorting");
            //Serialize new data table configuration
            string serializedObject = JsonConvert.SerializeObject(dataTableConfigObject);
            //Save the new data table configuration
            bool result = await _reportingService.SaveDataTableConfiguration(userId, DataTableSection.ExecutionLogs, DataTableType.ColVisibility, serializedObject);
            return Json(result);
        }

        /// <summary>
        /// Stores the posted layout and caches it in the session as posted, without renumbering;
        /// the renumbered form appears only after GetExecutionLogsDataTableColumns runs again.
        /// </summary>
        public async Task<JsonResult> SaveExecutionLogsColumns(ExecutionLogsDataTableOrderIndex columnsConfiguration)
        {
            int userId = HttpContext.Session.GetInt32("userID").GetValueOrDefault(-1);
            string dataTableConfig = await _reportingService.GetDataTableConfiguration(userId, DataTableSection.ExecutionLogs, DataTableType.ColVisibility);
            //Deserialize to get last datatable configuration
            DataTableParametersConfiguration dataTableConfigObject = JsonConvert.DeserializeObject<DataTableParametersConfiguration>(dataTableConfig);
            if (dataTableConfigObject == null)
            {
                dataTableConfigObject = new DataTableParametersConfiguration();
            }
            //Set execution logs columns configuration object
            dataTableConfigObject.ExecutionLogsColumns = columnsConfiguration;
            HttpContext.Session.SetObjectAsJson("ExecutionLogsSorting", columnsConfiguration);
            //Serialize new data table configuration
            string data = JsonConvert.SerializeObject(dataTableConfigObject);
            //Save the new data table configuration
            bool result = await _reportingService.SaveDataTableConfiguration(userId, DataTableSection.ExecutionLogs, DataTableType.ColVisibility, data);
            return Json(result);
        }

        [HttpGet]
        public async Task<ActionResult> GetDashboardData()
        {
            // Returns the dashboard figures object as JSON without changes.
            DashboardDataDto reportingDashboardData = await _reportingService.GetReportingDashboardData();
            return Ok(reportingDashboardData);
        }

        /// <summary>
        /// Lists admin sessions with in-memory filtering on user name and start date.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> GetAdminSessions(ReportingFilterOptionsAdminSessions reportingFilterOptions)
        {

            List<Sessions> sessions = new List<Sessions>();
            try
            {
                try
                {
                    // Closing inactive sessions is attempted first so the list reflects current
                    // sessions; any failure there is ignored.
                    await _reportingService.CloseNonActiveSessions();
                }
                catch
                {

                }

                sessions = await _reportingService.GetAdminSessions();

                if (!string.IsNullOrWhiteSpace(reportingFilterOptions.UserName))
                {
                    // The user name filter is a case-sensitive substring match on Username.
                    sessions = sessions.Where(x => x.Username.Contains(reportingFilterOptions.UserName)).ToList();
                }
                if (reportingFilterOptions.FromDate != null)
                {
                    // Both bounds are strict and compared against midnight of the given day, so a
                    // ToDate of the 5th keeps only sessions starting before the 5th, unlike the
                    // other reports that add a day.
                    sessions = sessions.Where(x => x.StartDate > DateTime.ParseExact(reportingFilterOptions.FromDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None)).ToList();
                }
                if (reportingFilterOptions.ToDate != null)
                {
                    sessions = sessions.Where(x => x.StartDate < DateTime.ParseExact(reportingFilterOptions.ToDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None)).ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return Ok(new
            {
                draw = sessions.Count,
                recordsTotal = sessions.Count,
                data = sessions
            });
        }

        [HttpPost]
        public async Task<IActionResult> LoadPersistenceDetails(string wfGuid)
        {
            // Loads persistence log entries for one workflow instance into their partial view.
            List<PersistanceLogDto> logs = await _tasksService.GetPersistanceLogsAsync(wfGuid);
            return PartialView("PersistenceDetailsView", logs);
        }

        [HttpPost]
        public async Task<IActionResult> ResumeWorkflowInstance(string wfGuid)
        {
            // A blank GUID or the "-" placeholder skips the resume; the session "chosenWfId" and
            // user id default to -1.
            if (!string.IsNullOrWhiteSpace(wfGuid) && wfGuid != "-")
            {
                int chosenWfId = HttpContext.Session.GetInt32("chosenWfId").GetValueOrDefault(-1);
                int userId = HttpContext.Session.GetInt32("userID").GetValueOrDefault(-1);
                bool resumed = await _tasksService.ResumeWorkflowInstance(wfGuid, chosenWfId, userId);
                // The resume result does not change the response; both paths redirect to the
                // settings index.
                return RedirectToAction("Index", "Settings");
            }
            return RedirectToAction("Index", "Settings");

        }

        public JsonResult GetCertificateList(string location, string storename, bool showexpired)
        {
            // Blocks on the service task and returns the certificate list for the given store
            // location and name.
            List<CertificateInfo> certs = _reportingService.GetCertificateList(location, storename, showexpired).Result;
            return new JsonResult(certs);
        }

        /// <summary>
        /// Fills the import model from Details.txt, adding the parsed ExportInfo.json when it
        /// exists; any failure is logged and returns null.
        /// </summary>
        private async Task<WorkflowDecompressModel> ImportWfOld(WorkflowDecompressModel model, string folderPath)
        {
            try
            {
                string detailsPath = Path.Combine(folderPath, "Details.txt");
                var lines = System.IO.File.ReadAllLines(detailsPath);

                //Check if there is new exportInfo as JSON file.
                string exportInfoPath = Path.Combine(folderPath, "ExportInfo.json");
                if (!System.IO.File.Exists(exportInfoPath))
                {
                    //Old way, only Details file exist
                    model = model.FillInExportInfoOld(null, lines);
                    return model;
                }
                else
                {
                    WorkflowExportInfo workflowInfo = await SerializeHelper.GetWorkflowExportInfo(exportInfoPath, HttpContext);
                    model = model.FillInExportInfoOld(workflowInfo, lines);
                    return model;
                }


            }
            catch (Exception ex)
            {
                await LogExceptionExtension.LogFlowsterException(ex, HttpContext);
                return null;
            }
        }

        /// <summary>
        /// Fills the import model from ExportInfo.json alone and returns null when that file is
        /// missing or parsing fails.
        /// </summary>
        private async Task<WorkflowDecompressModel> ImportWfNew(WorkflowDecompressModel model, string folderPath)
        {
            try
            {
                //New way for the new Export (with WorkflowVersionDto json file)
                string exportInfoJsonFile = Path.Combine(folderPath, "ExportInfo.json");
                if (!System.IO.File.Exists(exportInfoJsonFile))
                {
                    return null;
                }

                WorkflowExportInfo workflowInfo = await SerializeHelper.GetWorkflowExportInfo(exportInfoJsonFile, HttpContext);

                model = model.FillInExportInfoNew(workflowInfo);

                return model;
            }
            catch (Exception ex)
            {
                await LogExceptionExtension.LogFlowsterException(ex, HttpContext);
                return null;
            }
        }

        /// <summary>
        /// Extracts one exported schedule zip into a folder of the same name and builds the import
        /// model: workflow parameters from the .xaml file, export info, adjusted schedule, icon and
        /// screenshot path; returns null when Schedule.json is missing.
        /// </summary>
        public async Task<WorkflowDecompressModel> Decompress(FileInfo fileToDecompress)
        {
            WorkflowDecompressModel model = new WorkflowDecompressModel();
            string currentFileName = fileToDecompress.FullName;
            // The folder is the zip's full path minus its extension, so ".../uploads/Wf.zip"
            // extracts to ".../uploads/Wf".
            string newFolderName = currentFileName.Remove(currentFileName.Length - fileToDecompress.Extension.Length);
            try
            {
                // Any earlier extraction is removed first, ignoring errors, because ExtractToFile
                // below does not overwrite existing files.
                System.IO.Directory.Delete(newFolderName, true);
            }
            catch
            {

            }
            if (!Directory.Exists(newFolderName))
            {
                Directory.CreateDirectory(newFolderName);
            }
            bool alreadyExists = false;
            List<WorkflowProfileDto> profiles = new List<WorkflowProfileDto>();
            try
            {
                model.Parameters = new List<object>();
                // The code-page provider must be registered before GetEncoding(850) works on .NET
                // Core; the encoding is used for entry names not flagged as UTF-8.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                Encoding encodingMode = Encoding.GetEncoding(850);
                using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.Open(currentFileName, System.IO.Compression.ZipArchiveMode.Read, encodingMode))
                {
                    foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
                    {
                        // Entries are extracted by Name only, so archive subfolders are flattened
                        // into one folder; entries whose path resolves outside it are skipped.
                        string extractPath = GetExtractionPath(newFolderName, entry.Name);
                        if (extractPath == null)
                        {
                            continue;
                        }
                        // An existing target file makes ExtractToFile throw, which ends the loop
                        // and is reported through alreadyExists.
                        entry.ExtractToFile(extractPath);
                        if (System.IO.Path.GetExtension(entry.Name) == ".xaml")
                        {
                            //Exract parameters from xaml file
                            string fileXaml = extractPath;
                            // Parameters are read from the workflow XAML text; if the archive
                            // holds several .xaml files the last one processed sets the model's
                            // parameters.
                            List<WorkflowParameterDto> parameters = await _tasksService.GetWorkflowParameters(System.IO.File.ReadAllText(fileXaml));

                            //add them to the model
                            var listParameters = parameters?.Select(a => new
                            {
                                a.Id,
                                Type = a.ControlTypeID.ToString().ToLower(),
                                a.DisplayName,
                                a.Name,
                                DefaultValue = a.DefaultValue ?? "",
                                Category = a.IsVirtual ? "Virtual" : "Workflow",
                                Description = a.Description
                            });

                            // Each parameter becomes an anonymous object with a lower-cased
                            // control type and a "Virtual" or "Workflow" category for the client.
                            model.Parameters = listParameters?.ToList<object>();
                        }
                    }

                }
            }
            catch
            {
                //already exists
                alreadyExists = true;
            }

            string screenshotPath = Path.Combine(newFolderName, "");
            //ExportInfo for outside of the scheduler
            WorkflowExportInfo workflowInfo = await SerializeHelper.GetWorkflowExportInfo(Path.Combine(newFolderName, "ExportInfo.json"), HttpContext);

            //Now Schedule


            string scheduleInfoPath = Path.Combine(newFolderName, "Schedule.json");
            // Without Schedule.json the archive is not treated as a schedule export and the caller
            // receives null.
            if (!System.IO.File.Exists(scheduleInfoPath))
            {
                return null;
            }

            ScheduledWfForStaging scheduleInfo = await SerializeHelper.GetScheduleInfo(Path.Combine(newFolderName, "Schedule.json"), HttpContext);

            //Check the nextrun date, if it's older than now. Set new a next run datetime!
            if (scheduleInfo.SchedulerType.HasValue && scheduleInfo.ScheduledWfExtendedProperties.Start < DateTime.Now)
            {
                var scheduleDto = (WorkflowScheduleDto)scheduleInfo;
                DateTime nextRunTime = await _taskScheduledService.GetNextScheduleDateTime(scheduleDto);
                scheduleInfo.ScheduledWfExtendedProperties.Start = nextRunTime;
            }

            //Check the stop date, if it's older than to now. Set stop date to never run. Do not exclude when repetition is never.
            if (scheduleInfo.SchedulerType.HasValue && (scheduleInfo.ScheduledWfExtendedProperties.StopOn != null && scheduleInfo.ScheduledWfExtendedProperties.StopOn < DateTime.Now))
            {
                // A stop date in the past would end the imported schedule at once, so it is
                // cleared and the schedule set to never stop.
                scheduleInfo.ScheduledWfExtendedProperties.StopOn = null;
                scheduleInfo.ScheduledWfExtendedProperties.StopNever = true;
            }

            int zipFileIndex = new FileInfo(currentFileName).Name.LastIndexOf(".");

            // ZipName is the zip name minus its last extension, e.g. "Report.v2.zip" gives
            // "Report.v2", matching the extraction folder name.
            model.ZipName = new FileInfo(currentFileName).Name.Remove(zipFileIndex);

            //Check if the new json export file exist.
            string detailsPath = Path.Combine(newFolderName, "Details.txt");
            // The presence of Details.txt selects the older import format.
            if (!System.IO.File.Exists(detailsPath))
            {
                //New way, Details file doesn't exist
                model = await ImportWfNew(model, newFolderName);
            }
            else
            {
                model = await ImportWfOld(model, newFolderName);
            }

            model.AlreadyExists = alreadyExists;

            //Add Schedule to help in the proper addition to the timestamp
            model.Schedule = scheduleInfo;
            // Timestamp and file name come from ExportInfo.json read above, independent of which
            // import path filled the rest of the model.
            model.Timestamp = workflowInfo.Timestamp;
            model.WorkflowFileName = workflowInfo.FileName;
            try
            {
                var xamlFile = Directory.EnumerateFiles(newFolderName).FirstOrDefault(a => Path.GetExtension(a) == ".xaml");
                if (xamlFile != null)
                {
                    // The icon is the .bmp with the same base name as the first .xaml file; a
                    // missing file is ignored and leaves Icon unchanged.
                    model.Icon = System.IO.File.ReadAllBytes(Path.Combine(newFolderName, Path.GetFileNameWithoutExtension(xamlFile) + ".bmp"));
                }
            }
            catch
            {

            }
            // The screenshot name follows the "<FileName>Screenshot.bmp" pattern written by
            // CreateSchedulePackage.
            model.ScreenshotPath = Path.Combine(newFolderName, (workflowInfo.FileName) + "Screenshot.bmp");

            return model;
        }

        public IActionResult ShowSchedule()
        {
            return PartialView("ScheduleUploadModal");
        }

        /// <summary>
        /// Second step of an import: takes the model returned by ImportSchedule and either attaches
        /// its schedule to an existing timestamp or creates a new workflow timestamp from the
        /// extracted files and then adds the schedule; returns a JSON bool.
        /// </summary>
        public async Task<JsonResult> ApplyScheduleWorkflow(string workflowDetailsStringified, int timestampId, int categoryId, bool assignToExistingOne)
        {
            WorkflowDecompressModel workflowDetails = await SerializeHelper.GetScheduleDecompress(workflowDetailsStringified, HttpContext);
            try
            {
                //Set the current user to schedules imported!
                int? userId = HttpContext.Session.GetInt32("userID");
                // Imported schedules are reassigned to the current session user, or -1 without
                // one.
                workflowDetails.Schedule.IdGroupChild = userId.GetValueOrDefault(-1);

                //now make sure the parameters are always updated correctly
                WorkflowStartParametersDto currentParameters = Serialization.DeserializeObject<WorkflowStartParametersDto>(workflowDetails.Schedule.CompiledWorkflow, false, true, false);
                // The display name joins domain and short user name with a backslash, while the
                // check-in user name further down uses a forward slash.
                currentParameters.GroupChildDisplayName = HttpContext.Session.GetString("domain") + "\\" + HttpContext.Session.GetString("shortUsername");
                currentParameters.GroupChildIdentifier = HttpContext.Session.GetString("shortUsername");
                currentParameters.WorkflowDisplayName = workflowDetails.DisplayName;
                byte[] parametersChanged = RALVIDOR.Helpers.Serialization.SerializeObject<WorkflowStartParametersDto>(currentParameters, false);
                workflowDetails.Schedule.CompiledWorkflow = parametersChanged;

                //Make sure the imported schedule is running
                workflowDetails.Schedule.Aborted = false;
                // Clearing Aborted and HasRun makes the imported schedule eligible to run again.
                workflowDetails.Schedule.HasRun = false;
            }
            catch (Exception ex)
            {
                await LogExceptionExtension.LogFlowsterException(ex, HttpContext);
            }
            // With assignToExistingOne no new timestamp or profiles are created; the schedule is
            // bound to the given timestampId.
            if (assignToExistingOne)
            {
                workflowDetails.Schedule.IdWfTimestamp = timestampId;
                //Hotfix. Setting compiled approval info to empty one!
                workflowDetails.Schedule.CompiledApprovalInfo = new byte[1];
                bool result = await _instanceService.AddScheduledWf(workflowDetails.Schedule);
                return new JsonResult(result);
            }


            //first create the wf and then the scheduled task
            WorkflowCheckinVM checkinVM = new WorkflowCheckinVM();
            // The category supplies the parent id, id and name for the new version's hierarchy.
            var category = await _tasksService.GetCategoryById(categoryId, -2);
            List<WfDisplayNameTranslation> displayNameTranslations = new List<WfDisplayNameTranslation>();
            List<WfTimestampTranslation> timestampTranslations = new List<WfTimestampTranslation>();
            // Translations are only taken when the import carried a version object; otherwise
            // empty lists are used.
            if (workflowDetails.VersionObject != null)
            {
                displayNameTranslations = workflowDetails.VersionObject.DisplayName.WfDisplayNameTranslations;
                timestampTranslations = workflowDetails.WfTimestampTranslations;
            }
            WorkflowVersionDto version = new WorkflowVersionDto()
            {
                VersionName = workflowDetails.Version,
                Parent = new WorkflowDisplayNameDto()
                {
                    DisplayName = workflowDetails.DisplayName,
                    Parent = new WorkflowCategoryDto()
                    {
                        ParentId = category.ParentId,
                        IdCategory = category.IdCategory,
                        Name = category.Name
                    },
                    WfDisplayNameTranslations = displayNameTranslations
                }
            };
            // Files are read from uploads, under the bundle's ParentFolder when the schedule came
            // from a multi-schedule zip, which matches where ImportSchedule extracted them.
            string baseFolder = Path.Combine(_env.WebRootPath, "uploads");
            if (!string.IsNullOrWhiteSpace(workflowDetails.ParentFolder))
            {
                baseFolder = Path.Combine(baseFolder, workflowDetails.ParentFolder);
            }
            // The first file in the extraction folder whose path contains ".xaml" supplies the
            // workflow file name used to rebuild the XAML path.
            var fileName = Path.GetFileNameWithoutExtension(Directory.GetFiles(Path.Combine(baseFolder, workflowDetails.ZipName)).FirstOrDefault(a => a.Contains(".xaml")));
            string xamlPath = Path.Combine(baseFolder, workflowDetails.ZipName, fileName+ ".xaml");
            string sourceContent = System.IO.File.ReadAllText(xamlPath);
            string cleanSourceContent = await _tasksService.GetCleanedSource(sourceContent);
            // The source is cleaned, then encrypted, and must still parse as XML; XElement.Parse
            // throws otherwise and the exception is not caught here.
            string encryptedSource = await EncryptXAMLSource.EncryptSource(cleanSourceContent, HttpContext);
            XElement sourceXelement = XElement.Parse(encryptedSource);

            // The raw XAML is read again for Source while CleanedSource holds the encrypted form;
            // a missing screenshot becomes a one-byte array and IdRuntimeGroup is -1.
            checkinVM.Timestamp = new WorkflowTimestampDto()
            {
                Parent = version,
                CleanedSource = sourceXelement,
                Type = "action",
                Source = System.IO.File.ReadAllText(Path.Combine(baseFolder, workflowDetails.ZipName, fileName + ".xaml")),
                Filename = fileName ?? "",
                Timestamp = DateTime.Now,
                Description = workflowDetails.Description ?? "",
                Comment = "Workflow Imported",
                IsSnippet = false,
                IsEnabled = true,
                Screenshot = System.IO.File.Exists(workflowDetails.ScreenshotPath) ? System.IO.File.ReadAllBytes(workflowDetails.ScreenshotPath) : new byte[1],
                PersistableValue = workflowDetails.IsPersistable,
                IsViewAllUsersVisible = workflowDetails.IsViewAllUsersVisible,
                IsFallbackVisible = workflowDetails.IsFallbackVisible,
                ViewAllUsersDefaultConfig = workflowDetails.IsDefaultViewAllUsersVisible,
                FallbackDefaultConfig = workflowDetails.IsDefaultFallbackVisible,
                IsCommentVisible = workflowDetails.IsCommentVisible,
                WfTimestampTranslations = timestampTranslations,
                IdRuntimeGroup = -1
            };
            try
            {
                // A null icon makes the MemoryStream constructor throw, which is ignored.
                using (MemoryStream memoryIconValues = new MemoryStream(workflowDetails.Icon))
                {
                    // Icons of two bytes or fewer are skipped, which covers the one-byte
                    // placeholder written when an exported timestamp had no icon.
                    if (memoryIconValues.Length > 2)
                    {
                        checkinVM.Timestamp.Icon = memoryIconValues.ToArray();
                    }
                }
            }
            catch
            {

            }

            //Read profile information for the workflow on the right selected timestamp id
            //Get files for the displayName and version, including the profiles inside them
            WorkflowProfileDto lastProfileWorkflow = await SaveProfiles(workflowDetails.ZipName, workflowDetails.DisplayName, workflowDetails.Version, workflowDetails.ParentFolder);

            checkinVM.Username = HttpContext.Session.GetString("domain") + "/" + HttpContext.Session.GetString("shortUsername");
            int checkinResult = await _tasksService.CreateWorkflowTimestamp(checkinVM);
            // A positive result is the new timestamp id; anything else ends the import with false
            // and no schedule.
            if (checkinResult > 0)
            {
                //apply the right profile that matches with the incoming wf
                if (lastProfileWorkflow == null)
                {
                    //retrieve the latest one and set it active
                    var latestProfile = await _tasksService.GetLastProfileForWorkflow(workflowDetails.DisplayName, workflowDetails.Version);
                    if (latestProfile != null)
                    {
                        latestProfile.TimestampId = checkinResult;
                        await _tasksService.ApplyProfile(latestProfile);
                    }
                }
                else
                {
                    lastProfileWorkflow.TimestampId = checkinResult;
                    await _tasksService.ApplyProfile(lastProfileWorkflow);
                }

                workflowDetails.Schedule.IdWfTimestamp = checkinResult;

                //map the reportinparameters from oldparameters and save them as new once with a new wfTimestamp
                await RALVIDOR.Flowster.Web.Helper.ReportingHelper.UpdateDataTableParametersTimestamp(_reportingService, HttpContext, checkinResult, workflowDetails.ReportingParameters);

                if (workflowDetails.Schedule.SchedulerType.HasValue)
                {
                    int scheduleTypeId = workflowDetails.Schedule.SchedulerType.Value;
                    // Enum.Parse on the numeric string yields the member with that value, or the
                    // bare number if the enum defines none.
                    ScheduleType? schedType = (ScheduleType?)Enum.Parse(typeof(ScheduleType), scheduleTypeId.ToString());
                    workflowDetails.Schedule.ScheduledType = schedType;
                }
                //Hotfix. Setting compiled approval info to empty one!
                workflowDetails.Schedule.CompiledApprovalInfo = new byte[1];
                bool scheduledResult = await _instanceService.AddScheduledWf(workflowDetails.Schedule);
                return new JsonResult(scheduledResult);
            }
            return new JsonResult(false);
        }

        /// <summary>
        /// Saves every .xml profile in the extraction folder for the workflow name and version, in
        /// date order, and returns the last one saved, or null when there is none.
        /// </summary>
        private async Task<WorkflowProfileDto> SaveProfiles(string fileName, string displayName, string version, string parentFolder = "")
        {
            string basePath = Path.Combine(_env.WebRootPath, "uploads");

            if (!string.IsNullOrWhiteSpace(parentFolder))
            {
                basePath = Path.Combine(basePath, parentFolder);
            }

            string wfProfilesPathTemp = Path.Combine(basePath, fileName);
            string[] filesProfiles = System.IO.Directory.GetFiles(wfProfilesPathTemp);
            var profileFilesInfos = filesProfiles.Select(a => new FileInfo(a));
            WorkflowProfileDto lastProfileWorkflow = null;
            // Files are ordered by DateHelper's date, computed from the file name and creation
            // time, so the returned profile is the latest by that measure.
            foreach (FileInfo fileProfile in profileFilesInfos.OrderBy(a => DateHelper.GetDateFromProfile(a.Name, a.CreationTime)))
            {
                if (Path.GetExtension(fileProfile.FullName) == ".xml")
                {
                    string profileXml = Path.Combine(wfProfilesPathTemp, fileProfile.Name);
                    FileInfo fileInfo = new FileInfo(profileXml);
                    string filename = fileInfo.FullName;
                    DateTime date = DateTime.Now;
                    // The check runs on the full path, so an underscore in a directory name also
                    // triggers parsing of the file name's last "_" segment.
                    if (filename.Contains('_'))
                    {
                        var lastParam = Path.GetFileNameWithoutExtension(filename).Split('_').Last();
                        try
                        {
                            // A trailing segment is treated as a binary DateTime only when it
                            // parses as Int64 and decodes to 1970 or later. "Profile_abc" throws
                            // and keeps its name, "Profile_12" decodes to year 1 and keeps its
                            // name, and a valid segment is removed from the profile name.
                            date = DateTime.FromBinary(Convert.ToInt64(lastParam));
                            if (date < new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))
                            {
                                //old export format without binary date so set to Now
                                date = DateTime.Now;
                            }
                            else
                            {
                                filename = filename.Replace("_" + lastParam, "");
                            }
                        }
                        catch
                        {

                        }
                    }
                    var workflowProfile = new WorkflowProfileDto()
                    {
                        Date = DateHelper.GetDateFromProfile(fileProfile.Name, fileInfo.CreationTime),
                        Name = Path.GetFileNameWithoutExtension(filename),
                        SerializedXML = System.IO.File.ReadAllText(profileXml),
                        Notes = "Created at " + fileInfo.CreationTime.ToString(),
                        WorkflowName = displayName,
                        WorkflowVersion = version
                    };
                    lastProfileWorkflow = workflowProfile;
                    // Each profile is saved as found; the saving service decides what happens to
                    // profiles that already exist for this workflow.
                    await _tasksService.SaveWorkflowProfileDto(workflowProfile);
                }
            }
            return lastProfileWorkflow;
        }

        /// <summary>
        /// Accepts uploads of up to 100,000,000 bytes; a plain schedule zip returns one model, a
        /// zip of zips returns a list, and an unusable schedule returns an empty string.
        /// </summary>
        [RequestSizeLimit(100000000)]
        public async Task<JsonResult> ImportSchedule(IFormFile file)
        {
            try
            {
                if (file == null)
                {
                    return new JsonResult("No file available!");
                }


                string webUploadPath = Path.Combine(_env.WebRootPath, "uploads");
                if (!System.IO.Directory.Exists(webUploadPath))
                {
                    System.IO.Directory.CreateDirectory(webUploadPath);
                }
                FileInfo justFileName = new FileInfo(file.FileName);
                // Only the file name part of the upload is kept, so any client path is dropped and
                // the zip lands directly in uploads.
                string fileFullPath = Path.Combine(webUploadPath, justFileName.Name);
                //Cleaning up previous data/files for the existing one
                if (System.IO.File.Exists(fileFullPath))
                {
                    // An earlier upload with the same name is replaced.
                    System.IO.File.Delete(fileFullPath);
                }
                try
                {
                    System.IO.File.SetAttributes(fileFullPath, System.IO.FileAttributes.Normal);

                }
                catch
                {

                }


                using (var output = System.IO.File.Create(fileFullPath))
                {
                    await file.CopyToAsync(output);
                }
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                Encoding encodingMode = Encoding.GetEncoding(850);
                using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.Open(fileFullPath, System.IO.Compression.ZipArchiveMode.Read, encodingMode))
                {
                    // A .zip entry anywhere in the archive marks it as a bundle from
                    // DownloadMultipleScheduledWorkflows.
                    bool hasZips = archive.Entries.Any(a => Path.GetExtension(a.FullName) == ".zip");
                    List<WorkflowDecompressModel> models = new List<WorkflowDecompressModel>();
                    if (hasZips)
                    {
                        //Create folder with name as workflow zip file for try to detect workflow file schedule parameters called Schedule_{type_of_schedule}_{wfzip_name}.zip ch.zip
                        string zipPath = Path.Combine(Path.GetDirectoryName(fileFullPath), Path.GetFileNameWithoutExtension(fileFullPath));
                        if (Directory.Exists(zipPath))
                        {
                            Directory.Delete(zipPath, true);
                        }
                        foreach (var entry in archive.Entries)
                        {
                            Directory.CreateDirectory(zipPath);
                            // Here the entry's full path is used, and entries that resolve outside
                            // the bundle folder are skipped.
                            string entryPath = GetExtractionPath(zipPath, entry.FullName);
                            if (entryPath == null)
                            {
                                continue;
                            }
                            entry.ExtractToFile(entryPath);
                            // Every bundle entry, not only .zip ones, is passed to Decompress, and
                            // one entry without a schedule makes the whole request return an empty
                            // string.
                            WorkflowDecompressModel model = await Decompress(new FileInfo(entryPath));
                            if (model == null)
                            {
                                return new JsonResult("");
                            }

                            // ParentFolder lets ApplyScheduleWorkflow and SaveProfiles find the
                            // files under uploads/<bundle>/<zip name>.
                            model.ParentFolder = Path.GetFileNameWithoutExtension(fileFullPath);
                            models.Add(model);
                        }
                        return new JsonResult(models);
                    }
                }

                WorkflowDecompressModel result = await Decompress(new FileInfo(fileFullPath));
                if (result == null)
                {
                    return new JsonResult("");
                }
                return new JsonResult(result);
            }
            catch (Exception e)
            {
                // Any exception is returned to the client as a serialized JSON object instead of
                // an error status.
                return new JsonResult(e);
            }

        }

        /// <summary>
        /// Resolves an archive entry against a folder and returns the full target path, or null
        /// when it lands outside that folder. With folder "/up/x", entry "a/b.xaml" gives
        /// "/up/x/a/b.xaml", while "../y.xaml" resolves to "/up/y.xaml" and gives null.
        /// </summary>
        private static string GetExtractionPath(string folder, string entryPath)
        {
            string baseFolder = Path.GetFullPath(folder);
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                // The trailing separator keeps a sibling such as "/up/x2" from passing the prefix
                // test against "/up/x".
                baseFolder += Path.DirectorySeparatorChar;
            }
            string target = Path.GetFullPath(Path.Combine(baseFolder, entryPath));
            // The prefix test ignores case, so paths that differ only in letter case count as
            // inside the folder.
            return target.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase) ? target : null;
        }

        /// <summary>
        /// Builds one zip holding a schedule package zip for each requested pair, returns it as a
        /// download and deletes the temporary files first.
        /// </summary>
        public async Task<IActionResult> DownloadMultipleScheduledWorkflows(string schedulesValue)
        {
            // schedulesValue is a JSON array of [timestampId, scheduleId] pairs, e.g.
            // "[[12,5],[13,7]]"; index 0 and 1 of each pair are used.
            List<int[]> schedules = JsonConvert.DeserializeObject<List<int[]>>(schedulesValue);
            Random generator = new Random();
            var uid = string.Empty;
            string data = DateTime.Now.ToString("ddMMyyyyhhmmssfff");
            string s = "_";
            var number = generator.Next(2, 10000);
            // The suffix is the local time as ddMMyyyyhhmmssfff (12-hour clock) plus a random
            // number from 2 to 9999, which keeps folder and file names apart between requests.
            uid = data + s + number.ToString();

            string zipFolderName = "ScheduleMultiples_" + uid;

            string folderPath = Path.Combine(_env.WebRootPath, "uploads", zipFolderName);
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            for (var i = 0; i < schedules.Count; i++)
            {
                var packageInfo = await CreateSchedulePackage(schedules[i][0], schedules[i][1], folderPath);
                // Pairs whose schedule no longer exists return null fields and are skipped.
                if (packageInfo.Item4 == null)
                {
                    continue;
                }

                string data2 = DateTime.Now.ToString("ddMMyyyyhhmmssfff");
                string s2 = "_";
                var number2 = generator.Next(2, 10000);
                uid = data2 + s2 + number2.ToString();
                System.IO.Compression.ZipFile.CreateFromDirectory(packageInfo.Item1, Path.Combine(folderPath, packageInfo.Item3 + "_" + uid + ".zip"));
                Directory.Delete(packageInfo.Item2, true);
                System.IO.File.Delete(packageInfo.Item1 + ".zip");

            };


            System.IO.Compression.ZipFile.CreateFromDirectory(folderPath, folderPath + ".zip");
            // The bundle is read fully into memory before its folder and zip are deleted, so the
            // response no longer needs the files.
            var fileDownload = File(System.IO.File.ReadAllBytes(folderPath + ".zip"), "application/zip", zipFolderName + ".zip");
            System.IO.Directory.Delete(folderPath, true);
            System.IO.File.Delete(folderPath + ".zip");


            return fileDownload;
        }

        /// <summary>
        /// Writes a schedule export folder named after the timestamp's file name and zips it next
        /// to the folder. Returns (folder, folder, download base name, file name), or four nulls
        /// when the schedule is missing.
        /// </summary>
        public async Task<(string, string, string, string)> CreateSchedulePackage(int timestampId, int scheduleId, string basePath = "")
        {
            var timestamp = await _tasksService.GetWorkflowTimestamp(timestampId);

            var screenshot = await _tasksService.GetWorkflowTimestampScreenshot(timestampId);
            // The separately stored screenshot is used only when the timestamp has none.
            if (timestamp.Screenshot == null)
            {
                if (screenshot != null)
                {
                    timestamp.Screenshot = screenshot;
                }
            }

            string fileZip = string.Empty;
            if (basePath == "")
            {
                fileZip = Path.Combine(_env.WebRootPath, "uploads", timestamp.Filename);
            }
            else
            {
                fileZip = Path.Combine(basePath, timestamp.Filename);
            }
            string displayName = timestamp.Parent.Parent.DisplayName;
            string versionName = timestamp.Parent.VersionName;
            string schedulerName = "";
            //directory path for zip workflow timestamp data
            var fullTimestampPath = fileZip;
            // Files are written only when the folder does not exist yet; if it already exists, the
            // schedule lookup is skipped and the scheduler part of the returned name stays empty.
            if (!Directory.Exists(fullTimestampPath))
            {
                ScheduledWfForStaging wfScheduled = await _instanceService.GetScheduledWf(scheduleId);
                if (wfScheduled != null)
                {
                    List<Tuple<string, string, string>> virtualParams = await _taskScheduledService.GetVirtualScheduleParameters(scheduleId);
                    List<Tuple<string, string, string>> scheduleParams = await _taskScheduledService.GetScheduleParameters(scheduleId);
                    scheduleParams.AddRange(virtualParams);
                    wfScheduled.ScheduledParameters = scheduleParams;
                    ScheduleType? schedType = null;
                    if (wfScheduled.SchedulerType.HasValue)
                    {
                        int scheduleTypeId = wfScheduled.SchedulerType.Value;
                        schedType = (ScheduleType?)Enum.Parse(typeof(ScheduleType), scheduleTypeId.ToString());
                        wfScheduled.ScheduledType = schedType;
                    }

                    // Schedules without a type are named "Once", others "Repetitive_<type>",
                    // giving names like "Schedule_Once_Invoice".
                    schedulerName = schedType == null ? "Once" : "Repetitive_" + schedType.ToString();
                }
                else
                {
                    return (null, null, null, null);
                }

                Directory.CreateDirectory(fullTimestampPath);
                if (!System.IO.File.Exists(fullTimestampPath + ".zip"))
                {
                    List<WorkflowProfileDto> profiles = await _tasksService.GetProfilesForWorkflow(displayName, versionName, true);
                    foreach (WorkflowProfileDto profile in profiles.OrderBy(a => a.Date))
                    {
                        // Profiles are written oldest first as "<name>_<ddMMyyyyhhmmssff>.xml"
                        // under the invariant culture, encoded as UTF-8.
                        System.IO.File.WriteAllBytes(Path.Combine(fullTimestampPath, profile.Name + "_" + profile.Date.ToString("ddMMyyyyhhmmssff", System.Globalization.CultureInfo.InvariantCulture) + ".xml"), Encoding.UTF8.GetBytes(profile.SerializedXML));
                        await Task.Delay(2);
                    }

                    if (timestamp.Screenshot != null)
                    {
                        System.IO.File.WriteAllBytes(Path.Combine(fullTimestampPath, timestamp.Filename + "Screenshot.bmp"), timestamp.Screenshot);
                    }

                    // A missing icon is written as a one-byte file, which ApplyScheduleWorkflow
                    // later ignores because it is two bytes or fewer.
                    System.IO.File.WriteAllBytes(Path.Combine(fullTimestampPath, timestamp.Filename + ".bmp"), timestamp.Icon??new byte[1]);
                    System.IO.File.WriteAllBytes(Path.Combine(fullTimestampPath, timestamp.Filename + ".xaml"), Encoding.UTF8.GetBytes(timestamp.Source));
                    //Write schedule to json file and add to ZIP
                    var jsonSettings = new JsonSerializerSettings { DateFormatString = RALVIDOR.Helpers.Constants.DefaultFullDateFormat };
                    string serializedObjectScheduled = JsonConvert.SerializeObject(wfScheduled, jsonSettings);
                    System.IO.File.WriteAllText(Path.Combine(fullTimestampPath, "Schedule.json"), serializedObjectScheduled);

                    WorkflowExportInfo exportInfo = new WorkflowExportInfo(timestamp);
                    exportInfo.Timestamp = timestamp.Timestamp.ToString();
                    // The export info carries the timestamp's reporting parameters, which
                    // ApplyScheduleWorkflow re-saves for the new timestamp.
                    exportInfo.ReportingParameters = await _reportingService.GetReportingParametersByTimestamp(timestamp.Id);
                    string serializedObject = JsonConvert.SerializeObject(exportInfo);
                    System.IO.File.WriteAllText(Path.Combine(fullTimestampPath, "ExportInfo.json"), serializedObject);

                    System.IO.Compression.ZipFile.CreateFromDirectory(fullTimestampPath, fullTimestampPath + ".zip");
                }

            }


            // fileZip names a directory, so File.Exists on it is false and the zip is created only
            // when "<folder>.zip" is missing.
            if (!System.IO.File.Exists(fileZip) && !System.IO.File.Exists(fileZip + ".zip"))
            {
                System.IO.Compression.ZipFile.CreateFromDirectory(fileZip, fileZip + ".zip");
            }
            return (fileZip, fullTimestampPath, "Schedule_" + schedulerName + "_" + timestamp.Filename, timestamp.Filename);
        }

        /// <summary>
        /// Returns true when a schedule with this id can be loaded, false otherwise.
        /// </summary>
        public async Task<JsonResult> CheckScheduleExistence(int id)
        {

            ScheduledWfForStaging wfScheduled = await _instanceService.GetScheduledWf(id);
            if (wfScheduled == null)
            {
                return new JsonResult(false);
            }
            else
            {
                return new JsonResult(true);
            }

        }

        /// <summary>
        /// Exports a single schedule package; returns a null result when the schedule no longer
        /// exists.
        /// </summary>
        public async Task<IActionResult> DownloadScheduledWorkflow(int timestampId, int scheduleId)
        {
            var result = await this.CreateSchedulePackage(timestampId, scheduleId);
            if (result.Item4 == null)
            {
                return null;
            }

            Random generator = new Random();
            string uid = DateTime.Now.ToString("ddMMyyyyhhmmssfff") + "_" + generator.Next(2, 10000).ToString();
            var fileDownload = File(System.IO.File.ReadAllBytes(result.Item1 + ".zip"), "application/zip", result.Item3 + "_" + uid + ".zip");
            System.IO.Directory.Delete(result.Item2, true);
            System.IO.File.Delete(result.Item1 + ".zip");


            return fileDownload;
        }

        public JsonResult GetNetshInfo(string endpoint, bool formatTable = false)
        {
            var uri = new Uri(endpoint);
            var info = _reportingService.GetNetshInfo(uri.Host, uri.Port.ToString(), formatTable).Result;
            return new JsonResult(info);
        }

        /// <summary>
        /// Rebinds a certificate to the endpoint's port: the existing binding is deleted first,
        /// then the thumbprint is bound with the platform GUID from configuration.
        /// </summary>
        public JsonResult ChangeBinding(string endpoint, string thumbprint)
        {
            var uri = new Uri(endpoint);
            var deleteResult = _reportingService.DeleteCertificateFromPort(uri.Host, uri.Port.ToString()).Result;
            var bindResult = _reportingService.BindCertificateToPort(uri.Port.ToString(), thumbprint, this.Configuration.GetSection("RestApiOptions")["GUID"], uri.Host).Result;
            // Only the bind result is returned; the delete result does not affect the response.
            return new JsonResult(bindResult);
        }

    }
}
