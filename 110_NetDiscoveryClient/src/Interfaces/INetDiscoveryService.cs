/*
 * Defines the contract for an in-memory store of discovered services keyed by Identification. It
 * includes a listing getter, removal, and a discovery call that takes no cancellation token.
 */
using NetDiscoveryCore.Models;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NetDiscoveryClient.Interfaces
{
    public interface INetDiscoveryService
    {
        IEnumerable<DiscoveryInfo> GetDiscoveredServices();
        void AddDiscoveredService(DiscoveryInfo service);
        void RemoveDiscoveredService(DiscoveryInfo service);
        void ClearDiscoveredService();
        DiscoveryInfo GetDiscoveryService(string identification);
        void UpdateDiscoveryService(DiscoveryInfo service);
        Task<IEnumerable<DiscoveryInfo>> DiscoverServicesAsync();
    }
}
