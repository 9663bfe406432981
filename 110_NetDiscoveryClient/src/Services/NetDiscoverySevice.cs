/*
 * Keeps discovered services in an in-memory ConcurrentBag and offers add, lookup, clear and
 * listing over it. DiscoverServicesAsync returns the bag as it stands.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using NetDiscoveryClient.Interfaces;
using NetDiscoveryCore.Models;
using NetDiscoveryCore.Options;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace NetDiscoveryClient.Services
{
    public class NetDiscoverySevice : INetDiscoveryService
    {
        private readonly ILogger<NetDiscoverySevice> _logger;
        private readonly NetDiscoveryOptions _options;
        private readonly Socket _socket = new Socket(AddressFamily.InterNetwork,
                                                        SocketType.Dgram,
                                                        ProtocolType.Udp);

        /// <summary>
        /// ClearDiscoveredService swaps in a new bag, so references read from this property earlier
        /// keep the old contents.
        /// </summary>
        public ConcurrentBag<DiscoveryInfo> DiscoveredServices { get; private set; } = new ConcurrentBag<DiscoveryInfo>();
        public Func<IEnumerable<DiscoveryInfo>> Func;

        public NetDiscoverySevice(ILogger<NetDiscoverySevice> logger,
                                  IOptions<NetDiscoveryOptions> options)
        {
            _logger = logger;
            // Options are taken as given; unlike the hosted service, no defaults are filled in
            // here.
            _options = options.Value;
        }

        public void AddDiscoveredService(DiscoveryInfo service)
            => DiscoveredServices.Add(service);

        public void ClearDiscoveredService()
            => DiscoveredServices = new ConcurrentBag<DiscoveryInfo>(); // net48: ConcurrentBag has no Clear

        /// <summary>
        /// ToList copies, so the returned list does not change when services are added or the bag
        /// is replaced later.
        /// </summary>
        public IEnumerable<DiscoveryInfo> GetDiscoveredServices()
            => DiscoveredServices.ToList();

        /// <summary>
        /// Returns null when no Identification matches. With duplicates, it returns whichever match
        /// the bag yields first.
        /// </summary>
        public DiscoveryInfo GetDiscoveryService(string identification)
            => DiscoveredServices.FirstOrDefault(d => d.Identification == identification);

        public void RemoveDiscoveredService(DiscoveryInfo service)
            => DiscoveredServices.TryTake(out service);

        public void UpdateDiscoveryService(DiscoveryInfo service)
        {
            var discovered = DiscoveredServices.FirstOrDefault(d => d.Identification == service.Identification);
            discovered = service;
        }

        public async Task<IEnumerable<DiscoveryInfo>> DiscoverServicesAsync()
        {
            try
            {
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.Message, ex);
            }

            // Returns the live bag rather than a copy, unlike GetDiscoveredServices.
            return DiscoveredServices;
        }
    }
}
