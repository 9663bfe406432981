using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Classes
{
    /// <summary>Calls the cluster's API server (its REST paths) with a bearer token.</summary>
    public class KubernetesClient : IDisposable
    {
        private readonly HttpClient http;

        public KubernetesClient(string apiServerUrl, string token)
        {
            http = new HttpClient { BaseAddress = new Uri(apiServerUrl.TrimEnd('/')) };
            if (!string.IsNullOrEmpty(token))
            {
                http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
        }

        /// <summary>GETs the path and returns the response text; an error status throws with the server's reply.</summary>
        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, path));
        }

        /// <summary>PUTs the body as JSON to the path and returns the response text.</summary>
        public string Put(string path, object body)
        {
            return Send(new HttpRequestMessage(HttpMethod.Put, path) { Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json") });
        }

        private string Send(HttpRequestMessage request)
        {
            using (request)
            using (var response = http.SendAsync(request).GetAwaiter().GetResult())
            {
                var text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase + ": " + text);
                }
                return text;
            }
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
