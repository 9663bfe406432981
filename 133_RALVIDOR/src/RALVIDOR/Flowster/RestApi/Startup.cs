using System.Text;
using AutoMapper;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Microsoft.OpenApi.Models;
using RALVIDOR.Flowster.ApprovalManagementService;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.AuthenticationService.Extensions;
using RALVIDOR.Flowster.ClientsManagementService;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.EmailManagementService;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.HttpClientManagementService;
using RALVIDOR.Flowster.InstallerUtilsService.Interfaces;
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Authorization.HasWorkflowRights;
using RALVIDOR.Flowster.RestApi.Filters;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Flowster.RestApi.Middlewares;
using RALVIDOR.Flowster.RestApi.Middlewares.ErrorHandlingMiddleware;
using RALVIDOR.Flowster.RestApi.Options;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.SchedulerManagementService;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.SwaggerService;
using RALVIDOR.Flowster.SwaggerService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.UserSessionsManagementService;
using RALVIDOR.Flowster.UserSessionsManagementService.Interfaces;
using RALVIDOR.Flowster.VirtualizationManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.WorkflowDesignerService.Interfaces;
using SaasKit.Multitenancy;

namespace RALVIDOR.Flowster.RestApi
{
    /// <summary>
    /// Registers what the controllers and services take (the master context, the tenant's
    /// database and context per request, the services, JWT bearer authentication, the
    /// HasWorkflowRights policy, the filters, CORS and Swagger) and sets up the pipeline.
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
            // Options: the tokens are signed with the platform GUID (JwtIssuerOptions:GUID).
            var signingKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(Configuration["JwtIssuerOptions:GUID"]));
            services.Configure<JwtIssuerOptions>(Configuration.GetSection(nameof(JwtIssuerOptions)));
            services.PostConfigure<JwtIssuerOptions>(options => options.SigningCredentials = new SigningCredentials(signingKey, SecurityAlgorithms.HmacSha256));
            services.Configure<BaseAddresses>(Configuration.GetSection(nameof(BaseAddresses)));
            services.Configure<Configurations>(Configuration.GetSection(nameof(Configurations)));

            // Data: the master database, and per request the tenant TenantResolver finds.
            services.AddDbContext<FlowsterMasterContext>(options => options.UseNpgsql(Configuration.GetConnectionString("DefaultConnection")));
            services.AddMultitenancy<Database, TenantResolver>();
            services.AddScoped(provider => new FlowsterContext(provider.GetService<Database>()));
            services.AddMemoryCache();
            services.AddHttpContextAccessor();
            // SettingsService takes an IMapper; no mapping profile exists, so it maps nothing.
            services.AddSingleton<IMapper>(new MapperConfiguration(cfg => { }).CreateMapper());

            // Services
            services.AddAuthenticationModule();
            services.AddScoped<IWFManagementService, WFManagementService.WFManagementService>();
            services.AddScoped<IParametersManagementService, ParametersManagementService.ParametersManagementService>();
            services.AddScoped<IProfilesManagementService, ProfilesManagementService>();
            services.AddScoped<IUserManagementService, UserManagementService.UserManagementService>();
            services.AddScoped<ISchedulerManagementService, SchedulerManagementService.SchedulerManagementService>();
            services.AddScoped<IReportingManagementService, ReportingManagementService.ReportingManagementService>();
            services.AddScoped<IDashboardService, DashboardService>();
            services.AddScoped<IApprovalManagementService, ApprovalManagementService.ApprovalManagementService>();
            services.AddScoped<IApprovalRolesManagementService, ApprovalRolesManagementService.ApprovalRolesManagementService>();
            services.AddScoped<IGlobalVariablesService, GlobalVariablesService>();
            services.AddScoped<IScriptsService, ScriptsService>();
            services.AddScoped<ICertificatesService, CertificatesService>();
            services.AddScoped<ITenantsManagementService, TenantsManagementService.TenantsManagementService>();
            services.AddScoped<ISettingsService, SettingsService>();
            services.AddScoped<IEmailManagementService, EmailManagementService.EmailManagementService>();
            services.AddScoped<ILanguageManagementService, LanguageManagementService.LanguageManagementService>();
            services.AddScoped<IPermissionsManagementService, PermissionsManagementService.PermissionsManagementService>();
            services.AddScoped<IClientsManagementService, ClientsManagementService.ClientsManagementService>();
            services.AddScoped<IUserSessionsManagementService, UserSessionsManagementService.UserSessionsManagementService>();
            services.AddScoped<IWebserviceManagementService, WebserviceManagementService.WebserviceManagementService>();
            services.AddScoped<IParametersService, ParametersService>();
            services.AddScoped<IVMService, VMService>();
            services.AddScoped<IUsersService, UsersService>();
            services.AddScoped<IDatabaseOperationsService, DatabaseOperationsService>();
            services.AddScoped<IWorkflowActivitiesService, WorkflowActivitiesService>();
            services.AddScoped<IWorkflowDesignerCompatibilityService, WorkflowDesignerCompatibilityService>();
            services.AddScoped<IExecutionControllerClientService, ExecutionControllerClientService>();
            services.AddScoped<ICompatibilityHttpClientService, CompatibilityHttpClientService>();
            services.AddScoped<ILoggingHttpClientService, LoggingHttpClientService>();
            services.AddScoped<IEventingHttpClientService, EventingHttpClientService>();
            services.AddScoped<ILoggingService, LoggingService.LoggingService>();
            services.AddScoped<ILicenseManagementService, LicenseManagementService.LicenseManagementService>();
            services.AddScoped<IEventingManagementService, EventingManagementService.EventingManagementService>();
            services.AddScoped<IDashboardSwaggerService, DashboardSwaggerService>();
            services.AddScoped<IWorkflowDesignerService, WorkflowDesignerService.WorkflowDesignerService>();
            services.AddScoped<IVirtualizationManagementService, VirtualizationManagementService.VirtualizationManagementService>();
            services.AddScoped<IInstallerUtilsService, InstallerUtilsService.InstallerUtilsService>();

            // Authentication and authorization
            services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme)
                .AddJwtBearer(options =>
                {
                    options.RequireHttpsMetadata = false;
                    options.TokenValidationParameters = new TokenValidationParameters
                    {
                        ValidateIssuer = true,
                        ValidIssuer = Configuration["JwtIssuerOptions:Issuer"],
                        ValidateAudience = true,
                        ValidAudience = Configuration["JwtIssuerOptions:Audience"],
                        ValidateIssuerSigningKey = true,
                        IssuerSigningKey = signingKey,
                        ValidateLifetime = true
                    };
                });
            services.AddSingleton<IAuthorizationPolicyProvider, HasWorkflowRightsPolicyProvider>();
            services.AddScoped<IAuthorizationHandler, HasWorkflowRightsAuthorizationHandler>();

            services.AddCors(options => options.AddPolicy("AnyGET", builder => builder.AllowAnyOrigin().WithMethods("GET").AllowAnyHeader()));
            services.AddScoped<ValidationFilterAttribute>();
            services.AddMvc(options => options.Filters.Add(new FlowsterExceptionFilter()))
                .SetCompatibilityVersion(CompatibilityVersion.Version_2_2)
                // Dates as the portal's and the designer's clients write and read them (their
                // HttpClientService); ISO dates are still read.
                .AddJsonOptions(options => options.SerializerSettings.DateFormatString = "dd/MM/yyyy HH:mm:ss");

            services.AddSwaggerGen(options =>
            {
                options.SwaggerDoc("v1", new OpenApiInfo { Title = "Flowster REST API", Version = GlobalData.Instance.FlowsterVersion });
                options.OperationFilter<DefaultFlowsterHeadersOperationFilter>();
                options.EnableAnnotations();
                options.CustomSchemaIds(type => type.FullName);
            });
        }

        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {
            app.UseErrorHandling();
            app.UseMultitenancy<Database>();
            app.UseCors();
            app.UseAuthentication();
            app.UseSwagger();
            app.UseSwaggerUI(options => options.SwaggerEndpoint("/swagger/v1/swagger.json", "Flowster REST API"));
            app.UseMvc();
        }
    }
}
