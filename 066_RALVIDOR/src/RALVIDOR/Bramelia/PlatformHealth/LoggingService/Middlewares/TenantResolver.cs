/*
 * Maps each HTTP request to a tenant's database record for SaasKit multitenancy. It reads the
 * X-Tenant-Id header, then looks up the tenant, its tenant-to-database mapping and the database in
 * the master context. A positive header value selects that tenant, while an absent or non-positive
 * one falls back to the first tenant row. The result is wrapped in a TenantContext, or is null
 * when no database is found.
 */
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using Microsoft.AspNetCore.Http;
using SaasKit.Multitenancy;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Middlewares
{
    public class TenantResolver : ITenantResolver<Database>
    {
        private FlowsterMasterContext _flowsterMasterContext;

        public TenantResolver(FlowsterMasterContext flowsterMasterContext)
        {
            _flowsterMasterContext = flowsterMasterContext;
        }

        public Task<TenantContext<Database>> ResolveAsync(HttpContext context)
        {
            TenantContext<Database> tenantContext = null;

            var tenantWhere = context.Request.Headers["X-Tenant-Id"].FirstOrDefault();

            // The && short-circuits, so int.Parse only runs on a non-empty header. A non-numeric
            // value throws here, and a value such as "0" or "-3" goes to the else branch.
            if (!string.IsNullOrEmpty(tenantWhere) && int.Parse(tenantWhere) > 0)
            {
                if (int.TryParse(tenantWhere, out int tenantId))
                {
                    var tenant = _flowsterMasterContext.Tenant.FirstOrDefault(t => t.Id == tenantId);
                    if (tenant != null)
                    {
                        var mapping = _flowsterMasterContext.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.Id);
                        var database = _flowsterMasterContext.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);
                        if (database != null)
                        {
                            tenantContext = new TenantContext<Database>(database);
                        }
                    }
                }
            }
            else
            {
                var tenant = _flowsterMasterContext.Tenant.FirstOrDefault();
                if (tenant != null)
                {
                    var mapping = _flowsterMasterContext.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.Id);
                    var database = _flowsterMasterContext.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);
                    if (database != null)
                    {
                        tenantContext = new TenantContext<Database>(database);
                    }
                }
            }

            // The lookups run synchronously, so the result is returned as an already completed
            // task.
            return Task.FromResult(tenantContext);
        }
    }
}
