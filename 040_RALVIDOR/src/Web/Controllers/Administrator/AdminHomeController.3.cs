/*
 * Serves admin-page requests for workflow parameter profiles and for linking workflow timestamps
 * to schedules, returning JSON or partial views. Profile reads decode a stored serialized
 * dictionary, trying the new format first and then an older format through the tasks service, and
 * fall back to a timestamp's database parameters. Profile saves build the same dictionary, with
 * its "Parameters" key, from per-parameter lookups and then create or update the profile. Schedule
 * actions pull a timestamp's database parameters and a schedule's regular and virtual parameter
 * names, either to write defaults into the schedule's start record or to pair names for
 * comparison. The three injected services and the session "userID" are the state these actions
 * share.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.Scheduling;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Returns the parameter list of profile id. timestampId is used only when the profile
        /// holds no serialized data. Every failure path ends in a JSON list, never an error
        /// response.
        /// </summary>
        public async Task<JsonResult> GetParametersById(int id, int timestampId)
        {
            try
            {
                // A null profile makes the SerializedXML read throw, so the outer catch returns an
                // empty list.
                var wfProfile = await _tasksService.GetProfileById(id);

                var serializedProfile = wfProfile.SerializedXML;
                Dictionary<string, object> parameters = new Dictionary<string, object> { };
                List<WorkflowParameterDto> parametersValueDeserialized = new List<WorkflowParameterDto>();
                if (!string.IsNullOrWhiteSpace(serializedProfile))
                {
                    try
                    {
                        // New-format read of the whole profile dictionary. If the "Parameters" key
                        // is absent, the read throws and control drops into the old-format path.
                        // If the value has another type, the as-cast yields null, and null is what
                        // gets returned as JSON.
                        parameters = Serialization.DeserializeObject<Dictionary<string, object>>(System.Text.Encoding.UTF8.GetBytes(serializedProfile), false, true);
                        parametersValueDeserialized = parameters["Parameters"] as List<WorkflowParameterDto>;
                    }
                    catch
                    {
                        // Old-format path. If this also fails, its empty catch keeps the empty
                        // list created above, so the response is an empty array.
                        try
                        {
                            var dto = new DeserializeOldTypeVM();
                            dto.ToType = typeof(Dictionary<string, object>);
                            dto.XML = serializedProfile;
                            // The raw text and the target type go to the tasks service, whose
                            // result is cast to a task of the dictionary and awaited.
                            parameters = await (Task<Dictionary<string, object>>)_tasksService.DeserializeOldParameters(dto);
                            var deserializedProfileOld = DeserializeOldProfiles(parameters);
                            // Here the parameters arrive as a list of objects and each element is
                            // cast to WorkflowParameterDto; an element of another type throws into
                            // the empty catch.
                            parametersValueDeserialized = (deserializedProfileOld["Parameters"] as List<object>).Cast<WorkflowParameterDto>().ToList();
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // With no stored profile data, the timestamp's own parameters are returned
                    // instead. Each one is switched to the TextBox control, setting both the enum
                    // id and its string name.
                    var parametersDB = await _inboxService.GetParametersFromDB(timestampId, true);
                    foreach (var pDB in parametersDB)
                    {
                        pDB.ControlTypeID = CustomControlTypeEnum.TextBox;
                        pDB.Type = CustomControlTypeEnum.TextBox.ToString();
                    }
                    return new JsonResult(parametersDB);
                }




                return new JsonResult(parametersValueDeserialized);
            }
            catch
            {
                return new JsonResult(new List<WorkflowParameterDto>());
            }
        }

        /// <summary>
        /// Returns the service's trigger-on-empty boolean for this timestamp as JSON.
        /// </summary>
        public async Task<IActionResult> GetDependencyTriggerOnEmpty(int timestampId)
        {
            bool result = await _tasksService.GetDependencyTriggerOnEmpty(timestampId);
            return new JsonResult(result);
        }

        public async Task<IActionResult> SaveTriggers(int timestampId, bool isOnEmpty)
        {
            // Stores isOnEmpty as the timestamp's dependency trigger behaviour; the JSON body is
            // the service's success flag.
            bool result = await _tasksService.SetDependencyTriggerBehaviour(timestampId, isOnEmpty);
            return new JsonResult(result);
        }

        public async Task<IActionResult> ShowAssignSchedulingModal()
        {
            try
            {
                // Loads the scheduled workflow start records for the partial view. Any exception
                // is logged and an empty content result is returned in place of the view.
                List<WorkflowStartParametersDto> scheduledWorkflows = await ReportingHelper.GetReportingTimestampsScheduled(HttpContext, _scheduledService, _tasksService);

                return await Task.Run(() =>
                {
                    return PartialView(scheduledWorkflows);
                });
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return new ContentResult();
        }

        /// <summary>
        /// Links a timestamp to a schedule, then rewrites that schedule's start record with the
        /// timestamp's current parameter defaults, timestamp, test mode and runtime groups. Any
        /// exception is logged and the result is false.
        /// </summary>
        public async Task<JsonResult> AssignTimestampToSchedule(int timestampId, int scheduleId)
        {
            try
            {
                bool isAssigned = await _scheduledService.AssignTimestampToSchedule(timestampId, scheduleId);

                var workflowID = timestampId;
                var startTaskscheduledTaskId = scheduleId;

                var idGroupChild = HttpContext.Session.GetInt32("userID") ?? -1;

                var workflowStartDtos = await _scheduledService.GetTimestampsScheduledAll(timestampId);
                // Among the timestamp's scheduled start records, the last one whose scheduler id
                // equals scheduleId is the one rewritten. With no such record this is null, the
                // first write below throws, and the catch returns false.
                var workflowStart = workflowStartDtos.LastOrDefault(x => x.WFSchedulerId == scheduleId);
                var timestamp = await _tasksService.GetWorkflowTimestamp(timestampId);

                var parametersOfTimestampDb = await _inboxService.GetParametersFromDB(timestampId, true);
                var timestampParameters = parametersOfTimestampDb.Select(a => new KeyValuePair<string, object>(a.Name, a.DefaultValue));
                var parameters = new Dictionary<string, object>();
                // Builds the name-to-default dictionary. Two database parameters with the same
                // name make Add throw, which ends in the catch returning false.
                parametersOfTimestampDb.ForEach(param =>
                {
                    parameters.Add(param.Name, param.DefaultValue);
                });

                // The dictionary is serialized with the same helper used for profiles and stored
                // as the start record's Parameters.
                var serialized = RALVIDOR.Helpers.Serialization.SerializeObject<Dictionary<string, object>>(parameters);

                workflowStart.Parameters = serialized;
                // The session user id, or -1 when the session has none, becomes IdGroupChild only
                // for a non-positive scheduleId; otherwise the record keeps its current value.
                if (scheduleId <= 0)
                {
                    workflowStart.IdGroupChild = HttpContext.Session.GetInt32("userID") ?? -1;
                }
                workflowStart.WFTimestamp = timestamp.Timestamp;
                if (timestamp.IsTestModeEnabled)
                {
                    workflowStart.IsTestModeEnabled = true;
                }
                else
                {
                    workflowStart.IsTestModeEnabled = false;
                }

                // The display name comes from the timestamp's grandparent, so Parent and its
                // Parent must both be non-null.
                workflowStart.WorkflowDisplayName = timestamp.Parent.Parent.DisplayName;
                workflowStart.TimestampId = timestampId;
                workflowStart.WFSchedulerId = scheduleId;
                workflowStart.IdLinuxRuntimeGroup = timestamp.IdLinuxRuntimeGroup;
                workflowStart.IdRuntimeGroup = timestamp.IdRuntimeGroup;

                bool result = await _scheduledService.UpdateScheduleWorkflow(workflowStart);

                return Json(result);
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return Json(false);
        }

        /// <summary>
        /// Builds a side-by-side pairing of the timestamp's parameters with the schedule's regular
        /// and virtual parameters for the comparison partial view.
        /// </summary>
        public async Task<IActionResult> CompareScheduleModal(int timestampId, int scheduleId)
        {
            try
            {
                var scheduledParameters = await _scheduledService.GetScheduleParameters(scheduleId);
                var virtualScheduledParameters = await _scheduledService.GetVirtualScheduleParameters(scheduleId);
                // Union drops equal entries and the filter drops blank names. This working list
                // shrinks as matches are removed, so after the first loop it holds only schedule
                // parameters that have no timestamp counterpart.
                var allScheduleParameters = virtualScheduledParameters.Union(scheduledParameters)
                    .Where(a => !string.IsNullOrWhiteSpace(a.Item1)).ToList();

                var timestampParameters = await _inboxService.GetParametersFromDB(timestampId, true);
                var schedulingCompare = new SchedulingCompare();

                List<SchedulingParametersCompare> compares = new List<SchedulingParametersCompare>();
                // Both counts are taken before any removal, so they reflect the full sets.
                schedulingCompare.ScheduleParametersCount = allScheduleParameters.Count;
                schedulingCompare.TimestampParametersCount = timestampParameters.Count;

                foreach (var timestampParameter in timestampParameters)
                {
                    // Regular schedule parameters are searched first, so a name present in both
                    // lists pairs as regular (ScheduleParameterType false).
                    var scheduleParameterFound = scheduledParameters.FirstOrDefault(a => timestampParameter.Name == a.Item1);
                    if (scheduleParameterFound != null)
                    {
                        SchedulingParametersCompare schedulingCompareItem = new SchedulingParametersCompare { ScheduleParameterName = scheduleParameterFound.Item1, ScheduleParameterType = false, TimestampParameterName = timestampParameter.Name, TimestampParameterType = timestampParameter.IsVirtual };
                        allScheduleParameters.Remove(scheduleParameterFound);
                        compares.Add(schedulingCompareItem);
                    }
                    else
                    {
                        var virtualScheduleParameterFound = virtualScheduledParameters.FirstOrDefault(a => timestampParameter.Name == a.Item1);
                        if (virtualScheduleParameterFound != null)
                        {
                            SchedulingParametersCompare schedulingCompareItem = new SchedulingParametersCompare { ScheduleParameterName = virtualScheduleParameterFound.Item1, ScheduleParameterType = true, TimestampParameterName = timestampParameter.Name, TimestampParameterType = timestampParameter.IsVirtual };
                            allScheduleParameters.Remove(virtualScheduleParameterFound);
                            compares.Add(schedulingCompareItem);
                        }
                        else
                        {
                            // No schedule parameter has this name, so the row carries only the
                            // timestamp side.
                            SchedulingParametersCompare schedulingCompareItem = new SchedulingParametersCompare { TimestampParameterName = timestampParameter.Name, TimestampParameterType = timestampParameter.IsVirtual };
                            compares.Add(schedulingCompareItem);
                        }
                    }
                }

                // Leftover schedule-only rows, with the virtual flag recomputed by name. Example:
                // timestamp A and B against schedule regular A and virtual C give the rows A–A,
                // B–none, and none–C marked virtual.
                foreach (var scheduled in allScheduleParameters)
                {
                    bool isVirtual = virtualScheduledParameters.Any(a => a.Item1 == scheduled.Item1);

                    SchedulingParametersCompare scheduleCompare = new SchedulingParametersCompare { ScheduleParameterName = scheduled.Item1, ScheduleParameterType = isVirtual };
                    compares.Add(scheduleCompare);
                }

                schedulingCompare.Compares = compares;
                return await Task.Run(() =>
                {
                    return PartialView(schedulingCompare);
                });
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return new ContentResult();
        }

        /// <summary>
        /// Answers whether a schedule's parameter set matches a list of name/isVirtual pairs, the
        /// same shape GetTimestampParameters returns. The schedule id is echoed in every reply.
        /// </summary>
        public async Task<JsonResult> CompareScheduleParameters(List<KeyValuePair<string, bool>> timestampParameters, int scheduleId)
        {
            try
            {
                var scheduledParameters = await _scheduledService.GetScheduleParameters(scheduleId);
                var virtualScheduledParameters = await _scheduledService.GetVirtualScheduleParameters(scheduleId);
                var allSchedules = virtualScheduledParameters.Union(scheduledParameters)
                    .Where(a => !string.IsNullOrWhiteSpace(a.Item1)).ToList();

                // The sizes must agree first. Example: pairs (A,false),(C,true) against regular A
                // and virtual C pass this check (2 and 2) and both lookups below, giving true.
                // Adding a schedule parameter D fails here.
                if (timestampParameters.Count != allSchedules.Count)
                {
                    return Json(new { scheduleID = scheduleId, result = false });
                }
                foreach (var timestampParameter in timestampParameters)
                {
                    // A false flag must name a regular schedule parameter and a true flag a
                    // virtual one; the first miss returns false.
                    if (!timestampParameter.Value)
                    {
                        if (!scheduledParameters.Any(a => a.Item1 == timestampParameter.Key))
                        {
                            return Json(new { scheduleID = scheduleId, result = false });
                        }
                    }
                    else
                    {
                        if (!virtualScheduledParameters.Any(a => a.Item1 == timestampParameter.Key))
                        {
                            return Json(new { scheduleID = scheduleId, result = false }); ;
                        }
                    }
                }
                return Json(new { scheduleID = scheduleId, result = true });
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
                return Json(new { scheduleID = scheduleId, result = false });
            }
        }

        public async Task<JsonResult> GetTimestampParameters(int timestampId)
        {
            try
            {
                // Projects each database parameter to its name and virtual flag; on error an empty
                // list is returned.
                var parametersOfTimestampDb = await _inboxService.GetParametersFromDB(timestampId, true);
                return Json(parametersOfTimestampDb.Select(a => new KeyValuePair<string, bool>(a.Name, a.IsVirtual)));
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
                return Json(new List<WorkflowParameterDto>());
            }
        }

        /// <summary>
        /// Builds the serialized profile dictionary for the workflow, then either creates a new
        /// profile or updates an existing one, returning the service's success flag.
        /// </summary>
        public async Task<JsonResult> SaveWorkflowProfileConfig(WorkflowProfileVM profile)
        {
            Dictionary<string, object> profileToSerialize = new Dictionary<string, object> { };

            var paramIds = profile.ParameterId;

            List<WorkflowParameterDto> listParams = new List<WorkflowParameterDto> { };

            // Groups are loaded once and reused to attach each parameter's group, and they are
            // also stored under "ParameterGroups".
            var groups = await _inboxService.GetWFParameterGroups(profile.WorkflowId, true);
            foreach (var pId in paramIds)
            {
                var workflowParameter = await _tasksService.GetParameterValues(pId, true);
                // Each listed data source type fetches its own source by parameter id. AD yields a
                // collection copied into the list, while the other listed types yield one object
                // wrapped in a one-element list. Any other type keeps the DataSource the parameter
                // came with.
                if (workflowParameter.DataSourceType == DataSourceTypeEnum.AD)
                {
                    var dataSourcesObjects = await _tasksService.GetADDataSources(pId);
                    workflowParameter.DataSource = dataSourcesObjects.ToList<object>();
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.PS)
                {
                    var dataSourceObject = await _tasksService.GetPSDataSource(pId);
                    workflowParameter.DataSource = new List<object> { dataSourceObject };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.SQL)
                {
                    var dataSourceObject = await _tasksService.GetSQLDataSource(pId);
                    workflowParameter.DataSource = new List<object> { dataSourceObject };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.SSH)
                {
                    var dataSourceObject = await _tasksService.GetSSHDataSource(pId);
                    workflowParameter.DataSource = new List<object> { dataSourceObject };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.VM)
                {
                    var dataSourceObject = await _tasksService.GetVMDataSource(pId);
                    workflowParameter.DataSource = new List<object> { dataSourceObject };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.VMwareHostPicker)
                {
                    var dataSourceObject = await _tasksService.GetVmwareHostPickerDataSource(pId);
                    workflowParameter.DataSource = new List<object> { dataSourceObject };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.WMI)
                {
                    var dataSourceObject = await _tasksService.GetWMIDataSource(pId);
                    workflowParameter.DataSource = new List<object> { dataSourceObject };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.JavaScript)
                {
                    var dataSourceObject = await _tasksService.GetJavaScriptDataSource(pId);
                    workflowParameter.DataSource = new List<object> { dataSourceObject };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.Python)
                {
                    var dataSourceObject = await _tasksService.GetPythonDataSource(pId);
                    workflowParameter.DataSource = new List<object> { dataSourceObject };
                }

                // Password box controls are flagged as passwords in the stored profile.
                if (workflowParameter.ControlTypeID == CustomControlTypeEnum.PasswordBox)
                {
                    workflowParameter.IsPassword = true;
                }

                // Null when no loaded group has the parameter's IdWfParameterGroup.
                workflowParameter.ParameterGroup = groups.FirstOrDefault(a => a.Id == workflowParameter.IdWfParameterGroup);

                listParams.Add(workflowParameter);
            }
            // These key names must match what readers expect; GetParametersById reads "Parameters"
            // from this dictionary.
            profileToSerialize.Add("Parameters", listParams);
            profileToSerialize.Add("ParameterGroups", groups);

            var customGUISource = await _tasksService.GetParametersCustomGUI(profile.WorkflowId);
            profileToSerialize.Add("CustomGUI", customGUISource);
            profileToSerialize.Add("TriggerOnEmpty", profile.IsTriggerOnEmpty);

            // A null name becomes an empty string, and null notes default to "Created at" plus the
            // local time.
            var profileDto = new WorkflowProfileDto
            {
                Date = DateTime.Now,
                Name = profile.Name ?? "",
                Notes = profile.Notes ?? "Created at " + DateTime.Now.ToString(),
                WorkflowName = profile.WorkflowName,
                TriggerOnEmpty = profile.IsTriggerOnEmpty,
                WorkflowVersion = profile.WorkflowVersion,
                CustomGUI = customGUISource
            };

            //If IsLatestUpdated == true: it means that we need to verify if a profile already exist for this workflow name and version
            //if exist we take it and we update it, else we create a new one and we use this profile.
            while (profile.IsLatestUpdated)
            {
                // Trace with no existing profile: the first pass saves a new profile and
                // continues. The second pass finds it, takes its Id, sets IsUpdated and breaks, so
                // the code below updates the profile just created.
                var lastProfile = await _tasksService.GetLastProfileForWorkflow(profile.WorkflowName, profile.WorkflowVersion);

                if (lastProfile != null)
                {
                    // The stored DTO replaces the one built above, so the request's Name, Notes,
                    // Date and TriggerOnEmpty set there are not carried into the update. Only
                    // SerializedXML, TimestampId and Id are set on it below.
                    profileDto = lastProfile;
                    profile.IsUpdated = true;
                    profile.Id = lastProfile.Id;
                }
                else
                {
                    //Profile doesn't exist
                    profileDto.SerializedXML = System.Text.Encoding.UTF8.GetString(RALVIDOR.Helpers.Serialization.SerializeObject<Dictionary<string, object>>(profileToSerialize));
                    bool result = await _tasksService.SaveWorkflowProfileDto(profileDto);
                    // A failed save skips continue and reaches break with IsUpdated unchanged, so
                    // the code below tries to save once more.
                    if (result)
                        continue;
                }
                break;
            }

            // Serialized again because an adopted profile still carries its stored content.
            profileDto.SerializedXML = System.Text.Encoding.UTF8.GetString(RALVIDOR.Helpers.Serialization.SerializeObject<Dictionary<string, object>>(profileToSerialize));
            if (!profile.IsUpdated)
            {
                bool result = await _tasksService.SaveWorkflowProfileDto(profileDto);    
                return new JsonResult(result);
            }
            else
            {
                // The workflow id is stored as the profile's TimestampId, and the adopted or
                // requested Id selects the profile to update.
                profileDto.TimestampId = profile.WorkflowId;
                profileDto.Id = profile.Id;
                bool resultUpdate = await _tasksService.UpdateProfile(profileDto);
                return new JsonResult(resultUpdate);
            }
        }
    }
}
