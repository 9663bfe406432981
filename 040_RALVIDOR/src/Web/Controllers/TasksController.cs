/*
 * Serves the task pages of the web portal: the task list, a read-only parameter info dialog, and
 * the start form for a workflow. Index and StartTask read user and client identity from the
 * session, and StartTask writes the prepared parameters, local variables, task ID and network
 * share back into it. StartTask loads workflow info, turns each parameter's JSON-shaped data
 * source and value into typed lists, and, when started from a schedule, overwrites defaults with
 * the saved scheduled values. The constructor reads the network share setting once and builds an
 * HttpClient with a JSON Accept header and a ten-minute timeout.
 */
using System;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Web.Services;
using System.Security.Authentication;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using Microsoft.AspNetCore.Authorization;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Services.Extensions;
using Microsoft.Extensions.Localization;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Newtonsoft.Json.Linq;

namespace Web.Controllers
{
    [Authorize(AuthenticationSchemes = "Cookies,TokenCookie")]
    public partial class TasksController : Controller
    {
        private readonly IRazorViewEngine _razorViewEngine;
        private readonly ITasksService _tasksService;
        private readonly IInboxService _inboxService;
        private readonly IReportingService _reportingService;
        private readonly ITaskScheduledService _taskScheduledService;
        private readonly IPermissionsService _permissionsService;
        private readonly IStringLocalizer<TasksController> _viewLocalizer;
        private readonly IUserService _userService;
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Read once per controller instance in the constructor, so StartTask copies this cached
        /// value into the session instead of querying the setting again.
        /// </summary>
        private readonly string networkshare;
        private readonly ILicenseService _licenseService;

        public TasksController(IRazorViewEngine razorViewEngine, ITasksService tasksService, IInboxService inboxService, IReportingService historyService, ITaskScheduledService taskScheduledService, IUserService userService, IStringLocalizer<TasksController> viewLocalizer, IPermissionsService permissionsService, ILicenseService licenseService)
        {
            _razorViewEngine = razorViewEngine;
            _tasksService = tasksService;
            _inboxService = inboxService;
            _reportingService = historyService;
            _taskScheduledService = taskScheduledService;
            _userService = userService;
            _permissionsService = permissionsService;
            _viewLocalizer = viewLocalizer;
            // Blocks on the asynchronous settings call because constructors cannot await.
            networkshare = tasksService.GetClientSettingValueByHash("NetworkShare").Result;

            var handler = new HttpClientHandler();
            // The allowed protocols are a bitwise OR of the three flags.
            handler.SslProtocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;

            _httpClient = new HttpClient(handler);

            var ss = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");
            _httpClient.DefaultRequestHeaders.Accept.Add(ss);
            _httpClient.Timeout = TimeSpan.FromMinutes(10);
            _licenseService = licenseService;
        }

        /// <summary>
        /// Records activity for the portal session, with -1 when no session ID is stored, then
        /// marks only the tasks tab as active in the navigation flags and passes localized labels
        /// to the view.
        /// </summary>
        public async Task<IActionResult> Index()
        {
            var sessId = HttpContext.Session.GetInt32("PortalSessionId");
            await _reportingService.UpdateLastActive(sessId ?? -1);
            var clientId = HttpContext.Session.GetInt32("clientID") ?? -1;
            var hideRefreshCategoriesSetting =
                await _tasksService.GetCurrentTenantClientSettingValueByHash("Hide-RefreshCategories");
            // The refresh-categories control is shown unless the setting equals "true" in any
            // letter case; a missing (null) setting also shows it.
            var showRefreshCategories = hideRefreshCategoriesSetting?.ToLower() != "true";
            ViewData["showRefreshCategories"] = showRefreshCategories;
            HttpContext.Session.SetString("DashboardNav", "inactive");
            HttpContext.Session.SetString("InboxNav", "inactive");
            HttpContext.Session.SetString("TasksNav", "active");
            HttpContext.Session.SetString("HistoryNav", "inactive");
            HttpContext.Session.SetString("Scheduled", "inactive");
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;
            var username = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");

            ViewData["StartLocalizer"] = _viewLocalizer["Start"];
            ViewData["InfoLocalizer"] = _viewLocalizer["Info"];
            ViewData["ProcessingLocalizer"] = _viewLocalizer["Processing"];
            ViewData["WorkflownameLocalizer"] = _viewLocalizer["Workflowname"];
            ViewData["DescriptionLocalizer"] = _viewLocalizer["Description"];
            ViewData["TaskLocalizer"] = _viewLocalizer["Task"];
            ViewData["TasksLocalizer"] = _viewLocalizer["Tasks"];
            ViewData["CategoriesLocalizer"] = _viewLocalizer["Categories"];
            ViewData["TaskslistLocalizer"] = _viewLocalizer["Taskslist"];
            return View();
        }

        /// <summary>
        /// Drops the value cached under "categoriesForUser" by storing a JSON null in its place.
        /// </summary>
        public void SyncCategories()
        {
            HttpContext.Session.SetObjectAsJson("categoriesForUser", null);
        }


        /// <summary>
        /// Loads all stored parameters of the task and keeps only those that pass ParameterIsSafe,
        /// which receives both the name and the full list for each one.
        /// </summary>
        public async Task<ActionResult> InfoModal(int taskID)
        {
            var paramsList = await _inboxService.GetParametersFromDB(taskID);
            var timestamp = await _inboxService.GetWorkflowTimestamp(taskID);
            var finalList = new List<WorkflowParameterDto>();
            foreach (var param in paramsList)
            {
                if (ParameterIsSafe(param.Name, paramsList))
                {
                    finalList.Add(param);
                }
            }

            ViewData["timestamp"] = timestamp;
            ViewData["ParametersLocalizer"] = _viewLocalizer["Parameters"];
            ViewData["InfoLocalizer"] = _viewLocalizer["Info"];
            ViewData["NoParamsLocalizer"] = _viewLocalizer["NoParams"];
            ViewData["CloseLocalizer"] = _viewLocalizer["Close"];
            return PartialView(finalList);
        }

        /// <summary>
        /// Prepares the start form for a workflow timestamp. When scheduledTaskId is positive,
        /// saved scheduled values replace parameter defaults. The default of -1 means a plain
        /// manual start.
        /// </summary>
        public async Task<ActionResult> StartTask(int taskID, string filename, int scheduledTaskId = -1)
        {
            HttpContext.Session.SetInt32("timestampID", taskID);
            List<Tuple<string, string, string>> scheduledParameters = new List<Tuple<string, string, string>>();
            // Regular schedule parameters come first and virtual ones are appended. Because the
            // lookup below takes the first tuple with a matching name, a regular parameter wins
            // over a virtual one with the same name.
            if (scheduledTaskId > 0)
            {
                scheduledParameters = await _taskScheduledService.GetScheduleParameters(scheduledTaskId);
                var virtualScheduledParameters =
                    await _taskScheduledService.GetVirtualScheduleParameters(scheduledTaskId);
                scheduledParameters.AddRange(virtualScheduledParameters);
            }

            var networkShare = networkshare;
            HttpContext.Session.SetString("NetworkShare", networkShare);
            // A missing clientID in the session is passed as -1.
            var wfInfo = await _tasksService.GetWorkflowInfoWithDTSLoaded(taskID,
                HttpContext.Session.GetInt32("clientID") ?? -1, filename);

            // Each parameter's DataSource arrives as a list of untyped items, and its Value
            // arrives as JSON. Every branch re-serializes each item with ToString and deserializes
            // it into the DTO for that source type, then parses Value, when present, into a list.
            wfInfo.OrderedParametersAfterDependencies.ForEach(param =>
            {
                switch (param.DataSourceType)
                {
                    // With no data source, only the value is parsed into a string list.
                    case DataSourceTypeEnum.None:
                        if (param.Value != null)
                            param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                        break;
                    case DataSourceTypeEnum.SQL:
                        param.DataSource =
                            ((List<dynamic>) param.DataSource)
                            .Select(d => JsonConvert.DeserializeObject<WfParameterSQLDataSourceDto>(d.ToString()))
                            .ToList();
                        if (param.Value != null)
                            param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                        break;
                    case DataSourceTypeEnum.AD:
                        param.DataSource = ((List<dynamic>) param.DataSource)
                            .Select(d => JsonConvert.DeserializeObject<WfParameterADDatasourceDto>(d.ToString()))
                            .ToList();
                        // AD values become (display, sent) string pairs only when both the
                        // DisplayValueType and SentValueType config entries exist; if either is
                        // missing they stay a plain string list.
                        if (param.Value != null)
                        {
                            var displayValueType = param.Config.Where(x => x.Name == "DisplayValueType").FirstOrDefault();
                            var returnValueType = param.Config.Where(x => x.Name == "SentValueType").FirstOrDefault();
                            if(displayValueType == null || returnValueType == null)
                            {
                                param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            } else
                            {
                                param.Value = JsonConvert.DeserializeObject<List<Tuple<string, string>>>(param.Value.ToString());
                            }
                        }
                        break;
                    case DataSourceTypeEnum.VM:

                        param.DataSource =
                            ((List<dynamic>) param.DataSource)
                            .Select(d => JsonConvert.DeserializeObject<WfParameterVMPickerDataSourceDto>(d.ToString()))
                            .ToList();
                        // VM values are parsed into VM item DTOs rather than strings, unlike every
                        // other branch.
                        if (param.Value != null)
                            param.Value = JsonConvert.DeserializeObject<List<VMItemDto>>(param.Value.ToString());
                        break;
                    case DataSourceTypeEnum.PS:

                        param.DataSource = ((List<dynamic>) param.DataSource)
                            .Select(d => JsonConvert.DeserializeObject<WfParameterPowershellDto>(d.ToString()))
                            .ToList();
                        if (param.Value != null)
                            param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                        break;
                    case DataSourceTypeEnum.WMI:

                        param.DataSource = ((List<dynamic>) param.DataSource)
                            .Select(d => JsonConvert.DeserializeObject<WfParameterWMIDataSourceDto>(d.ToString()))
                            .ToList();
                        if (param.Value != null)
                            param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                        break;
                    case DataSourceTypeEnum.SSH:

                        param.DataSource = ((List<dynamic>) param.DataSource)
                            .Select(d => JsonConvert.DeserializeObject<WfParameterSSHDto>(d.ToString())).ToList();
                        if (param.Value != null)
                            param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                        break;
                    case DataSourceTypeEnum.VMwareHostPicker:
                        param.DataSource = ((List<dynamic>)param.DataSource)
                            .Select(d => JsonConvert.DeserializeObject<WfParameterVMwareHostPickerDataSourceDto>(d.ToString())).ToList();
                        if (param.Value != null)
                            param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                        break;
                    case DataSourceTypeEnum.JavaScript:
                        param.DataSource = ((List<dynamic>)param.DataSource)
                            .Select(d => JsonConvert.DeserializeObject<WfParameterJavaScriptDataSourceDto>(d.ToString())).ToList();
                        if (param.Value != null)
                            param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                        break;
                    case DataSourceTypeEnum.Python:

                        param.DataSource = ((List<dynamic>)param.DataSource)
                            .Select(d => JsonConvert.DeserializeObject<WfParameterPythonDataSourceDto>(d.ToString()))
                            .ToList();
                        if (param.Value != null)
                            param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                        break;
                    // Any source type not listed keeps its DataSource unchanged, and only its
                    // value is parsed as a string list.
                    default:

                        if (param.Value != null)
                            param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                        break;
                }

                // Sliders start at the config entry StartValueTextSlider; without that entry
                // DefaultValue becomes null.
                if (param.ControlTypeID == CustomControlTypeEnum.Slider)
                {
                    param.DefaultValue = param.Config
                        .FirstOrDefault(o => o.Name == "StartValueTextSlider")
                        ?.Value;
                }

                // Text boxes hand their values to StoreValues with the current HttpContext before
                // any scheduled default is applied.
                if (param.ControlTypeID == CustomControlTypeEnum.TextBox)
                {
                    param.StoreValues(HttpContext);
                }
                
                if (scheduledTaskId > 0)
                {
                    // An exception while applying one parameter's scheduled value is logged, and
                    // the loop goes on with the next parameter, which keeps its default.
                    try
                    {
                        // Item1 of each schedule tuple is the parameter name and Item2 is the
                        // stored value.
                        var found = scheduledParameters.FirstOrDefault(a => a.Item1 == param.Name);
                        if (found != null)
                        {
                            if (param.ControlTypeID == CustomControlTypeEnum.PasswordBox)
                            {
                                var isHidden = ParameterHelper.GetValueFromConfig(param, "IsHidden");
                                // The scheduled password is decrypted into the default only when
                                // IsHidden is not "true"; a hidden password keeps its existing
                                // default.
                                if (isHidden.ToLower() != "true")
                                {
                                    param.DefaultValue = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(found.Item2, RALVIDOR.Flowster.Web.Models.Globals.GetString(RALVIDOR.Flowster.Web.Models.Globals.lsb));
                                }
                            }
                            else if (param.ControlTypeID == CustomControlTypeEnum.Grid)
                            {
                                param.DefaultValue = found.Item2;
                                // The grid separator comes from the MatrixSeparator config and
                                // falls back to a comma when it is blank.
                                string regex = ParameterHelper.GetValueFromConfig(param, "MatrixSeparator");
                                if (string.IsNullOrWhiteSpace(regex))
                                {
                                    regex = ",";
                                }
                                // Runs of three or more separators are collapsed to two copies of
                                // the separator's first character, and then leading copies of that
                                // character are trimmed. Example with ",": ",a,,,,b" becomes
                                // ",a,,b" and then "a,,b". The pattern is escaped, so separators
                                // with regex characters match literally.
                                var matches = Regex.Matches(param.DefaultValue?.ToString() ?? "", "(" + Regex.Escape(regex) + "){3,}");
                                foreach (Match match in matches)
                                {
                                    param.DefaultValue = param.DefaultValue.ToString()
                                        .Replace(match.Value, new string(regex[0], 2));
                                }

                                param.DefaultValue = param.DefaultValue.ToString().TrimStart(regex[0]);
                            }
                            else if (param.ControlTypeID == CustomControlTypeEnum.MultipleTextbox)
                            {
                                // Multiple text box values get the default separator appended
                                // after the stored string.
                                param.DefaultValue = found.Item2 + RALVIDOR.Helpers.Constants.DefaultSeparator;
                            }
                            else
                            {
                                param.DefaultValue = found.Item2;
                            }

                            // HasPreselection is set to "false" only when the applied default is
                            // not blank; a blank scheduled value leaves the config unchanged.
                            if (!string.IsNullOrWhiteSpace(param.DefaultValue?.ToString() ?? ""))
                            {
                                ParameterHelper.SetValueToConfig(param, "HasPreselection", "false");
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogExceptionExtension.LogFlowsterException(e, HttpContext);
                    }
                }
            });
            var shortUserName = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");

            ViewBag.Username = HttpContext.Session.GetString("IsExternalUser") == "true"
                ? HttpContext.Session.GetString("Username")
                : domain + "\\" + shortUserName;

            // The prepared parameter list, now holding typed data sources and values, is stored in
            // the session as JSON along with the workflow's JavaScript variables.
            HttpContext.Session.SetObjectAsJson("Parameters", wfInfo.OrderedParametersAfterDependencies);
            HttpContext.Session.SetObjectAsJson("LocalVariables", wfInfo.JsVariables);
            ViewData["workflowObject"] = wfInfo.WorkflowTimestamp;
            // The view receives the flag as a lowercase "true" or "false" string.
            ViewData["triggerOnEmpty"] = (wfInfo.WorkflowTimestamp.TriggerDependencyOnEmpty ||
                                          wfInfo.WorkflowTimestamp.TriggerDependencyOnEmpty).ToString().ToLower();

            ViewData["timestampID"] = taskID;
            ViewData["WindowsContainsAny"] = false;
            ViewData["StartTaskScheduledId"] = scheduledTaskId;
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;
            // Clears every list in argumentSelectedUsers whose key begins with this user's ID and
            // an underscore, so selections held from an earlier form do not carry over. Entries
            // for other users are left alone.
            foreach (var k in argumentSelectedUsers.Keys.Where(x => x.StartsWith(userID.ToString() + "_")))
                argumentSelectedUsers[k].Clear();
            // A workflow with a custom view is rendered from "Addons/{CustomView}/{Filename}" and
            // gets only the ordered parameter list as its model. Otherwise the standard StartTask
            // partial gets the full workflow info.
            if (!string.IsNullOrWhiteSpace(wfInfo.CustomView))
            {
                return PartialView("Addons/" + wfInfo.CustomView + "/" + wfInfo.WorkflowTimestamp.Filename,
                    wfInfo.OrderedParametersAfterDependencies);
            }


            return PartialView("StartTask", wfInfo);
        }
    }
}
