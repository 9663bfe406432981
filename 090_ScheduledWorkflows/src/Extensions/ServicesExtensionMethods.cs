/*
 * Registers the service's configuration-bound options and six typed HttpClients for the REST API.
 * Each client gets a JSON Accept header and a base address read from AppSettings:RestApi. Each
 * also uses DefaultHttpClientHandler as its innermost handler and passes every request through
 * SettingsDelegatingHandler, which adds the signature headers. Both methods return the same
 * collection so they can be chained at startup.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ScheduledWorkflows.Handlers;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;
using ScheduledWorkflows.Services;
using System;
using System.Net.Http.Headers;

namespace ScheduledWorkflows.Extensions
{
    public static class ServicesExtensionMethods
    {
        /// <summary>
        /// Services that use HttpClient.
        /// </summary>
        /// <param name="services"></param>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public static IServiceCollection AddHttpServices(this IServiceCollection services, IConfiguration configuration)
        {
            // The configure lambda runs each time the factory creates this client, not at
            // registration, so a missing or malformed RestApi value surfaces as an exception from
            // the Uri constructor when ApprovalService is first resolved.
            services.AddHttpClient<IApprovalService, ApprovalService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("AppSettings:RestApi"));
            })
            .ConfigurePrimaryHttpMessageHandler(c => new DefaultHttpClientHandler())
            .AddHttpMessageHandler<SettingsDelegatingHandler>();

            // Same pipeline as the approval client; a client registered without the delegating
            // handler would send its requests without the signature headers.
            services.AddHttpClient<IInboxService, InboxService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("AppSettings:RestApi"));
            })
            .ConfigurePrimaryHttpMessageHandler(c => new DefaultHttpClientHandler())
            .AddHttpMessageHandler<SettingsDelegatingHandler>();

            services.AddHttpClient<ITasksService, TasksService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("AppSettings:RestApi"));
            })
            .ConfigurePrimaryHttpMessageHandler(c => new DefaultHttpClientHandler())
            .AddHttpMessageHandler<SettingsDelegatingHandler>();

            services.AddHttpClient<ISettingsService, SettingsService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("AppSettings:RestApi"));
            })
            .ConfigurePrimaryHttpMessageHandler(c => new DefaultHttpClientHandler())
            .AddHttpMessageHandler<SettingsDelegatingHandler>();

            // The interface and implementation names differ here: IUserService is served by
            // UsersService.
            services.AddHttpClient<IUserService, UsersService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("AppSettings:RestApi"));
            })
            .ConfigurePrimaryHttpMessageHandler(c => new DefaultHttpClientHandler())
            .AddHttpMessageHandler<SettingsDelegatingHandler>();

            // Logging calls use the same signed pipeline and base address as the other clients.
            services.AddHttpClient<ILoggingService, LoggingService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("AppSettings:RestApi"));
            })
            .ConfigurePrimaryHttpMessageHandler(c => new DefaultHttpClientHandler())
            .AddHttpMessageHandler<SettingsDelegatingHandler>();

            return services;
        }

        /// <summary>
        /// For reading the Options from appsettings.json.
        /// </summary>
        /// <param name="services"></param>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public static IServiceCollection AddCustomOptions(this IServiceCollection services, IConfiguration configuration)
        {
            // Binding happens when an options instance is first resolved; a missing section leaves
            // that options class at its default property values.
            services.Configure<WorkflowSchedulingSettings>(configuration.GetSection("WorkflowSchedulingSettings"));
            services.Configure<ClearLogsSettings>(configuration.GetSection("ClearLogsSettings"));
            // SettingsDelegatingHandler reads its GUID from this bound AppSettings, while the
            // RestApi address above is read from configuration directly.
            services.Configure<AppSettings>(configuration.GetSection("AppSettings"));
            services.Configure<ExpiredWorkflowSettings>(configuration.GetSection("ExpiredWorkflowSettings"));
            services.Configure<ApprovalUsersNotificationSettings>(configuration.GetSection("ApprovalUsersNotificationSettings"));
            services.Configure<CustomUserServiceSettings>(configuration.GetSection("CustomUserServiceSettings"));
            services.Configure<TerminateHangingWfsServiceSettings>(configuration.GetSection("TerminateHangingWfsServiceSettings"));

            return services;
        }
    }
}
