/*
 * Registers the discovery background service with dependency injection, and first applies the
 * caller's delegate to NetDiscoveryOptions if one is given.
 */
using Microsoft.Extensions.DependencyInjection;
using NetDiscovery.HostedService;
using NetDiscoveryCore.Options;
using System;

namespace NetDiscovery.Extensions
{
    public static class NetDiscoveryServiceCollectionExtensions
    {
        /// <summary>
        /// With a null delegate, options come only from other configuration, and the hosted service
        /// fills any gaps with its own defaults.
        /// </summary>
        public static IServiceCollection AddDiscovery(this IServiceCollection services, Action<NetDiscoveryOptions> options = null)
        {
            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }

            if (options != null)
            {
                services.Configure(options);
            }

            return services.AddHostedService<NetDiscoveryHostedService>();
        }
    }
}
