/*
 * Starts a workflow run right away, or schedules one for later, from a start request. It first
 * works out which user is starting the run. This is the caller, or the user named in StartedBy. It
 * then picks the workflow version by flow id, by version id, or by category and display name,
 * preferring the default version. Next it checks rights and the license, checks the given
 * parameters against the stored definitions and serializes them, and chooses a runtime group and
 * an agent. An immediate run is followed by polling until the run's GUID appears; a scheduled run
 * is handed to the scheduler. Every outcome comes back as a status code (200, 400 or 404) paired
 * with an anonymous message object, and any exception is logged and turned into a 400.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Web;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {

        /// <summary>
        /// isFromPortal skips the rights check and, when scheduling, the OnlyUserView setting.
        /// isFromWebhook skips both the StartedBy lookup and the rights check. The returned object
        /// is the response body that goes with the code in Item1.
        /// </summary>
        public async Task<Tuple<int, object>> StartTaskAsync(WorkflowDataVM startWorkflow, string userName, string userDomain, bool isFromPortal, bool isFromWebhook = false)
        { 
            try
            {
                Console.WriteLine(DateTime.Now.ToString() + "GetUserForSamAccountAsync ");
                // currentUser may be null. In that case the run is started without an IdGroupChild
                // unless StartedBy supplies one below.
                GroupChildDto currentUser = await _userManagementService.GetUserForSamAccountAsync(userName, userDomain);
                Console.WriteLine(DateTime.Now.ToString() + "GetUserForSamAccountAsync End ");
                int? currentUserId = null;
                if (currentUser != null) { currentUserId = currentUser.Id; }

                if (!string.IsNullOrWhiteSpace(startWorkflow.StartedBy) && startWorkflow.StartedBy != "webhook\\webhook" && !isFromWebhook)
                {
                    try
                    {
                        Console.WriteLine(DateTime.Now.ToString() + "GetUserForSamAccountAsync ");
                        GroupChildDto impersonatedUser = await _userManagementService.GetUserForSamAccountAsync(startWorkflow.StartedBy.Split('\\').LastOrDefault(), startWorkflow.StartedBy.Split('\\').FirstOrDefault());
                        Console.WriteLine(DateTime.Now.ToString() + "GetUserForSamAccountAsync End");
                        // If the lookup returns null, reading Id throws, and the catch turns that
                        // into the same 400 as a failed lookup.
                        currentUserId = impersonatedUser.Id;                        
                    }
                    catch (Exception)
                    {
                        return new Tuple<int, object>(400, new { message = "The StartedBy user could not be found"});
                    }                    
                }

                // Both branches below replace this instance. The only difference is whether
                // IdGroupChild is set.
                WorkflowStartParametersDto workflowStart = new WorkflowStartParametersDto();
                if (currentUserId.HasValue)
                {
                    workflowStart = new WorkflowStartParametersDto() { IdGroupChild = currentUserId.Value, Timestamp = DateTime.Now, Type = "action" };
                }
                else
                {
                    workflowStart = new WorkflowStartParametersDto() { Timestamp = DateTime.Now, Type = "action" };
                }
                
                // Takes the first IPv4 address of the machine this service runs on. First() throws
                // if there is none, and the outer catch turns that into a 400.
                var ipAddress = Dns.GetHostEntry(Dns.GetHostName()).AddressList.Where(ip => ip.AddressFamily == AddressFamily.InterNetwork).Select(ip => ip.ToString()).First();
                /* the GetHostEntry Method can retrieve the IP address and machine name only if it is provided by DNS or WINS server. */
                workflowStart.Comments = startWorkflow.Comments + " User ip address is " + ipAddress;

                WorkflowTimestampDto timestamp;

                // Precedence is WorkflowId, then TimestampId, then the category/display-name
                // search. For a flow id, the first timestamp returned for it is used.
                if (startWorkflow.WorkflowId.HasValue) //if the Flow ID field is not null, WfCategory and WfDisplayName are ignored
                {
                    var existingWorkflowTimestamps = await GetWorkflowTimestampsByDisplayNameId(startWorkflow.WorkflowId.Value, true);
                    timestamp = existingWorkflowTimestamps.FirstOrDefault();
                }

                else
                {
                    //look for a specific version of a flow
                    if (startWorkflow.TimestampId.HasValue)
                    {
                        timestamp = await GetWorkflowTimestamp(startWorkflow.TimestampId.Value, true);
                    }
                    else
                    {
                        // The category is compared case-insensitively against the name three
                        // Parent levels above each timestamp. A default version in that category
                        // wins; otherwise the first one in the category is used.
                        var existingWorkflowDisplayNames = await GetWorkflowTimestamps(startWorkflow.WfCategory, startWorkflow.WfDisplayName, false, true);
                        //look for default version for the specified Category
                        if (!string.IsNullOrWhiteSpace(startWorkflow.WfCategory))
                        {
                            // An empty search result gives the category message. A non-empty
                            // result with no entry in that category leaves timestamp null and
                            // gives the display-name message at the check below.
                            if (!existingWorkflowDisplayNames.Any())
                            {
                                return new Tuple<int, object>(400, new { message = "Workflow Category could not be found" });
                            }
                            var defaultTimestamp = existingWorkflowDisplayNames.FirstOrDefault(x => x.IsDefault && x.Parent.Parent.Parent.Name.ToLower().Equals(startWorkflow.WfCategory.ToLower()));
                            if (defaultTimestamp != null) { timestamp = defaultTimestamp; } else { timestamp = existingWorkflowDisplayNames.FirstOrDefault(x => x.Parent.Parent.Parent.Name.ToLower().Equals(startWorkflow.WfCategory.ToLower())); }
                        }
                        else //look for default version without Category
                        {
                            var defaultNoCategoryTimestamp = existingWorkflowDisplayNames.FirstOrDefault(x => x.IsDefault);
                            if (defaultNoCategoryTimestamp != null) { timestamp = defaultNoCategoryTimestamp; } else timestamp = existingWorkflowDisplayNames.FirstOrDefault();
                        }
                        if (timestamp == null)
                        {
                            return new Tuple<int, object>(400, new { message = "Workflow Display Name could not be found" });
                        }
                    }
                }

                // This is reached with a null timestamp only from the WorkflowId or TimestampId
                // branches, when no version was found.
                if (timestamp == null)
                {
                    return new Tuple<int, object>(400, new { message = "Workflow could not be found" });
                }

                if (!isFromWebhook)
                {
                    // Rights are checked with the caller's userName and userDomain, even when
                    // StartedBy supplied a different user id.
                    if (!isFromPortal && !await HasRightsOnTimestamp(timestamp.Id, userName, userDomain)) 
                    {
                        return new Tuple<int, object>(400, new { message = "User has no rights for the selected workflow" });
                    }
                }


                Dictionary<string, object> parameters = new Dictionary<string, object>();
                List<Tuple<string, string, string, bool?>> scheduledParameters = new List<Tuple<string, string, string, bool?>>();

                // These are the stored parameter definitions for the chosen version. Every
                // supplied key must match one of them by exact, case-sensitive name.
                List<WorkflowParameterDto> dbParams = await _parametersManagementService.GetWorkflowParametersWithGlobalVar(timestamp.Id);
                Dictionary<string, object> paramsKeyVal = new Dictionary<string, object>();
                if (startWorkflow.Parameters != null)
                {
                    // paramsKeyVal refers to the request's own dictionary. The missing-parameter
                    // checks further down read from it.
                    paramsKeyVal = startWorkflow.Parameters;

                    foreach (KeyValuePair<string, object> param in paramsKeyVal)
                    {
                        string key = param.Key;
                        // An empty key or an unknown name stops the start with a 404. Nothing has
                        // been run or scheduled at that point.
                        if (string.IsNullOrEmpty(key) || !dbParams.Any(x => x.Name.Equals(key)))
                        {
                            return new Tuple<int, object>(404, new { message = "Workflow Parameter could not be found" + (string.IsNullOrWhiteSpace(key) ? "" : ": "+key) });
                        }
                        WorkflowParameterDto selectedParameter = dbParams.FirstOrDefault(x => x.Name.Equals(key));

                        // Virtual parameters are accepted as keys but never reach the run
                        // parameters or the schedule record.
                        if (selectedParameter != null && !selectedParameter.IsVirtual)
                        {
                            // The stored type name is resolved to a Type. GetParameterValue then
                            // yields both a display string and the parsed value for the run.
                            Type currentType = Type.GetType(selectedParameter.Type);
                            string currentValue = string.Empty;
                            object parsedValue = null;

                            if (!selectedParameter.IsVirtual || !string.IsNullOrEmpty(startWorkflow.ScheduleTime))
                            {
                                GetParameterValue(param, currentType, out currentValue, out parsedValue);
                                if (!selectedParameter.IsVirtual)
                                {
                                    parameters.Add(key, parsedValue);
                                }

                                // scheduledParameters keeps at most one entry per display name.
                                // Password parameters are recorded as the literal "Encrypted"
                                // instead of their value.
                                if (!scheduledParameters.Any(x => x.Item1 == selectedParameter.DisplayName))
                                {
                                    if (!selectedParameter.IsPassword)
                                    {
                                        scheduledParameters.Add(new Tuple<string, string, string, bool?>(selectedParameter.DisplayName, currentValue, currentValue, false));
                                    }
                                    else
                                    {
                                        scheduledParameters.Add(new Tuple<string, string, string, bool?>(selectedParameter.DisplayName, "Encrypted", "Encrypted", false));
                                    }
                                }
                            }
                        }
                        
                    }
                }                  

                // A parameter is required when it is neither virtual nor optional. It counts as
                // missing when its key is absent, its value is null, or the value's text is empty.
                // Sending "" for a required parameter "Path" throws "Please specify values for the
                // following required parameters: 'Path'", which the outer catch returns as a 400.
                IEnumerable<WorkflowParameterDto> missingParams = dbParams.Where(x => !x.IsVirtual && !x.IsOptional && (!paramsKeyVal.ContainsKey(x.Name) || string.IsNullOrEmpty(paramsKeyVal[x.Name]?.ToString())));
                if (missingParams.Any())
                {
                    throw new Exception("Please specify values for the following required parameters: " + string.Join(",", missingParams.Select(x => "'" + x.Name + "'")));
                }

                // Optional non-virtual parameters that were not supplied are added with a null
                // value. After this, every non-virtual definition has a key in parameters. Add
                // cannot collide here because these names were absent from the request.
                dbParams.Where(x => !x.IsVirtual && !paramsKeyVal.ContainsKey(x.Name) && x.IsOptional).ToList().ForEach(x =>
                {
                    parameters.Add(x.Name, null);
                });

                // The run receives its parameters only as this serialized byte array.
                byte[] par = Serialization.SerializeObject(parameters, false);
                workflowStart.Parameters = par;

                // An agent id of -1 means no specific agent was chosen. ExecutionAgent matches any
                // agent key that ends with it, ignoring case, and the first match wins. If the
                // version has a runtime group (above -1), only that group's agents are searched.
                // Otherwise the caller's runtime groups are tried in order, and the group of the
                // first match replaces the runtime group. With no match, both values stay
                // unchanged.
                int selectedAgentID = -1;
                int selectedRuntimeGroup = timestamp.IdRuntimeGroup;
                if (!string.IsNullOrWhiteSpace(startWorkflow.ExecutionAgent))
                {
                    bool ipWasFound = false;
                    if (selectedRuntimeGroup > -1)
                    {
                        IEnumerable<KeyValuePair<string, int>> availableAgents = (await _userManagementService.GetAgentsForGroup(selectedRuntimeGroup)).Where(a => a.Key.EndsWith(startWorkflow.ExecutionAgent, StringComparison.InvariantCultureIgnoreCase));
                        if (availableAgents != null && availableAgents.Any()) { selectedAgentID = availableAgents.First().Value; ipWasFound = true; }
                    }
                    else
                    {
                        foreach (var runtimeGroup in await _userManagementService.GetRuntimeGroupsForUserAsync(userName, userDomain))
                        {
                            var availableAgents = (await _userManagementService.GetAgentsForGroup(runtimeGroup.Id)).Where(a => a.Key.EndsWith(startWorkflow.ExecutionAgent, StringComparison.InvariantCultureIgnoreCase));
                            if (availableAgents != null && availableAgents.Any()) { 
                                selectedAgentID = availableAgents.First().Value; 
                                ipWasFound = true;
                                selectedRuntimeGroup = runtimeGroup.Id;
                                break;
                            }
                        }
                    }
                }
                workflowStart.IdRuntimeGroup = selectedRuntimeGroup;
                workflowStart.IdExecutionAgent = selectedAgentID;

                // The Linux group is overridden only when the version's value is -1 or -2, and
                // only when the requested name is an exact key among the caller's Linux groups.
                // Any other name is silently ignored.
                int selectedLinuxRuntimeGroup = timestamp.IdLinuxRuntimeGroup;
                if (!string.IsNullOrWhiteSpace(startWorkflow.LinuxExecutionGroup))
                {
                    if (selectedLinuxRuntimeGroup == -2 || selectedLinuxRuntimeGroup == -1)
                    {
                        Dictionary<string, int> linuxGroups = await _userManagementService.GetLinuxRuntimeGroups(userName, userDomain);
                        if (linuxGroups.ContainsKey(startWorkflow.LinuxExecutionGroup))
                        {
                            selectedLinuxRuntimeGroup = linuxGroups[startWorkflow.LinuxExecutionGroup];
                        }
                    }
                }

                workflowStart.IdLinuxRuntimeGroup = selectedLinuxRuntimeGroup;
                // The display name is taken two Parent levels above the timestamp, one level below
                // the category name used in the search.
                workflowStart.WorkflowDisplayName = timestamp.Parent.Parent.DisplayName;
                workflowStart.TimestampId = timestamp.Id;
                workflowStart.RuntimeType = RuntimeTypeEnum.Default;
                Dictionary<int, string> res = new Dictionary<int, string>();

                int pendingWfId = -1;
                
                // The license is checked only after all validation, and before anything is run or
                // scheduled. Only Licensed or Trial status lets the start continue.
                LicenseInfo licenseInfo = await _licenseManagementService.GetLicenseInfo();
                if (licenseInfo.Status != LicenseStatusEnum.Licensed && licenseInfo.Status != LicenseStatusEnum.Trial)
                {
                    await _loggingService.LogInfo(licenseInfo.LicenseString);
                    return new Tuple<int, object>(400, new { message = "Workflow could not be started, " + licenseInfo.LicenseString });
                }

                // An empty ScheduleTime means an immediate run.
                if (string.IsNullOrEmpty(startWorkflow.ScheduleTime))
                {
                    try
                    {
                        // The timestamp is loaded again by id, and exclusive mode is checked
                        // against this start request. A positive check throws, and the outer catch
                        // returns the message as a 400.
                        WorkflowTimestampDto cur = await GetWorkflowTimestamp(workflowStart.TimestampId, true);

                        bool exclusiveModeCheck = await ExclusiveModeCheck(cur, workflowStart);
                        if (exclusiveModeCheck)
                        {
                            throw new Exception("The same workflow is already started. Exclusive mode is on.");
                        }

                        // The first key of the run result becomes the pending run id. An empty
                        // result gives 0, which skips the polling loop.
                        Dictionary<int, string> startResult = await RunWorkflowAsync(workflowStart, null, false);
                        //get workflow to get the status
                        pendingWfId = startResult.Keys.FirstOrDefault();
                    }
                    catch (Exception emp)
                    {
                        throw emp;
                    }
                }
                else
                {
                    try
                    {
                        if (!isFromPortal)
                        {
                            // Outside the portal, OnlyUserView is set to the inverse of the
                            // version's ViewAllUsersDefaultConfig.
                            WorkflowTimestampDto cur = await GetWorkflowTimestamp(timestamp.Id, false);
                            workflowStart.OnlyUserView = !cur.ViewAllUsersDefaultConfig;
                        }
                        
                        // ScheduleTime must match this exact pattern, with hyphens in place of
                        // colons in the time part. Any other text makes ParseExact throw, which
                        // ends as a 400 from the outer catch.
                        string format = "dd-MM-yyyy HH-mm";
                        DateTime scheduleDate = DateTime.ParseExact(startWorkflow.ScheduleTime, format, CultureInfo.InvariantCulture);
                        // The scheduler returns -1 when scheduling fails. The schedule parameters
                        // are recorded with whatever id it returns, before that id is checked.
                        int resultId = await _schedulerManagementService.ScheduleWorkflowAsync(workflowStart, scheduleDate);
                        await _schedulerManagementService.AddScheduleParameters(new ScheduleParametersVM() { ScheduleId = resultId, Parameters = scheduledParameters });

                        if (resultId != -1)
                        {
                            if (startWorkflow.ScheduledFallback != null)
                            {
                                // A fallback is stored only for a successful schedule, and only
                                // when the request supplied one.
                                await _schedulerManagementService.SetScheduledFallback(new ScheduledFallbackVM() { ScheduleId = resultId, Fallback = startWorkflow.ScheduledFallback.Value });
                            }
                        }

                        if (resultId != -1)
                        {
                            return new Tuple<int, object>(200, new { message = "Workflow has been scheduled", resultId = resultId });
                        }
                        else
                        {
                            return new Tuple<int, object>(400, new { message = "Workflow could not be scheduled" });
                        }
                    }
                    catch (Exception emu)
                    {
                        throw emu;
                    }                    
                }
                // The loop polls once per second until the pending run reports a non-blank GUID.
                // It runs only when a pending id above 0 was obtained.
                string WorkflowGuid = null;
                while (pendingWfId > 0 && string.IsNullOrWhiteSpace(WorkflowGuid))
                {
                    WorkflowGuid = await GetPendingWorkflowGuid(pendingWfId);
                    if (string.IsNullOrWhiteSpace(WorkflowGuid))
                    {
                        await Task.Delay(1000);
                    }
                    else
                    {
                        // The GUID is stored under key 1, which the loop below treats as success.
                        res.Add(1, WorkflowGuid);
                        if (parameters.Count > 0)
                        {
                            // When parameters were sent, their display values are worked out from
                            // the stored definitions and logged once against the run's GUID.
                            List<ParameterLogVM> startedWorkflowParams = await GetParametersWithDisplayValues(parameters, dbParams, new List<ParameterLogVM>());
                            await _parametersManagementService.LogActionParameters(timestamp.Id, WorkflowGuid, startedWorkflowParams, true);
                        }
                        break;
                    }
                }

                // res only ever holds key 1, so a found GUID returns 200 with that GUID. When no
                // GUID was obtained, res is empty and execution falls through to the final 400.
                foreach (KeyValuePair<int, string> element in res)
                {
                    if (element.Key == 0 || element.Key == 1)
                    {
                        Console.WriteLine(DateTime.Now.ToString() + "Workflow started successfully ");
                        return new Tuple<int, object> (200, new { message = "Workflow started successfully", WorkflowGuid = element.Value });
                    }
                    else
                    {
                        return new Tuple<int, object>(400, new { message = element.Value });
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception in the method ends here, including those thrown on purpose for
                // missing parameters and exclusive mode. It is logged, then returned as a 400 with
                // the message followed by the inner exception text.
                await _loggingService.LogException("StartTaskAsync()", e);
                return new Tuple<int, object>(400, new { message = e.Message + " " + e.InnerException?.ToString()});
            }
            // This is reached only when an immediate run produced no pending id, so there is no
            // GUID to report.
            return new Tuple<int, object>(400, new { message = "Workflow could not be started" });
        }
    }
}
