// Stand-in for SaasKit.Multitenancy's ITenantResolver<TTenant>: finds the tenant of a request.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace SaasKit.Multitenancy
{
    public interface ITenantResolver<TTenant>
    {
        Task<TenantContext<TTenant>> ResolveAsync(HttpContext context);
    }
}
