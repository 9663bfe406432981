/*
 * Registers the Azure-backed implementations of the external authentication, group and user
 * interfaces as transient, so each resolution gets a new instance.
 */
using RALVIDOR.Flowster.Web.Services.Interfaces.External;
using RALVIDOR.Flowster.Web.Services.Services.Azure;
using Microsoft.Extensions.DependencyInjection;

namespace RALVIDOR.Flowster.Web.Extensions
{
    public static class AzureServiceCollectionExtensions
    {
        public static IServiceCollection AddAzureServices(this IServiceCollection services)
        {
            services.AddTransient<IExternalAuthentication, AzureAuthentication>();
            services.AddTransient<IExternalGroups, AzureGroups>();
            services.AddTransient<IExternalUsersService, AzureUsersService>();
            return services;
        }
    }
}
