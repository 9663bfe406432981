using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces
{
    /// <summary>
    /// Async contract for deployment and OS image operations. Every member takes the full request
    /// URL from the caller. The deletes report success as a Boolean, and the reads return property
    /// maps or lists of key/value pairs.
    /// </summary>
    public interface IAzureDeployment
    {
        /// <summary>
        /// Get details of a specified deployment
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>A dictionary of the result informations</returns>
        Task<Dictionary<string, object>> GetDeployment(string url);

        /// <summary>
        /// Delete a deployment
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> DeleteDeployment(string url);

        /// <summary>
        /// Retrieves the list of OS images in the image repository
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>A list collection containing a list of key/value pairs, where the pairs are properties of corresponding Operating System images</returns>
        Task<List<List<KeyValuePair<string, string>>>> ListImages(string url);

        /// <summary>
        /// Register an OS image in the image repository that is associated with the specified subscription
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <param name="content">Key Parameters: the Operating System state of the disk and the blob in the storage associated with the image</param>
        /// <returns>A dictionary containing the updated operating system image information</returns>
        Task<Dictionary<string, object>> AddImage(string url, StringContent content);

        /// <summary>
        /// Delete an OS image in the image repository that is registered to the specified subscription
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> DeleteImage(string url);
    }
}
