/*
 * Stops, removes and auto-starts workflow runs through the Flowster database context.
 * StopRunningAsync marks a run's pending row and first log entry as stopping. If that log text
 * mentions "persisted", it aborts the run instead: it deletes the pending and instance rows and
 * records an "Aborted" tracking value. DeletePendingAsync removes one pending row by its id.
 * RunAutoStartWorkflows goes through the autostart timestamps and starts, via RunWorkflowAsync,
 * each one not already running. Each method logs any exception reaching its outer catch and
 * returns false.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Returns true even when nothing matches the guid; false only comes from the outer catch.
        /// </summary>
        public async Task<bool> StopRunningAsync(string guid)
        {
            try
            {
                var runningWf =await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == guid);
                // The run's first log (lowest Id): unordered, PostgreSQL may return a later one, such as
                // the parked run's "Workflow is idle and persisted".
                var wfLog = await _flowsterContext.WfLog.OrderBy(x => x.Id).FirstOrDefaultAsync(x => x.WfGuid == guid);
                if (runningWf != null)
                {
                    // Only the status changes here; the row is written by a later
                    // SaveChangesAsync, not at this point.
                    runningWf.Status = "stoprequired";
                }
                if(wfLog!=null)
                {
                    wfLog.WorkflowStatusId = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Stopping;
                    // Only text with a leading space matches, e.g. "Workflow started" becomes
                    // "Workflow stopping".
                    wfLog.Data = wfLog.Data.Replace(" started", " stopping");
                    // When the log text contains "persisted", the run is aborted at once rather
                    // than left in the stopping state.
                    if (wfLog.Data.Contains("persisted"))
                    {
                        var pendingWf=await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == guid);
                        // Ids are compared as lowercase strings, so the guid matches whatever its
                        // letter case.
                        var runningInstance = await _flowsterContext.InstancesTable.FirstOrDefaultAsync(x => x.Id.ToString().ToLower() == guid.ToLower());
                        var now = DateTime.Now;
                        if (pendingWf!=null) 
                            _flowsterContext.PendingWorkflows.Remove(pendingWf);
                        if (runningInstance!=null)
                            _flowsterContext.InstancesTable.Remove(runningInstance);
                        wfLog.EndTimestamp =now;
                        wfLog.WorkflowStatusId = DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Aborted;
                        // Runs after the " started" replacement, e.g. "Workflow is idle and
                        // persisted" becomes "Workflow is idle and Aborted".
                        wfLog.Data = wfLog.Data.Replace(" persisted" , " Aborted");
                        // If anything here throws, the empty catch discards it and control falls
                        // through to the common save and approval cancellation below.
                        try
                        {
                            var item = await _flowsterContext.WfTrackingItem.FirstOrDefaultAsync(p => p.WfGuid == guid);
                            if (item == null)
                            {
                                WfTrackingItem wfi = new WfTrackingItem();
                                wfi.IdGroupChild = wfLog.IdGroupChild;
                                wfi.WfGuid = guid;
                                wfi.FromDesigner = false;
                                await _flowsterContext.WfTrackingItem.AddAsync(wfi);
                                // Saving gives the new item its database Id, which is re-read next
                                // and used as the value's foreign key. This save also commits the
                                // removals and log edits made above.
                                await _flowsterContext.SaveChangesAsync();
                                item = await _flowsterContext.WfTrackingItem.FirstOrDefaultAsync(p => p.WfGuid == guid);
                            }
                            WfTrackingItemValue wfiv = new WfTrackingItemValue();
                            wfiv.IdWfTrackingItem=item.Id;
                            wfiv.Value = "Aborted";
                            wfiv.Timestamp = now;
                            await _flowsterContext.WfTrackingItemValue.AddAsync(wfiv);
                            await _flowsterContext.SaveChangesAsync();
                            // Returning here means the persisted path never reaches the approval
                            // cancellation below.
                            return true;

                        }catch (Exception e) { 
                        }
                    }
                }
                // Saves only when one of the two rows was found and changed.
                if(runningWf!=null || wfLog!=null)
                {
                    await _flowsterContext.SaveChangesAsync();
                }
                // Only the last matching approval row (highest Id) is cancelled.
                var elem = await _flowsterContext.ActivityApprovalDetail.Where(x => x.WfGuid == guid).OrderBy(x => x.Id).LastOrDefaultAsync();
                if (elem != null)
                {
                    await _approvalManagementService.StopApprovalFromActivity(elem.Id);
                }
                return true;
                
            }
            catch (Exception ex)
            {
                await _loggingService.LogConnection("Failed to stop workflow", ex);
            }
            return false;
        }
        /// <summary>
        /// Returns true also when no pending row has this id; false only on an exception.
        /// </summary>
        public async Task<bool> DeletePendingAsync(int id)
        {
            try
            {
                var pending= await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x=>x.Id==id);
                if (pending != null)
                {
                    _flowsterContext.PendingWorkflows.Remove(pending);
                    await _flowsterContext.SaveChangesAsync();
                }

                return true;

            }
            catch (Exception ex)
            {
                await _loggingService.LogConnection("Failed to delete pending workflow", ex);
            }
            return false;
        }

        public async Task<bool> RunAutoStartWorkflows()
        {
            try
            {
                //Try starting autostart workflow
                var timestamps = await GetWorkflowTimestamps(false);
                // Timestamps are loaded with false. The full source for each workflow is fetched
                // separately below, only for workflows that will actually start.
                var autostartWfsTimestamps = timestamps.Where(x => x.IsAutostart);
                foreach (var wf in autostartWfsTimestamps)
                {
                    // A workflow that CheckIfRunning reports as running is skipped, so a repeated
                    // call does not start a second copy.
                    bool running = await CheckIfRunning(wf.Id);
                    if (!running)
                    {
                        // Every autostart run uses group child 1 and an empty serialized parameter
                        // dictionary.
                        WorkflowStartParametersDto param = new WorkflowStartParametersDto
                        {
                            IdGroupChild = 1,
                            Timestamp = DateTime.Now,
                            Type = "action",
                            Comments = "Autostart workflow",
                            Parameters = Serialization.SerializeObject<Dictionary<string, object>>(new Dictionary<string, object>(), false)
                        };

                        // Fetches the same timestamp again by id, passing true, and uses its
                        // CleanedSource as the code to run.
                        param.Source = (await GetWorkflowTimestamp(wf.Id, true)).CleanedSource;
                        // The display name comes from two levels up the timestamp's parent chain.
                        param.WorkflowDisplayName = wf.Parent.Parent.DisplayName;
                        param.TimestampId = wf.Id;
                        param.RuntimeType = RestApi.Infrastructure.Enums.RuntimeTypeEnum.Default;
                        param.IdLinuxRuntimeGroup = wf.IdLinuxRuntimeGroup; ;
                        param.IdRuntimeGroup = wf.IdRuntimeGroup;
                        param.IdExecutionAgent = -1;

                        // Starts are awaited one after another. An exception from one jumps to the
                        // catch, so the workflows after it in the list are not started.
                        await RunWorkflowAsync(param);
                        
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                await _loggingService.LogException("RunAutoStartWorkflows",ex);
                return false;
            }
        }
    }
}
