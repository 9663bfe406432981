/*
 * Carries the authenticated HTTP client and subscription id from ConnectToAzureRM to the Resource
 * Manager classes.
 */
using System.Net.Http;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes
{
    public class AzureConnectionToken
    {
        public HttpClient Client { get; set; }

        public string SubscriptionId { get; set; } = string.Empty;
    }
}
