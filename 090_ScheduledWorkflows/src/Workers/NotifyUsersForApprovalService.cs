/*
 * Runs a background loop that sends approval notifications for every tenant. Each pass reads all
 * tenants from the master context and asks the tasks service to notify that tenant's approval
 * users, one tenant at a time. Then it waits for the configured interval and repeats until the
 * host asks it to stop. Errors are caught at two levels: a failing tenant is logged and the others
 * still run, and a failure outside the per-tenant calls is logged without ending the loop.
 */
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Workers
{
    public class NotifyUsersForApprovalService : BackgroundService
    {
        private readonly ILogger<NotifyUsersForApprovalService> _logger;
        private readonly FlowsterMasterContext _flowsterMasterContext;
        private readonly ApprovalUsersNotificationSettings _options;
        private readonly ITasksService _tasksService;
        private readonly ILoggingService _loggingService;

        public NotifyUsersForApprovalService(IOptions<ApprovalUsersNotificationSettings> notificationOptions,
            ILogger<NotifyUsersForApprovalService> logger, FlowsterMasterContext flowsterMasterContext,
            ITasksService tasksService, ILoggingService loggingService)
        {
            _logger = logger;
            _flowsterMasterContext = flowsterMasterContext;
            _options = notificationOptions.Value;
            _tasksService = tasksService;
            _loggingService = loggingService;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            _logger.LogDebug($"Approval users notification is starting.");

            // The stop message is written when shutdown is requested, even while the loop is
            // waiting in Task.Delay.
            stoppingToken.Register(() => _logger.LogDebug($"Approval users notification is stopping."));

            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    await SendApprovalUsersNotification();
                }
                catch (Exception ex)
                {
                    // -1 takes the tenant id's place because this failure is not tied to a single
                    // tenant.
                    await _loggingService.LogException(ex, nameof(NotifyUsersForApprovalService), -1);
                    _logger.LogError(ex, ex.Message);
                }

                // The interval is in milliseconds, as Task.Delay expects, so dividing by 1000
                // gives seconds; for example, 90000 is logged as 90.
                _logger.LogInformation($"Sending approval user notifications completed. Will wait {_options.GetUsersNotificationInterval() / 1000} seconds until next check.");

                // On shutdown this delay throws TaskCanceledException, which is outside the try,
                // so ExecuteAsync ends here instead of starting another pass.
                await Task.Delay(_options.GetUsersNotificationInterval(), stoppingToken);
            }
        }

        private async Task SendApprovalUsersNotification()
        {
            // The tenant list is loaded again on every pass, so tenants added between passes are
            // picked up.
            List<RALVIDOR.Flowster.DAL.TenantLibrary.Database.Tenant> tenants = await _flowsterMasterContext.Tenant.ToListAsync();

            if (tenants != null && tenants.Count > 0)
            {
                foreach (var tenant in tenants)
                {
                    // The per-tenant catch means one tenant's failure is logged under its own id
                    // and does not skip the remaining tenants.
                    try
                    {
                        await _tasksService.SendApprovalUserNotifications(tenant.Id);
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException(ex, nameof(SendApprovalUsersNotification), tenant.Id);
                        _logger.LogError(ex, ex.Message);
                    }
                }
            }
        }
    }
}
