using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes
{
    /// <summary>
    /// Represents an Azure deployment.
    /// Under no circumstances is it allowed to change any of the parameters in this class.<br />
    /// For more information see:<br />
    /// https://docs.microsoft.com/en-us/rest/api/virtualmachines/virtual-machines.
    /// </summary>
    public class AzureDeployment : IAzureDeployment
    {
        /// <summary>
        /// The HTTP client used for making requests.
        /// </summary>
        private HttpClient Client { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AzureDeployment"/> class.
        /// </summary>
        /// <param name="azureConnectionToken">The Azure connection token.</param>
        public AzureDeployment(AzureConnectionToken azureConnectionToken)
        {
            // Only the client is kept. Each method takes a complete URL, so no subscription ID is
            // needed here.
            this.Client = azureConnectionToken.Client;
        }

        /// <summary>
        /// Retrieves the deployment information asynchronously.
        /// </summary>
        /// <param name="url">The URL of the deployment.</param>
        /// <returns>A Dictionary containing the deployment information.</returns>
        public async Task<Dictionary<string, object>> GetDeployment(string url)
        {
            HttpResponseMessage response = await Client.GetAsync(url);
            string responseContent = await response.Content.ReadAsStringAsync();

            // Any non-success status throws with the reply body. The dictionary holds the
            // top-level JSON properties, with nested objects left as JObject values.
            if (!response.IsSuccessStatusCode)
            {
                // API error
                throw new Exception("Error: " + responseContent);
            }

            // Successful API call
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(responseContent);
        }

        /// <summary>
        /// Deletes the specified deployment asynchronously.
        /// </summary>
        /// <param name="url">The URL of the deployment.</param>
        /// <returns><c>true</c> if the deployment was successfully deleted, <c>false</c> otherwise.</returns>
        public async Task<bool> DeleteDeployment(string url)
        {
            HttpResponseMessage response = await Client.DeleteAsync(url);
            string responseContent = await response.Content.ReadAsStringAsync();

            // Never returns false: a non-success status throws with the reply body, so callers
            // must rely on the exception.
            if (!response.IsSuccessStatusCode)
            {
                // API error
                throw new Exception("Error: " + responseContent);
            }

            return true;
        }

        /// <summary>
        /// Asynchronously lists the images available from the specified URL.
        /// </summary>
        /// <param name="url">The URL of the image list.</param>
        /// <returns>A List containing the list of images as key-value pairs.</returns>
        public async Task<List<List<KeyValuePair<string, string>>>> ListImages(string url)
        {
            // Reads the reply as flat text rather than JSON: it is split on every ':' and ',', and
            // each known key takes its value from the token after it.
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
                // Values containing ':' or ',' fall apart into several tokens. Only BlobUri and
                // Tags reassemble theirs.
                string[] result = responseContent.Split(delimiterChars);

                List<List<KeyValuePair<string, string>>> resultList = new List<List<KeyValuePair<string, string>>>();
                List<KeyValuePair<string, string>> resultListTemp = new List<KeyValuePair<string, string>>();

                for (int i = 0; i < result.Length; i++)
                {
                    if (result[i].Contains("\"name\""))
                    {
                        // Keys are matched with Contains, so the key token may still carry a
                        // leading '{' or '[' from the JSON around it. i++ steps past the value
                        // just read.
                        resultListTemp.Add(new KeyValuePair<string, string>("Name", result[i + 1].Replace("\"", "")));
                        i++;
                    }
                    else if (result[i].Contains("\"id\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("Id", result[i + 1].Replace("\"", "")));
                        i++;
                    }
                    else if (result[i].Contains("\"location\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("Location", result[i + 1].Replace("\"", "")));
                        i++;
                    }
                    else if (result[i].Contains("\"tags\""))
                    {
                        string tags = "";
                        i++;
                        // Each pass takes one tag key and its value and moves two tokens on. It
                        // stops once the previous or current token holds '}', giving "env:dev,"
                        // for {"env":"dev"} and an empty string for {}.
                        while (!result[i - 1].Contains("}") && !result[i].Contains("}"))
                        {
                            tags += result[i].Replace("\"", "").Replace("{", "");
                            tags += ":";
                            tags += result[i + 1].Replace("\"", "").Replace("}", "");
                            tags += ",";
                            i += 2;
                        }

                        resultListTemp.Add(new KeyValuePair<string, string>("Tags", tags));
                        i++;
                    }
                    else if (result[i].Contains("\"osType\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("OsType", result[i + 1].Replace("\"", "")));
                        i++;
                    }
                    else if (result[i].Contains("\"osState\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("OsState", result[i + 1].Replace("\"", "")));
                        i++;
                    }
                    else if (result[i].Contains("\"diskSizeGB\""))
                    {
                        // The size is numeric, so there are no quotes to strip.
                        resultListTemp.Add(new KeyValuePair<string, string>("DiskSizeGB", result[i + 1].ToString()));
                        i++;
                    }
                    else if (result[i].Contains("\"blobUri\""))
                    {
                        // The scheme colon splits a URI in two, e.g. "https" and "//host/x.vhd".
                        // Both parts are rejoined with ':' and i moves past them.
                        resultListTemp.Add(new KeyValuePair<string, string>("BlobUri", result[i + 1].Replace("\"", "") + ":" + result[(i + 2)].Replace("\"", "")));
                        i += 2;
                    }
                    else if (result[i].Contains("\"caching\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("Caching", result[i + 1].Replace("\"", "")));
                        i++;
                    }
                    else if (result[i].Contains("\"provisioningState\""))
                    {
                        resultListTemp.Add(new KeyValuePair<string, string>("ProvisioningState", result[i + 1].Replace("\"", "")));
                        i++;

                        // provisioningState closes each image record. Keys seen after the last one
                        // are not returned, and a record without it merges into the next.
                        resultList.Add(resultListTemp);
                        resultListTemp = new List<KeyValuePair<string, string>>();
                    }
                }

                return resultList;
            }
            catch (ArgumentException)
            {
                // Only ArgumentException gives an empty list. The Exception thrown for a failed
                // status passes through.
                return new List<List<KeyValuePair<string, string>>>();
            }
        }

        /// <summary>
        /// Adds an image at the specified URL using the provided content.
        /// </summary>
        /// <param name="url">The URL of the image.</param>
        /// <param name="content">The content of the image to be added.</param>
        /// <returns>A Task representing the asynchronous operation that returns a dictionary containing the added image information.</returns>
        public async Task<Dictionary<string, object>> AddImage(string url, StringContent content)
        {
            // A failed status throws with the reply body; otherwise the top-level reply properties
            // are returned.
            HttpResponseMessage response = await Client.PutAsync(url, content);
            string responseContent = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                // API error
                throw new Exception("Error: " + responseContent);
            }

            // Successful API call
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(responseContent);
        }

        /// <summary>
        /// Deletes an image from the specified URL.
        /// </summary>
        /// <param name="url">The URL of the image to be deleted.</param>
        /// <returns>A task representing the asynchronous operation. The task result is <c>true</c> if the image is successfully deleted; otherwise, <c>false</c>.</returns>
        public async Task<bool> DeleteImage(string url)
        {
            // Never returns false: a non-success status throws with the reply body.
            HttpResponseMessage response = await Client.DeleteAsync(url);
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
