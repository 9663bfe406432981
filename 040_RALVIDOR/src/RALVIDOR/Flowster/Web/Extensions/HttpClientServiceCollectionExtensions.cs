/*
 * Registers one typed HttpClient for each backend service interface. All of them point at the same
 * REST API base address, read from RestApiOptions:BaseAddress, and all ask for JSON responses.
 * Each pipeline passes requests through SettingsDelegatingHandler before a
 * DefaultHttpClientHandler created as the primary handler. The one exception is the
 * IScriptsService client, which has no delegating handler. Callers resolve the interface and
 * receive the paired implementation with its configured HttpClient injected.
 */
using RALVIDOR.Flowster.Web.Handlers;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Services.Services;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Net.Http.Headers;

namespace RALVIDOR.Flowster.Web.Extensions
{
    public static class HttpClientServiceCollectionExtensions
    {
        /// <summary>
        /// Returns the same collection for chaining and throws ArgumentNullException when it is
        /// null. The configure lambdas run each time a client is created, not here. A missing or
        /// malformed BaseAddress therefore only throws, from the Uri constructor, when a service is
        /// first resolved.
        /// </summary>
        public static IServiceCollection AddClientServices(this IServiceCollection services, IConfiguration configuration)
        {
            // Adding typed clients for all services that Flowster web uses. 

            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }

            // AddHttpClient with an interface and an implementation registers the implementation
            // as a transient typed client under that interface. The client factory resolves
            // SettingsDelegatingHandler from the container, so it must be registered there too.
            services.AddHttpClient<IAuthService, AuthService>(config =>
            {
                // Each client is newly created before this lambda runs, so this Accept entry is
                // the only one it starts with.
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Every client reads the same key, so changing it moves all services to a new host
                // at once. If the base address has no trailing slash, its last segment is dropped
                // when relative request paths are combined with it.
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));

            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            // Handlers run in the order they are added: SettingsDelegatingHandler sees each
            // request first, then the primary DefaultHttpClientHandler sends it. The factory calls
            // the primary handler lambda whenever it builds a new handler chain, so each chain
            // gets its own DefaultHttpClientHandler.
            services.AddHttpClient<IInstanceService, InstanceService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            // Same JSON header, base address and handler chain as the clients above; only the
            // interface and implementation pair differ.
            services.AddHttpClient<ITasksService, TasksService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            services.AddHttpClient<IApprovalService, ApprovalService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            // The implementation is named with global:: because, inside
            // RALVIDOR.Flowster.Web.Extensions, a bare Web would resolve to RALVIDOR.Flowster.Web
            // instead of the top-level Web namespace that holds this InboxService.
            services.AddHttpClient<IInboxService, global::Web.Services.Services.InboxService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            services.AddHttpClient<ITaskScheduledService, TaskScheduledService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            // No timeout is set here or on any other client, so HttpClient's default of 100
            // seconds applies to each request.
            services.AddHttpClient<IReportingService, ReportingService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            services.AddHttpClient<IDashboardService, DashboardService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            services.AddHttpClient<ILicenseService, LicenseService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            services.AddHttpClient<IUserService, UserService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            // The interface and implementation names differ here, but the registration works
            // exactly like the others.
            services.AddHttpClient<IPermissionsService, PermissionsManagementService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            services.AddHttpClient<IGVService, GVService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            // This client has no SettingsDelegatingHandler, so its requests go straight to the
            // primary handler without passing through that handler.
            services.AddHttpClient<IScriptsService, ScriptsService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            services.AddHttpClient<ISettingsService, SettingsService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            // Token calls use the same chain as the other clients, including
            // SettingsDelegatingHandler.
            services.AddHttpClient<ITokenService, TokenService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            services.AddHttpClient<IAuthProviderService, AuthProviderService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            services.AddHttpClient<ICertificateService, CertificateService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            // Last of the eighteen typed clients. A new service added here needs the same header,
            // base address and handler calls to behave like the others.
            services.AddHttpClient<IEventingService, EventingService>(config =>
            {
                config.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                config.BaseAddress = new Uri(configuration.GetValue<string>("RestApiOptions:BaseAddress"));
            }).AddHttpMessageHandler<SettingsDelegatingHandler>()
            .ConfigurePrimaryHttpMessageHandler((c) => new DefaultHttpClientHandler());

            // Returning the collection lets startup code chain further registrations.
            return services;

        }
    }
}
