/*
 * Removes log data older than a cutoff date: API log rows first, then workflow log rows together
 * with the rows tied to each workflow's GUID, then the .log files in a shared application-data
 * folder. A workflow log qualifies if it ended before the cutoff, or if it started before the
 * cutoff, has no end time, and is aborted or in runtime error. Every removal is saved on its own,
 * so a failure partway leaves earlier deletions committed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Newtonsoft.Json;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using ActionParameter = RALVIDOR.Flowster.DAL.DtoLibrary.Database.ActionParameter;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// The cutoff is exclusive, so a row stamped exactly at untilDate is kept. The method
        /// returns false only when a database step throws.
        /// </summary>
        public async Task<bool> ClearLogsOlderThan(DateTime untilDate)
        {
            try
            {
                // Cleanup of database logs occurs always at first
                // API Logs
                var apiLogs = await _flowsterContext.Log.Where(l => l.Timestamp < untilDate).ToListAsync();
                // API log deletions are saved before any workflow cleanup starts, so they stay
                // deleted even if a later step fails.
                _flowsterContext.Log.RemoveRange(apiLogs);
                await _flowsterContext.SaveChangesAsync();

                // WF Logs
                var wfLogs = await _flowsterContext.WfLog
                    .Where(wl => 
                        wl.EndTimestamp.Value < untilDate // Completed or stopped with error
                        || (wl.StartTimestamp < untilDate
                            && !wl.EndTimestamp.HasValue
                            && (wl.WorkflowStatusId == WorkflowStateEnum.Aborted || wl.WorkflowStatusId == WorkflowStateEnum.RuntimeError))) // Not completed and stopped with error OR cancelled
                    .ToListAsync();

                // Each workflow's dependent rows are deleted and saved before the WfLog rows
                // themselves are removed after the loop.
                foreach (var wfLog in wfLogs)
                {
                    // Remove all wf tracking items and values
                    var tracks = await _flowsterContext.WfTrackingItem
                        .FirstOrDefaultAsync(wti => wti.WfGuid == wfLog.WfGuid);
                    // FirstOrDefaultAsync picks a single tracking item for the GUID, so at most
                    // one item and its values are removed per workflow.
                    if (tracks != null)
                    {
                        // The values are saved as deleted before their parent item is removed, so
                        // no value row still points at the item's Id when it goes.
                        _flowsterContext.RemoveRange(_flowsterContext.WfTrackingItemValue
                                                                    .Where(wtiv => wtiv.IdWfTrackingItem ==
                                                                                tracks.Id));

                        await _flowsterContext.SaveChangesAsync();
                        _flowsterContext.WfTrackingItem.Remove(tracks);

                        await _flowsterContext.SaveChangesAsync();
                    }

                    var actionParameter = await _flowsterContext.ActionParameter
                        .FirstOrDefaultAsync(ap => ap.Guid == wfLog.WfGuid);
                    // Like the tracking item, at most one action parameter per GUID is removed.
                    if (actionParameter != null)
                    {
                        _flowsterContext.ActionParameter.Remove(actionParameter);

                        await _flowsterContext.SaveChangesAsync();
                    }

                    // Delete workflow states related to the workflow
                    var workflowStates = await _flowsterContext.WorkflowState
                        .Where(x => x.Guid == wfLog.WfGuid).ToListAsync();

                    if (workflowStates.Count > 0)
                    {
                        _flowsterContext.WorkflowState.RemoveRange(workflowStates);
                        await _flowsterContext.SaveChangesAsync();
                    }

                    // Delete pending workflows related to the workflow
                    var pendingWorkflows = await _flowsterContext.PendingWorkflows
                        .Where(x => x.WfGuid == wfLog.WfGuid).ToListAsync();

                    if (pendingWorkflows.Count > 0)
                    {
                        _flowsterContext.PendingWorkflows.RemoveRange(pendingWorkflows);
                        await _flowsterContext.SaveChangesAsync();
                    }
                }

                // All qualifying workflow log rows are removed together in one save, after their
                // related rows are gone.
                _flowsterContext.WfLog.RemoveRange(wfLogs);
                await _flowsterContext.SaveChangesAsync();

                // Files Physical Logs
                try
                {
                    // Any failure while building the path or deleting files is handled by the
                    // inner catch and does not change the result.
                    string logPath = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "Flowster Solutions", "Flowster Studio");

                    // GetFiles looks only at the top level of the folder, and each matching file
                    // is deleted whatever its age, without comparing it to untilDate.
                    foreach (string file in Directory.GetFiles(logPath, "*.log"))
                    {
                        File.Delete(file);
                    }
                }
                catch (Exception fileEx)
                {
                    // A file error is logged and the method still returns true, because the
                    // database cleanup has already been saved.
                    await _loggingService.LogException("ClearLogsOlderThan.FileLogs", fileEx);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Deletions saved before the exception stay in effect, since each SaveChangesAsync
                // call has already committed.
                await _loggingService.LogException("ClearLogsOlderThan", ex);
                return false;
            }
        }
    }
}
