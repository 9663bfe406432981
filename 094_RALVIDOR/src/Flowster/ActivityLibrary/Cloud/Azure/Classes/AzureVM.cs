using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes
{
    /// <summary>
    /// Represents the Azure virtual machine implementation: the lifecycle calls of the
    /// Resource Manager compute API, sent through the connection's HttpClient.<br />
    /// For more information see:<br />
    /// https://docs.microsoft.com/en-us/rest/api/compute/virtual-machines.
    /// </summary>
    public class AzureVM : IAzureVM
    {
        /// <summary>
        /// The HTTP client used for making requests.
        /// </summary>
        private HttpClient Client { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AzureVM"/> class.
        /// </summary>
        /// <param name="azureConnectionToken">The Azure connection token.</param>
        public AzureVM(AzureConnectionToken azureConnectionToken)
        {
            this.Client = azureConnectionToken.Client;
        }

        /// <summary>
        /// Sends the request and returns the reply body; a non-success status throws with it.
        /// </summary>
        private async Task<string> Send(HttpMethod method, string url, HttpContent content = null)
        {
            HttpResponseMessage response = await Client.SendAsync(new HttpRequestMessage(method, url) { Content = content });
            string responseContent = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                // API error
                throw new Exception("Error: " + responseContent);
            }

            return responseContent;
        }

        /// <summary>
        /// Deletes the virtual machine.
        /// </summary>
        public async Task<bool> DeleteVM(string url)
        {
            await Send(HttpMethod.Delete, url);
            return true;
        }

        /// <summary>
        /// Creates or updates the virtual machine with the given body (PUT).
        /// </summary>
        public async Task<bool> CreateVM(StringContent content, string url)
        {
            await Send(HttpMethod.Put, url, content);
            return true;
        }

        /// <summary>
        /// Gets the virtual machine's properties.vmId.
        /// </summary>
        public async Task<string> GetVMId(string url)
        {
            JObject vm = JObject.Parse(await Send(HttpMethod.Get, url));
            return (string)vm.SelectToken("properties.vmId");
        }

        /// <summary>
        /// Gets the location of the resource at the URL (a network interface of the virtual network).
        /// </summary>
        public async Task<string> GetVirtualNetworkLocation(string url)
        {
            JObject resource = JObject.Parse(await Send(HttpMethod.Get, url));
            return (string)resource["location"];
        }

        /// <summary>
        /// Gets the virtual machine: the top-level properties of the reply, nested objects as JObject values.
        /// </summary>
        public async Task<Dictionary<string, object>> GetVM(string url)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(await Send(HttpMethod.Get, url));
        }

        /// <summary>
        /// Restarts the virtual machine (POST to its restart action).
        /// </summary>
        public async Task<bool> RestartVM(string url)
        {
            await Send(HttpMethod.Post, url);
            return true;
        }

        /// <summary>
        /// Powers off or deallocates the virtual machine (POST to the action the URL names).
        /// </summary>
        public async Task<bool> ShutdownOrDeallocateVM(string url)
        {
            await Send(HttpMethod.Post, url);
            return true;
        }

        /// <summary>
        /// Starts the virtual machine (POST to its start action).
        /// </summary>
        public async Task<bool> StartVM(string url)
        {
            await Send(HttpMethod.Post, url);
            return true;
        }

        /// <summary>
        /// Captures the virtual machine's disks as an image (POST with the capture parameters).
        /// </summary>
        public async Task<bool> CaptureVM(StringContent content, string url)
        {
            await Send(HttpMethod.Post, url, content);
            return true;
        }
    }
}
