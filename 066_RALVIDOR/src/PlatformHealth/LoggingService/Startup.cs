using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Middlewares;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using SaasKit.Multitenancy;

namespace PlatformHealth.LoggingService
{
    /// <summary>
    /// The request's tenant database comes from the X-Tenant-Id header (TenantResolver over the
    /// master database); the tenant context, the logging service and the agent service are built
    /// on it for each request.
    /// </summary>
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.AddScoped(_ => new FlowsterMasterContext());
            services.AddMultitenancy<Database, TenantResolver>();
            services.AddScoped(prov => new FlowsterContext(prov.GetService<Database>()));
            services.AddScoped<ILoggingService, RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.LoggingService>();
            services.AddScoped<IAgentService, AgentService>();
            // The policy LoadBalancerController names: any origin may GET.
            services.AddCors(options => options.AddPolicy("AnyGET", policy => policy.AllowAnyOrigin().WithMethods("GET")));
            services.AddMvc().SetCompatibilityVersion(CompatibilityVersion.Version_2_2);
        }

        public void Configure(IApplicationBuilder app)
        {
            app.UseMultitenancy<Database>();
            app.UseMvc();
        }
    }
}
