/*
 * Wraps vSphere inventory searches made through the client on a VMwareSVC.Connect object, one
 * method per managed entity type. Every method calls FindEntityViews on connObj.client with the
 * entity type, an optional starting reference and an optional property filter, then casts the
 * returned views to the concrete type. The retrieve-all group swaps a null search result for an
 * empty list, while the lookup groups return the first match or null. No state is kept between
 * calls, so methods can be called in any order once the connection object holds a client.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes
{
    /// <summary>
    /// Stateless facade, so every call needs a connection whose client is already set, and each
    /// call runs a fresh search against the server rather than reading a cache.
    /// </summary>
    public static class VMWareRepo
    {
        #region Retrieve All

        /// <summary>
        /// Returns every virtual machine found below the starting reference, which is passed to the
        /// search unchanged, so null leaves the scope to the client's default starting point.
        /// </summary>
        public static IEnumerable<VirtualMachine> getAllVirtualMachines(VMwareSVC.Connect connObj, ManagedObjectReference beginManagedObjectReference = null)
        {
            // No filter is given, so every view of the requested type within the scope comes back;
            // the trailing null is the same in every method of this class.
            var res = connObj.client.FindEntityViews(typeof(VirtualMachine), beginManagedObjectReference, null, null);
            // A null result becomes an empty list so callers can enumerate or run LINQ on the
            // return value without a null check.
            if (res == null)
                return new List<VirtualMachine>();
            // Cast is deferred, so each element is converted only when the caller enumerates, and
            // a view of another type would throw InvalidCastException at that point rather than
            // here.
            return res.Cast<VirtualMachine>();
        }

        /// <summary>
        /// Same pattern as the virtual machine search, with Datastore as the requested view type
        /// and cast target.
        /// </summary>
        public static IEnumerable<Datastore> getAllDatastores(VMwareSVC.Connect connObj, ManagedObjectReference beginManagedObjectReference = null)
        {
            var res = connObj.client.FindEntityViews(typeof(Datastore), beginManagedObjectReference, null, null);
            if (res == null)
                return new List<Datastore>();
            return res.Cast<Datastore>();
        }

        public static IEnumerable<ClusterComputeResource> getAllClusterComputeResources(VMwareSVC.Connect connObj, ManagedObjectReference beginManagedObjectReference = null)
        {
            var res = connObj.client.FindEntityViews(typeof(ClusterComputeResource), beginManagedObjectReference, null, null);
            if (res == null)
                return new List<ClusterComputeResource>();
            return res.Cast<ClusterComputeResource>();
        }

        public static IEnumerable<Folder> getAllFolders(VMwareSVC.Connect connObj, ManagedObjectReference beginManagedObjectReference = null)
        {
            var res = connObj.client.FindEntityViews(typeof(Folder), beginManagedObjectReference, null, null);
            if (res == null)
                return new List<Folder>();
            return res.Cast<Folder>();
        }

        public static IEnumerable<Datacenter> getAllDatacenters(VMwareSVC.Connect connObj, ManagedObjectReference beginManagedObjectReference = null)
        {
            var res = connObj.client.FindEntityViews(typeof(Datacenter), beginManagedObjectReference, null, null);
            if (res == null)
                return new List<Datacenter>();
            return res.Cast<Datacenter>();
        }

        /// <summary>
        /// Same pattern as the other retrieve-all methods; the type passed to FindEntityViews and
        /// the Cast target must stay the same type, or enumeration fails.
        /// </summary>
        public static IEnumerable<ResourcePool> getAllResourcePools(VMwareSVC.Connect connObj, ManagedObjectReference beginManagedObjectReference = null)
        {
            var res = connObj.client.FindEntityViews(typeof(ResourcePool), beginManagedObjectReference, null, null);
            if (res == null)
                return new List<ResourcePool>();
            return res.Cast<ResourcePool>();
        }

        public static IEnumerable<HostSystem> getAllHostSystems(VMwareSVC.Connect connObj, ManagedObjectReference beginManagedObjectReference = null)
        {
            var res = connObj.client.FindEntityViews(typeof(HostSystem), beginManagedObjectReference, null, null);
            if (res == null)
                return new List<HostSystem>();
            return res.Cast<HostSystem>();
        }

        public static IEnumerable<StoragePod> getAllStoragePods(VMwareSVC.Connect connObj, ManagedObjectReference beginManagedObjectReference = null)
        {
            var res = connObj.client.FindEntityViews(typeof(StoragePod), beginManagedObjectReference, null, null);
            if (res == null)
                return new List<StoragePod>();
            return res.Cast<StoragePod>();
        }

        public static IEnumerable<Network> getAllNetworks(VMwareSVC.Connect connObj, ManagedObjectReference beginManagedObjectReference = null)
        {
            var res = connObj.client.FindEntityViews(typeof(Network), beginManagedObjectReference, null, null);
            if (res == null)
                return new List<Network>();
            return res.Cast<Network>();
        }

        /// <summary>
        /// Last of the retrieve-all methods, identical in shape, for distributed virtual
        /// portgroups.
        /// </summary>
        public static IEnumerable<DistributedVirtualPortgroup> getAllDistributedVirtualPortgroups(VMwareSVC.Connect connObj, ManagedObjectReference beginManagedObjectReference = null)
        {
            var res = connObj.client.FindEntityViews(typeof(DistributedVirtualPortgroup), beginManagedObjectReference, null, null);
            if (res == null)
                return new List<DistributedVirtualPortgroup>();
            return res.Cast<DistributedVirtualPortgroup>();
        }

        #endregion

        #region Retrieve by Name

        /// <summary>
        /// Unlike the retrieve-all methods, this returns null when nothing matches, so callers must
        /// check the result before use.
        /// </summary>
        public static VirtualMachine getVirtualMachineFromName(VMwareSVC.Connect connObj, string name, ManagedObjectReference beginManagedObjectReference = null)
        {
            // The filter key is the property path "Name" and the value is the caller's string,
            // passed on as given with no trimming or escaping.
            var filter = new NameValueCollection { { "Name", name } };
            // The null-conditional turns a null search result into null, and FirstOrDefault gives
            // null for an empty result; if several entities match, only the first in the order the
            // client returns them is used, so duplicate names within the scope are not detected.
            return (VirtualMachine)connObj.client.FindEntityViews(typeof(VirtualMachine), beginManagedObjectReference, filter, null)?.FirstOrDefault();
        }

        /// <summary>
        /// Same name lookup as for virtual machines; a hard cast of the first element is used,
        /// which passes null through unchanged.
        /// </summary>
        public static Datastore getDatastoreFromName(VMwareSVC.Connect connObj, string name, ManagedObjectReference beginManagedObjectReference = null)
        {
            var filter = new NameValueCollection { { "Name", name } };
            return (Datastore)connObj.client.FindEntityViews(typeof(Datastore), beginManagedObjectReference, filter, null)?.FirstOrDefault();
        }

        public static ClusterComputeResource getClusterComputeResourceFromName(VMwareSVC.Connect connObj, string name, ManagedObjectReference beginManagedObjectReference = null)
        {
            var filter = new NameValueCollection { { "Name", name } };
            return (ClusterComputeResource)connObj.client.FindEntityViews(typeof(ClusterComputeResource), beginManagedObjectReference, filter, null)?.FirstOrDefault();
        }

        public static Folder getFolderFromName(VMwareSVC.Connect connObj, string name, ManagedObjectReference beginManagedObjectReference = null)
        {
            var filter = new NameValueCollection { { "Name", name } };
            return (Folder)connObj.client.FindEntityViews(typeof(Folder), beginManagedObjectReference, filter, null)?.FirstOrDefault();
        }

        public static Datacenter getDatacenterFromName(VMwareSVC.Connect connObj, string name, ManagedObjectReference beginManagedObjectReference = null)
        {
            var filter = new NameValueCollection { { "Name", name } };
            return (Datacenter)connObj.client.FindEntityViews(typeof(Datacenter), beginManagedObjectReference, filter, null)?.FirstOrDefault();
        }

        public static ResourcePool getResourcePoolFromName(VMwareSVC.Connect connObj, string name, ManagedObjectReference beginManagedObjectReference = null)
        {
            var filter = new NameValueCollection { { "Name", name } };
            return (ResourcePool)connObj.client.FindEntityViews(typeof(ResourcePool), beginManagedObjectReference, filter, null)?.FirstOrDefault();
        }

        /// <summary>
        /// Host lookup by the "Name" property; getHostSystemFromId below matches a different
        /// property.
        /// </summary>
        public static HostSystem getHostSystemFromName(VMwareSVC.Connect connObj, string name, ManagedObjectReference beginManagedObjectReference = null)
        {
            var filter = new NameValueCollection { { "Name", name } };
            return (HostSystem)connObj.client.FindEntityViews(typeof(HostSystem), beginManagedObjectReference, filter, null)?.FirstOrDefault();
        }

        public static StoragePod getStoragePodFromName(VMwareSVC.Connect connObj, string name, ManagedObjectReference beginManagedObjectReference = null)
        {
            var filter = new NameValueCollection { { "Name", name } };
            return (StoragePod)connObj.client.FindEntityViews(typeof(StoragePod), beginManagedObjectReference, filter, null)?.FirstOrDefault();
        }

        public static Network getNetworkFromName(VMwareSVC.Connect connObj, string name, ManagedObjectReference beginManagedObjectReference = null)
        {
            var filter = new NameValueCollection { { "Name", name } };
            return (Network)connObj.client.FindEntityViews(typeof(Network), beginManagedObjectReference, filter, null)?.FirstOrDefault();
        }

        /// <summary>
        /// Last name lookup, identical in shape, with DistributedVirtualPortgroup as both the
        /// search type and the cast target.
        /// </summary>
        public static DistributedVirtualPortgroup getDistributedVirtualPortgroupFromName(VMwareSVC.Connect connObj, string name, ManagedObjectReference beginManagedObjectReference = null)
        {
            var filter = new NameValueCollection { { "Name", name } };
            return (DistributedVirtualPortgroup)connObj.client.FindEntityViews(typeof(DistributedVirtualPortgroup), beginManagedObjectReference, filter, null)?.FirstOrDefault();
        }

        #endregion

        #region Retrieve by Id

        /// <summary>
        /// The only lookup here that matches on something other than "Name"; it returns the first
        /// host whose filtered property matches id, or null when none does.
        /// </summary>
        public static HostSystem getHostSystemFromId(VMwareSVC.Connect connObj, string id, ManagedObjectReference beginManagedObjectReference = null)
        {
            // The filter key is the property path "config.host", so the id string is compared
            // against that property instead of the display name.
            var filter = new NameValueCollection { { "config.host", id } };
            // Same null handling as the name lookups: a null result or no match both give null,
            // and with several matches the first one returned is used.
            return (HostSystem)connObj.client.FindEntityViews(typeof(HostSystem), beginManagedObjectReference, filter, null)?.FirstOrDefault();
        }

        #endregion
    }
}
