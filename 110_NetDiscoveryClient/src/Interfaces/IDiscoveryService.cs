/*
 * Defines the contract between the background discovery loop and its callers. It has a call that
 * triggers a round and returns results, a signal pair that paces the loop, and store operations
 * keyed by Identification.
 */
using NetDiscoveryCore.Models;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NetDiscoveryClient.Interfaces
{
    public interface IDiscoveryService
    {
        Task<IEnumerable<DiscoveryInfo>> DiscoverServicesAsync(CancellationToken cancellationToken);
        Task WaitReleaseAsync(CancellationToken cancellationToken);
        void ReleaseSignal();
        void AddDiscoveredService(DiscoveryInfo service);
        void ClearDiscoveredService();
        DiscoveryInfo GetDiscoveryService(string identification);
        void UpdateDiscoveryService(DiscoveryInfo service);
    }
}
