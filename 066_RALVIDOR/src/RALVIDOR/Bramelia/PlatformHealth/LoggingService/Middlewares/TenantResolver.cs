using RALVIDOR.Bramelia.DAL.TenantLibrary.Contexts;
using RALVIDOR.Bramelia.DAL.TenantLibrary.Database;
using Microsoft.AspNetCore.Http;
using SaasKit.Multitenancy;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Bramelia.PlatformHealth.LoggingService.Middlewares
{
    public class TenantResolver : ITenantResolver<Database>
    {
        private BrameliaMasterContext _brameliaMasterContext;

        public TenantResolver(BrameliaMasterContext brameliaMasterContext)
        {
            _brameliaMasterContext = brameliaMasterContext;
        }

        public Task<TenantContext<Database>> ResolveAsync(HttpContext context)
        {
            TenantContext<Database> tenantContext = null;

            var tenantWhere = context.Request.Headers["X-Tenant-Id"].FirstOrDefault();

            if (!string.IsNullOrEmpty(tenantWhere) && int.Parse(tenantWhere) > 0)
            {
                if (int.TryParse(tenantWhere, out int tenantId))
                {
                    var tenant = _brameliaMasterContext.Tenant.FirstOrDefault(t => t.Id == tenantId);
                    if (tenant != null)
                    {
                        var mapping = _brameliaMasterContext.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.Id);
                        var database = _brameliaMasterContext.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);
                        if (database != null)
                        {
                            tenantContext = new TenantContext<Database>(database);
                        }
                    }
                }
            }
            else
            {
                var tenant = _brameliaMasterContext.Tenant.FirstOrDefault();
                if (tenant != null)
                {
                    var mapping = _brameliaMasterContext.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.Id);
                    var database = _brameliaMasterContext.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);
                    if (database != null)
                    {
                        tenantContext = new TenantContext<Database>(database);
                    }
                }
            }

            return Task.FromResult(tenantContext);
        }
    }
}
