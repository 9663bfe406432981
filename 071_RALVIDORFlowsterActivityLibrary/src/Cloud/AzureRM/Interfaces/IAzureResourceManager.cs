/*
 * Declares the asynchronous Resource Manager calls used by the activities: every method takes a
 * full request URL, both create methods also take a JSON body, and results come back as success
 * flags or strings such as ids and locations.
 */
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Interfaces
{
    public interface IAzureResourceManager
    {
        #region Virtual Machine
        Task<bool> CreateVM(StringContent content, string url);
        Task<string> GetVMId(string url);
        Task<bool> DeleteVM(string url);
        #endregion

        #region Disk
        Task<bool> DeleteDisk(string url);
        Task<string> GetDiskLocation(string url);
        Task<string> GetVirtualNetworkLocation(string url);
        Task<string> GetDiskId(string url);
        Task<bool> CreateDisk(StringContent content, string url);
        #endregion
    }
}
