/*
 * Registers the discovery client with dependency injection: it applies the options delegate when
 * one is given, then adds the shared discovery store and the background service that runs
 * discovery rounds.
 */
using Microsoft.Extensions.DependencyInjection;
using NetDiscoveryClient.HostedServices;
using NetDiscoveryClient.Interfaces;
using NetDiscoveryCore.Options;
using System;
using NetDiscoveryClient.Services;

namespace NetDiscoveryClient.Extensions
{
    public static class NetDiscoveryClientServiceCollectionExtensions
    {
        public static IServiceCollection AddDiscoveryClient(this IServiceCollection services,
                                                            Action<NetDiscoveryOptions> options = null)
        {
            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }
            // With no delegate, the hosted service fills any unset option with its own defaults.
            if (options != null)
            {
                services.Configure(options);
            }

            // This is a singleton, so the hosted service and every caller share one store and one
            // semaphore.
            services.AddSingleton<IDiscoveryService, DiscoveryService>();
            return services.AddHostedService<NetDiscoveryClientHostedService>();
        }
    }
}
