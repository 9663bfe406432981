/*
 * Background worker that periodically switches custom users on and off by their activation and
 * expiration dates, across all tenants. Each pass lists tenants from the master database, looks up
 * each tenant's database, opens a tenant context through the factory, updates IsActive on every
 * custom user and saves once per tenant. A failure in one tenant is logged with that tenant's id
 * and the pass moves on. A failure of the whole pass is logged with -1, and the loop still waits
 * and tries again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ScheduledWorkflows.Context;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;

namespace ScheduledWorkflows.Workers
{
    public class CustomUserService : BackgroundService
    {
        private readonly ILogger<CustomUserService> _logger;
        /// <summary>
        /// Master database context held for the worker's whole life; it supplies both the tenant
        /// list and the tenant-to-database mapping.
        /// </summary>
        private readonly RALVIDOR.Flowster.DAL.TenantLibrary.Contexts.FlowsterMasterContext _flowsterMasterContext;
        private readonly IFlowsterContextFactory _contextFactory;
        private readonly AppSettings _appSettings;
        private readonly ISettingsService _settingsService;
        private readonly IUserService _userService;
        private readonly IInboxService _inboxService;
        private readonly IApprovalService _approvalService;
        /// <summary>
        /// Supplies the pause between passes in milliseconds, as the division by 1000 in the log
        /// message shows.
        /// </summary>
        private readonly CustomUserServiceSettings _options;
        private readonly ILoggingService _loggingService;

        public CustomUserService(IOptions<ExpiredWorkflowSettings> expiredOptions,
            ILogger<CustomUserService> logger,
            RALVIDOR.Flowster.DAL.TenantLibrary.Contexts.FlowsterMasterContext flowsterMasterContext,
            IFlowsterContextFactory contextFactory,
            IOptions<AppSettings> appOptions,
            ISettingsService settingsService,
            IUserService userService,
            IInboxService inboxService,
            IApprovalService approvalService,
            IOptions<CustomUserServiceSettings> options,
            ILoggingService loggingService)
        {
            _logger = logger;
            _flowsterMasterContext = flowsterMasterContext;
            _contextFactory = contextFactory;
            _appSettings = appOptions.Value;
            _settingsService = settingsService;
            _userService = userService;
            _inboxService = inboxService;
            _approvalService = approvalService;
            _options = options.Value;
            _loggingService = loggingService;
        }
        protected override async Task ExecuteAsync(System.Threading.CancellationToken stoppingToken)
        {
            _logger.LogDebug("Scanning for custom Users is starting.");

            // Only logs when the host signals shutdown; the loop itself ends at its next check or
            // when the delay is cancelled.
            stoppingToken.Register(() => _logger.LogDebug("Scanning for custom users is stopping."));

            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    await ScanCustomUsersAsync();
                }
                catch (Exception ex)
                {
                    await _loggingService.LogException(ex, "CustomUserService", -1);
                    _logger.LogError(ex, ex.Message);
                }

                // With an interval of 60000 the message reports 60 seconds.
                _logger.LogInformation($"Scanning for custom users completed. Will wait { _options.GetPoolingInterval() / 1000} seconds until next check.");

                // Passing the token ends the wait at once on shutdown, instead of after a full
                // interval.
                await Task.Delay(_options.GetPoolingInterval(), stoppingToken);

            }
        }
        private async Task ScanCustomUsersAsync()
        {
            var tenants = await _flowsterMasterContext.Tenant.ToListAsync();

            if (tenants != null && tenants.Count > 0)
            {
                // Get the db connection string for each tenant
                foreach (var tenant in tenants)
                {
                    try
                    {
                        // Null when the tenant has no mapping row; if the factory then throws, the
                        // catch below skips only this tenant.
                        var database = await _flowsterMasterContext.MappingTenantDatabase.Where(d => d.IdTenant == tenant.Id).Select(t => t.Database).FirstOrDefaultAsync();

                        // Each tenant context is disposed before the next tenant is opened.
                        using (var context = _contextFactory.CreateTenantContext(database))
                        {
                            // All custom users are loaded as tracked entities, so the flag changes
                            // below are picked up by the save.
                            var customUsers = await context.CustomUser.ToListAsync();

                            foreach (var customUser in customUsers)
                            {
                                // Compares today's date at midnight with the activation value, so
                                // an activation set to noon today does not match until the first
                                // pass on the following day; a user with no activation date keeps
                                // their current flag.
                                if (customUser.ActivationDate != null && DateTime.Now.Date >= customUser.ActivationDate)
                                {
                                    customUser.IsActive = true;
                                }
                                // Expiration uses the current time, not just the date, and runs
                                // after the activation check, so a user past both dates ends up
                                // inactive.
                                if (customUser.ExpirationDate != null && DateTime.Now >= customUser.ExpirationDate)
                                {
                                    customUser.IsActive = false;
                                }
                            }
                            // One save per tenant, and users whose flag did not change produce no
                            // updates.
                            await context.SaveChangesAsync();
                        }
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException(ex, "CustomUserService", tenant.Id);
                        _logger.LogError(ex.Message, ex);
                    }

                }

            }

        }

    }
}
