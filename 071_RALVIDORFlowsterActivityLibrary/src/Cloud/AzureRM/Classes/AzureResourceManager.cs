/*
 * Sends Azure Resource Manager requests for virtual machines and disks through the session's
 * client, with callers building the full URLs. Each method sends one request, reads the body as a
 * string and, on a non-success status, throws an Exception whose message carries that body; the
 * create and delete methods otherwise return true, so their callers see either true or an
 * exception. The Get methods cut single values out of the raw JSON text at fixed key and delimiter
 * strings, so they rely on the exact spacing and key order of the reply.
 */
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes
{
    public class AzureResourceManager : IAzureResourceManager
    {
        private HttpClient Client { get; set; }
        public AzureResourceManager(AzureConnectionToken azureConnectionToken)
        {
            Client = azureConnectionToken.Client;
        }

        public async Task<bool> CreateVM(StringContent content, string url)
        {
            HttpResponseMessage response = await Client.PutAsync(url, content);
            // The body is read before the status check so the thrown message can include the
            // service's error text.
            string responseString = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception("Error: " + responseString);
            }

            return true;
        }

        public async Task<string> GetVMId(string url)
        {
            HttpResponseMessage response = await Client.GetAsync(url);
            string responseString = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception("Error: " + responseString);
            }

            // Offset 9 skips the 7-character key, a space and the opening quote; the next 36
            // characters, the length of a hyphenated GUID, are returned, so "vmId": "<36 chars>"
            // yields those 36 characters without quotes.
            int vmIdStartIndex = responseString.IndexOf("\"vmId\":");
            string vmId = responseString.Substring(vmIdStartIndex + 9);
            string vmIdUUID = vmId.Substring(0, 36);
            return vmIdUUID;
        }

        public async Task<bool> DeleteVM(string url)
        {
            HttpResponseMessage response = await Client.DeleteAsync(url);
            string responseString = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception("Error: " + responseString);
            }

            return true;
        }

        public async Task<bool> DeleteDisk(string url)
        {
            HttpResponseMessage response = await Client.DeleteAsync(url);
            string responseString = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception("Error: " + responseString);
            }

            return true;
        }

        public async Task<string> GetDiskLocation(string url)
        {
            HttpResponseMessage response = await Client.GetAsync(url);
            string responseString = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception("Error: " + responseString);
            }

            // Offset 13 skips the 11-character key, a space and the opening quote; the value ends
            // where its closing quote is followed by a newline and the "sku" key, so "location":
            // "westeurope",\r\n  "sku": gives westeurope. Without that end marker IndexOf gives -1
            // and Substring throws ArgumentOutOfRangeException.
            int vmIdStartIndex = responseString.IndexOf("\"location\":");
            string location = responseString.Substring(vmIdStartIndex + 13);
            int vmIdEndIndex = location.IndexOf("\",\r\n  \"sku\":");
            return location.Substring(0, vmIdEndIndex);
        }

        public async Task<string> GetVirtualNetworkLocation(string url)
        {
            HttpResponseMessage response = await Client.GetAsync(url);
            string responseString = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception("Error: " + responseString);
            }

            // Same cut as GetDiskLocation, except the value must be followed by the "tags" key on
            // the next line.
            int vmIdStartIndex = responseString.IndexOf("\"location\":");
            string location = responseString.Substring(vmIdStartIndex + 13);
            int vmIdEndIndex = location.IndexOf("\",\r\n  \"tags\":");
            return location.Substring(0, vmIdEndIndex);
        }

        public async Task<string> GetDiskId(string url)
        {
            HttpResponseMessage response = await Client.GetAsync(url);
            string responseString = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception("Error: " + responseString);
            }

            // Offset 7 skips the 5-character key, a space and the quote; the first "id" key in the
            // reply is taken, ending before the "type" key on the next line.
            int vmIdStartIndex = responseString.IndexOf("\"id\":");
            string id = responseString.Substring(vmIdStartIndex + 7);
            int vmIdEndIndex = id.IndexOf("\",\r\n  \"type\":");
            return id.Substring(0, vmIdEndIndex);
        }

        public async Task<bool> CreateDisk(StringContent content, string url)
        {
            HttpResponseMessage response = await Client.PutAsync(url, content);
            string responseString = await response.Content.ReadAsStringAsync();
            if(!response.IsSuccessStatusCode)
            {
                throw new Exception("Error: " + responseString);
            }

            return true;
        }
    }
}
