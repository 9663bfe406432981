using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces
{
    /// <summary>
    /// Async contract for disk operations. Every request body is passed as ready-made
    /// StringContent, so the caller serialises it and sets its media type. Create, delete, attach,
    /// detach and access changes report success as a Boolean. Listings return each disk's
    /// properties as key/value pairs or dictionaries.
    /// </summary>
    public interface IAzureDisk
    {
        /// <summary>
        /// Creates a disk that can then be mounted to a virtual machine
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <param name="content">Key Parameters: Operating System of the disk, name of the blob in storage</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> CreateDisk(string url, StringContent content);

        /// <summary>
        /// Returns a list of disks that are in a subscription’s disk repository
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>A list collection containing a list of key/value pairs, where the pairs are properties of corresponding disks</returns>
        Task<List<List<KeyValuePair<string, string>>>> ListDisks(string url);

        /// <summary>
        /// Deletes a disk
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> DeleteDisk(string url);

        /// <summary>
        /// Removes the specified data disk from a virtual machine [VM must be deallocated using shutdown]
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <param name="content">Whether or not to delete the disk on removal [attached disk must not be in use]</param>
        /// <returns>True if the disk was successfully detached; otherwise, false</returns>
        Task<Boolean> DetachDisk(string url, StringContent content);

        /// <summary>
        /// Gets the data disks of a virtual machine
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>A list collection containing dictionary of all the virtual machine's disk information</returns>
        Task<List<Dictionary<string, object>>> GetVMDataDisks(string url);

        /// <summary>
        /// Adds the specified disk as a data disk to the specified virtual machine
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <param name="content">Key Parameters: the Name of the Disk, the Logical (Unit Number) of the Disk, and the Lun of the Disk</param>
        /// <returns>True if the disk was successfully attached; otherwise, false</returns>
        Task<Boolean> AttachDisk(string url, StringContent content);

        /// <summary>
        /// Grants or revokes access to an OS or data disk identified by its Uri
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <param name="content">Parameters: grant or revoke access</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> AddDiskAccess(string url, StringContent content);
    }
}
