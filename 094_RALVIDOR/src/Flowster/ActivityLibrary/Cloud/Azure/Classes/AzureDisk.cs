using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes
{
    /// <summary>
    /// Represents the Azure disk implementation.
    /// Under no circumstances is it allowed to change any of the parameters in this class.<br />
    /// For more information see:<br />
    /// https://docs.microsoft.com/en-us/rest/api/virtualmachines/virtual-machines.
    /// </summary>
    public class AzureDisk : IAzureDisk
    {
        /// <summary>
        /// The HTTP client used for making requests.
        /// </summary>
        private HttpClient Client { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AzureDisk"/> class.
        /// </summary>
        /// <param name="azureConnectionToken">The Azure connection token.</param>
        public AzureDisk(AzureConnectionToken azureConnectionToken)
        {
            this.Client = azureConnectionToken.Client;
        }

        /// <summary>
        /// Creates an Azure disk asynchronously.
        /// </summary>
        /// <param name="url">The URL of the disk.</param>
        /// <param name="content">The content of the disk.</param>
        /// <returns><c>true</c> if the disk is successfully created; otherwise, <c>false</c>.</returns>
        public async Task<bool> CreateDisk(string url, StringContent content)
        {
            // Never returns false: a non-success status throws with the reply body.
            HttpResponseMessage response = await Client.PutAsync(url, content);
            string responseContent = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                // API error
                throw new Exception("Error: " + responseContent);
            }

            // Successful API call
            return true;
        }

        /// <summary>
        /// Asynchronously retrieves the list of disks from the specified URL.
        /// </summary>
        /// <param name="url">The URL of the disk list.</param>
        /// <returns>A List containing the list of disks as key-value pairs.</returns>
        public async Task<List<List<KeyValuePair<string, string>>>> ListDisks(string url)
        {
            // Parses the reply as text split on ':' and ','. uniqueId closes each disk record, so
            // keys after it start the next record, and keys after the final uniqueId are dropped.
            try
            {
                HttpResponseMessage response = await Client.GetAsync(url);
                string responseContent = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode)
                {
                    // API error
                    throw new Exception("Error: " + responseContent);
                }

                // Successful API call
                char[] delimiterChars = { ':', ',' };
                string[] result = responseContent.Split(delimiterChars);

                List<List<KeyValuePair<string, string>>> resultList = new List<List<KeyValuePair<string, string>>>();
                List<KeyValuePair<string, string>> resultListTemp = new List<KeyValuePair<string, string>>();

                for (int i = 0; i < result.Length; i++)
                {
                    if (result[i].Contains("\"name\""))
                    {
                        // A sku's name arrives as the token after "sku" (split gives "sku" then
                        // {"name"). It is skipped so that Name holds the disk's own name. i is not
                        // moved, and the value token then matches no key.
                        if (!result[i - 1].Contains("\"sku\""))
                        {
                            resultListTemp.Add(new KeyValuePair<string, string>("Name", result[i + 1].Replace("\"", "")));
                            i++;
                        }
                    }
                    else if (result[i].Contains("\"id\""))
                    {
                        // An id opening the imageReference object is skipped so that Id holds the
                        // disk's own id.
                        if (!result[i - 1].Contains("\"imageReference\""))
                        {
                            resultListTemp.Add(new KeyValuePair<string, string>("Id", result[i + 1].Replace("\"", "")));
                            i++;
                        }
                    }
                    else if (result[i].Contains("\"location\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("Location", result[i + 1].Replace("\"", "")));
                        i++;
                    }
                    else if (result[i].Contains("\"tier\""))
                    {
                        // The tier value closes the sku object, so its token carries a '}' that is
                        // removed along with spaces.
                        resultListTemp.Add(new KeyValuePair<string, string>("Tier", result[i + 1].Replace("\"", "").Replace("}", "").Trim()));
                        i++;
                    }
                    else if (result[i].Contains("\"osType\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("OsType", result[i + 1].Replace("\"", "")));
                        i++;
                    }
                    else if (result[i].Contains("\"diskSizeGB\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("DiskSizeGB", result[i + 1].ToString()));
                        i++;
                    }
                    else if (result[i].Contains("\"networkAccessPolicy\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("NetworkAccessPolicy", result[i + 1].Replace("\"", "")));
                        // Steps over the value and the token after it, so that token is never
                        // checked as a key.
                        i += 2;
                    }
                    else if (result[i].Contains("\"timeCreated\""))
                    {
                        // A time of hh:mm:ss with a +hh:mm offset splits into four tokens at its
                        // three colons. They are rejoined with ':' and i moves past all four.
                        resultListTemp.Add(new KeyValuePair<string, string>("TimeCreated", result[i + 1].Replace("\"", "") + ":" + result[(i + 2)] + ":" + result[(i + 3)] + ":" + result[(i + 4)].Replace("\"", "")));
                        i += 4;
                    }
                    else if (result[i].Contains("\"provisioningState\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("ProvisioningState", result[i + 1].Replace("\"", "")));
                        i++;
                    }
                    else if (result[i].Contains("\"diskState\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("DiskState", result[i + 1].Replace("\"", "")));
                        // Steps over the value and the token after it, so that token is never
                        // checked as a key.
                        i += 2;
                    }
                    else if (result[i].Contains("\"uniqueId\""))
                    {
                        // The value may carry closing braces, which are removed; this key closes
                        // the current record.
                        resultListTemp.Add(new KeyValuePair<string, string>("UniqueId", result[i + 1].Replace("\"", "").Replace("}", "").Trim()));
                        i++;

                        resultList.Add(resultListTemp);
                        resultListTemp = new List<KeyValuePair<string, string>>();
                    }
                }

                return resultList;
            }
            catch (ArgumentException)
            {
                // Only ArgumentException yields an empty list. A failed status still throws.
                return new List<List<KeyValuePair<string, string>>>();
            }
        }

        /// <summary>
        /// Deletes a disk using the specified URL.
        /// </summary>
        /// <param name="url">The URL of the disk to be deleted.</param>
        /// <returns><c>true</c> if the disk is successfully deleted, <c>false</c> otherwise.</returns>
        public async Task<bool> DeleteDisk(string url)
        {
            // Never returns false: a non-success status throws with the reply body.
            HttpResponseMessage response = await Client.DeleteAsync(url);
            string responseContent = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                // API error
                throw new Exception("Error: " + responseContent);
            }

            // Successful API call
            return true;
        }

        /// <summary>
        /// Detaches a disk from a virtual machine by sending a PUT request to the specified URL with the provided content.
        /// </summary>
        /// <param name="url">The URL to send the PUT request to.</param>
        /// <param name="content">The content of the PUT request.</param>
        /// <returns>True if the disk is successfully detached; otherwise, false.</returns>
        public async Task<bool> DetachDisk(string url, StringContent content)
        {
            // A failed status throws with the reply body, so true is the only value returned.
            HttpResponseMessage response = await Client.PutAsync(url, content);
            string responseContent = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                // API error
                throw new Exception("Error: " + responseContent);
            }

            // Successful API call
            return true;
        }

        /// <summary>
        /// Retrieves the virtual machine data disks asynchronously.
        /// </summary>
        /// <param name="url">The URL of the virtual machine data disks.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a list of dictionaries representing the virtual machine data disks.</returns>
        public async Task<List<Dictionary<string, object>>> GetVMDataDisks(string url)
        {
            // Cuts the text between "dataDisks": and the first "osProfile". It then splits that
            // text on ',' and ':' without empty entries and collects one dictionary per disk.
            try
            {
                HttpResponseMessage response = await Client.GetAsync(url);
                string responseContent = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode)
                {
                    // API error
                    throw new Exception("Error: " + responseContent);
                }

                // Successful API call

                int startIndex = responseContent.IndexOf("\"dataDisks\":");
                // The key is 12 characters, so +14 skips it plus two more, such as a space and
                // '['. The length runs to the end of the reply: with 500 characters and the key at
                // 100 it is 386.
                string tmpResponse = responseContent.Substring((startIndex + 14), (responseContent.Length - startIndex - 14));
                string[] dataDiskListHelper = { "osProfile" };
                // Without "osProfile" the whole remainder is kept. Newlines are removed so line
                // breaks do not end up inside tokens.
                string foundDataString = tmpResponse.Split(dataDiskListHelper, StringSplitOptions.RemoveEmptyEntries)[0].Replace("\n", "").Replace("\r", "");
                char[] delimiterChars = { ',', ':' };
                string[] result = foundDataString.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                List<Dictionary<string, object>> resultList = new List<Dictionary<string, object>>();
                // Add throws ArgumentException when a key repeats before toBeDetached closes the
                // record, and that makes the whole call return an empty list.
                Dictionary<string, object> resultListTemp = new Dictionary<string, object>();

                for (int i = 0; i < result.Length; i++)
                {
                    // Keys are matched without quotes by Contains, so the order of these checks
                    // decides which key a token is taken as.
                    if (result[i].Contains("lun"))
                    {
                        // int.Parse throws FormatException on a non-numeric value, and that
                        // exception is not caught here.
                        resultListTemp.Add("lun", int.Parse(result[i + 1].Replace(" ", "")));
                        i++;
                    }
                    else if (result[i].Contains("name"))
                    {
                        resultListTemp.Add("name", result[i + 1].Replace("\"", "").Replace(" ", ""));
                        i++;
                    }
                    else if (result[i].Contains("createOption"))
                    {
                        resultListTemp.Add("createOption", result[i + 1].Replace("\"", "").Replace(" ", ""));
                        i++;
                    }
                    else if (result[i].Contains("caching"))
                    {
                        resultListTemp.Add("caching", result[i + 1].Replace("\"", "").Replace(" ", ""));
                        i++;
                    }
                    else if (result[i].Contains("managedDisk"))
                    {
                        Dictionary<string, object> tmp = new Dictionary<string, object>();

                        // The nested object is expected as four tokens: the storageAccountType key
                        // and value, then the id key and value. The first i++ moves onto the
                        // storageAccountType key, and i ends on the id value.
                        i++;
                        tmp.Add("storageAccountType", result[i + 1].Replace("\"", "").Replace(" ", ""));
                        i++;
                        i++;
                        tmp.Add("id", result[i + 1].Replace("\"", "").Replace(" ", "").Replace("}", ""));
                        i++;

                        resultListTemp.Add("managedDisk", tmp);
                    }
                    else if (result[i].Contains("diskSizeGB"))
                    {
                        resultListTemp.Add("diskSizeGB", int.Parse(result[i + 1].Replace(" ", "")));
                        i++;
                    }
                    else if (result[i].Contains("toBeDetached"))
                    {
                        // The last disk's value carries '}' and ']' from the closing brackets;
                        // they are removed before bool.Parse. This key closes the record.
                        resultListTemp.Add("toBeDetached", bool.Parse(result[i + 1].Replace("}", "").Replace(" ", "").Replace("]", "")));
                        i++;

                        resultList.Add(resultListTemp);
                        resultListTemp = new Dictionary<string, object>();
                    }
                }

                return resultList;
            }
            catch (ArgumentException)
            {
                // ArgumentException, from an out-of-range Substring or a repeated key, gives an
                // empty list. A failed status still throws.
                return new List<Dictionary<string, object>>();
            }
        }

        /// <summary>
        /// Attaches a disk asynchronously.
        /// </summary>
        /// <param name="url">The URL to send the request to.</param>
        /// <param name="content">The content of the request.</param>
        /// <returns>True if the disk is successfully attached; otherwise, false.</returns>
        public async Task<bool> AttachDisk(string url, StringContent content)
        {
            // A failed status throws with the reply body, so true is the only value returned.
            HttpResponseMessage response = await Client.PutAsync(url, content);
            string responseContent = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                // API error
                throw new Exception("Error: " + responseContent);
            }

            // Successful API call
            return true;
        }

        /// <summary>
        /// Adds disk access to the specified URL with the provided content.
        /// </summary>
        /// <param name="url">The URL to which the disk access will be added.</param>
        /// <param name="content">The content to be added to the disk access.</param>
        /// <returns>True if the disk access is successfully added, otherwise false.</returns>
        public async Task<bool> AddDiskAccess(string url, StringContent content)
        {
            // HttpClient on .NET Framework has no PatchAsync of its own, so the PATCH is sent
            // through the helper. A failed status throws, and true is the only value returned.
            HttpResponseMessage response = await HttpClientExtensions.PatchAsync(Client, url, content);
            string responseContent = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                // API error
                throw new Exception("Error: " + responseContent);
            }

            return true;
        }
    }
}
