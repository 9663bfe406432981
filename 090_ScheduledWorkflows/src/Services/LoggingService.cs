/*
 * Writes error and info entries into a tenant's own Log table. Both methods look up the tenant in
 * the master context, by id or, when tenantId is -1, the first tenant row returned, then read that
 * tenant's database from MappingTenantDatabase and open a context for it through
 * IFlowsterContextFactory. Entries carry application hash "Scheduling", the local time and the OS
 * user running the process. Failures inside the try go to ILogger and the method returns false,
 * while a missing tenant writes nothing yet still returns true.
 */
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ScheduledWorkflows.Context;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Services
{
    public class LoggingService : ILoggingService
    {
        private readonly ILogger<LoggingService> _logger;
        /// <summary>
        /// Used only for the tenant and database lookups; the log rows go through a separate tenant
        /// context created per call.
        /// </summary>
        private readonly FlowsterMasterContext _flowsterMasterContext;
        private readonly IFlowsterContextFactory _contextFactory;
        private IConfiguration _configuration { get; }

        public LoggingService(HttpClient client, IOptions<AppSettings> options, ILogger<LoggingService> logger, FlowsterMasterContext flowsterMasterContext, IFlowsterContextFactory contextFactory)
        {
            _logger = logger;
            _flowsterMasterContext = flowsterMasterContext;
            _contextFactory = contextFactory;
        }

        public async Task<bool> LogException(Exception ex, string message, int tenantId = -1)
        {
            try
            {
                RALVIDOR.Flowster.DAL.TenantLibrary.Database.Tenant tenant;

                if (tenantId != -1)
                {
                    tenant = await _flowsterMasterContext.Tenant.FirstOrDefaultAsync(x => x.Id == tenantId);
                }
                else
                {
                    // No ordering is applied, so which tenant counts as first is left to the
                    // database.
                    tenant = await _flowsterMasterContext.Tenant.FirstOrDefaultAsync();
                }

                if (tenant != null)
                {
                    var tenantDb = await _flowsterMasterContext.MappingTenantDatabase.Where(d => d.IdTenant == tenant.Id).Select(t => t.Database).FirstOrDefaultAsync();

                    // Disposed right after the save, so each entry is written by a context that
                    // lives only for this call.
                    using (var context = _contextFactory.CreateTenantContext(tenantDb))
                    {
                        var entry = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.Log
                        {
                            ApplicationHash = "Scheduling",
                            Exception = ex.ToString(),
                            Message = message,
                            Timestamp = DateTime.Now,
                            Type = "ErrorLog",
                            Username = Environment.UserName
                        };

                        await context.Log.AddAsync(entry);
                        await context.SaveChangesAsync();
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // When writing to the tenant database fails, the error falls back to the ILogger
                // provider instead of calling back into this service.
                _logger.LogError(e, "Error logging exception: " + e.Message);

                return false;
            }
        }

        public async Task<bool> LogInfo(string message, int tenantId = -1)
        {
            try
            {
                // appsettings.json is loaded again on every call and is not optional, so a missing
                // file makes Build throw and the method return false.
                var builder = new ConfigurationBuilder().AddJsonFile("appsettings.json");

                var config = builder.Build();
                // Configuration keys ignore case, so "Loglevel" matches a LogLevel section. If
                // Default is absent, logLevel is null and ToLower throws, which the catch reports
                // as false.
                var logLevel = config.GetSection("Logging:Loglevel")["Default"];

                // Only the four listed levels, compared lowercase, let an info entry through; for
                // example "Warning" returns true at once with nothing written.
                if (!(logLevel.ToLower() == ("info") || logLevel.ToLower() == ("information") || logLevel.ToLower() == ("debug") || logLevel.ToLower() == ("infolog")))
                {
                    return true;
                }

                RALVIDOR.Flowster.DAL.TenantLibrary.Database.Tenant tenant;

                if (tenantId != -1)
                {
                    tenant = await _flowsterMasterContext.Tenant.FirstOrDefaultAsync(x => x.Id == tenantId);
                }
                else
                {
                    tenant = await _flowsterMasterContext.Tenant.FirstOrDefaultAsync();
                }

                if (tenant != null)
                {
                    var tenantDb = await _flowsterMasterContext.MappingTenantDatabase.Where(d => d.IdTenant == tenant.Id).Select(t => t.Database).FirstOrDefaultAsync();

                    using (var context = _contextFactory.CreateTenantContext(tenantDb))
                    {
                        var entry = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.Log
                        {
                            ApplicationHash = "Scheduling",
                            Message = message,
                            Timestamp = DateTime.Now,
                            Type = "InfoLog",
                            Username = Environment.UserName
                        };

                        await context.Log.AddAsync(entry);
                        await context.SaveChangesAsync();
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Error logging info: " + e.Message);

                return false;
            }
        }
    }
}
