/*
 * Serves the history page of the portal and its AJAX endpoints: execution-log tables, usage
 * charts, active portal sessions, run details, file downloads, durable workflow states and
 * restarting a past run. Every action reads the user from ASP.NET session keys such as userID,
 * shortUsername and domain rather than from request data, so those keys must be filled before
 * these endpoints are called. The table endpoints return the iTotalRecords, iTotalDisplayRecords
 * and aaData shape and catch their own errors, logging them and returning an empty table.
 * LoadWorkflowState stores chosenWfId in the session, and ResumeWorkflowInstance later reads it
 * back, so it must be called first.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Products;
using Microsoft.AspNetCore.Http.Features;
using RALVIDOR.Flowster.Web.Resources;

namespace RALVIDOR.Flowster.Web.Controllers
{
    /// <summary>
    /// Every action below is reachable only by an authenticated user, because the attribute applies
    /// to the whole controller.
    /// </summary>
    [Authorize]
    public class HistoryController : Controller
    {
        private IReportingService _reportingService;
        private ITasksService _tasksService;
        private IPermissionsService _permissionsService;
        private readonly ITaskScheduledService _taskScheduledService;
        private readonly IUserService _userService;
        private readonly IInboxService _inboxService;

        public HistoryController(IReportingService historyService, ITasksService tasksService, IPermissionsService permissionsService,
                                    IUserService userService, IInboxService inboxService, ITaskScheduledService taskScheduledService)
        {
            this._reportingService = historyService;
            this._tasksService = tasksService;
            this._permissionsService = permissionsService;
            this._userService = userService;
            this._inboxService = inboxService;
            _taskScheduledService = taskScheduledService;
        }

        /// <summary>
        /// Loads the history page shell and prepares view flags. The table rows themselves come
        /// later from GetLog, GetLogShared or GetSessions.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> Index()
        {
            // A missing portal session id falls back to -1, and that value is still passed on to
            // UpdateLastActive.
            var sessId = HttpContext.Session.GetInt32("PortalSessionId") ?? -1;
            await _reportingService.UpdateLastActive(sessId);

            // Set navigation
            HttpContext.Session.SetString("DashboardNav", "inactive");
            HttpContext.Session.SetString("InboxNav", "inactive");
            HttpContext.Session.SetString("TasksNav", "inactive");
            HttpContext.Session.SetString("HistoryNav", "active");
            HttpContext.Session.SetString("Scheduled", "inactive");
            // Seeds the default page size of 25 only when nothing is stored yet, so a length saved
            // earlier by GetLog survives a page reload.
            if (string.IsNullOrEmpty(HttpContext.Session.GetString("iDisplayLength"))) HttpContext.Session.SetInt32("iDisplayLength", 25);

            var clientId = HttpContext.Session.GetInt32("clientID");
            bool showRestart = true;
            bool showPersistState = true;
            bool showSessions = true;

            var user = new UserVM
            {
                UserID = HttpContext.Session.GetInt32("userID") ?? -1,
                IsAdmin = HttpContext.Session.GetObjectFromJson<bool>("isAdmin")
            };

            // Without a clientID in the session, all three flags stay true: restart, persist-state
            // and sessions are shown.
            if (clientId != null)
            {
                var hideRestartSetting = await _tasksService.GetCurrentTenantClientSettingValueByHash("Hide-Restart");
                // A setting hides the feature only when its value is "true" in any letter case. A
                // null or any other value keeps it visible.
                showRestart = hideRestartSetting?.ToLower() != "true";

                var hidePersistStateSetting = await _tasksService.GetCurrentTenantClientSettingValueByHash("Hide-PersistState");
                showPersistState = hidePersistStateSetting?.ToLower() != "true";

                // The sessions tab depends on a per-user configuration, which is looked up with
                // the user id and admin flag read from the session.
                showSessions = await _tasksService.GetUserSessionConfiguration(user, (int)clientId);
            }

            ViewData["showRestart"] = showRestart;
            ViewData["showPersistState"] = showPersistState;
            ViewData["showSessions"] = showSessions;

            return View();
        }

        /// <summary>
        /// Returns one page of the current user's own execution logs for the table. The user and
        /// domain come from the session, not from the posted options.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> GetLog(HistoryFilterOptionsVM options)
        {
            // Save session value for refreshing the table
            HttpContext.Session.SetInt32("iDisplayLength", options.DisplayLength);

            // Set sorting
            var sort = default(ReportingSortColumnEnum);
            // Only table columns 1, 4 and 6 map to a sort order. Any other column keeps the enum's
            // default value. Any direction other than the exact string "asc" sorts descending.
            switch (options.SortColumn)
            {
                case 1:
                    sort = options.SortDirection == "asc"
                        ? ReportingSortColumnEnum.ASCName
                        : ReportingSortColumnEnum.DESCName;
                    break;
                case 4:
                    sort = options.SortDirection == "asc"
                        ? ReportingSortColumnEnum.ASCExecAt
                        : ReportingSortColumnEnum.DESCExecAt;
                    break;
                case 6:
                    sort = options.SortDirection == "asc"
                        ? ReportingSortColumnEnum.ASCExecBy
                        : ReportingSortColumnEnum.DESCExecBy;
                    break;
            }


            var workflowReports = new List<WorkflowReportingDto> { };
            var workflowReportsCount = 0;

            try
            {
                DateTime? fromDate = null;
                DateTime? toDate = null;

                if (options.WfStart != null)
                {
                    // Dates must be exactly dd/MM/yyyy. Any other format throws, the catch below
                    // logs it, and the response is an empty table.
                    fromDate = DateTime.ParseExact(options.WfStart, "dd/MM/yyyy",
                        System.Globalization.CultureInfo.InvariantCulture);
                }

                if (options.WfEnd != null)
                {
                    toDate = DateTime.ParseExact(options.WfEnd, "dd/MM/yyyy",
                        System.Globalization.CultureInfo.InvariantCulture);
                }

                // The end date is pushed forward one day, so that the end filter covers the whole
                // chosen day up to midnight of the next day.
                DateTime? endDate = toDate?.AddDays(1);

                // The page index is derived from the row offset, for example DisplayStart 50 with
                // DisplayLength 25 gives page 2. A DisplayLength of 0 throws a divide-by-zero
                // error, which the catch turns into an empty result.
                var filter = new WorkflowReportingSummaryFiltersVM
                {
                    PageSize = options.DisplayLength,
                    PageNumber = options.DisplayStart / options.DisplayLength,
                    SortColumn = sort,
                    WorkflowStartFilter = fromDate,
                    WorkflowEndFilter = endDate,
                    UserFilter = HttpContext.Session.GetString("shortUsername"),
                    Domain = HttpContext.Session.GetString("domain"),
                    WorkflowNameFilter = options.WfName,
                    Status = options.WfStatus,
                    TrackingValue = "",
                    ApprovedByUser = "",
                    ParameterValue = "",
                    ReportType = ReportType.ExecutionLogs
                };

                // Each row then needs its own parameter lookup by timestamp id, so a page of N
                // rows costs N more service calls.
                var wfSummary = await _reportingService.WorkflowReportingSummaryFiltered(filter);

                foreach (var workflowReport in wfSummary.WorkflowReports)
                {
                    // Only parameters flagged IsVisible are attached to the row sent to the
                    // client.
                    var parameters =
                        await _reportingService.GetReportingParametersByTimestamp(workflowReport.ID_WF_Timestamp);
                    workflowReport.ReportingParameters = parameters.Where(a => a.IsVisible).ToList();
                }

                workflowReports = wfSummary.WorkflowReports;
                workflowReportsCount = wfSummary.TotalCount;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. Both lists keep their empty starting values, so
                // the client sees zero records rather than an error status.
                ex.LogFlowsterException(HttpContext);
            }

            // TotalCount is used for both totals, so the client's paging reflects the full match
            // count, not just this page.
            return Ok(new
            {
                iTotalRecords =
                    workflowReportsCount,
                iTotalDisplayRecords = workflowReportsCount,
                aaData =
                    workflowReports
            });
        }

        /// <summary>
        /// Returns logs of other users that the current user may see through history permissions.
        /// It first works out which permissions apply, then queries each assigned user or group and
        /// merges the rows.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> GetLogShared(HistoryFilterOptionsVM options)
        {
            // A permission applies when the session user is listed directly among its owners, or
            // belongs to one of its owner groups.
            var permissions = await _permissionsService.GetHistoryPermissions();
            var permissionsForUser = new List<HistoryPermission>();
            var assignedUsers = new List<KeyValuePair<GroupChildDto, int>>();
            foreach (var permission in permissions)
            {
                if (permission.Owners.Any(x => x.Id == HttpContext.Session.GetInt32("userID")))
                {
                    permissionsForUser.Add(permission);
                }
                var ownerGroups = permission.Owners.Where(x => x.ChildType == GroupChildTypeEnum.Group || x.ChildType == GroupChildTypeEnum.Group).ToList();
                foreach (var group in ownerGroups)
                {
                    // Group membership is checked with the session username and domain in lower
                    // case. A permission reached through several groups is added only once,
                    // checked by its Id.
                    if (await _userService.IsUserInGroup(new UserInGroupVM(HttpContext.Session.GetString("shortUsername").ToLower(), HttpContext.Session.GetString("domain").ToLower(), group.Identifier, group.Domain, true)))
                    {
                        if(!permissionsForUser.Any(x=>x.Id == permission.Id))    permissionsForUser.Add(permission);
                    }
                }
            }

            foreach (var userPermission in permissionsForUser)
            {
                foreach (var user in userPermission.AssignedUsers)
                {
                    // Each assigned child is paired with the Id of the permission it came from. A
                    // child is skipped when an entry with the same Id is already listed, except
                    // that entries whose Id equals the session user's own Id are added every time.
                    if (!assignedUsers.Any(x => x.Key.Id == user.Id && x.Key.Id != HttpContext.Session.GetInt32("userID")))    assignedUsers.Add(new KeyValuePair<GroupChildDto, int>(user, userPermission.Id)); 
                }
            }

            // Set sorting
            var sort = default(ReportingSortColumnEnum);
            switch (options.SortColumn)
            {
                case 1:
                    sort = options.SortDirection == "asc"
                        ? ReportingSortColumnEnum.ASCName
                        : ReportingSortColumnEnum.DESCName;
                    break;
                case 4:
                    sort = options.SortDirection == "asc"
                        ? ReportingSortColumnEnum.ASCExecAt
                        : ReportingSortColumnEnum.DESCExecAt;
                    break;
                case 6:
                    sort = options.SortDirection == "asc"
                        ? ReportingSortColumnEnum.ASCExecBy
                        : ReportingSortColumnEnum.DESCExecBy;
                    break;
            }

            var workflowReports = new List<WorkflowReportingDto> { };
            var workflowReportsCount = 0;

            try
            {
                DateTime? fromDate = null;
                DateTime? toDate = null;

                if (options.WfStart != null)
                {
                    fromDate = DateTime.ParseExact(options.WfStart, "dd/MM/yyyy",
                        System.Globalization.CultureInfo.InvariantCulture);
                }

                if (options.WfEnd != null)
                {
                    toDate = DateTime.ParseExact(options.WfEnd, "dd/MM/yyyy",
                        System.Globalization.CultureInfo.InvariantCulture);
                }

                DateTime? endDate = toDate?.AddDays(1);

                // Without any applicable permission, no query runs and the response is an empty
                // table.
                if (permissionsForUser.Any())
                {
                    // No page size or page number is set here, and a single filter object is
                    // reused and changed for every child below.
                    var filter = new WorkflowReportingSummaryFiltersVM
                    {
                        SortColumn = sort,
                        WorkflowStartFilter = fromDate,
                        WorkflowEndFilter = endDate,
                        Status = options.WfStatus,
                        ReportType = ReportType.ExecutionLogs
                    };
                    var usedIds = new List<int>();

                    var catList = new List<int>();
                    // Category ids from all applicable permissions are merged and de-duplicated,
                    // then turned into names. Ids whose name lookup returns null are dropped.
                    permissionsForUser.ForEach(p => catList.AddRange(p.Categories));
                    catList = catList.Distinct().ToList();

                    var catNames = new List<string>();
                    foreach (var cat in catList)
                    {
                        var catName  = await _tasksService.GetCategoryNameById(cat);
                        if(catName != null) catNames.Add(catName);
                    }

                    // For each assigned child, perm is the permission that child came from,
                    // matched through the Id stored as the pair's value.
                    foreach (var child in assignedUsers)
                    {
                        var perm = permissionsForUser.FirstOrDefault(x => x.Id == child.Value);
                        if (child.Key.ChildType == GroupChildTypeEnum.LocalUser || child.Key.ChildType == GroupChildTypeEnum.User)
                        {
                            // WorkflowNameFilter is set only when a name was typed. Otherwise it
                            // keeps whatever value it already holds.
                            if (!String.IsNullOrWhiteSpace(options.WfName))
                            {
                                filter.WorkflowNameFilter = options.WfName;
                            }
                            filter.UserFilter = child.Key.Identifier;
                            filter.Domain = child.Key.Domain;

                            var reportsForUser = await _reportingService.WorkflowReportingSummaryFiltered(filter);
                            // usedIds lets each child Id add rows only once, even when it appears
                            // several times in assignedUsers.
                            if (!usedIds.Contains(child.Key.Id))
                            {
                                // A row is kept when its display name is in this permission's
                                // workflow list, or its category is among the names gathered from
                                // every applicable permission.
                                var filteredReportsForUser = reportsForUser.WorkflowReports.Where(x=>perm.Workflows.Contains(x.ID_WF_DisplayName) || catNames.Contains(x.Category) );
                                workflowReports.AddRange(filteredReportsForUser);
                                usedIds.Add(child.Key.Id);
                            }
                        }
                        else
                        {
                            // For a group child, every user-type child is checked for membership
                            // in that group.
                            var allUserChildren = (await _userService.GetAllChildrenAsync()).Where(x =>
                                x.ChildType == GroupChildTypeEnum.LocalUser ||
                                x.ChildType == GroupChildTypeEnum.User);

                            foreach (var userChild in allUserChildren)
                            {
                                if (await _userService.IsUserInGroup(new UserInGroupVM(userChild.Identifier,
                                    userChild.Domain, child.Key.Identifier, child.Key.Domain, true)))
                                {
                                    if (!String.IsNullOrWhiteSpace(options.WfName))
                                    {
                                        filter.WorkflowNameFilter = options.WfName;
                                    }
                                    // The query filters on the group's own identifier and domain,
                                    // not on the member's. Because usedIds holds the group Id,
                                    // only the first matching member adds rows.
                                    filter.UserFilter = child.Key.Identifier;
                                    filter.Domain = child.Key.Domain;

                                    var reportsForUser =
                                        await _reportingService.WorkflowReportingSummaryFiltered(filter);
                                    if (!usedIds.Contains(child.Key.Id))
                                    {
                                        var filteredReportsForUser = reportsForUser.WorkflowReports.Where(x=>perm.Workflows.Contains(x.ID_WF_DisplayName) || catNames.Contains(x.Category));
                                        workflowReports.AddRange(filteredReportsForUser);
                                        usedIds.Add(child.Key.Id);
                                    }
                                }
                            }
                        }
                    }

                    // The total is the size of the merged list, and the same list is sent in full
                    // as aaData.
                    workflowReportsCount = workflowReports.Count;
                }
            }
            catch (Exception ex)
            {
                ex.LogFlowsterException(HttpContext);
            }

            return Ok(new
            {
                iTotalRecords =
                    workflowReportsCount,
                iTotalDisplayRecords = workflowReportsCount,
                aaData =
                    workflowReports
            });
        }

        /// <summary>
        /// Returns the partial view that holds the chart markup. The chart data is fetched
        /// afterwards by the two POST actions below.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> GetCharts()
        {
            return PartialView("PartialViewCharts");
        }

        /// <summary>
        /// Builds chart data for the session user's executions over the last 30 days, counted back
        /// from the server's local time.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> GetExecutionUsage()
        {
            Dictionary<DateTime, int> executionHistory = await _reportingService.GetExecutedWfChartForUser(DateTime.Now.AddDays(-30), DateTime.Now, HttpContext.Session.GetInt32("userID") ?? -1);

            // Data and labels are returned as JSON array text inside strings, not as arrays, so
            // the client has to parse them again.
            string execUsageDataSource = "[";
            string labelsTime = "[";

            foreach (KeyValuePair<DateTime, int> kvp in executionHistory)
            {
                execUsageDataSource = execUsageDataSource + kvp.Value.ToString() + ", ";
                labelsTime = labelsTime + @"""" + kvp.Key.ToString("yyyy-MM-dd HH:mm") + @""", ";
            }

            execUsageDataSource += "]";
            labelsTime += "]";

            // Removes the trailing separator. For example, entries 3 and 5 build "[3, 5, ]", which
            // becomes "[3, 5]". With no entries, "[]" stays as it is.
            execUsageDataSource = execUsageDataSource.Replace(", ]", "]");
            labelsTime = labelsTime.Replace(", ]", "]");

            return Json(new { data = execUsageDataSource, labels = labelsTime });
        }

        /// <summary>
        /// Builds data for a top-workflows chart: up to four named slices, plus an "Other" slice
        /// for the rest.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> GetWorkflowsData()
        {
            TopStatistics topStats = await _reportingService.TopStatisticsForUser(HttpContext.Session.GetInt32("userID") ?? -1);
            Dictionary<string, int> workflows = topStats.TopWorkflows;

            int i = 0;
            string arraySource = "[";
            string labels = "[";
            int otherCount = 0;

            foreach (KeyValuePair<string, int> kvp in workflows)
            {
                // Because i is incremented before the comparison, entries 1 to 4 get their own
                // slice. From the fifth entry on, values are added to otherCount, in the
                // dictionary's enumeration order.
                if (++i < 5)
                {
                    arraySource = arraySource + kvp.Value + ",";
                    labels = labels + @"""" + kvp.Key + @""",";

                }
                else
                {
                    otherCount = otherCount + kvp.Value;
                }
            }

            // For example, six workflows with counts 9, 7, 5, 4, 2 and 1 give "[9,7,5,4,3]" with
            // the last label "Other". With four or fewer workflows, no "Other" slice is added.
            if (otherCount != 0)
            {
                arraySource = arraySource + otherCount + ",";
                labels = labels + @"""Other"",";
            }

            arraySource += "]";
            labels += "]";

            // Drops the trailing comma before the closing bracket. Workflow names are put between
            // quotes without escaping.
            arraySource = arraySource.Replace(",]", "]");
            labels = labels.Replace(",]", "]");

            return Json(new { data = arraySource, labels = labels });
        }

        /// <summary>
        /// Lists portal sessions for the sessions table. The posted form is not used.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> GetSessions(object form)
        {
            List<Sessions> sessions = new List<Sessions>();

            try
            {
                // A failure while closing inactive sessions is ignored, so the list can still be
                // loaded.
                try
                {
                    await _reportingService.CloseNonActiveSessions();
                }
                catch
                {
                    // ignored
                }

                var userName = HttpContext.Session.GetString("Username");
                bool isAdmin = HttpContext.Session.GetObjectFromJson<bool>("isAdmin");
                // The service gets the username and admin flag from the session. What an admin
                // sees differently is decided inside the service.
                sessions = await _reportingService.GetPortalSessions(userName, isAdmin);
            }
            catch (Exception ex)
            {
                ex.LogFlowsterException(HttpContext);
            }

            return Ok(new
            {
                iTotalRecords = sessions.Count,
                iTotalDisplayRecords = sessions.Count,
                aaData = sessions
            });
        }

        // Generate file with the reporting data for the history details
        [HttpGet]
        public async Task<ActionResult> GetReportingData(string wfGuid, bool isApproval, int idWfTimestamp)
        {
            // Loads the details of one run for the details template, together with any log files,
            // URLs and file paths stored for its guid.
            ReportingDataDto dataset = await _reportingService.GetReportingDataForHistory(wfGuid, isApproval, idWfTimestamp);

            // The pattern matches a numeric date and time followed by " Result ". Split keeps only
            // the text after the last match, so earlier tracking lines are dropped.
            string regexPattern = @"\d+/\d+/\d+ \d+:\d+:\d+.\d+ Result ";
            if (Regex.IsMatch(dataset.TrackingData, regexPattern))
            {
                dataset.TrackingData = Regex.Split(dataset.TrackingData, regexPattern).LastOrDefault();
            }
            else
            {
                // Tracking data without any such marker is replaced by the localized "no details"
                // text.
                dataset.TrackingData = History.NoDetails;
            }
            
            try
            {
                // LogNumber tells the view how many log files exist. If the lookup throws, both
                // ViewData entries are left unset and the details still render.
                var FileNames = await _reportingService.GetDownloadLinks(wfGuid);

                ViewData["ExecutionGUID"] = wfGuid;
                ViewData["LogNumber"] = FileNames.Count;
            }
            catch { }

            // check if dowload patterns were provided
            try
            {
                // The URLs and file paths are added to the view only when they are non-empty, so
                // the template can test for their presence.
                var URLsByGuid = _reportingService.GetUrlsByGuid(wfGuid);

                if (URLsByGuid.Count > 0)
                {
                    ViewData["URLExecution"] = URLsByGuid;
                }

                var FilePathsByGuid = _reportingService.GetFilePathsByGuid(wfGuid);
                if (FilePathsByGuid.Count > 0)
                {
                    ViewData["FileNameExecution"] = FilePathsByGuid;
                    ViewData["FileExecutionGUID"] = wfGuid;
                }
            }
            catch { }

            // A null dataset or null TrackingData would throw above, before any view is returned.
            return PartialView("DetailsTemplate", dataset);
        }

        /// <summary>
        /// Sends the index-th execution log file for a guid. index is 1-based because of Skip(index
        /// - 1).
        /// </summary>
        [HttpGet]
        public async Task<FileResult> DownloadByGuid(string wfGuid, int index)
        {
            // The file list is built from every file in the WorkflowExecutions folder whose path
            // contains "Flowster_" plus the guid, in the order the file system returns them.
            try
            {

                //get your own file path
                string filePath = await _reportingService.GetStoragePath();

                //get die files path where wfGuid is in filename
                IEnumerable<string> filePaths = Directory.EnumerateFiles(System.IO.Path.Combine(filePath, "WorkflowExecutions"));

                //iterate to given page
                string fileName = filePaths.Where(a => a.Contains("Flowster_" + wfGuid)).Skip(index - 1).Take(1).First();

                // When no file matches, First throws and the catch returns null rather than a
                // file.
                if (!string.IsNullOrEmpty(fileName))
                {
                    string fullPath = System.IO.Path.Combine(filePath, "WorkflowExecutions", fileName);

                    if (System.IO.File.Exists(fullPath))
                    {
                        byte[] fileBytes = System.IO.File.ReadAllBytes(fullPath);
                        // Only a name with a dot is sent, renamed to FlowsterExecutionLog plus the
                        // original extension. Otherwise control falls through to the empty file.
                        if (fileName.LastIndexOf(".") != -1)
                        {
                            string extension = fileName.Substring(fileName.LastIndexOf("."));
                            return File(fileBytes, System.Net.Mime.MediaTypeNames.Application.Octet, "FlowsterExecutionLog" + extension);
                        }
                    }
                }




                // The fallback is an empty file named "Flowster", so the browser gets a download
                // instead of an error.
                byte[] fileBytesEmpty = new byte[0];
                return File(fileBytesEmpty, System.Net.Mime.MediaTypeNames.Application.Octet, "Flowster");

            }
            catch { return null; }
        }

        /// <summary>
        /// Sends a custom output file stored as File_&lt;guid&gt;_&lt;fileName&gt; in the
        /// DownloadFiles folder, under its plain fileName.
        /// </summary>
        [HttpGet]
        public async Task<FileResult> DownloadCustomByGuid(string wfGuid, string fileName)
        {
            //get your own file path
            string filePath = await _reportingService.GetStoragePath();

            // Both paths are made absolute so that ".." segments are resolved before the prefix
            // test below.
            string downloadFolder = Path.GetFullPath(Path.Combine(filePath, "DownloadFiles"));
            string FileDownload = Path.GetFullPath(Path.Combine(downloadFolder, "File_" + wfGuid + "_" + fileName));
            // The prefix ends in a separator, so a sibling folder whose name merely starts with
            // "DownloadFiles" does not pass the test.
            string downloadFolderPrefix = downloadFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

            // A resolved path that lies outside the download folder, for example because of "..\"
            // in fileName, gets the empty response below.
            if (!string.IsNullOrEmpty(FileDownload) && FileDownload.StartsWith(downloadFolderPrefix, StringComparison.Ordinal))
            {
                if (System.IO.File.Exists(FileDownload))
                {
                    byte[] fileBytes = System.IO.File.ReadAllBytes(FileDownload);
                    return File(fileBytes, System.Net.Mime.MediaTypeNames.Application.Octet, fileName);
                }
            }

            // A missing file or a rejected path both return an empty file named "Flowster".
            byte[] fileBytesEmpty = new byte[0];
            return File(fileBytesEmpty, System.Net.Mime.MediaTypeNames.Application.Octet, "Flowster");
        }

        /// <summary>
        /// Shows the durable states stored for a run. path is passed to the view as CallerName, and
        /// it defaults to "History".
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> LoadWorkflowState(string wfGuid, bool isApproval, int idWfTimestamp, string path = "History")
        {
            // Stores the run's timestamp id so that a later ResumeWorkflowInstance call knows
            // which workflow to resume.
            HttpContext.Session.SetInt32("chosenWfId", idWfTimestamp);

            ViewData["CallerName"] = path;
            List<SystemInstancesTable> states = await _tasksService.GetDurableInstances(wfGuid);
            foreach (SystemInstancesTable state in states)
            {
                // Creation times are converted to server local time before they are shown.
                state.CreationTime = state.CreationTime.ToLocalTime();
            }
            return PartialView("ListStates", states);
        }

        [HttpPost]
        public async Task<bool> HasWorkflowState(string wfGuid)
        {
            // Uses the all-instances lookup, so the answer can differ from the list that
            // LoadWorkflowState displays.
            var states = await _tasksService.GetAllDurableInstances(wfGuid);
            return states.Count > 0;
        }

        [HttpPost]
        public async Task<ActionResult> ResumeWorkflowInstance(string wfGuid)
        {
            // A blank guid or "-" skips the resume. Every path redirects to Index.
            if (!(string.IsNullOrWhiteSpace(wfGuid) || wfGuid == @"-"))
            {
                // chosenWfId is -1 unless LoadWorkflowState has stored it earlier in this session.
                var chosenWfId = HttpContext.Session.GetInt32("chosenWfId") ?? -1;
                var userId = HttpContext.Session.GetInt32("userID") ?? -1;
                // The result is not used, so the caller gets the same redirect whether or not the
                // resume succeeded.
                bool resumed = await _tasksService.ResumeWorkflowInstance(wfGuid, chosenWfId, userId);
            }

            return RedirectToAction("Index");
        }

        /// <summary>
        /// Starts a new run of the same workflow version with the original run's binary parameters.
        /// If no agent takes it within about 50 seconds, it is scheduled instead.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> RestartWorkflow(string wfGuid, bool isApproval, int idWfTimestamp)
        {
            ReportingDataDto reporting =
                await _reportingService.GetReportingDataForHistory(wfGuid, isApproval, idWfTimestamp);
            // A null timestamp leads to the RestartNotFound view at the end.
            WorkflowTimestampDto runningWfTimestamp = await _tasksService.GetWorkflowTimestamp(idWfTimestamp);

            if (runningWfTimestamp != null)
            {
                // A version marked "deleted" cannot be restarted, and a version that is no longer
                // the default one is refused with RestartNotActive.
                if (runningWfTimestamp.Type == "deleted")
                {
                    return PartialView("RestartNotFound");
                }

                if (!runningWfTimestamp.IsDefault)
                {
                    return PartialView("RestartNotActive");
                }

                List<(string ParamGuid, string Label, string Default, bool IsRequired, CustomControlTypeEnum? CustomControlType)> selectedParams =
                    reporting.Parameters;
                Dictionary<int, string> res = new Dictionary<int, string>();
                WorkflowStartParametersDto workflowStart = new WorkflowStartParametersDto
                {
                    IdGroupChild = HttpContext.Session.GetInt32("userID") ?? -1,
                    Timestamp = DateTime.Now,
                    Type = "action",
                    Comments = "Restarted from Portal with ip address is " + Network.GetLocalIp(),
                    Parameters = await _tasksService.GetRunParametersBinary(wfGuid),
                    LinuxEndpoint = null
                };

                // The version's XML source is parsed with whitespace preserved and stored as an
                // XElement. Malformed XML throws here, because this action does not catch
                // exceptions.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.LoadXml(runningWfTimestamp.Source);
                workflowStart.Source = XElement.Load(new XmlNodeReader(xmlDoc));
                workflowStart.IsTestModeEnabled = false;
                workflowStart.WorkflowDisplayName = runningWfTimestamp.Parent.Parent.DisplayName;
                workflowStart.TimestampId = runningWfTimestamp.Id;
                workflowStart.RuntimeType = RuntimeTypeEnum.Default;
                workflowStart.IdLinuxRuntimeGroup = runningWfTimestamp.IdLinuxRuntimeGroup;
                workflowStart.IdRuntimeGroup = runningWfTimestamp.IdRuntimeGroup;
                workflowStart.IdExecutionAgent = -1;
                workflowStart.Fallback = new bool?(false);
                var pendingWfId = -1;

                // Any UI culture other than en-US starts the run with "de". Only en-US uses "en".
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name != "en-US")
                {
                    Dictionary<int, string> result = await _tasksService.RunWorkflowWithLanguage(workflowStart, "de");
                    pendingWfId = result.Keys.FirstOrDefault();

                    // A first key of -2 means the start was refused, and the service's message is
                    // shown as it stands.
                    if (pendingWfId == -2)
                    {
                        return PartialView("RestartWorkflowResult", result);
                    }
                }
                else
                {
                    Dictionary<int, string> result = await _tasksService.RunWorkflowWithLanguage(workflowStart, "en");
                    pendingWfId = result.Keys.FirstOrDefault();

                    if (pendingWfId == -2)
                    {
                        return PartialView("RestartWorkflowResult", result);
                    }
                }

                int tries = 0;
                string WorkflowGuid = null;
                // Polls once per second, up to 50 times, for the guid of the pending run. A
                // pendingWfId of 0 or less skips the loop.
                while (pendingWfId > 0 && string.IsNullOrWhiteSpace(WorkflowGuid) && tries < 50)
                {
                    WorkflowGuid = await _tasksService.GetPendingWorkflowGuid(pendingWfId);

                    if (string.IsNullOrWhiteSpace(WorkflowGuid))
                    {
                        await Task.Delay(1000);
                    }
                    else
                    {
                        res.Add(1, WorkflowGuid);
                        break;
                    }

                    tries++;
                }

                // Reaching 50 tries means no agent picked the run up. The pending entry is removed
                // and the same start data is scheduled for now, with Fallback set.
                if (tries == 50)
                {
                    await _tasksService.DeletePendingWorkflow(pendingWfId);
                    workflowStart.Fallback = true;
                    workflowStart.Comments = "Workflow was Scheduled, because no Execution Agent was available to execute it";
                    int schedId = await _taskScheduledService.ScheduleWorkflow(workflowStart, DateTime.Now);

                    // Display values of the original run are copied onto the schedule in
                    // OrderIndex order, split into normal and virtual parameters, and each group
                    // is saved only when it is non-empty.
                    var displayValues = (await _inboxService.GetDisplayValues(wfGuid, true)).OrderBy(a => a.OrderIndex);
                    List<Tuple<string, string, string, bool?>> actionParams = displayValues.Where(x => !x.IsVirtual).Select(x => new Tuple<string, string, string, bool?>(x.Name, x.Value, x.DisplayValue, false)).ToList();
                    List<Tuple<string, string, string, bool?>> virtualParams = displayValues.Where(x => x.IsVirtual).Select(x => new Tuple<string, string, string, bool?>(x.Name, x.Value, x.DisplayValue, true)).ToList();
                    int userID = HttpContext.Session.GetInt32("userID") ?? -1;
                    if (actionParams.Any())
                    {
                        await _taskScheduledService.AddScheduleParameters(schedId, actionParams, userID);
                    }

                    if (virtualParams.Any())
                    {
                        await _taskScheduledService.AddVirtualScheduleParameters(schedId, virtualParams, userID);
                    }
                    
                    // The -1 key tells the result view to show the localized no-agent message.
                    res = new Dictionary<int, string>();
                    res.Add(-1, RALVIDOR.Flowster.Web.Resources.Tasks.NoAgentAvailable);
                    return PartialView("RestartWorkflowResult", res);
                    
                }
                // Copies the original run's initial display values to the new run. On success, res
                // holds key 1 with the new guid.
                await _inboxService.AddInitialDisplayValuesFromASpecificWorkflow(wfGuid, WorkflowGuid);
                return PartialView("RestartWorkflowResult", res);
            }

            // Reached only when no timestamp was found for idWfTimestamp.
            return PartialView("RestartNotFound");
        }
    }
}
