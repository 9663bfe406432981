/*
 * Serves the signed-in user's inbox: Index prepares per-session display flags and handles one-shot
 * redirects, then renders the page. InboxInfoPaginated returns pages of up to 20 workflows as a
 * partial view. Each workflow on a page gets its visible reporting parameters from
 * GetDataTableReportingParameter. The workflow GUID and approval id of each simple-approval and
 * approve-with-values workflow are appended to two session lists, which Index empties on each
 * visit. InboxInfoPaginated reads the "showPersistState" session value that Index writes, so Index
 * must have run earlier in the same session. Other actions return the badge count, serve a cached
 * tenant logo and forward approval votes to the inbox service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Localization;
using System.Net;
using System.Net.Http;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Infrastructure;
using RALVIDOR.Flowster.Web.Infrastructure.Exceptions;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Newtonsoft.Json;

namespace Web.Controllers
{
    [Authorize(AuthenticationSchemes = "Cookies,TokenCookie")]
    public partial class InboxController : Controller
    {
        /// <summary>
        /// Injected services and settings; the controller only reads these references after
        /// construction, and per-request state lives in the session.
        /// </summary>
        private readonly IApprovalService _approvalService;
        private readonly IInboxService _inboxService;
        private readonly ITasksService _tasksService;
        private readonly ITaskScheduledService _taskScheduledService;
        private readonly IHostingEnvironment _hostingEnvironment;
        private readonly IStringLocalizer<InboxController> _viewLocalizer;
        private readonly INotificationService _notificationService;
        private readonly IReportingService _reportingService;
        private readonly IUserService _userService;
        private readonly ILicenseService _licenseService;
        private readonly IConfiguration _configuration;
        private readonly IMemoryCache _cache;

        public InboxController(IInboxService inboxService, ITaskScheduledService taskScheduledService, ITasksService tasksService, IHostingEnvironment hostingEnvironment,
         IStringLocalizer<InboxController> viewLocalizer,INotificationService notificationService, IApprovalService approvalService, IReportingService reportingService,IUserService userService, IConfiguration configuration, ILicenseService licenseService,
         IMemoryCache memoryCache)
        {
            _approvalService = approvalService;
            _inboxService = inboxService;
            _tasksService = tasksService;
            _taskScheduledService = taskScheduledService;
            _hostingEnvironment = hostingEnvironment;
            _viewLocalizer = viewLocalizer;
            _notificationService = notificationService;
            _reportingService = reportingService;
            _userService = userService;
            _licenseService = licenseService;
            _configuration = configuration;
            _cache = memoryCache;

        }

        public async Task<IActionResult> Index()
        {
            try
            {
                // A pending approval redirect stored in the session wins over everything else. It
                // is removed before redirecting so it fires only once.
                if (HttpContext.Session.Keys.Contains("RedirectToApproval"))
                {
                    (string, int) redirectToApproval = HttpContext.Session.GetObjectFromJson<(string, int)>("RedirectToApproval");
                    HttpContext.Session.Remove("RedirectToApproval");

                    return RedirectToAction("Index", "Approval", new { defaultApproval = redirectToApproval.Item1, id = redirectToApproval.Item2 });
                }
                // -1 stands for "no portal session id in the session" and is passed on to the
                // reporting service as is.
                int sessId = HttpContext.Session.GetInt32("PortalSessionId") ?? -1;
                //update LastActive
                await _reportingService.UpdateLastActive(sessId);

                LicenseInfo licenseInfo = await _licenseService.GetLicenseInfo();

                if (licenseInfo != null)
                {
                    // The license status string is kept in the session only when license info came
                    // back; otherwise any earlier value stays.
                    HttpContext.Session.SetString("LicenseStatus", licenseInfo.Status.ToString());
                }

                bool showPersistState = true;

                // The coalesce to -1 makes clientId non-null here, so the block below runs on
                // every request.
                int? clientId = HttpContext.Session.GetInt32("clientID") ?? -1;

                if (clientId != null)
                {
                    string lockHeaderSetting = await  _tasksService.GetCurrentTenantClientSettingValueByHash("Lock-Header");
                    string hidePersistStateSetting = await _tasksService.GetCurrentTenantClientSettingValueByHash("Hide-PersistState");
                    // Runs the same configuration and tenant-setting check as the
                    // Disable_logout_button action. Its result is stored as "True" or "False" for
                    // the layout to read.
                    bool hideLogoutSetting = await Disable_logout_button();
                    HttpContext.Session.SetString("hideLogout", hideLogoutSetting.ToString());

                    // A missing or empty Lock-Header setting is stored as "false"; any other text
                    // is stored unchanged.
                    lockHeaderSetting = String.IsNullOrEmpty(lockHeaderSetting) ? "false" : lockHeaderSetting;
                    HttpContext.Session.SetString("lockHeader", lockHeaderSetting.ToString());

                    // Persist state is hidden only when the setting is "true" in any casing; null,
                    // empty or any other text leaves it shown.
                    showPersistState = hidePersistStateSetting?.ToLower() != "true";
                }

                HttpContext.Session.SetString("showPersistState", showPersistState.ToString());



                ViewData["InboxTitle"] = _viewLocalizer["InboxTitle"];
                ViewData["CurrentTaskLocalizer"] = _viewLocalizer["CurrentTask"];

                // Marks Inbox as the active navigation entry and the other entries as inactive for
                // this session.
                HttpContext.Session.SetString("DashboardNav", "inactive");
                HttpContext.Session.SetString("InboxNav", "active");
                HttpContext.Session.SetString("TasksNav", "inactive");
                HttpContext.Session.SetString("HistoryNav", "inactive");
                HttpContext.Session.SetString("Scheduled", "inactive");

                // This one-shot landing-page redirect is checked only after the settings and
                // navigation values above are written, so they are already in the session when the
                // Redirect controller runs.
                if (HttpContext.Session.Keys.Contains("RedirectToLandingPage"))
                {
                    HttpContext.Session.Remove("RedirectToLandingPage");
                    return RedirectToAction("Index", "Redirect");
                }

                // Empties both light-approval lists at each inbox load. InboxInfoPaginated then
                // rebuilds them page by page.
                HttpContext.Session.SetObjectAsJson("LightApprovalByActivityWF", new List<KeyValuePair<string, int>>());
                HttpContext.Session.SetObjectAsJson("LightApprovalWithValuesWFs", new List<KeyValuePair<string, int>>());
            }
            catch (Exception e)
            {
                // Any failure is turned into a user notification and the inbox view is still
                // rendered rather than an error page.
                var error = (e as FlowsterException).GetError();
                _notificationService.AddErrorNotification(error.Message, error.Description);
            }

            return View();
        }

        /// <summary>
        /// Decides whether the logout button is hidden, based on the "Authentication:Mode"
        /// configuration value. Forms mode defers to the tenant "Hide-Logout" setting, windows mode
        /// always hides it, and any other mode or an unauthenticated user shows it.
        /// </summary>
        public async Task<bool> Disable_logout_button()
        {
            if (User.Identity.IsAuthenticated == true)
            {
                string authenticationType = _configuration.GetSection("Authentication").GetSection("Mode").Value;
                if (authenticationType.ToLower() == "forms")
                {
                    string hideLogoutSetting = await _tasksService.GetCurrentTenantClientSettingValueByHash("Hide-Logout");
                    hideLogoutSetting = String.IsNullOrEmpty(hideLogoutSetting) ? "false" : hideLogoutSetting;
                    // bool.Parse accepts only "true" or "false" in any casing; other setting text
                    // throws, and the exception reaches the caller.
                    return bool.Parse(hideLogoutSetting);
                }
                else if (authenticationType.ToLower() == "windows")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns one page of inbox rows as the WorkflowsTableEntries partial. Only the listed
        /// filter and cursor fields are copied from the posted model. The user id, page size and
        /// persist-state flag come from the session, never from the request body.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> InboxInfoPaginated([FromBody] InboxRequestModel model)
        {
            try
            {
                bool showPersistState = HttpContext.Session.GetString("showPersistState").ToLower() == "true";

                int userID = HttpContext.Session.GetInt32("userID") ?? -1;

                // Builds a fresh request rather than forwarding the posted model.
                // OnlyInboxCount=false asks the service for full workflow data instead of just a
                // count.
                InboxRequestModel requestModel = new InboxRequestModel();
                requestModel.OnlyInboxCount = false;
                requestModel.IncludePersistState = showPersistState;
                requestModel.UserId = userID;
                requestModel.Take = 20;

                if (model is not null)
                {
                    // LastDateTimeEntry and LastGuidEntry act as the paging cursor. With no date
                    // posted, DateTime.Now is used, which asks for the newest entries first.
                    requestModel.LastDateTimeEntry = model.LastDateTimeEntry == default(DateTime?) ? DateTime.Now : model.LastDateTimeEntry;
                    requestModel.LastGuidEntry = model.LastGuidEntry;
                    requestModel.FilterWfName = model.FilterWfName;
                    requestModel.FilterUsername = model.FilterUsername;
                    if (!string.IsNullOrEmpty(model.FilterStartDateTimeString))
                    {
                        // Filter dates must be day/month/year with two-digit day and month, for
                        // example "05/03" followed by a four-digit year; any other shape throws
                        // FormatException, which the catch below turns into a notification.
                        requestModel.FilterStartDateTime = DateTime.ParseExact(model.FilterStartDateTimeString, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    }

                    if (!string.IsNullOrEmpty(model.FilterEndDateTimeString))
                    {
                        requestModel.FilterEndDateTime = DateTime.ParseExact(model.FilterEndDateTimeString, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    // Unknown is treated as "no status filter", so the request keeps its default
                    // FilterStatus.
                    if (model.FilterStatus != WorkflowStateEnum.Unknown)
                    {
                        requestModel.FilterStatus = model.FilterStatus;
                    }
                }


                InboxResponseModel inboxInfo = await _inboxService.GetAllInboxInformation(requestModel);
                ViewData["InboxInfo"] = inboxInfo;

                //virtual params for approval page(parameters from wf_timestam)
                
                if (inboxInfo is not null)
                {
                    // Starts one parameter lookup per workflow at once and awaits them together.
                    // Results are written back to each workflow only after all have finished.
                    var parameterTasks = inboxInfo.Workflows
                    .Select(async paramitr => new
                    {
                        WfInfo = paramitr,
                        Results = await GetDataTableReportingParameter(paramitr.Guid, paramitr.TimestampId)
                    })
                    .ToArray();

                    
                    
                    foreach (var result in await Task.WhenAll(parameterTasks))
                    {
                        result.WfInfo.ParametersApp = result.Results;
                    }
                }


                
                // The session list keeps growing across pages: each call appends this page's
                // simple-approval workflows to what earlier calls stored. Entries are not
                // de-duplicated, so reloading a page adds the same pairs again.
                List<KeyValuePair<string, int>> existingSimpleApprovalWfs =
                HttpContext.Session.GetObjectFromJson<List<KeyValuePair<string, int>>>("LightApprovalByActivityWF");
                if (existingSimpleApprovalWfs == null)
                {
                    existingSimpleApprovalWfs = new List<KeyValuePair<string, int>>();
                }

                // Selected by approval type. Each pair is the workflow GUID with its approval id.
                List<InboxWorkflowModel> simpleApprovalWfs = inboxInfo.Workflows
                                .Where(o => o.ApprovalType == InboxWorkflowApprovalType.SimpleApproval)
                                .ToList();
                existingSimpleApprovalWfs.AddRange(simpleApprovalWfs
                                .Select(x => new KeyValuePair<string, int>(x.Guid, x.ApprovalId))
                                .ToList());

                HttpContext.Session.SetObjectAsJson("LightApprovalByActivityWF", existingSimpleApprovalWfs);


                // Same accumulation as above, for approve-with-values workflows under their own
                // session key.
                List<KeyValuePair<string, int>> existingApproveWithValuesWfs =
                HttpContext.Session.GetObjectFromJson<List<KeyValuePair<string, int>>>("LightApprovalWithValuesWFs");
                if (existingApproveWithValuesWfs == null)
                {
                    existingApproveWithValuesWfs = new List<KeyValuePair<string, int>>();
                }

                List<InboxWorkflowModel> approveWithValuesWfs = inboxInfo.Workflows
                                .Where(o => o.ApprovalType == InboxWorkflowApprovalType.ApproveWithValues)
                                .ToList();
                existingApproveWithValuesWfs.AddRange(approveWithValuesWfs
                                .Select(x => new KeyValuePair<string, int>(x.Guid, x.ApprovalId))
                                .ToList());

                HttpContext.Session.SetObjectAsJson("LightApprovalWithValuesWFs", existingApproveWithValuesWfs);
            }
            catch (Exception e)
            {
                var error = (e as FlowsterException).GetError();
                _notificationService.AddErrorNotification(error.Message, error.Description);
            }

            // The partial view is returned even after an error, using whatever ViewData was set
            // before the failure.
            return PartialView("WorkflowsTableEntries");
        }

        


        /// <summary>
        /// Returns the visible reporting parameters of one workflow timestamp, paired with the
        /// values recorded for that workflow. Both branches of the fromReporting check make the
        /// same service call. The result is empty when no parameter is visible, when no reporting
        /// data comes back, or when any step throws.
        /// </summary>
        public async Task<List<ReportingParameter>> GetDataTableReportingParameter(string wfGuid, int idWfTimestamp = -1, bool fromReporting = false)
        {
                var reportingParameters = new List<ReportingParameter>();

                try
                {
                    var parameters = new List<ReportingParameter>();
                    // Get reporting field names based on context
                    if (fromReporting)
                    {
                        parameters = await _reportingService.GetReportingParametersByTimestamp(idWfTimestamp);
                        parameters = parameters.Where(a => a.IsVisible == true).ToList();
                    }
                    else
                    {
                        parameters = await _reportingService.GetReportingParametersByTimestamp(idWfTimestamp);
                        parameters = parameters.Where(a => a.IsVisible == true).ToList();
                    }

                    // Parameters are filtered for IsVisible before this check, so a timestamp
                    // whose parameters are all hidden also returns an empty list here.
                    if (parameters == null || !parameters.Any())
                        return reportingParameters;

                    var reportingDataDto = await _reportingService.GetReportingDataForHistory(wfGuid, false, idWfTimestamp, true, true, false);
                    if (reportingDataDto?.Parameters == null)
                        return reportingParameters;

                    // Recorded values are keyed by name (Item1). Entries with an empty name are
                    // dropped first. Two entries with the same name make ToDictionary throw, which
                    // lands in the catch and yields an empty list.
                    var currentParametersDict = reportingDataDto.Parameters
                                                                .Where(p => !string.IsNullOrEmpty(p.Item1))
                                                                .ToDictionary(p => p.Item1, p => p);

                    // Parallelize the parameter processing
                    var parallelResults = parameters.AsParallel()
                                                    .Where(param => !string.IsNullOrEmpty(param.DisplayName))
                                                    .Select(param => currentParametersDict.TryGetValue(param.DisplayName, out var currentParameter)
                                                        ? new ReportingParameter
                                                        {
                                                            Name = currentParameter.Item1,
                                                            SentValue = currentParameter.Item2 ?? "",
                                                            DisplayValue = string.IsNullOrWhiteSpace(currentParameter.Item3) ? currentParameter.Item2 : currentParameter.Item3,
                                                            DisplayName = param.DisplayName,
                                                            ShowDisplayValue = param.ShowDisplayValue,
                                                            ShowSentValue = param.ShowSentValue,
                                                            IsVisible = param.IsVisible,
                                                            IsVirtual = param.IsVirtual,
                                                            ControlType = currentParameter.Item5 ?? CustomControlTypeEnum.TextBox,
                                                        }
                                                        : null)
                                                    .Where(result => result != null)
                                                    .ToList();

                    reportingParameters.AddRange(parallelResults);


                    return reportingParameters;
                }
                catch (Exception exception)
                {
                    // Errors are logged against the current request and not rethrown, so one
                    // failing workflow does not fail the whole inbox page.
                    await exception.LogFlowsterException(HttpContext);
                }
            return new List<ReportingParameter>();
        }
        /// <summary>
        /// Returns the inbox badge text as plain text. It asks the service for the count only
        /// (OnlyInboxCount=true), with the persist-state flag read fresh from the tenant setting
        /// rather than from the session.
        /// </summary>
        public async Task<ContentResult> InboxInfoCount()
        {
            int count = 0;

            try
            {
                int? clientId = HttpContext.Session.GetInt32("clientID") ?? -1;
                bool showPersistState = true;

                if (clientId != null)
                {
                    string hidePersistStateSetting = await _tasksService.GetCurrentTenantClientSettingValueByHash("Hide-PersistState");
                    showPersistState = hidePersistStateSetting?.ToLower() != "true";
                }


                InboxRequestModel requestModel = new InboxRequestModel();
                requestModel.OnlyInboxCount = true;
                requestModel.IncludePersistState = showPersistState;
                requestModel.UserId = HttpContext.Session.GetInt32("userID") ?? -1;

                InboxResponseModel inboxInfo = await _inboxService.GetAllInboxInformation(requestModel);
                if (inboxInfo is not null)
                    count = inboxInfo.TotalCount;
            }
            catch (Exception)
            {
                
            }

            // Zero yields an empty body so no badge is shown; for example 7 gives "7". Any
            // exception above is swallowed, so errors also produce an empty body.
            string countString = count == 0 ? string.Empty : count.ToString();
            
            return new ContentResult()
            {
                Content = countString,
                ContentType = "text/plain"
            };
        }

        /// <summary>
        /// Serves the logo image. The memory cache is keyed by the tenantId argument, but the logo
        /// is fetched without it. Entries expire 60 minutes after being set, whatever their use.
        /// </summary>
        public async Task<FileContentResult> GetImage(int tenantId)
        {
            byte[] logoBytes;

            if (!_cache.TryGetValue(tenantId, out logoBytes))
            {
                logoBytes = await _inboxService.GetLogoForTenant();

                // With no tenant logo, the bundled default image under the web root is read and
                // then cached like a real logo.
                if (logoBytes == null)
                {
                    FileStream fs = new FileStream(Path.Combine(_hostingEnvironment.WebRootPath, "Content\\Images\\FLOWSTER_Logo_Title_50x50.png"), FileMode.Open, FileAccess.Read);
                    logoBytes = new byte[fs.Length];
                    // The whole file is read in a single ReadAsync call sized to the file length.
                    await fs.ReadAsync(logoBytes, 0, Convert.ToInt32(fs.Length));
                    fs.Close();
                }

                var cacheEntryOptions = new MemoryCacheEntryOptions().SetAbsoluteExpiration(TimeSpan.FromMinutes(60));
                _cache.Set(tenantId, logoBytes, cacheEntryOptions);
            }

            // The content type is derived from the image bytes themselves, not from any stored
            // file name.
            string contentType = StringHelper.GetImageMimeType(logoBytes);
            return File(logoBytes, contentType);
        }

        /// <summary>
        /// Casts a vote with an optional comment on approval id. The user id comes from the session
        /// (-1 when absent), and the browser is sent back to Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> Approval(int id, string vote, string comment)
        {
            await _inboxService.VoteUser(HttpContext.Session.GetInt32("userID") ?? -1, id, vote, comment);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Same flow as Approval, but the vote goes to the service method for approvals raised from
        /// an activity.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> ActivityApproval(int id, string vote, string comment)
        {
            await _inboxService.VoteUserForApprovalFromActivity(HttpContext.Session.GetInt32("userID") ?? -1, id, vote, comment);
            return RedirectToAction("Index");
        }


    }
}
