/*
 * Sends one blocking HTTP call to a JSON service whose base address comes from application
 * settings, and turns a 200 or 201 reply into an object of the requested type. RunApi reads the
 * base address once and caches it in a static field. It builds a fresh handler and client for
 * every call and picks the verb from the Method enum. It serializes the body for POST and PUT, and
 * returns null for any other reply status.
 */
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace RALVIDOR.Classes.Helpers
{
    public static class RestApiRequest
    {
        /// <summary>
        /// Cached base address, read from the CompatibilityServiceBaseAddress app setting on first
        /// use and shared by all calls. The route is appended by plain string concatenation, so any
        /// slash between the two must already be in one of them.
        /// </summary>
        private static string _compatibilityServiceBaseAddress;

        public enum Method
        {
            GET, POST, DELETE, PUT
        }

        /// <summary>
        /// Returns object rather than T so that null can mean "no usable reply", and callers cast
        /// the result. Each verb call blocks on GetAwaiter().GetResult(), so network errors and the
        /// timeout come out of this method as exceptions, not as null.
        /// </summary>
        public static object RunApi<T>(Method methodType, string route, object body = null)
        {
            // If the setting is missing, the field stays null or empty and the lookup is repeated
            // on the next call.
            if (string.IsNullOrEmpty(_compatibilityServiceBaseAddress))
                _compatibilityServiceBaseAddress = ConfigurationManager.AppSettings["CompatibilityServiceBaseAddress"];

            using (HttpClientHandler httpHandler = new HttpClientHandler())
            {
                httpHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
                // Allows TLS 1.0, 1.1 and 1.2 for this handler only. No client certificate is
                // added here, even though manual selection is set.
                httpHandler.SslProtocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;

                using (HttpClient client = new HttpClient(httpHandler))
                {
                    MediaTypeWithQualityHeaderValue header = new MediaTypeWithQualityHeaderValue("application/json");
                    client.DefaultRequestHeaders.Accept.Add(header);
                    // Ten-second limit for the whole request; going past it throws out of the
                    // blocking wait below.
                    client.Timeout = new TimeSpan(0, 0, 10);

                    HttpResponseMessage response = null;

                    if (methodType == Method.GET)
                    {
                        response = client.GetAsync(_compatibilityServiceBaseAddress + route).GetAwaiter().GetResult();
                    }
                    else if (methodType == Method.POST)
                    {
                        // The body is always sent as indented JSON, even when it is null.
                        // Reference loops are skipped instead of making serialization throw.
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(body,
                           Formatting.Indented,
                           new JsonSerializerSettings { ReferenceLoopHandling =
                               ReferenceLoopHandling.Ignore }),
                           Encoding.UTF8, "application/json");
                        response = client.PostAsync(_compatibilityServiceBaseAddress + route, stringContent).GetAwaiter().GetResult();
                    }
                    else if (methodType == Method.DELETE)
                    {
                        response = client.DeleteAsync(_compatibilityServiceBaseAddress + route).GetAwaiter().GetResult();
                    }
                    else if (methodType == Method.PUT)
                    {
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(body,
                           Formatting.Indented,
                           new JsonSerializerSettings
                           {
                               ReferenceLoopHandling =
                               ReferenceLoopHandling.Ignore
                           }),
                           Encoding.UTF8, "application/json");
                        response = client.PutAsync(_compatibilityServiceBaseAddress + route, stringContent).GetAwaiter().GetResult();
                    }

                    // response stays null only when methodType is outside the four enum values,
                    // for example through an out-of-range cast; that case falls through to null.
                    if (response != null)
                    {
                        // 201 and 200 are deserialized the same way. Every other status, including
                        // 204, returns null without reading the body.
                        if (response.StatusCode == HttpStatusCode.Created)
                        {
                            var content = JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                            return content;
                        }
                        else if (response.StatusCode == HttpStatusCode.OK)
                        {
                            var content = JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                            return content;
                        }
                    }
                    return null;
                }
            }
        }
    }
}
