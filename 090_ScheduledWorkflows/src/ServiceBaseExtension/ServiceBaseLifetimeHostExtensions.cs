/*
 * Lets a generic host run under ServiceBaseLifetime. UseServiceBaseLifetime registers that class
 * as the singleton IHostLifetime. RunAsServiceAsync applies the registration, builds the host and
 * runs it until shutdown or until the token is cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace ScheduledWorkflows.ServiceBaseExtension
{
    public static class ServiceBaseLifetimeHostExtensions
    {
        public static IHostBuilder UseServiceBaseLifetime(this IHostBuilder hostBuilder)
        {
            // The host resolves a single IHostLifetime, and the last registration wins, so this
            // one takes precedence over the default lifetime.
            return hostBuilder.ConfigureServices((hostContext, services) =>
                services.AddSingleton<IHostLifetime, ServiceBaseLifetime>());
        }

        public static Task RunAsServiceAsync(this IHostBuilder hostBuilder, CancellationToken cancellationToken = default)
        {
            return hostBuilder.UseServiceBaseLifetime().Build().RunAsync(cancellationToken);
        }
    }
}
