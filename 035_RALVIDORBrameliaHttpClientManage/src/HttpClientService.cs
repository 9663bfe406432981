/*
 * Sends JSON requests to one base address and turns the reply into a typed object. All four public
 * verb methods forward to Call. Call builds a fresh handler and client for each request, adds a
 * JSON Accept header and an optional tenant header, sends the request, and deserializes the body
 * only for 200 or 201 replies. The base address is set once in the constructor and is the only
 * state shared between calls. The three subclasses differ only in which configured address they
 * pass in.
 */
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.HttpClientManagementService
{
    public class HttpClientService : ILoggingHttpClientService, ICompatibilityHttpClientService, IEventingHttpClientService
    {
        public string BaseAddress { get; private set; }

        /// <summary>
        /// The base address is stored as given; Call joins it to each route with a single slash.
        /// </summary>
        public HttpClientService(string baseAddress)
        {
            BaseAddress = baseAddress;
        }

        #region ILoggingHttpClientService
        /// <summary>
        /// The body is accepted but not sent, because Call issues GET without content.
        /// </summary>
        public async Task<T> Get<T>(string route, object body = null, int tenantId = -1)
        {
            return await Call<T>(HttpClientMethodEnum.GET, route, body, tenantId);
        }

        public async Task<T> Put<T>(string route, object body = null, int tenantId = -1)
        {
            return await Call<T>(HttpClientMethodEnum.PUT, route, body, tenantId);
        }

        public async Task<T> Post<T>(string route, object body = null, int tenantId = -1)
        {
            return await Call<T>(HttpClientMethodEnum.POST, route, body, tenantId);
        }

        /// <summary>
        /// The body is accepted but not sent, because Call issues DELETE without content.
        /// </summary>
        public async Task<T> Delete<T>(string route, object body = null, int tenantId = -1)
        {
            return await Call<T>(HttpClientMethodEnum.DELETE, route, body, tenantId);
        }
        #endregion

        #region private
        /// <summary>
        /// Returns default(T) rather than throwing for any status other than 200 or 201, such as
        /// 204 or 404, and for a method value outside the four handled verbs.
        /// </summary>
        private async Task<T> Call<T>(HttpClientMethodEnum methodType, string route, object body = null, int tenantId = -1)
        {
            using (HttpClientHandler handler = new HttpClientHandler())
            {
                handler.ClientCertificateOptions = ClientCertificateOption.Manual;
                handler.SslProtocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;
                // Accepts a server certificate only when the platform reports no SSL policy
                // errors.
                handler.ServerCertificateCustomValidationCallback =
                (HttpRequestMessage message, X509Certificate2 cert, X509Chain chain, SslPolicyErrors errors) =>
                {
                    return errors == SslPolicyErrors.None;
                };
                using (HttpClient client = new HttpClient(handler))
                {
                    MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
                    client.DefaultRequestHeaders.Accept.Add(contentType);
                    client.Timeout = new TimeSpan(0, 10, 0); // 10 minutes
                    // A tenantId of -1 is the sentinel for no tenant, so the header is omitted;
                    // for example, tenantId 5 sends X-Tenant-Id: 5.
                    if (tenantId != -1)
                    {
                        client.DefaultRequestHeaders.Add("X-Tenant-Id", tenantId.ToString());
                    }

                    HttpResponseMessage response = null;
                    // No slashes are trimmed, so base B and route items/3 give B/items/3, while a
                    // route starting with a slash gives a double slash.
                    string url = BaseAddress + "/" + route;

                    if (methodType == HttpClientMethodEnum.GET)
                    {
                        response = await client.GetAsync(url);
                    }
                    else if (methodType == HttpClientMethodEnum.POST)
                    {
                        // A null body serializes to the JSON literal null. With
                        // ReferenceLoopHandling.Ignore, a property that loops back to an object
                        // already being written is skipped rather than causing an exception.
                        var content = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }), Encoding.UTF8, "application/json");

                        response = await client.PostAsync(url, content);
                    }
                    else if (methodType == HttpClientMethodEnum.DELETE)
                    {
                        response = await client.DeleteAsync(url);
                    }
                    else if (methodType == HttpClientMethodEnum.PUT)
                    {
                        var content = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }), Encoding.UTF8, "application/json");

                        response = await client.PutAsync(url, content);
                    }

                    // The response stays null only when methodType matched none of the four
                    // branches.
                    if (response != null)
                    {
                        // Created and OK are read and deserialized the same way; a non-JSON body
                        // makes DeserializeObject throw.
                        if (response.StatusCode == HttpStatusCode.Created)
                        {
                            return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                        }
                        else if (response.StatusCode == HttpStatusCode.OK)
                        {
                            return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                        }
                    }

                    return default(T);
                }
            }
        }
        #endregion
    }
}
