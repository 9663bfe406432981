using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.CompatibilityService.BL.Services;
using RALVIDOR.Flowster.CompatibilityService.BL.Services.Virtualization;
using RALVIDOR.Flowster.CompatibilityService.Interfaces;

namespace RALVIDOR.Flowster.CompatibilityService
{
    /// <summary>
    /// MVC with the Web API 2 compatibility shim (the controllers are ApiControllers) and the
    /// services the controllers take. The activity list is loaded once, by the one
    /// ActivitiesSyncService.
    /// </summary>
    public class Startup
    {
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddMvc().AddWebApiConventions();

            services.AddSingleton<DocumentationLinksManager>();
            services.AddSingleton<IDocumentationLinksManager>(sp => sp.GetService<DocumentationLinksManager>());
            services.AddSingleton<IActivitiesSyncService, ActivitiesSyncService>();
            services.AddTransient<IWorkflowDesignerService, WorkflowDesignerService>();
            services.AddTransient<IParametersControllerService, ParametersControllerService>();
            services.AddTransient<IPowershellScriptControllerService, PowerShellScriptService>();
            services.AddTransient<IVMWareSdkService, VMWareSdkService>();
            services.AddTransient<IVMService, VMService>();
            services.AddTransient<IDatabaseOperationsService, DatabaseOperationsService>();
            services.AddTransient<IComponentStatusService>(sp => new ComponentStatusService());
        }

        public void Configure(IApplicationBuilder app)
        {
            app.UseMvc();
        }
    }
}
