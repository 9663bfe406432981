/*
 * Reads workflow snippet versions from the database and stores the activity, log and tracking data
 * that running workflows report. The snippet queries keep only the newest timestamp of each
 * display-name group and can also limit results to records the current user has locked. They then
 * either page through a helper that fills the caller's FilterDto counters or load every row at
 * once. The public snippet methods wrap the internal queries, log any exception and return null or
 * an empty list. SaveWorkflowParameters copies stored profile parameter settings onto a workflow's
 * parameters, remapping variables, groups and dependencies to that workflow. The insert methods
 * turn reported activities into entity lists, update the matching activity controller log in a
 * short-lived context, and pass everything else to the activity controller service.
 */
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Models = RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.SettingService;
using System.Data.SqlClient;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService;
using System.Web;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    #region Class Specialization
    public partial class WFManagementService : IWFManagementService
    {
        #region Other methods
        /// <summary>
        /// Builds snippet DTOs from the newest timestamp of each workflow display name. When
        /// approvalRolesFilterDto is given, it first works out the activity ids that the paging
        /// helper uses to restrict the results. filters is written to only when usePaging is true.
        /// The timestamp query stays an IQueryable until paging or ToList runs it, so every
        /// condition below is composed before any rows are read.
        /// </summary>
        private async Task<List<Models.Workflow.WfSnippetDto>> GetWorkflowSnippetsInternal(FilterDto filters, FilterRule rule, bool latestVersion, int? page = null, ApprovalRolesFilterDto approvalRolesFilterDto = null, int? pageSize = null, bool usePaging = false)
        {
            // This list stays empty when no approval filter is given, and only the paging helper
            // reads it.
            List<int> idWfActivities = new List<int>();
            if (approvalRolesFilterDto != null)
            {
                // PathDecomposer resolves the activity's path for the snippet filter type and the
                // role. When it reports a path, the activity ids it lists are used directly.
                var wfIds = await PathDecomposer.GetActivitiesfromPath(_flowsterContext, _parametersManagementService, _approvalRolesManagementService, approvalRolesFilterDto.IdActivity, PathDecomposer.FilterType.WFSnippets, approvalRolesFilterDto.Role);
                if (wfIds.ispath)
                {
                    idWfActivities = wfIds.ListOfActivities.Select(x => x.ActivityId).ToList();
                }
                else
                {
                    // With no path, the activity ids come from the workflow that owns the given
                    // activity, which is looked up by the activity id.
                    var wfId = await GetIdWfFromIdActivity(approvalRolesFilterDto.IdActivity);
                    var tempIdActivities = await GetWfActivityInformation(wfId);
                    idWfActivities = tempIdActivities.ToList();
                }
            }
            // Retrieve the user defined variables for each
            var wfTimestamps = _flowsterContext.WfTimestampV2
                .Include(x => x.WfParameter).ThenInclude(x => x.WfParameterValue)
                .Include(x => x.WfParameter).ThenInclude(x => x.WfParameterWmiDataSource)
                .Include(x => x.Parent);

            // Holds the newest timestamp of each IdWorkflowDisplayName group. Rows that tie on the
            // maximum UpdatedOnDateTime are all kept.
            IQueryable<WfTimestampV2> onlyLastVersionTimestamps;
            if (latestVersion == false)
            {
                //validating user enter only showing the timestamp of selected wfs
                var records = await GetLockedViewDtoByUser();
                // A row is kept when its UpdatedOnDateTime equals the maximum in its group and one
                // of two things holds. Either the number parsed from Source is among the user's
                // locked records, or the row has IdWorkflowDisplayName 0 and Id 207971. The number
                // is the text from index 50 up to the first "</".
                onlyLastVersionTimestamps = wfTimestamps.Where(x => x.UpdatedOnDateTime ==
                    (wfTimestamps.Where(y => y.IdWorkflowDisplayName == x.IdWorkflowDisplayName).Max(a => a.UpdatedOnDateTime)) &&
                     (records.RecordsLocked.Contains(int.Parse(x.Source.Substring(50, x.Source.IndexOf("</") - 50))) || (x.IdWorkflowDisplayName == 0 && x.Id == 207971))
                );
            }
            else
            {
                // With latestVersion true, only the newest-per-group rule applies and lock status
                // is ignored. Example: a group with timestamps updated at 10:00 and 11:00 keeps
                // only the 11:00 row.
                onlyLastVersionTimestamps = wfTimestamps.Where(x => x.UpdatedOnDateTime == (wfTimestamps.Where(y => y.IdWorkflowDisplayName == x.IdWorkflowDisplayName).Max(a => a.UpdatedOnDateTime)));
            }

            List<WfTimestampV2> paginTimestamps;

            if (usePaging)
            {
                // The paging helper gets the activity ids built above and the latest-version
                // query. Its counters are copied back into filters so the caller can show page
                // information.
                var finalResults = await ApplyPagingToSnippets(rule, page, approvalRolesFilterDto, pageSize, idWfActivities, onlyLastVersionTimestamps);

                paginTimestamps = finalResults.Items.ToList();
                filters.RecordStart = finalResults.RecordStart;
                filters.RecordEnd = finalResults.RecordEnd;
                filters.TotalCount = finalResults.TotalCount;
                filters.TotalPages = finalResults.TotalPages;
                filters.PageNumber = finalResults.PageNumber;
                // Walks the page items in order and writes each item's parent display-name id into
                // AvailableWfSnippets at the same position, which i tracks.
                int i = 0;
                foreach (var item in paginTimestamps)
                {
                    AvailableWfSnippets[i].IdProcessManager = item.Parent.IdWorkflowDisplayName;
                    i++;
                }
            }
            else
            {
                // Without paging, every row that matches the query is loaded.
                paginTimestamps = onlyLastVersionTimestamps.ToList();
            }

            // Id here is the parent's display-name id, not the timestamp id. Parameters issues one
            // extra database query per snippet and returns the names of the parameters tied to
            // this timestamp's Id, sorted by OrderIndex.
            var timestampsQuery = paginTimestamps
                .Select(x => new Models.Workflow.WfSnippetDto()
                {
                    Id = x.Parent.IdWorkflowDisplayName,
                    Name = x.Parent.DisplayName,
                    Source = x.Source,
                    Parameters = _flowsterContext.WfParameter.AsNoTracking().Include(wp => wp.WfParameterAdDataSource).Include(wp => wp.WfParameterConfig).Include(wp => wp.WfParameterGroup).Include(wp => wp.WfParameterPowershell).Include(wp => wp.WfParameterSqlDataSource).Include(wp => wp.WfParameterSsh).Include(wp => wp.WfParameterTestValue).Include(wp => wp.WfParameterValue).Include(wp => wp.WfParameterVmpickerDataSource).Include(wp => wp.WfParameterVmwareHostPickerDataSource).Include(wp => wp.WfParameterWmiDataSource).Include(wp => wp.WfParameterPythonDataSource).Include(wp => wp.WfParameterJavaScriptDataSource).Where(p => p.IdWfTimestamp == x.Id).OrderBy(a => a.OrderIndex).Select(p => p.Name).ToList()
                }).ToList();

            return timestampsQuery;
        }

        /// <summary>
        /// Has the same shape as GetWorkflowSnippetsInternal, with one difference in the approval
        /// filter. When that filter is present, the activity ids are the DefinitionIdActivityId of
        /// every WfActivity whose Status is true, whatever the filter holds. Each result carries
        /// two ids, IdProcessManager from the parent and Id from the timestamp itself, and no
        /// parameter list.
        /// </summary>
        private async Task<List<Models.Workflow.WfSnippetDto>> GetWorkflowSnippetsInternalForTrigger(FilterDto filters, FilterRule rule, bool latestVersion, int? page = null, ApprovalRolesFilterDto approvalRolesFilterDto = null, int? pageSize = null, bool usePaging = false)
        {
            List<int> idWfActivities = new List<int>();
            if (approvalRolesFilterDto != null)
                idWfActivities = await _flowsterContext.WfActivity.Where(w => w.Status == true).Select(s => s.DefinitionIdActivityId).ToListAsync();
            // Retrieve the user defined variables for each
            var wfTimestamps = _flowsterContext.WfTimestampV2
                .Include(x => x.WfParameter).ThenInclude(x => x.WfParameterValue)
                .Include(x => x.WfParameter).ThenInclude(x => x.WfParameterWmiDataSource)
                .Include(x => x.Parent);

            IQueryable<WfTimestampV2> onlyLastVersionTimestamps;
            if (latestVersion == false)
            {
                //validating user enter only showing the timestamp of selected wfs
                var records = await GetLockedViewDtoByUser();
                onlyLastVersionTimestamps = wfTimestamps.Where(x => x.UpdatedOnDateTime ==
                    (wfTimestamps.Where(y => y.IdWorkflowDisplayName == x.IdWorkflowDisplayName).Max(a => a.UpdatedOnDateTime)) &&
                     (records.RecordsLocked.Contains(int.Parse(x.Source.Substring(50, x.Source.IndexOf("</") - 50))) || (x.IdWorkflowDisplayName == 0 && x.Id == 207971))
                );
            }
            else
            {
                onlyLastVersionTimestamps = wfTimestamps.Where(x => x.UpdatedOnDateTime == (wfTimestamps.Where(y => y.IdWorkflowDisplayName == x.IdWorkflowDisplayName).Max(a => a.UpdatedOnDateTime)));
            }

            List<WfTimestampV2> paginTimestamps;

            if (usePaging)
            {
                // Paging counters are copied back into filters as in the snippet method, but
                // AvailableWfSnippets is not touched here.
                var finalResults = await ApplyPagingToSnippets(rule, page, approvalRolesFilterDto, pageSize, idWfActivities, onlyLastVersionTimestamps);

                paginTimestamps = finalResults.Items.ToList();
                filters.RecordStart = finalResults.RecordStart;
                filters.RecordEnd = finalResults.RecordEnd;
                filters.TotalCount = finalResults.TotalCount;
                filters.TotalPages = finalResults.TotalPages;
                filters.PageNumber = finalResults.PageNumber;
            }
            else
            {
                paginTimestamps = onlyLastVersionTimestamps.ToList();
            }

            // Id is the timestamp Id here, whereas GetWorkflowSnippetsInternal puts the
            // display-name id in Id.
            var timestampsQuery = paginTimestamps
                .Select(x => new Models.Workflow.WfSnippetDto()
                {
                    IdProcessManager = x.Parent.IdWorkflowDisplayName,
                    Id = x.Id,
                    Name = x.Parent.DisplayName,
                    Source = x.Source
                }).ToList();

            return timestampsQuery;
        }

        /// <summary>
        /// Entry point for snippet lists. Any exception is logged and null is returned, so callers
        /// must handle null as well as an empty list.
        /// </summary>
        public async Task<List<Models.Workflow.WfSnippetDto>> GetWorkflowSnippets(FilterDto filters, FilterRule rule, bool latestVersion, int? page = null, ApprovalRolesFilterDto approvalRolesFilterDto = null, int? pageSize = null, bool usePaging = false)
        {
            try
            {
                var wfSnippet = await GetWorkflowSnippetsInternal(filters, rule, latestVersion, page, approvalRolesFilterDto, pageSize, usePaging);

                return wfSnippet;
            }
            catch (Exception ex)
            {
                _loggingService.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Runs the same query as GetWorkflowSnippets, then keeps only snippets whose Name contains
        /// the DownloadWfsApi app setting. If that setting is absent, Contains receives null and
        /// throws, which ends in the empty list. Unlike GetWorkflowSnippets, this method returns an
        /// empty list on failure rather than null.
        /// </summary>
        public async Task<List<Models.Workflow.WfSnippetDto>> GetWorkflowSnippetsAPI(FilterDto filters, FilterRule rule, bool latestVersion, int? page = null, ApprovalRolesFilterDto approvalRolesFilterDto = null, int? pageSize = null, bool usePaging = false)
        {
            try
            {
                var wfSnippet = await GetWorkflowSnippetsInternal(filters, rule, latestVersion, page, approvalRolesFilterDto, pageSize, usePaging);
                var wssApi = System.Configuration.ConfigurationManager.AppSettings.Get("DownloadWfsApi");

                return wfSnippet.Where(w => w.Name.Contains(wssApi)).ToList();
            }
            catch (Exception ex)
            {
                _loggingService.LogError(ex);
            }

            return new List<Models.Workflow.WfSnippetDto>();
        }

        /// <summary>
        /// Trigger variant of the snippet list; it logs any exception and returns null.
        /// </summary>
        public async Task<List<Models.Workflow.WfSnippetDto>> GetWorkflowSnippetsForTrigger(FilterDto filters, FilterRule rule, bool latestVersion, int? page = null, ApprovalRolesFilterDto approvalRolesFilterDto = null, int? pageSize = null, bool usePaging = false)
        {
            try
            {
                var wfSnippet = await GetWorkflowSnippetsInternalForTrigger(filters, rule, latestVersion, page, approvalRolesFilterDto, pageSize, usePaging);

                return wfSnippet;
            }
            catch (Exception ex)
            {
                _loggingService.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Rewrites each profile parameter of a workflow timestamp from the stored profile
        /// parameters and saves it. Entries with Id 0 that are not profile parameters are skipped,
        /// and non-profile parameters that have an Id are neither changed nor saved. Returns true
        /// when the loop finishes and false after logging an exception. A failure partway through
        /// leaves the saves already made in place.
        /// </summary>
        public async Task<bool> SaveWorkflowParameters(Models.Workflow.WorkflowTimestampDto timestamp, List<Models.Workflow.Parameters.JavascriptVariableDto> newWfVariables, List<Models.Workflow.WorkflowParameterGroupDto> paramGroups, List<Models.Workflow.WorkflowParameterDto> workflowParameters)
        {
            try
            {
                foreach (var param in workflowParameters)
                {
                    // bypass the parameters not defined in the workflow xaml
                    if (param.Id == 0 && !param.isProfileParameter)
                        continue;

                    var wfParameter = new Models.Workflow.WorkflowParameterDto();

                    if (param.isProfileParameter)
                    {
                        // The profile parameters are read again, by timestamp.Id, on every pass
                        // through the loop.
                        var profleParameters = await _parametersManagementService.GetWorkflowParametersByIdWf(timestamp.Id);
                        // The first suggested parameter, if any, is saved again with IdWfTimestamp
                        // set to this timestamp before the matching below.
                        wfParameter = profleParameters.FirstOrDefault(p => p.IsSuggestedParameter);
                        if (wfParameter != null)
                        {
                            wfParameter.IdWfTimestamp = timestamp.Id;
                            await _parametersManagementService.SaveWorkflowParameter(wfParameter);
                        }

                        foreach (var profileParam in profleParameters)
                        {
                            // A profile entry matches when both Name and Type are equal. Each
                            // match overwrites param's fields, so when there are duplicates the
                            // last one wins.
                            if (param.Name == profileParam.Name && param.Type == profileParam.Type)
                            {
                                param.Config = profileParam.Config;
                                param.ControlTypeID = profileParam.ControlTypeID;
                                param.CustomValue = profileParam.CustomValue;
                                if (profileParam.DataSourceType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.DataSourceTypeEnum.Powershell)
                                {
                                    // For a PowerShell data source, DataSource must be a
                                    // List<object> whose first item is a WfParameterPowershell.
                                    // Null username, password and server name become empty strings
                                    // before the data source is copied. If the list has another
                                    // shape, the cast or First throws, and the method ends in the
                                    // catch with a false result.
                                    var powershell = (WfParameterPowershell)((List<object>)profileParam.DataSource).First();
                                    powershell.Username = powershell.Username ?? "";
                                    powershell.Password = powershell.Password ?? "";
                                    powershell.Servername = powershell.Servername ?? "";
                                }

                                param.DataSource = profileParam.DataSource;
                                /*Datasource type is fixed on update, it should match updated parameters*/
                                param.DataSourceType = profileParam.DataSourceType;
                                param.DefaultValue = profileParam.DefaultValue;
                                param.ParameterTestValues = profileParam.ParameterTestValues;
                                param.Description = profileParam.Description;
                                param.DisplayName = profileParam.DisplayName;
                                param.IsOptional = profileParam.IsOptional;
                                param.IsPassword = profileParam.IsPassword;
                                param.OrderIndex = profileParam.OrderIndex;
                                param.Value = profileParam.Value;
                                param.MinDateValue = profileParam.MinDateValue;
                                param.MaxDateValue = profileParam.MaxDateValue;
                                param.Ldap = profileParam.Ldap;
                                param.Adusprop = profileParam.Adusprop;
                                param.Adfilter = profileParam.Adfilter;
                                param.Today = profileParam.Today;

                                // Output and input variables are remapped by name: the profile's
                                // variable id is resolved to a name, which is then looked up in
                                // newWfVariables, and no match gives -1. Example: profile output
                                // variable 12 named "result" maps to the Id of "result" in
                                // newWfVariables, or to -1 if the workflow has no such variable.
                                var jsvarOutput = await _parametersManagementService.GetJsVariableById(profileParam.OutputVariable);
                                var varOutput = newWfVariables.FirstOrDefault(x => x.Name.Equals(jsvarOutput.Name));

                                if (varOutput != null)
                                {
                                    param.OutputVariable = varOutput.Id;
                                }
                                else
                                {
                                    param.OutputVariable = -1;
                                }

                                param.OutputScript = profileParam.OutputScript;
                                param.InputScript = profileParam.InputScript;

                                var jsvarInput = await _parametersManagementService.GetJsVariableById(profileParam.InputVariable);
                                var varInput = newWfVariables.FirstOrDefault(x => x.Name.Equals(jsvarInput.Name));

                                if (varInput != null)
                                {
                                    param.InputVariable = varInput.Id;
                                }
                                else
                                {
                                    param.InputVariable = -1;
                                }

                                // Reset DependsOn Dictionary to context it to the current Wf
                                param.DependsOn = new Dictionary<int, string>();
                                // A group is assigned only when the profile has both a group id
                                // and a group object. An existing group with the same name is
                                // reused. Otherwise, a non-blank name creates a new group at
                                // OrderIndex count + 1, and the groups are reloaded so the new Id
                                // can be found by name. If creation fails, IdWfParameterGroup
                                // keeps its previous value.
                                if (profileParam.IdWfParameterGroup.HasValue && profileParam.ParameterGroup != null)
                                {
                                    param.ParameterGroup = profileParam.ParameterGroup;
                                    if (paramGroups.Any(x => x.Name == profileParam.ParameterGroup.Name))
                                    {
                                        param.IdWfParameterGroup = paramGroups.First(x => x.Name == profileParam.ParameterGroup.Name).Id;
                                    }
                                    else if (!String.IsNullOrWhiteSpace(profileParam.ParameterGroup.Name))
                                    {
                                        var group = new Models.Workflow.WorkflowParameterGroupDto
                                        {
                                            Name = profileParam.ParameterGroup.Name,
                                            Description = profileParam.ParameterGroup.Description,
                                            IdWfTimestamp = timestamp.Id,
                                            Icon = profileParam.ParameterGroup.Icon,
                                            OrderIndex = paramGroups.Count() + 1
                                        };

                                        var isCreated = await _parametersManagementService.CreateParameterGroup(group);
                                        if (isCreated)
                                        {
                                            // Reload the updated groups
                                            var groups = await _parametersManagementService.GetWFParameterGroups(timestamp.Id);
                                            // Replacing paramGroups lets later parameters in the
                                            // loop reuse the group just created instead of
                                            // creating another with the same name.
                                            paramGroups = groups;
                                            param.IdWfParameterGroup = paramGroups.First(x => x.Name == profileParam.ParameterGroup.Name).Id;
                                        }
                                    }
                                }

                                // Each dependency in the profile names another parameter and is
                                // rebuilt by name against workflowParameters, so its key becomes
                                // that parameter's Id in this workflow. Test values tied to the
                                // old dependency id move to the new id and to that parameter's
                                // timestamp. Names with no match are dropped. Example: profile
                                // entry {5: "Region"}, with workflow parameter "Region" at Id 40,
                                // becomes {40: "Region"}.
                                foreach (var kvp in profileParam.DependsOn)
                                {
                                    var wfParam = workflowParameters.FirstOrDefault(x => x.Name == kvp.Value);
                                    if (wfParam != null)
                                    {
                                        var id = wfParam.Id;
                                        
                                        param.ParameterTestValues.Where(x => x.DependencyId == kvp.Key).ToList().ForEach(x => {
                                            x.DependencyId = id;
                                            x.WfId = wfParam.IdWfTimestamp;
                                        });

                                        // Two profile keys that name the same parameter collapse
                                        // into one entry.
                                        if (!param.DependsOn.ContainsKey(id))
                                        {
                                            param.DependsOn.Add(id, kvp.Value);
                                        }
                                        else
                                        {
                                            param.DependsOn[id] = kvp.Value;
                                        }
                                    }
                                }
                            }
                        }

                        // Each profile parameter is saved once, whether or not a profile entry
                        // matched it.
                        await _parametersManagementService.SaveWorkflowParameter(param);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _loggingService.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Saves the parameter context.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>Task.</returns>
        public async Task SaveParameterContext(WfParameter parameter)
        {
            // Nothing to do
        }

        /// <summary>
        /// Converts the reported activities to WfActivity entities and passes them, with a summary
        /// request, to the activity controller service. For each activity, a fresh context finds
        /// the newest timestamp whose Source starts with "Activi" and contains the activity's
        /// IdActivity, and keeps its display name. The last activity with a match sets
        /// wfSnippetName. Returns true after saving, and false when the input is null or anything
        /// throws.
        /// </summary>
        public async Task<bool> InsertWFActivity(Models.Workflow.Parameters.WFActivitiesListDTO workflowactivities, string version, int wfParameterdId)
        {
            try
            {
                List<WfActivity> wfActivities = new List<WfActivity>();
                string wfSnippetName = string.Empty;
                if (workflowactivities != null)
                {
                    foreach (var workflowactivity in workflowactivities.ActivitiesList)
                    {
                        WfActivity _wfactivity = CreateWfActivityModel(workflowactivity);
                        wfActivities.Add(_wfactivity);
                        using (IFlowsterContext _context = new FlowsterContext())
                        {
                            var wfSnippet = await _context.WfTimestampV2.Include(x => x.Parent).Where(x => x.Source.Contains(workflowactivity.IdActivity) && x.Source.StartsWith("Activi")).OrderByDescending(o => o.UpdatedOnDateTime).FirstOrDefaultAsync();
                            if (wfSnippet != null)
                                wfSnippetName = wfSnippet.Parent.DisplayName;
                        }
                    }

                    // The version comes from the first activity, so an empty ActivitiesList makes
                    // this index throw, which is logged and gives false. If any activity has
                    // StatusWf false, the version gets an "Error_" prefix, so "2.1" becomes
                    // "Error_2.1".
                    string wfchangeVersion = wfActivities[0].WfVersion;
                    var checkWfStatus = wfActivities.Exists(x => x.StatusWf == false);
                    if (checkWfStatus == true)
                    {
                        wfchangeVersion = "Error_" + wfchangeVersion;
                    }

                    Models.Workflow.UpdateWFActivitiesV2DTO UpdateRequest = new Models.Workflow.UpdateWFActivitiesV2DTO();
                    UpdateRequest.IDCustomerN = workflowactivities.Account;
                    UpdateRequest.NameAccount = workflowactivities.AccountName;
                    UpdateRequest.IdWFParameter = wfParameterdId;
                    UpdateRequest.WfVersion = wfchangeVersion;
                    UpdateRequest.Date = DateTime.UtcNow;
                    UpdateRequest.WfName = wfSnippetName;
                    UpdateRequest.FlowsterVersion = workflowactivities.FlowsterVersion;
                    UpdateRequest.Executor = workflowactivities.Executor;
                    UpdateRequest.Requestor = workflowactivities.Requestor;
                    UpdateRequest.Company = workflowactivities.Company;
                    UpdateRequest.Designer = workflowactivities.Designer;
                    UpdateRequest.IdExecutionLog = workflowactivities.IdExecutionLog;


                    // The execution log entry with the same IdExecutionLog, if found, gets the
                    // account and snippet name. It is saved before the action log is created from
                    // it, so the action log sees the new values.
                    using (IFlowsterContext _context = new FlowsterContext())
                    {
                        var originaltLog = await _context.ActivityControllerLog.Where(w => w.IdExecutionLog == workflowactivities.IdExecutionLog).FirstOrDefaultAsync();
                        if (originaltLog != null)
                        {
                            originaltLog.IdAutomation = workflowactivities.Account;
                            originaltLog.WfName = wfSnippetName;
                            _context.SaveChanges();
                            //calling method to create borwsing history when this method get triggered
                            await _activityControllerManagementService.CreateActionLog(originaltLog);
                        }
                    }

                    // Runs whether or not a matching execution log entry was found.
                    await _activityControllerManagementService.SaveActivitiesFromWorkflow(UpdateRequest, wfActivities);
                    return true;
                }
            }
            catch (Exception ex)
            {
                _loggingService.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Follows the same flow as InsertWFActivity but without the per-activity snippet lookup.
        /// The workflow name, process manager and shadow account come straight from the request,
        /// and Error and SnippetVersion are passed on as well.
        /// </summary>
        public async Task<bool> InsertWFActivityV2(Models.Workflow.Parameters.WFActivitiesListDTO workflowactivities, string version, int wfParameterdId)
        {
            try
            {
                List<WfActivity> wfActivities = new List<WfActivity>();
                if (workflowactivities != null)
                {
                    foreach (var workflowactivity in workflowactivities.ActivitiesList)
                    {
                        WfActivity _wfactivity = CreateWfActivityModel(workflowactivity);
                        wfActivities.Add(_wfactivity);
                    }
                    // Uses the same first-activity version and "Error_" prefix rule as
                    // InsertWFActivity, including the throw on an empty list.
                    string wfchangeVersion = wfActivities[0].WfVersion;
                    var checkWfStatus = wfActivities.Exists(x => x.StatusWf == false);
                    if (checkWfStatus == true)
                    {
                        wfchangeVersion = "Error_" + wfchangeVersion;
                    }

                    Models.Workflow.UpdateWFActivitiesV2DTO UpdateRequest = new Models.Workflow.UpdateWFActivitiesV2DTO();
                    UpdateRequest.IDCustomerN = workflowactivities.Account;
                    UpdateRequest.NameAccount = workflowactivities.AccountName;
                    UpdateRequest.IdWFParameter = wfParameterdId;
                    UpdateRequest.WfVersion = wfchangeVersion;
                    UpdateRequest.Date = DateTime.UtcNow;
                    UpdateRequest.WfName = workflowactivities.ProcessManagerName;
                    
                    UpdateRequest.FlowsterVersion = workflowactivities.FlowsterVersion;
                    UpdateRequest.IDProcessManager = workflowactivities.IDProcessManager;
                    UpdateRequest.IDShadowAccount = workflowactivities.IDShadowAccount;
                    UpdateRequest.Executor = workflowactivities.Executor;
                    UpdateRequest.Requestor = workflowactivities.Requestor;
                    UpdateRequest.Company = workflowactivities.Company;
                    UpdateRequest.Designer = workflowactivities.Designer;
                    UpdateRequest.IdExecutionLog = workflowactivities.IdExecutionLog;
                    UpdateRequest.Error = workflowactivities.Error;
                    UpdateRequest.SnippetVersion = workflowactivities.SnippetVersion;

                    // Here the matching execution log also receives the process manager and shadow
                    // account ids before it is saved and copied into the action log.
                    using (IFlowsterContext _context = new FlowsterContext())
                    {
                        var originaltLog = await _context.ActivityControllerLog.Where(w => w.IdExecutionLog == workflowactivities.IdExecutionLog).FirstOrDefaultAsync();
                        if (originaltLog != null)
                        {
                            originaltLog.IdAutomation = workflowactivities.Account;
                            originaltLog.WfName = workflowactivities.ProcessManagerName;
                            originaltLog.IDProcessManager = workflowactivities.IDProcessManager;
                            originaltLog.IDShadowAccount = workflowactivities.IDShadowAccount;


                            _context.SaveChanges();
                            //calling method to create borwsing history when this method get triggered
                            await _activityControllerManagementService.CreateActionLog(originaltLog);
                        }
                    }

                    await _activityControllerManagementService.SaveActivitiesFromWorkflow(UpdateRequest, wfActivities);
                    return true;
                }
            }
            catch (Exception ex)
            {
                _loggingService.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Creates one WfLog per reported activity, holding its Id, its event type as text and its
        /// date, and saves them all in a single call. Returns true only when at least one log was
        /// saved. A null input or an empty activity list gives false without saving anything.
        /// </summary>
        public async Task<bool> InsertWfLog(WFActivitiesListDTO workflowactivities)
        {
            try
            {
                List<WfLog> wflogList = new List<WfLog>();
                if (workflowactivities != null)
                {
                    foreach (var workflowactivity in workflowactivities.ActivitiesList)
                    {
                        WfLog wfLog = new WfLog
                        {
                            WfActivitiesAddedId = workflowactivity.Id,
                            Action = workflowactivity.eventType.ToString(),
                            DateTime = workflowactivity.Date
                        };
                        wflogList.Add(wfLog);
                    }
                }
                if (wflogList != null && wflogList.Count > 0)
                {
                    await _activityControllerManagementService.SaveWfLog(wflogList);
                    return true;

                }
            }
            catch (Exception ex)
            {
                _loggingService.LogError(ex);
            }
            return false;

        }

        /// <summary>
        /// The save runs on a background task that is not awaited, so true only means the work was
        /// started for a non-null tracking object. Exceptions thrown inside that task do not reach
        /// this catch block or _loggingService. The task uses its own FlowsterContext rather than
        /// the injected one.
        /// </summary>
        public async Task<bool> SaveTrackingItems(Respond tracking)
        {
            try
            {
                if (tracking != null)
                {
                    /// Saving track items will be done in the background
                    Task.Run(async () =>
                    {
                        WfTrackingItem track = CreateWfTrackingItem(tracking);

                        using (var context = new FlowsterContext())
                        {
                            // Items are matched by Name: a new name is added, and an existing item
                            // is updated from the new one, then the changes are saved.
                            var source = context.WfTrackingItem.FirstOrDefault(p => p.Name == track.Name);
                            if (source == null)
                            {
                                context.WfTrackingItem.Add(track);
                            }
                            else
                            {

                                source.Update(track);
                                context.WfTrackingItem.Update(source);
                            }
                            context.SaveChanges();
                        }
                    });
                    return true;
                }
            }
            catch (Exception ex)
            {
                _loggingService.LogError(ex);
            }
            return false;
        }


        /// <summary>
        /// Updates the timestamps on execute.
        /// </summary>
        /// <param name="wfGuid">The wf unique identifier.</param>
        /// <returns></returns>
        public async Task UpdateTimestampsOnExecute(string wfGuid)
        {
            // UpdateFromQuery issues a set-based update against every timestamp whose parent has
            // the given Guid, and SaveChangesAsync follows it.
            _flowsterContext.WfTimestampV2.Where(p => p.Parent.Guid == wfGuid).UpdateFromQuery(p => new WfTimestampV2());
            await _flowsterContext.SaveChangesAsync();
        }

        /// <summary>
        /// Maps the groups of one timestamp to DTOs. The query runs when the foreach enumerates it,
        /// and an id with no groups gives an empty list.
        /// </summary>
        private async Task<List<Models.Workflow.WorkflowParameterGroupDto>> GetWfParameterGroups(int wfTimestampId)
        {
            List<Models.Workflow.WorkflowParameterGroupDto> result = new List<Models.Workflow.WorkflowParameterGroupDto>();

            var parameterGroups = _flowsterContext.WfParameterGroup.Where(p => p.IdWfTimestamp == wfTimestampId);

            foreach (var parameterGroup in parameterGroups)
            {
                result.Add(new Models.Workflow.WorkflowParameterGroupDto()
                {
                    Id = parameterGroup.Id,
                    Name = parameterGroup.Name,
                    IdWfTimestamp = wfTimestampId,
                    Description = parameterGroup.Description,
                    OrderIndex = parameterGroup.OrderIndex
                });
            }

            return result;
        }
        #endregion
        public async Task<bool> CreateSnippetAuditLog(string wfGuid, string status, string action, string errorDetail = "")
        {
            return false;
        }
    }
    #endregion
}
