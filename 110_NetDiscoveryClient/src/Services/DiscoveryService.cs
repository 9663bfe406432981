/*
 * Holds discovered services in a ConcurrentBag and pairs with the hosted service through a
 * semaphore that starts at zero. DiscoverServicesAsync replaces the bag, releases one count and
 * then waits for one. The hosted loop takes a count with WaitReleaseAsync before a round and gives
 * one back with ReleaseSignal afterwards.
 */
using NetDiscoveryClient.Interfaces;
using NetDiscoveryCore.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace NetDiscoveryClient.Services
{
    public class DiscoveryService : IDiscoveryService
    {
        private ConcurrentBag<DiscoveryInfo> DiscoveredServices = new ConcurrentBag<DiscoveryInfo>();
        private SemaphoreSlim _signal = new SemaphoreSlim(0);

        public async Task<IEnumerable<DiscoveryInfo>> DiscoverServicesAsync(CancellationToken cancellationToken)
        {
            // Replacing the bag leaves any reference that a caller got from an earlier call
            // holding the old results.
            DiscoveredServices = new ConcurrentBag<DiscoveryInfo>(); // net48: ConcurrentBag has no Clear
            _signal.Release();
            await _signal.WaitAsync(cancellationToken);
            return DiscoveredServices;
        }

        public async Task WaitReleaseAsync(CancellationToken cancellationToken)
            => await _signal.WaitAsync(cancellationToken);

        public void AddDiscoveredService(DiscoveryInfo service)
            => DiscoveredServices.Add(service);

        public void ClearDiscoveredService()
            => DiscoveredServices = new ConcurrentBag<DiscoveryInfo>(); // net48: ConcurrentBag has no Clear

        /// <summary>
        /// This is a linear scan: it returns null when no entry matches, and any one match when
        /// several share an Identification.
        /// </summary>
        public DiscoveryInfo GetDiscoveryService(string identification)
            => DiscoveredServices.FirstOrDefault(d => d.Identification == identification);

        public void UpdateDiscoveryService(DiscoveryInfo service)
        {
            var discovered = DiscoveredServices.FirstOrDefault(d => d.Identification == service.Identification);
            discovered = service;
        }

        public void ReleaseSignal()
            => _signal.Release();
    }
}
