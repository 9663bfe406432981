using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes
{
    /// <summary>
    /// Provides the token for Azure API authentication
    /// </summary>
    public class AzureConnectionToken
    {
        /// <summary>
        /// The HTTP client used for the Azure API connection.
        /// </summary>
        public HttpClient Client { get; set; }

        /// <summary>
        /// The subscription ID of the Azure instance.
        /// </summary>
        public string SubscriptionId { get; set; } = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="AzureConnectionToken"/> class.
        /// </summary>
        /// <param name="client">The HTTP client used for the Azure API connection.</param>
        /// <param name="subscriptionId">The subscription ID of the Azure instance.</param>
        public AzureConnectionToken(HttpClient client, string subscriptionId)
        {
            this.Client = client;
            this.SubscriptionId = subscriptionId;
        }

        /// <summary>
        /// Creates an authentication token using the specified HTTP client and content.
        /// </summary>
        /// <param name="client">The HTTP client used for the token creation.</param>
        /// <param name="content">The content for the token creation.</param>
        /// <returns>A string representing the authentication token.</returns>
        public async Task<string> CreateToken(HttpClient client, FormUrlEncodedContent content)
        {
            // Posts the form content to the organizations token endpoint and returns the
            // access_token value as plain text rather than parsing the JSON.
            try
            {
                HttpResponseMessage response = await client.PostAsync("https://login.microsoftonline.com/organizations/oauth2/v2.0/token", content);
                string responseContent = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception("Error: " + responseContent);
                }

                // The key with its quotes and colon is 15 characters, so +16 also skips the
                // opening quote of the value. A key at index 10 puts the value start at 26.
                int startIndex = responseContent.IndexOf("\"access_token\":");
                // Everything from the value to the end of the reply is kept, and only quotes,
                // braces and spaces are removed. The result is the token alone only when
                // access_token is the last field.
                string accessToken = responseContent.Substring(startIndex + 16).Replace("\"", "").Replace("}", "").Replace(" ", "");

                return accessToken;
            }
            catch (ArgumentException)
            {
                // A start beyond the reply length makes Substring throw
                // ArgumentOutOfRangeException, which ends here as an empty token. A failed status
                // still throws.
                return "";
            }
        }
    }
}
