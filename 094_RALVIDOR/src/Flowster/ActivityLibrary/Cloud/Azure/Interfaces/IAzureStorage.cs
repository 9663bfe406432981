using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces
{
    /// <summary>
    /// Async contract for containers, storage accounts and blobs. Every member except PutBlob takes
    /// the full request URL, so an implementation of PutBlob must already know its target
    /// container. CopyBlob passes the source blob URL apart from the destination URL. DownloadBlob
    /// writes into a local folder. Operations that change state report success as a Boolean, while
    /// the listings return one key/value list per item.
    /// </summary>
    public interface IAzureStorage
    {
        /// <summary>
        /// Create a Container
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> CreateContainer(string url);

        /// <summary>
        /// Delete a Container
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> DeleteContainer(string url);

        /// <summary>
        /// List the Container
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>A list collection containing a list of key/value pairs, where the pairs describe containers in the storage account</returns>
        Task<List<List<KeyValuePair<string, string>>>> ListContainer(string url);

        /// <summary>
        /// Create a Storage Account
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <param name="content">Key Parameters: Name of the storage account, Description of the storage account, Label (in base64) of the storage account, Location of the storage account</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> CreateStorageAccount(string url, StringContent content);

        /// <summary>
        /// Delete a Storage Account
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> DeleteStorageAccount(string url);

        /// <summary>
        /// List the Storage Account
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>A list collection containing a list of key/value pairs, where the pairs are properties of storage accounts</returns>
        Task<List<List<KeyValuePair<string, string>>>> ListStorageAccount(string url);

        /// <summary>
        /// Regenerate a Key in Storage Account
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <param name="content">The key name to regenerate</param>
        /// <returns>A dictionary containing the regenerated keys</returns>
        Task<Dictionary<string, object>> RegenerateKey(string url, StringContent content);

        /// <summary>
        /// Start a blob copy operation
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <param name="copySource">The BLOB url of the copy</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> CopyBlob(string url, string copySource);

        /// <summary>
        /// Delete a blob
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> DeleteBlob(string url);

        /// <summary>
        /// Downloads a blob
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <param name="folderPath">The folder to download the blob to</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> DownloadBlob(string url, string folderPath);

        /// <summary>
        /// Lists blobs
        /// </summary>
        /// <param name="url">The URL of the service</param>
        /// <returns>A list collection containing a list of key/value pairs, where the pairs describe the requested blobs</returns>
        Task<List<List<KeyValuePair<string, string>>>> ListBlobs(string url);

        /// <summary>
        /// Puts a blob to container
        /// </summary>
        /// <param name="blobName">The name of the blob</param>
        /// <param name="stream">The content of the blob</param>
        /// <param name="mimetype">The mimetype to identify a content type</param>
        /// <returns>True if the operation was successful; otherwise, false</returns>
        Task<Boolean> PutBlob(string blobName, Stream stream, string mimetype);
    }
}
