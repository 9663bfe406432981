/*
 * Runs a hosted background loop that, on a fixed interval, goes through every tenant's database
 * and terminates workflows left pending on a runtime binding that no longer exists. Each pass
 * reads the tenant list and database mappings from the master context, then opens one tenant
 * context at a time through the factory. For each tenant it narrows workflow logs by status, then
 * by pending rows, then by missing binding. It marks the matching logs terminated and deletes
 * their pending rows in a single save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ScheduledWorkflows.Context;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;

namespace ScheduledWorkflows.Workers
{
    public class TerminateHangingWorkflowsService : BackgroundService
    {
        private readonly ILogger<CustomUserService> _logger;
        /// <summary>
        /// Shared by every pass for the life of the service; it supplies both the tenant list and
        /// the tenant-to-database mapping.
        /// </summary>
        private readonly FlowsterMasterContext _flowsterMasterContext;
        private readonly IFlowsterContextFactory _contextFactory;
        private readonly TerminateHangingWfsServiceSettings _options;
        private readonly ILoggingService _loggingService;

        public TerminateHangingWorkflowsService(ILogger<CustomUserService> logger,
            FlowsterMasterContext flowsterMasterContext, IFlowsterContextFactory contextFactory,
            IOptions<TerminateHangingWfsServiceSettings> options, ILoggingService loggingService)
        {
            _logger = logger;
            _flowsterMasterContext = flowsterMasterContext;
            _contextFactory = contextFactory;
            _options = options.Value;
            _loggingService = loggingService;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            _logger.LogDebug($"Scanning for hanging workflows is starting.");
            // The callback only logs; the loop itself stops through the condition below and the
            // cancellable delay.
            stoppingToken.Register(() => _logger.LogDebug($"Scanning for hanging workflows is stopping."));

            while (!stoppingToken.IsCancellationRequested)
            {
                // A failed pass is logged and the loop carries on, so one bad scan does not stop
                // the service.
                try
                {
                    await ScanHangingWfs();
                }
                catch (Exception ex)
                {
                    // Passes -1 in place of a tenant id, since this failure is not tied to one
                    // tenant.
                    await _loggingService.LogException(ex, nameof(TerminateHangingWorkflowsService), -1);
                    _logger.LogError(ex, ex.Message);
                }
                _logger.LogInformation($"Scanning for hanging workflows completed. Will wait {_options.GetPoolingInterval() / 1000} seconds until next check.");
                // The log above divides this interval by 1000 to show seconds, for example 60000
                // gives 60. Cancelling during the delay throws out of the loop and ends the
                // service.
                await Task.Delay(_options.GetPoolingInterval(), stoppingToken);
            }
        }

        private async Task ScanHangingWfs()
        {
            // Nullable so it can be compared with WorkflowStatusId in the query below.
            var runningStatuses = new List<WorkflowStateEnum?>
            {
                WorkflowStateEnum.Started,
                WorkflowStateEnum.ForceCompleted,
                WorkflowStateEnum.Redirected,
                WorkflowStateEnum.Aborted,
                WorkflowStateEnum.ForceAborted,
                WorkflowStateEnum.Compensating
            };
            var tenants = await _flowsterMasterContext.Tenant.ToListAsync();
            if (tenants != null && tenants.Count > 0)
            {
                foreach (var tenant in tenants)
                {
                    try
                    {
                        // FirstOrDefaultAsync yields the first mapped database, or null when the
                        // tenant has none.
                        var db = await _flowsterMasterContext.MappingTenantDatabase.Where(d => d.IdTenant == tenant.Id)
                            .Select(t => t.Database).FirstOrDefaultAsync();

                        // The context is disposed after each tenant, so no tracked entities carry
                        // over to the next one.
                        using (var context = _contextFactory.CreateTenantContext(db))
                        {
                            var runningWorkflowGuids = await context.WfLog
                                .Where(x => runningStatuses.Contains(x.WorkflowStatusId)).Select(x => x.WfGuid)
                                .ToListAsync();
                            // Keeps only those workflows that also still have a pending row.
                            var pendingWfGuids = await context.PendingWorkflows
                                .Where(x => runningWorkflowGuids.Contains(x.WfGuid)).Select(x => x.WfGuid).ToListAsync();
                            var availableAgents = await context.RuntimeBinding.Select(x => x.Id).ToListAsync();
                            // A row is lost when its binding id is above zero and absent from
                            // RuntimeBinding. With bindings {1, 2}, a pending row bound to 3
                            // qualifies; rows bound to 0 or null are kept.
                            var lostWfs = await context.PendingWorkflows.Where(x => x.RuntimeBindingId > 0 &&
                                                                                    !availableAgents.Contains(x
                                                                                        .RuntimeBindingId
                                                                                        .Value) &&
                                                                                    pendingWfGuids.Contains(x.WfGuid))
                                .ToListAsync();
                            if (lostWfs.Any())
                            {
                                var lostWfGuids = lostWfs.Select(x => x.WfGuid);
                                var lostWfLogs = await context.WfLog.Where(x => lostWfGuids.Contains(x.WfGuid))
                                    .ToListAsync();
                                foreach (var log in lostWfLogs)
                                {
                                    // Every log row with a lost GUID is updated, including rows
                                    // whose status was outside the list above.
                                    log.EndTimestamp = DateTime.Now;
                                    log.WorkflowStatusId = WorkflowStateEnum.Terminated;
                                    // The replacements are case-sensitive and need the leading
                                    // space, so "Started" or "started" without a leading space
                                    // stays as it is.
                                    log.Data = log.Data.Replace(" started", " terminated").Replace(" persisted", " terminated");
                                }

                                // The removals and the log edits are tracked on the same context,
                                // so the one save below writes them together.
                                context.PendingWorkflows.RemoveRange(lostWfs);
                                await context.SaveChangesAsync();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Caught per tenant, so a failure in one tenant's database does not skip
                        // the tenants after it.
                        await _loggingService.LogException(ex, nameof(CustomUserService), tenant.Id);
                        _logger.LogError(ex.Message, ex);
                    }
                }
            }
        }
    }
}
