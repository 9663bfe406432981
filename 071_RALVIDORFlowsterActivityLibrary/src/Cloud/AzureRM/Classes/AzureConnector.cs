/*
 * Tests a session from ConnectToAzureRM by listing the subscription's resource groups through the
 * session's client, which already carries the bearer header; client and subscription id are copied
 * from the token at construction.
 */
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes
{
    public class AzureConnector : IAzureConnector
    {
        private HttpClient Client { get; set; }
        private string SubscriptionId { get; set; }

        public AzureConnector(AzureConnectionToken azureConnectionToken)
        {
            Client = azureConnectionToken.Client;
            SubscriptionId = azureConnectionToken.SubscriptionId;
        }

        /// <summary>
        /// Returns false for any non-success status rather than throwing; only exceptions from
        /// GetAsync itself, such as a failed connection, are rethrown wrapped with the class name.
        /// </summary>
        public async Task<bool> TestConnection()
        {
            bool result = false;

            try
            {
                string uriString = $"https://management.azure.com/subscriptions/{SubscriptionId}/resourceGroups?api-version=2021-04-01";

                HttpResponseMessage response = await Client.GetAsync(uriString);
                if (response.IsSuccessStatusCode)
                {
                    result = true;
                }
            }
            catch(Exception e)
            {
                throw new Exception($"An error occured during '{this.GetType().Name}'", e);
            }

            return result;
        }
    }
}
