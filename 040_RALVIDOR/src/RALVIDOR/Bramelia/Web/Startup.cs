using System;
using DnsClient;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Razor.Compilation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using NetDiscoveryClient.Extensions;
using NetDiscoveryClient.Interfaces;
using NetDiscoveryClient.Services;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Handlers;
using RALVIDOR.Flowster.Web.Infrastructure.Options;
using RALVIDOR.Flowster.Web.Middlewares;
using RALVIDOR.Flowster.Web.ModelBinders;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Services.Services;

namespace RALVIDOR.Flowster.Web
{
    /// <summary>
    /// The portal's services and request pipeline: the REST API clients (RestApiOptions), the
    /// sign-in schemes, the session (SessionTimeout minutes), MVC with its model binder and views,
    /// and the default route (Home/Index sends a signed-in user to the inbox, others to Account).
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
            services.Configure<RestApiOptions>(Configuration.GetSection("RestApiOptions"));
            services.Configure<AzureOptions>(Configuration.GetSection("AzureOptions"));
            services.AddTransient<SettingsDelegatingHandler>();
            services.AddHttpContextAccessor();
            services.AddClientServices(Configuration);
            services.AddFlowsterAuthentication(Configuration);
            services.AddAzureServices();
            services.AddTransient<ISessionService, SessionService>();
            services.AddScoped<INotificationService, NotificationService>();
            services.AddSingleton<ILookupClient>(new LookupClient());
            // Engines announce themselves by multicast when NetDiscoveryOptions are set; without
            // them only the (empty) list of discovered engines is kept.
            if (Configuration.GetSection("NetDiscoveryOptions:MulticastAddress").Exists())
                services.AddDiscoveryClient(options => Configuration.GetSection("NetDiscoveryOptions").Bind(options));
            else
                services.AddSingleton<IDiscoveryService, DiscoveryService>();

            services.AddMemoryCache();
            services.AddDistributedMemoryCache();
            services.AddSession(options =>
            {
                options.IdleTimeout = TimeSpan.FromMinutes(Configuration.GetValue("SessionTimeout", 20d));
                options.Cookie.HttpOnly = true;
            });
            services.AddLocalization(options => options.ResourcesPath = "Resources");
            services.AddCors(options => options.AddPolicy("AnyGET", policy => policy.AllowAnyOrigin().WithMethods("GET")));
            services.AddMvc(options => options.ModelBinderProviders.Insert(0, new DateTimeModelBinderProvider()))
                .AddViewLocalization()
                .ConfigureApplicationPartManager(manager =>
                {
                    manager.FeatureProviders.Add(new ReferencesMetadataReferenceFeatureProvider());
                    // The portal's own compiled views (Views_*.cs) beside those of the views assembly.
                    manager.ApplicationParts.Add(new CompiledRazorAssemblyPart(typeof(Startup).Assembly));
                });
        }

        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {
            app.UseStaticFiles();
            app.UseSession();
            app.UseErrorHandling();
            app.UseMiddleware<ExpiredTokenMIddleware>();
            app.UseAuthentication();
            app.UseCors();
            app.UseMvc(routes =>
            {
                routes.MapRoute(
                    name: "default",
                    template: "{controller=Home}/{action=Index}/{id?}");
            });
        }
    }
}
