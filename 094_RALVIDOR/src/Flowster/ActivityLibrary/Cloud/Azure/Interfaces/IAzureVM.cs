/*
 * Asynchronous contract for virtual machine operations, each addressed by a URL. Create and
 * capture also take a request body, which comes before the URL, unlike in the disk and storage
 * contracts.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces
{
    public interface IAzureVM
    {
        Task<Boolean> DeleteVM(string url);
        Task<Boolean> CreateVM(StringContent content, string url);
        Task<string> GetVMId(string url);
        Task<Dictionary<string, object>> GetVM(string url);
        Task<string> GetVirtualNetworkLocation(string url);
        Task<Boolean> RestartVM(string url);
        Task<Boolean> ShutdownOrDeallocateVM(string url);
        Task<Boolean> StartVM(string url);
        Task<Boolean> CaptureVM(StringContent content, string url);
    }
}
