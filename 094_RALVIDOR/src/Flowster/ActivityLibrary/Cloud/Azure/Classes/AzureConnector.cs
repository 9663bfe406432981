using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes
{
    /// <summary>
    /// Represents a connector to Azure.
    /// </summary>
    public class AzureConnector : IAzureConnector
    {
        /// <summary>
        /// The HTTP client used for sending requests.
        /// </summary>
        private HttpClient Client { get; set; }

        /// <summary>
        /// The subscription ID associated with the Azure instance.
        /// </summary>
        private string SubscriptionId { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AzureConnector"/> class.
        /// </summary>
        /// <param name="azureConnectionToken">The Azure connection token.</param>
        public AzureConnector(AzureConnectionToken azureConnectionToken)
        {
            // Shares the token's HttpClient, so every request carries whatever headers that client
            // holds.
            this.Client = azureConnectionToken.Client;
            this.SubscriptionId = azureConnectionToken.SubscriptionId;
        }

        /// <summary>
        /// Tests the connection to Azure.
        /// </summary>
        /// <returns><c>true</c> if the connection is successful, <c>false</c> otherwise.</returns>
        public async Task<bool> TestConnection()
        {
            bool success = false;

            try
            {
                // Listing resource groups serves as the probe. A non-success status yields false;
                // only exceptions from the call itself are rethrown, wrapped with the class name.
                HttpResponseMessage response = await this.Client.GetAsync("https://management.azure.com/subscriptions/" + this.SubscriptionId + "/resourceGroups?api-version=2021-04-01");
                if (response.IsSuccessStatusCode) success = true;
            }
            catch (Exception e)
            {
                throw new Exception("An error occured during '" + this.GetType().Name + "'", e);
            }

            return success;
        }
    }
}
