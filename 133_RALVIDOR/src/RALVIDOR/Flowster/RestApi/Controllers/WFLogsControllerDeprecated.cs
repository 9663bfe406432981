/*
 * Exposes older POST endpoints under the WfLogs route. They read workflow execution reports,
 * outputs, status, categories and timestamps from the injected management services and reshape the
 * results into older response models. Three actions first read the raw request body as a JSON
 * object of string values, require username, userdomain and clienthash keys, and use the user name
 * and domain to look up the caller. Every OkObjectResult returned here carries the controller's
 * own JSON formatter. Exceptions raised inside each action's main try block are rethrown wrapped
 * in the project's exception type, keeping the original message and inner exception.
 */
using RALVIDOR.Flowster.RestApi.Controllers;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    /// <summary>
    /// Every action in this class is a POST under this prefix and needs an authorized caller. The
    /// class derives from Controller without the ApiController attribute, so an invalid model state
    /// is not rejected automatically; this is why most actions test ModelState themselves.
    /// </summary>
    [Route("WfLogs")]
    [Authorize]
    [SwaggerTag("Deprecated")]
    public class WFLogsControllerDeprecated : Controller
    {
        /// <summary>
        /// The four service references are set only in the constructor, and every action reads them
        /// from there.
        /// </summary>
        private RALVIDOR.Flowster.WFManagementService.Interfaces.IWFManagementService _wfManagementService;
        private RALVIDOR.Flowster.UserManagementService.Interfaces.IUserManagementService _userManagementService;
        private RALVIDOR.Flowster.ReportingManagementService.Interfaces.IReportingManagementService _reportingManagementService;
        private RALVIDOR.Flowster.ParametersManagementService.Interfaces.IParametersManagementService _parametersManagementService;
        /// <summary>
        /// Shared by all actions of one controller instance; each OkObjectResult adds it to its
        /// Formatters, so that formatter is used for the response instead of the globally
        /// registered ones.
        /// </summary>
        private JsonOutputFormatter _defaultFormatter;

        public WFLogsControllerDeprecated(
            RALVIDOR.Flowster.WFManagementService.Interfaces.IWFManagementService wfManagementService,
            RALVIDOR.Flowster.UserManagementService.Interfaces.IUserManagementService userManagementService,
            RALVIDOR.Flowster.ReportingManagementService.Interfaces.IReportingManagementService reportingManagementService,
            RALVIDOR.Flowster.ParametersManagementService.Interfaces.IParametersManagementService parametersManagementService
            )
        {
            _wfManagementService = wfManagementService;
            _userManagementService = userManagementService;
            _reportingManagementService = reportingManagementService;
            _parametersManagementService = parametersManagementService;

            // Starts from the MVC default serializer settings and swaps the contract resolver for
            // DefaultContractResolver, so members are written with their declared names instead of
            // camel-cased ones.
            var serializerSettings = JsonSerializerSettingsProvider.CreateSerializerSettings();
            serializerSettings.ContractResolver = new DefaultContractResolver();
            _defaultFormatter = new JsonOutputFormatter(serializerSettings, ArrayPool<char>.Shared);
        }

        /// <summary>
        /// Builds one page of workflow execution reports, each joined with its detailed reporting
        /// data, plus a per-day execution chart for a user. The dates are required in dd-MM-yyyy
        /// form, and the caller identity comes from the request body.
        /// </summary>
        [Route("FilterStatistics")]
        [HttpPost]
        [Produces("application/json")]
        [DefaultFlowsterHeaders(true, true, true)]
        public async Task<IActionResult> FilterStatistics(
                    string StartDate = "",
                    string EndDate = "",
                    int PageSize = 1,
                    int Page = 0,
                    string UserName = "",
                    string wfDisplayName = "",
                    string Status = "",
                    int? WorkflowID = null)
        {

            // Model errors give a 404 with a fixed message, not a 400.
            if (!ModelState.IsValid)
                return new NotFoundObjectResult("One or more parameters were not set.");

            string userDomainFromBody = "";
            string userNameFromBody = "";

            // The body is copied into memory and decoded in full, so the action reads the JSON
            // credentials directly instead of binding them to a parameter.
            using (MemoryStream bodyStream = new MemoryStream())
            {
                await Request.Body.CopyToAsync(bodyStream);
                bodyStream.Seek(0, SeekOrigin.Begin);
                string bodyText = Encoding.Default.GetString(bodyStream.ToArray());

                // Keys are compared after ToLower, so "UserName" and "username" both match; a
                // missing key leaves the value null through the null-conditional access.
                var authentication = JsonConvert.DeserializeObject<Dictionary<string, string>>(bodyText);

                userNameFromBody = authentication.FirstOrDefault(x => x.Key.ToLower() == "username").Value?.ToString();
                userDomainFromBody = authentication.FirstOrDefault(x => x.Key.ToLower() == "userdomain").Value?.ToString();
                string clientHash = authentication.FirstOrDefault(x => x.Key.ToLower() == "clienthash").Value?.ToString();

                // Any missing credential key ends the request with 401 before the dates are
                // checked, so a bad body hides a bad date.
                if (userNameFromBody == null || userDomainFromBody == null || clientHash == null)
                    return Unauthorized("Request body was incorrect. The given key was not present in the dictionary.");
            }

            // ParseExact with a null provider uses the current culture, and the input must match
            // the pattern exactly; an empty StartDate or EndDate, which is the default, fails and
            // returns 400.
            string format = "dd-MM-yyyy";
            DateTime dWorkflowStart;
            try
            {
                dWorkflowStart = DateTime.ParseExact(StartDate, format, null);
            }
            catch
            {
                return new BadRequestObjectResult("WorkflowStart date format incorrect (dd-mm-yyyy)");
            }
            DateTime dWorkflowEnd;
            try
            {
                // The end date is moved to the last second of its day: a parsed midnight value
                // gets one day added and one second taken away, which gives 23:59:59 on the same
                // day. Reports run at any time on the end date are therefore included.
                dWorkflowEnd = DateTime.ParseExact(EndDate, format, null).AddDays(1).AddSeconds(-1);
            }
            catch
            {
                return new BadRequestObjectResult("WorfkFlowEnd date format incorrect (dd-mm-yyyy)");
            }
            try
            {
                // When WorkflowID is supplied and a display name is found for it, that name
                // replaces any wfDisplayName given by the caller.
                if (WorkflowID != null)
                {
                    var dispName = await _wfManagementService.GetWorkflowDisplayName((int)WorkflowID);
                    if (dispName != null)
                    {
                        wfDisplayName = dispName.DisplayName;
                    }
                }

                // userId stays -1 when UserName is given but no matching user exists in the body's
                // domain; the chart below is then requested for -1.
                int userId = -1;
                if (string.IsNullOrEmpty(UserName))
                {
                    // With no UserName filter, the chart is built for the caller named in the
                    // body; this result is not null-checked before Id is read.
                    userId = (await _userManagementService.GetUserForSamAccountAsync(userNameFromBody, userDomainFromBody)).Id;
                }
                else
                {
                    var user = (await _userManagementService.GetUserForSamAccountAsync(UserName, userDomainFromBody));
                    if (user != null)
                    {
                        userId = user.Id;
                    }
                }
                // The chart is keyed by date with a count per date, and it uses userId while the
                // report filter below uses the UserName text, so the two can refer to different
                // users.
                Dictionary<DateTime, int> execWFChart = await _reportingManagementService.GetExecutedWfChartForUser(dWorkflowStart, dWorkflowEnd, userId);
                var status = EnumHelper.GetWorkflowStatusEnum(Status);

                // Results are always sorted by execution time descending; PageSize defaults to 1
                // and Page to 0, and Status is passed as the raw string.
                WorkflowReportingSummaryFiltersVM filter = new WorkflowReportingSummaryFiltersVM()
                {
                    PageSize = PageSize,
                    PageNumber = Page,
                    SortColumn = ReportingSortColumnEnum.DESCExecAt,

                    WorkflowStartFilter = dWorkflowStart,
                    WorkflowEndFilter = dWorkflowEnd,
                    UserFilter = UserName,
                    Domain = userDomainFromBody,
                    WorkflowNameFilter = wfDisplayName,
                    Status = Status
                };

                // reports.WorkflowReports holds only the requested page, while reports.TotalCount
                // counts every match.
                var reports = await _reportingManagementService.WorkflowReportingSummaryFiltered(filter);

                Dictionary<string, object> result = new Dictionary<string, object>();
                List<Dictionary<string, object>> listOfLogs = new List<Dictionary<string, object>>();

                // for each workflow recived in reporting we must call GetReportingData in wfManagement to get the missing information
                foreach (var wr in reports.WorkflowReports)
                {
                    // log combines statistics data and reporting data
                    Dictionary<string, object> part = new Dictionary<string, object>();
                    // Each entry pairs the summary row under "WorkflowStatictics" (spelled as
                    // written, since clients read this key) with the detailed data under
                    // "ReportingData".
                    part["WorkflowStatictics"] = wr;
                    ReportingDataOld reporting = new ReportingDataOld();

                    // One sequential service call is made per report row, so a page of N rows
                    // makes N awaited calls after the two earlier ones.
                    ReportingDataDto newReporting = await _wfManagementService.GetReportingData(wr.GUID, wr.IsApproval, wr.ID_WF_Timestamp, false, false, true);

                    reporting.ErrorMessage = newReporting.ErrorMessage;
                    // Parameters arrive as tuples and become a name-to-value dictionary; a
                    // repeated Item1 makes ToDictionary throw, and the outer catch wraps that
                    // exception.
                    reporting.lstParams = newReporting.Parameters.Any() ? newReporting.Parameters.ToDictionary(x => x.Item1, x => x.Item2) : new Dictionary<string, string>(); ;
                    reporting.lTrackingData = newReporting.TrackingDataList;
                    reporting.PageCount = newReporting.PageCount;
                    reporting.sApprovalStatus = newReporting.ApprovalStatus;
                    reporting.sComments = newReporting.Comments;
                    reporting.sDescription = newReporting.Description;
                    reporting.sFinishedAt = newReporting.FinishedAt;
                    reporting.sName = newReporting.Name;
                    reporting.sOverallStatus = newReporting.OverallStatus;
                    reporting.sStartedAt = newReporting.StartedAt;
                    reporting.sStartedBy = newReporting.StartedBy;
                    reporting.sTaskTimestamp = newReporting.TaskTimestamp;
                    string trackingLine = newReporting.TrackingData;

                    // The pattern finds a date-time stamp followed by " Result "; because the dot
                    // is unescaped, it matches any single character between the seconds and the
                    // fraction digits.
                    var regexPattern = @"\d+/\d+/\d+ \d+:\d+:\d+.\d+ Result ";
                    if (Regex.IsMatch(trackingLine, regexPattern))
                    {
                        // Splitting on the marker and keeping the last piece gives only the text
                        // after the final " Result " stamp; when the tracking line ends with the
                        // marker, that piece is an empty string.
                        reporting.sTrackingData = Regex.Split(trackingLine, regexPattern).LastOrDefault();
                    }
                    else
                    {
                        // Text with no marker, including an empty line, becomes this placeholder;
                        // a null TrackingData makes Regex.IsMatch throw, and the outer catch wraps
                        // that exception.
                        reporting.sTrackingData = "No tracking data";
                    }

                    part["ReportingData"] = reporting;
                    listOfLogs.Add(part);

                }
                // WFScount is the total match count, not the number of entries in LogsData.
                result.Add("WFScount", reports.TotalCount);
                result.Add("LogsData", listOfLogs);
                result.Add("ChartData", execWFChart);
                // An empty page gives 404 even though the chart was already computed, so ChartData
                // is only returned together with at least one report.
                if (reports.WorkflowReports.Count > 0)
                {
                    OkObjectResult okRes = new OkObjectResult(result);
                    okRes.Formatters.Add(_defaultFormatter);
                    return okRes;
                }

                return new NotFoundObjectResult("There is no data with these filter parameters ");


            }
            catch (Exception e)
            {
                // Every failure after the body and dates have been read, including a null lookup
                // result, reaches the client only as this wrapped exception.
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// API method that gets reporting data for a workflow having specified guid
        /// </summary>
        /// <param name="guid">Workflow in format GUID</param>
        /// <returns>HTTP OK and ReportingDataOld if getting the reporting data was succesfull, otherwise HTTP Bad Request</returns>
        [Route("{guid}")]
        [HttpPost]
        [DefaultFlowsterHeaders(true, true, true)]
        public async Task<IActionResult> GetData(string guid)
        {
            // Returns the detailed reporting data for a single workflow GUID in the older shape;
            // the service is called with no approval flag and a timestamp id of -1.
            if (!ModelState.IsValid)
                return new NotFoundObjectResult("One or more parameters were not set.");
            ReportingDataOld reporting = new ReportingDataOld();


            try
            {
                #region Get ReportingData
                // Any exception from the service call or from copying its fields, such as a
                // duplicate parameter name, becomes a 400 "Invalid GUID" instead of the wrapped
                // exception.
                try
                {
                    ReportingDataDto newReporting = await _wfManagementService.GetReportingData(guid, false, -1, false, false, true);

                    reporting.ErrorMessage = newReporting.ErrorMessage;
                    reporting.lstParams = newReporting.Parameters.Any() ? newReporting.Parameters.ToDictionary(x => x.Item1, x => x.Item2) : new Dictionary<string, string>(); ;
                    reporting.lTrackingData = newReporting.TrackingDataList;
                    reporting.PageCount = newReporting.PageCount;
                    reporting.sApprovalStatus = newReporting.ApprovalStatus;
                    reporting.sComments = newReporting.Comments;
                    reporting.sDescription = newReporting.Description;
                    reporting.sFinishedAt = newReporting.FinishedAt;
                    reporting.sName = newReporting.Name;
                    reporting.sOverallStatus = newReporting.OverallStatus;
                    reporting.sStartedAt = newReporting.StartedAt;
                    reporting.sStartedBy = newReporting.StartedBy;
                    reporting.sTaskTimestamp = newReporting.TaskTimestamp;
                    reporting.sTrackingData = newReporting.TrackingData;
                }
                catch (Exception)
                {
                    return new BadRequestObjectResult("Invalid GUID");
                }
                #endregion

                // Empty tracking text is replaced: the status text is checked case-sensitively, so
                // "completed" or "started" gives the placeholder, and any other status, such as an
                // error status, is copied into sTrackingData. A null sOverallStatus throws here,
                // and the outer catch wraps it.
                if (string.IsNullOrWhiteSpace(reporting.sTrackingData))
                    if (reporting.sOverallStatus.Contains("completed") || reporting.sOverallStatus.Contains("started"))
                        reporting.sTrackingData = "No tracking data";
                    else
                        reporting.sTrackingData = reporting.sOverallStatus;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

            OkObjectResult okRes = new OkObjectResult(reporting);
            okRes.Formatters.Add(_defaultFormatter);
            return okRes;
        }

        /// <summary>
        /// Returns a workflow's output arguments as name, value and runtime type name; when the
        /// service has no output bytes, the response is 200 with an empty list.
        /// </summary>
        [HttpPost]
        [Route(@"GetWorkflowOutput/{wfGuid}")]
        [DefaultFlowsterHeaders(true, true, true)]
        public async Task<IActionResult> GetWorkflowOutput(string wfGuid)
        {
            if (!ModelState.IsValid)
            {
                return new NotFoundObjectResult("One or more parameters were not set.");
            }

            //workflow outputs are arguments not parameters, that's why will have KeyValuePair<string, object>
            List<OutputArgumentDto> outArgsList = new List<OutputArgumentDto>();

            // step 1: use GetWorkflowOutputs on wfManagement to get the necessary bytes
            // step 2: deserialize them into a usable list of KeyValuePairs<string, object>
            // step 3: present it to the user

            try
            {
                // The service returns serialized bytes, not objects; they are turned back into
                // key/value pairs below.
                byte[] outputs = await _wfManagementService.GetWorkflowOutputs(wfGuid);
                if (outputs != null)
                {
                    //here we deserialize the bytes into key value pairs.
                    var deserializedObj = Serialization.DeserializeObject<List<KeyValuePair<string, object>>>(outputs, false, true, false);
                    // A null deserialization result also leaves the empty list; a null value gets
                    // an empty type name, otherwise the value's full CLR type name, for example
                    // System.Int32 for a boxed int.
                    if (deserializedObj != null)
                        outArgsList = deserializedObj.Select(item => new OutputArgumentDto(item.Key, item.Value, item.Value != null ? item.Value.GetType().FullName : "")).ToList();
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }


            OkObjectResult okRes = new OkObjectResult(outArgsList);
            okRes.Formatters.Add(_defaultFormatter);
            return okRes;
        }

        /// <summary>
        /// Returns the status text of one workflow; unlike the other actions, it does no ModelState
        /// check, and a null or whitespace status gives 404.
        /// </summary>
        [HttpPost]
        [Route(@"GetWorkflowStatus/{wfGuid}")]
        [DefaultFlowsterHeaders(true, true, true)]
        public async Task<IActionResult> GetWorkflowExecutionStatus(string wfGuid)
        {
            try
            {
                string status = await _wfManagementService.GetWorkflowStatus(wfGuid);
                if (string.IsNullOrWhiteSpace(status))
                {
                    return NotFound("No status found for the specified worlflow guid");
                }

                OkObjectResult okRes = new OkObjectResult(status);
                okRes.Formatters.Add(_defaultFormatter);
                return okRes;
            }
            catch(Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        // get workflow categories
        [HttpPost]
        [Route("Categories")]
        [DefaultFlowsterHeaders(true, true, true)]
        public async Task<IActionResult> GetWorkflowCategories()
        {


            #region Read body
            string userDomain = "";
            string userName = "";

            // Same body credentials check as FilterStatistics: a missing key gives 401 before any
            // service call.
            using (MemoryStream bodyStream = new MemoryStream())
            {
                await Request.Body.CopyToAsync(bodyStream);
                bodyStream.Seek(0, SeekOrigin.Begin);
                string bodyText = Encoding.Default.GetString(bodyStream.ToArray());

                var authentication = JsonConvert.DeserializeObject<Dictionary<string, string>>(bodyText);

                userName = authentication.FirstOrDefault(x => x.Key.ToLower() == "username").Value?.ToString();
                userDomain = authentication.FirstOrDefault(x => x.Key.ToLower() == "userdomain").Value?.ToString();
                string clientHash = authentication.FirstOrDefault(x => x.Key.ToLower() == "clienthash").Value?.ToString();

                if (userName == null || userDomain == null || clientHash == null)
                    return Unauthorized("Request body was incorrect. The given key was not present in the dictionary.");
            }

            #endregion

            #region Operation
            List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();

            try
            {
                #region get categories
                // The user is looked up by account name and domain, and its identifier, domain and
                // id feed the category and timestamp lookups.
                GroupChildDto user = await _userManagementService.GetUserForSamAccountAsync(userName, userDomain);
                // Admin membership is checked with the combined "domain\name" form, for example
                // domain CORP and user ana give "CORP\ana".
                var isAdmin = await _userManagementService.IsUserAdminInGroupsAsync(userDomain + "\\" + userName);
                // The categories visible to the user depend on the admin flag computed above.
                var categories = await _userManagementService.GetCategoriesForUserAsync(user.Identifier, user.Domain, isAdmin, user?.Id);

                foreach (WorkflowCategoryDto wfC in categories)
                {
                    // Timestamps are fetched category by category, one awaited call per category,
                    // followed by one parameter call per timestamp, so the number of calls grows
                    // with both counts.
                    var timestampData = await _userManagementService.GetTimestampsForCategAsync(wfC.IdCategory, user.Id, user.Identifier, user.Domain, true);

                    var part = new Dictionary<string, object>
                    {
                        { "Name", wfC.Name },
                        { "Description", wfC.Description },
                        { "ID_Category", wfC.IdCategory },
                        { "OrderIndex", wfC.OrderIndex },
                    };
                    // The icon bytes are sent as Base64 text, with an empty string when no icon
                    // exists, so the JSON value is always a string.
                    string encodedIconBytes = wfC.Icon == null ? "" : Convert.ToBase64String(wfC.Icon);
                    part.Add("Icon", encodedIconBytes);
                    List<Dictionary<string, object>> timestampsList = new List<Dictionary<string, object>>();

                    foreach (WorkflowTimestampDto timestamp in timestampData)
                    {
                        // The workflow display name is read three Parent levels up from the
                        // timestamp; the ToString calls throw on a null Filename or Description,
                        // and the catch wraps that exception.
                        Dictionary<string, object> tmStamp = new Dictionary<string, object>{
                    {"ID", timestamp.Id.ToString()},
                    {"Filename", timestamp.Filename.ToString()},
                    {"Description", timestamp.Description.ToString()},
                    {"WorkflowsDisplayName", timestamp.Parent.Parent.Parent.WorkflowsDisplayName}
                };

                        List<WorkflowParameterDto> parameters = await _parametersManagementService.GetWorkflowParametersWithGlobalVar(timestamp.Id);
                        // The key is built from the file name, for example Filename "Deploy" gives
                        // "Deploy_Parameters". The Select is lazy, so the DTO conversion runs only
                        // when the formatter writes the response, which is outside this try block.
                        tmStamp.Add(timestamp.Filename + "_Parameters", parameters.Select(x => new Administration.DataContracts.WorkflowParameter_DTO(x)));

                        timestampsList.Add(tmStamp);

                    }

                    part.Add("Timestamps", timestampsList);

                    result.Add(part);
                }
                #endregion
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
            #endregion

            // The result is a list with one dictionary per category, each holding its timestamps
            // with their parameters.
            OkObjectResult okRes = new OkObjectResult(result);
            okRes.Formatters.Add(_defaultFormatter);
            return okRes;
        }

        // get timestamps for a category
        [HttpPost]
        [Route("Timestamp/{categoryId}")]
        [DefaultFlowsterHeaders(true, true, true)]
        public async Task<IActionResult> GetTimestamp(int categoryId)
        {
            #region Read body
            // Returns every timestamp of one category, mapped to the older WorkflowTimestampOld
            // shape, for the user named in the body.
            string userDomain = "";
            string userName = "";

            using (MemoryStream bodyStream = new MemoryStream())
            {
                // Same body credentials check as the other actions: a missing key gives 401.
                await Request.Body.CopyToAsync(bodyStream);
                bodyStream.Seek(0, SeekOrigin.Begin);
                string bodyText = Encoding.Default.GetString(bodyStream.ToArray());

                var authentication = JsonConvert.DeserializeObject<Dictionary<string, string>>(bodyText);

                userName = authentication.FirstOrDefault(x => x.Key.ToLower() == "username").Value?.ToString();
                userDomain = authentication.FirstOrDefault(x => x.Key.ToLower() == "userdomain").Value?.ToString();
                string clientHash = authentication.FirstOrDefault(x => x.Key.ToLower() == "clienthash").Value?.ToString();

                if (userName == null || userDomain == null || clientHash == null)
                    return Unauthorized("Request body was incorrect. The given key was not present in the dictionary.");
            }

            #endregion

            #region Operation
            List<WorkflowTimestampOld> timestamp = new List<WorkflowTimestampOld>();

            try
            {
                #region get categories
                // The user record supplies the id, identifier and domain that limit which
                // timestamps are returned for the category.
                GroupChildDto user = await _userManagementService.GetUserForSamAccountAsync(userName, userDomain);
                var newTimestamps = await _userManagementService.GetTimestampsForCategAsync(categoryId, user.Id, user.Identifier, user.Domain, true);

                // Each timestamp is copied field by field, including the nested version, display
                // name and category Parent chain. A checkout entry's User carries only ChildType,
                // and a null ApproveByAll becomes false. UsersGroups lists all users, as
                // GroupChildOld, before all groups, as GroupContainerOld, in one list of the
                // shared base type.
                timestamp = newTimestamps.ConvertAll(x => new RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.WorkflowTimestampOld()
                {
                    CheckoutUsers = x.CheckoutUsers.ConvertAll(c => new RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.WorkflowTimestampCheckoutOld()
                
                    {ID = c.ID, MachineName = c.MachineName, Time = c.Time, 
                        User = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.GroupChildOld()
                        { ChildType = c.User.ChildType }
                    }),

                    Comment = x.Comment,
                    CustomGUI = x.CustomGUI,
                    Description = x.Description,
                    Filename = x.Filename,
                    Icon = x.Icon,
                    IDLinuxRuntimeGroup = x.IdLinuxRuntimeGroup,
                    Source = XMLExtension.ConvertToXML(x.Source),
                    IDRuntimeGroup = x.IdRuntimeGroup,
                    ID_Timestamp = x.Id,
                    IsAutostart = x.IsAutostart,
                    IsDefault = x.IsDefault,
                    IsEnabled = x.IsEnabled,
                    IsExclusiveMode = x.IsExclusiveMode,
                    IsReadOnly = x.IsReadOnly,
                    IsScheduleDisabled = x.IsScheduleDisabled,
                    IsSnippet = x.IsSnippet,
                    IsTestModeEnabled = x.IsTestModeEnabled,

                    Parent = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.WorkflowVersionOld()
                    {
                        ID_WorkflowVersion = x.Parent.IdWorkflowVersion,
                        VersionName = x.Parent.VersionName,
                        Parent = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.WorkflowDisplayNameOld()
                        {
                            DisplayName = x.Parent.Parent.DisplayName,
                            ID_WorkflowDisplayName = x.Parent.Parent.IdWorkflowDisplayName,
                            OrderIndex = x.Parent.Parent.OrderIndex,
                            Parent = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.WorkflowCategoryOld()
                            {
                                ID_Category = x.Parent.Parent.Parent.IdCategory,
                                Description = x.Parent.Parent.Parent.Description,
                                Icon = x.Parent.Parent.Parent.Icon,
                                IsReadOnly = x.Parent.Parent.Parent.IsReadOnly,
                                IsSnippetCategory = x.Parent.Parent.Parent.IsSnippetCategory,
                                Level = x.Parent.Parent.Parent.Level,
                                Name = x.Parent.Parent.Parent.Name,
                                OrderIndex = x.Parent.Parent.Parent.OrderIndex,
                                ParentID = x.Parent.Parent.Parent.ParentId,
                            }
                        }
                    },
                    PersistableValue = x.PersistableValue,
                    RolesApproval = x.RolesApproval.ConvertAll(a => new RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.ApprovalRoleOld()
                    {
                        ApproveByAll = a.ApproveByAll.GetValueOrDefault(),
                        Delay = a.Delay,
                        Description = a.Description
                    }),

                    ScheduleMode = x.ScheduleMode,
                    Screenshot = x.Screenshot,
                    SourceTestMode = x.SourceTestMode,
                    Timestamp = x.Timestamp,
                    TriggerDependencyOnEmpty = x.TriggerDependencyOnEmpty,
                    TriggerDependencyOnNext = x.TriggerDependencyOnNext,
                    TriggerDependencyOnNextPerGroup = x.TriggerDependencyOnNextPerGroup,
                    Type = x.Type,
                    UsersGroups = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.GroupUserBaseOld>(
                        x.Users.Select(u => new RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.GroupChildOld(u)))
                        .Concat(x.Groups.Select(u => new RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.GroupContainerOld(u))
                        .ToList<RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.GroupUserBaseOld>()).ToList<RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility.GroupUserBaseOld>()
                }
                    );
                #endregion
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
            #endregion

            // An empty mapped list gives 404 rather than an empty 200 response.
            if (timestamp.Count == 0)
                return NotFound("No timestamp could be found for the desired category id");

            OkObjectResult okRes = new OkObjectResult(timestamp);
            okRes.Formatters.Add(_defaultFormatter);
            return okRes;
        }
    }
}
