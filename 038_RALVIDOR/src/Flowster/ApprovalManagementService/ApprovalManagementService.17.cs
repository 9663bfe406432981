/*
 * Gathers, for one group child, the workflow instances that are blocked at one kind of bookmark:
 * persist-until, waiting for event, waiting for input, approval with values or approval. Each
 * instance is turned into a RestApi workflow model by a helper for that kind. An instance belongs
 * to the group child when a WfLog row links the two. With a GUID filter, the method resolves at
 * most one instance, and may swap in the snippet instance named in that instance's start
 * parameters. Without a filter, it scans every matching instance and skips any that fail.
 */
using RALVIDOR.Flowster.ApprovalRolesManagementService;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : RALVIDOR.Flowster.ApprovalManagementService.Interfaces.IApprovalManagementService
    {
        /// <summary>
        /// Returns an empty list when the type has no case below, or when a filter is given but no
        /// instance is resolved. Errors outside the per-instance loops are logged and rethrown.
        /// </summary>
        public async Task<List<RestApi.Infrastructure.Models.Workflow.Workflow>> GetSpecialPersistedWorkflowsForStartedByUser(int idGroupChild, Workflow.WorkflowType type, string wfGuidFilter)
        {
            try
            {
                List<RestApi.Infrastructure.Models.Workflow.Workflow> specialWorkflows = new List<RestApi.Infrastructure.Models.Workflow.Workflow>();

                //first find persisted workflows started by user; for those find the specific type and format the object
                SystemInstancesTable systemInstance = null;

                List<String> wfTerminatedStatus = new List<String> { "aborted", "terminated", "unhandled", "exception" };
                // Stays null unless the filtered path swaps to a snippet instance. In that case it
                // carries the caller's GUID to the helper, next to the snippet's instance. In the
                // unfiltered branches it is always null, because wfGuidFilter is blank there.
                string filterWfGuid = null;

                // Deferred query: an instance qualifies only if some WfLog row has the instance
                // Id, as a string, in WfGuid and has this idGroupChild. Every later lookup is
                // built on it, both filtered and scanning, so no instance outside the group child
                // can be returned.
                var query = _flowsterContext.InstancesTable.Where(x => _flowsterContext.WfLog.Any(y => y.WfGuid == x.Id.ToString() && y.IdGroupChild == idGroupChild));

                if(!string.IsNullOrWhiteSpace(wfGuidFilter))
                {
                    // Guid.Parse throws FormatException for a filter that is not a GUID. The outer
                    // catch logs it and rethrows.
                    var guid = Guid.Parse(wfGuidFilter);

                    // The pending-workflow row for the filter gates the whole filtered path.
                    // Without the row, systemInstance stays null and the switch below adds
                    // nothing.
                    PendingWorkflows pendingWorkflow = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(p => p.WfGuid == wfGuidFilter);
                    // Only pending workflows whose RequiresResume is false and that were not
                    // started from the designer get their instance looked up. Ordering by
                    // LastUpdated and taking the last row picks the most recently updated row for
                    // this Id.
                    if(pendingWorkflow != null)
                    {
                        //instance could be removed from the runtime because it has requried resume or completed
                        if((pendingWorkflow.RequiresResume == false) && pendingWorkflow?.FromDesigner != true)
                        {
                            systemInstance = await query
                                .Where(x => x.Id == guid)
                                .OrderBy(x => x.LastUpdated)
                                .LastOrDefaultAsync();

                            // An instance blocked at the start-snippet bookmark is not reported
                            // itself. The snippet instance named in its start parameters is used
                            // in its place.
                            if(systemInstance != null && systemInstance.BlockingBookmarks.Contains("RALVIDORActivityStartSnippetBookmark"))
                            {
                                // Takes the last WfLog row the query returns for this GUID, to
                                // read the start parameters stored with that run.
                                WfLog bookmark = await _flowsterContext.WfLog.Where(x => x.WfGuid == guid.ToString()).LastOrDefaultAsync();
                                if(bookmark != null)
                                {
                                    // The logged start parameters carry the GUID of the snippet
                                    // instance that this run started.
                                    WorkflowStartParametersDto workflowStartParameters = RALVIDOR.Helpers.Serialization.DeserializeObject<WorkflowStartParametersDto>(bookmark.WorkflwoStartParameters, true, true, true);

                                    if(workflowStartParameters.SnippetGuid != null)
                                    {
                                        // A SnippetGuid that is not a GUID makes Parse throw, and
                                        // the exception reaches the outer catch.
                                        Guid _guid = Guid.Parse(workflowStartParameters.SnippetGuid);

                                        // Replaces systemInstance with the snippet instance, which
                                        // is still limited to idGroupChild through query. If it is
                                        // not found, systemInstance becomes null and the result is
                                        // empty.
                                        systemInstance = await query
                                                                    .Where(x => x.Id == _guid)
                                                                    .OrderBy(x => x.LastUpdated)
                                                                    .LastOrDefaultAsync();

                                        filterWfGuid = wfGuidFilter;
                                    }
                                }
                            }
                        }
                    }
                }

                // Every case has the same shape. With a filter, the single resolved systemInstance
                // goes to the type's helper. Without one, every instance in query whose
                // BlockingBookmarks contains the type's bookmark name goes to that helper.
                switch (type)
                {
                    case Workflow.WorkflowType.PersistUntil:
                        // On the filtered path the bookmark name is not checked here. The resolved
                        // instance goes to the helper whatever it is blocked on, and a null result
                        // adds nothing.
                        if (!string.IsNullOrWhiteSpace(wfGuidFilter))
                        {
                            if (systemInstance != null)
                            {
                                var persistedWorkflow = await GetOldestNotDisabled(systemInstance, idGroupChild, filterWfGuid);
                                if (persistedWorkflow != null)
                                {
                                    specialWorkflows.Add(persistedWorkflow);
                                }
                            }
                        }
                        else
                        {
                            // Designer-started workflows are excluded by GUID. The list is loaded
                            // first, so the Contains test below compares instance ids against an
                            // in-memory list of strings.
                            var excludeWfGuids = await _flowsterContext.PendingWorkflows.Where(p => p.FromDesigner == true).Select(x => x.WfGuid).ToListAsync();

                            // ToList runs the query synchronously and loads every match before any
                            // helper call. Instance ids are compared as strings against the
                            // excluded GUIDs.
                            var persistUntilInstances = query
                                .Where(x => x.BlockingBookmarks.Contains("RALVIDORPersistUntil") && !excludeWfGuids.Contains(x.Id.ToString()))
                                .ToList();

                            foreach (var instanceObj in persistUntilInstances)
                            {
                                // A failing instance is skipped silently, so the others are still
                                // returned. On the filtered path the same helper's exception is
                                // not caught here; it goes to the outer catch.
                                try
                                {
                                    var persistedWorkflow = await GetOldestNotDisabled(instanceObj, idGroupChild, filterWfGuid);
                                    if (persistedWorkflow != null)
                                    {
                                        specialWorkflows.Add(persistedWorkflow);
                                    }
                                }
                                catch
                                {
                                    //ignore the element 
                                }
                            }
                        }
                        // A blank filter leaves filterWfGuid null, so each helper in the loop gets
                        // a null GUID.
                        break;

                    // Same shape as PersistUntil: GetWorkflowByBookmark, with scanning keyed on
                    // the waiting-for-event bookmark name.
                    case Workflow.WorkflowType.WaitingForEvent:
                        if (!string.IsNullOrWhiteSpace(wfGuidFilter))
                        {
                            if (systemInstance != null)
                            {
                                var waitingForEventWorkflow = await GetWorkflowByBookmark(systemInstance, idGroupChild, filterWfGuid);
                                if (waitingForEventWorkflow != null)
                                {
                                    specialWorkflows.Add(waitingForEventWorkflow);
                                }
                            }
                        }
                        else
                        {
                            // Loaded again per case; only the branch for the requested type runs,
                            // so this query runs once per call.
                            var excludeWfGuids = await _flowsterContext.PendingWorkflows.Where(p => p.FromDesigner == true).Select(x => x.WfGuid).ToListAsync();

                            var waitingForEventInstances = query
                                .Where(x => x.BlockingBookmarks.Contains("RALVIDORWaitingForEvent") && !excludeWfGuids.Contains(x.Id.ToString()))
                                .ToList();

                            foreach (var instanceObj in waitingForEventInstances)
                            {
                                try
                                {
                                    var waitingForEventWorkflow = await GetWorkflowByBookmark(instanceObj, idGroupChild, filterWfGuid);
                                    if (waitingForEventWorkflow != null)
                                    {
                                        specialWorkflows.Add(waitingForEventWorkflow);
                                    }
                                }
                                catch
                                {
                                    //ignore the element 
                                }
                            }
                        }
                        // Ends the waiting-for-event case; results keep the order in which the
                        // instances were loaded.
                        break;

                    // Same shape, for instances waiting for more input, keyed on the waiting
                    // bookmark name.
                    case Workflow.WorkflowType.Waiting:
                        if (!string.IsNullOrWhiteSpace(wfGuidFilter))
                        {
                            if (systemInstance != null)
                            {
                                // GetWaitForMoreInputWorkflowDetails takes two more arguments;
                                // both branches pass null for them.
                                var waitingWorkflow = await GetWaitForMoreInputWorkflowDetails(systemInstance, null, null, idGroupChild, filterWfGuid);
                                if (waitingWorkflow != null)
                                {
                                    specialWorkflows.Add(waitingWorkflow);
                                }
                            }
                        }
                        else
                        {
                            var excludeWfGuids = await _flowsterContext.PendingWorkflows.Where(p => p.FromDesigner == true).Select(x => x.WfGuid).ToListAsync();

                            var waitingInstances = query
                                .Where(x => x.BlockingBookmarks.Contains("RALVIDORWaitingBookmark") && !excludeWfGuids.Contains(x.Id.ToString()))
                                .ToList();

                            foreach (var instanceObj in waitingInstances)
                            {
                                try
                                {
                                    var waitingWorkflow = await GetWaitForMoreInputWorkflowDetails(instanceObj, null, null, idGroupChild, filterWfGuid);
                                    if (waitingWorkflow != null)
                                    {
                                        specialWorkflows.Add(waitingWorkflow);
                                    }
                                }
                                catch
                                {
                                    //ignore the element
                                }
                            }
                        }
                        // Ends the waiting case.
                        break;

                    // Same shape: GetWorkflowByApprovalGuid builds the model for instances blocked
                    // at the approval-with-values bookmark.
                    case Workflow.WorkflowType.ApprovalWithValues:
                        if (!string.IsNullOrWhiteSpace(wfGuidFilter))
                        {
                            if (systemInstance != null)
                            {
                                var approvalWithValuesWorkflow = await GetWorkflowByApprovalGuid(systemInstance, idGroupChild, filterWfGuid);
                                if (approvalWithValuesWorkflow != null)
                                {
                                    specialWorkflows.Add(approvalWithValuesWorkflow);
                                }
                            }
                        }
                        else
                        {
                            // Exclusion by designer origin works the same way as in the other
                            // cases.
                            var excludeWfGuids = await _flowsterContext.PendingWorkflows.Where(p => p.FromDesigner == true).Select(x => x.WfGuid).ToListAsync();

                            var approvalWithValuesInstances = query
                                .Where(x => x.BlockingBookmarks.Contains("RALVIDORActivityApprovalWithValuesBookmark") && !excludeWfGuids.Contains(x.Id.ToString()))
                                .ToList();

                            foreach (var instanceObj in approvalWithValuesInstances)
                            {
                                try
                                {
                                    var approvalWithValuesWorkflow = await GetWorkflowByApprovalGuid(instanceObj, idGroupChild, filterWfGuid);
                                    if (approvalWithValuesWorkflow != null)
                                    {
                                        specialWorkflows.Add(approvalWithValuesWorkflow);
                                    }
                                }
                                catch
                                {
                                    //ignore the element 
                                }
                            }
                        }
                        // Ends the approval-with-values case.
                        break;

                    // Same shape: GetApprovalWorkflowDetails handles instances blocked at the
                    // plain approval bookmark.
                    case Workflow.WorkflowType.Approval:
                        if (!string.IsNullOrWhiteSpace(wfGuidFilter))
                        {
                            if (systemInstance != null)
                            {
                                var approvalWorkflow = await GetApprovalWorkflowDetails(systemInstance, idGroupChild, filterWfGuid);
                                if (approvalWorkflow != null)
                                {
                                    specialWorkflows.Add(approvalWorkflow);
                                }
                            }
                        }
                        else
                        {
                            // The designer-origin exclusion again filters by GUID string before
                            // the bookmark scan.
                            var excludeWfGuids = await _flowsterContext.PendingWorkflows.Where(p => p.FromDesigner == true).Select(x => x.WfGuid).ToListAsync();

                            var approvalInstances = query
                                .Where(x => (x.BlockingBookmarks.Contains("RALVIDORActivityApprovalBookmark")) && !excludeWfGuids.Contains(x.Id.ToString()))
                                .ToList();

                            foreach (var instanceObj in approvalInstances)
                            {
                                try
                                {
                                    var approvalWorkflow = await GetApprovalWorkflowDetails(instanceObj, idGroupChild, filterWfGuid);
                                    if (approvalWorkflow != null)
                                    {
                                        specialWorkflows.Add(approvalWorkflow);
                                    }
                                }
                                catch
                                {
                                    //ignore the element 
                                }
                            }
                        }
                        // Ends the last case; other type values add nothing and fall through to
                        // the empty list.
                        break;
                }

                // No sorting is applied; the order is the order of insertion from the branch that
                // ran.
                return specialWorkflows;
            }
            catch (Exception ex)
            {
                // The log entry names the method and the idGroupChild. throw; then rethrows the
                // original exception with its stack trace.
                await _loggingService.LogException("GetSpecialPersistedWorkflowsForStartedByUser " + idGroupChild.ToString(), ex);
                throw;
            }
        }
    }
}
