// Stand-in for SaasKit.Multitenancy's registration and middleware: AddMultitenancy registers the
// resolver and hands the request's tenant to whoever takes TTenant or TenantContext<TTenant>;
// UseMultitenancy resolves the tenant once per request and keeps it in HttpContext.Items.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace SaasKit.Multitenancy
{
    public static class MultitenancyExtensions
    {
        private const string TenantContextKey = "SaasKit.TenantContext";

        public static IServiceCollection AddMultitenancy<TTenant, TResolver>(this IServiceCollection services)
            where TTenant : class
            where TResolver : class, ITenantResolver<TTenant>
        {
            services.TryAddSingleton<IHttpContextAccessor, HttpContextAccessor>();
            services.AddScoped<ITenantResolver<TTenant>, TResolver>();
            services.AddScoped(prov => prov.GetRequiredService<IHttpContextAccessor>().HttpContext?.GetTenantContext<TTenant>());
            services.AddScoped(prov => prov.GetService<TenantContext<TTenant>>()?.Tenant);
            return services;
        }

        public static IApplicationBuilder UseMultitenancy<TTenant>(this IApplicationBuilder app)
        {
            return app.Use(async (context, next) =>
            {
                if (context.GetTenantContext<TTenant>() == null)
                {
                    var resolver = context.RequestServices.GetRequiredService<ITenantResolver<TTenant>>();
                    var tenantContext = await resolver.ResolveAsync(context);
                    if (tenantContext != null)
                        context.Items[TenantContextKey] = tenantContext;
                }
                await next();
            });
        }

        public static TenantContext<TTenant> GetTenantContext<TTenant>(this HttpContext context)
        {
            return context.Items.TryGetValue(TenantContextKey, out var value) ? value as TenantContext<TTenant> : null;
        }

        public static TTenant GetTenant<TTenant>(this HttpContext context)
        {
            var tenantContext = context.GetTenantContext<TTenant>();
            return tenantContext != null ? tenantContext.Tenant : default(TTenant);
        }
    }
}
