/*
 * Reads and updates workflow state for an agent through the shared _flowsterContext. Any exception
 * is logged through _loggingService to PlatformLogs, and the caller gets an empty list or false
 * instead of an exception. A workflow counts as started when its WfLog status is Started or
 * Completed. GetWorkflowsStartedByAgent narrows those using PendingWorkflows and InstancesTable,
 * and TerminateWorkflow marks one Terminated and drops its pending row in a single save.
 */
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services
{
    public partial class AgentService : IAgentService
    {
        public async Task<List<string>> GetWorkflowsStartedByAgent(int runtimeBindingId)
        {
            try
            {
                var startedWfs = new List<string>();
                // Guids are loaded untracked first, then each one is checked with two more
                // queries, so the number of queries grows with the number of logged workflows.
                var data = await _flowsterContext.WfLog
                    .Where(x => x.WorkflowStatusId == WorkflowStateEnum.Started || x.WorkflowStatusId == WorkflowStateEnum.Completed)
                    .Select(x => x.WfGuid)
                    .AsNoTracking()
                    .ToListAsync();
                
                Thread.Sleep(1000);
                foreach (var startedWf in data)
                {
                    var pendingWf = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == startedWf);
                    var system = await _flowsterContext.InstancesTable.FirstOrDefaultAsync(x => x.Id.ToString() == startedWf);
                    // A guid is kept only when its pending row exists, belongs to
                    // runtimeBindingId, has RequiresResume false or null, and no instance Id
                    // matches the guid as a string.
                    if (pendingWf != null && pendingWf.RuntimeBindingId == runtimeBindingId && !pendingWf.RequiresResume.GetValueOrDefault() && system == null)
                    {
                        startedWfs.Add(pendingWf.WfGuid);
                    }
                }

                return startedWfs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, $"GetWorkflowsStartedByAgent{ex.Message}", new SerializableException(ex));
            }

            return new List<string>();
        }

        public async Task<bool> TerminateWorkflow(string guid)
        {
            try
            {
                // Queries on this context after this point may run for up to 240 seconds.
                _flowsterContext.Database.SetCommandTimeout(240);
                //Set end timestamp
                var endWflog =
                    await _flowsterContext.WfLog.FirstOrDefaultAsync(l => l.WfGuid == guid &&
                    (l.WorkflowStatusId == WorkflowStateEnum.Started ||
                     l.WorkflowStatusId == WorkflowStateEnum.Completed));

                if (endWflog != null)
                {
                    endWflog.EndTimestamp = DateTime.Now;
                    // Every " started" in Data becomes " terminated"; a null Data throws here, and
                    // the method returns false.
                    endWflog.Data = endWflog.Data.Replace(" started", " terminated");
                    endWflog.WorkflowStatusId = WorkflowStateEnum.Terminated;

                    var pending = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == guid);
                    if (pending != null)
                    {
                        _flowsterContext.PendingWorkflows.Remove(pending);
                    }
                    // The status change and the pending-row removal are saved together.
                    await _flowsterContext.SaveChangesAsync();

                }

                // Also true when no matching log row exists.
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, $"TerminateWorkflow", new SerializableException(ex));
            }
            return false;
        }

        public async Task<bool> UpdateInstance(SystemInstancesTable setInstance)
        {
            try
            {
                var instance =
                    await _flowsterContext.InstancesTable.FirstOrDefaultAsync(x => x.Id == setInstance.Id);
                // The row is replaced by removing the stored entity and adding the passed one with
                // the same Id; if no row matches, Remove receives null and the catch returns
                // false.
                _flowsterContext.InstancesTable.Remove(instance);
                _flowsterContext.InstancesTable.Add(setInstance);
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "InstanceData", new SerializableException(ex));
            }
            return false;
        }
    }
}
