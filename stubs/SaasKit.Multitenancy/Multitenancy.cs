// Stand-in for SaasKit.Multitenancy's registration and middleware: AddMultitenancy registers the
// resolver and hands the request's tenant to constructors; UseMultitenancy resolves it per request.
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace SaasKit.Multitenancy
{
    public static class MultitenancyServiceCollectionExtensions
    {
        public static IServiceCollection AddMultitenancy<TTenant, TResolver>(this IServiceCollection services)
            where TResolver : class, ITenantResolver<TTenant>
            where TTenant : class
        {
            services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();
            services.AddScoped<ITenantResolver<TTenant>, TResolver>();
            services.AddScoped(prov => prov.GetRequiredService<IHttpContextAccessor>().HttpContext?.GetTenantContext<TTenant>());
            services.AddScoped(prov => prov.GetService<TenantContext<TTenant>>()?.Tenant);
            return services;
        }
    }

    public static class MultitenancyApplicationBuilderExtensions
    {
        public static IApplicationBuilder UseMultitenancy<TTenant>(this IApplicationBuilder app)
        {
            return app.Use(async (context, next) =>
            {
                if (context.GetTenantContext<TTenant>() == null)
                {
                    var resolver = context.RequestServices.GetRequiredService<ITenantResolver<TTenant>>();
                    var tenantContext = await resolver.ResolveAsync(context);
                    if (tenantContext != null)
                        context.Items[ItemKey] = tenantContext;
                }
                await next();
            });
        }

        internal const string ItemKey = "saaskit:tenantContext";
    }

    public static class MultitenancyHttpContextExtensions
    {
        public static TenantContext<TTenant> GetTenantContext<TTenant>(this HttpContext context)
        {
            return context.Items.TryGetValue(MultitenancyApplicationBuilderExtensions.ItemKey, out var value) ? value as TenantContext<TTenant> : null;
        }
    }
}
