using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes
{
    /// <summary>
    /// HTTP methods that HttpClient on .NET Framework lacks.
    /// </summary>
    public static class HttpClientExtensions
    {
        /// <summary>
        /// Sends a PATCH request with the given content.
        /// </summary>
        public static Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent content)
        {
            return client.SendAsync(new HttpRequestMessage(new HttpMethod("PATCH"), requestUri) { Content = content });
        }
    }
}
