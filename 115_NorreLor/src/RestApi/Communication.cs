/*
 * Sends JSON requests to a REST service and turns successful replies into typed objects. CallAsync
 * first gets a signed result from Sender.BuildSignedMessage using restApiGuid. It then builds a
 * fresh HttpClient for the call, adds accept, tenant and signature headers, and sends GET, POST,
 * DELETE or PUT to restApiUrl plus the route. A 200 or 201 reply is deserialized into T, and any
 * other outcome returns default(T). restApiUrl and restApiGuid are static and shared by every
 * call, so they must be set before the first request.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Net.Security;

namespace NorreLor.RestApi
{
    public static class Communication
    {
        /// <summary>
        /// Joined to each route by plain concatenation with no separator added, so a base ending in
        /// a slash plus the route items gives that base followed by items.
        /// </summary>
        public static string restApiUrl = "";
        /// <summary>
        /// Passed to BuildSignedMessage on every call, and the cipher and signature text it yields
        /// become request headers.
        /// </summary>
        public static string restApiGuid = "";
        private static Sender sender = new Sender();
        /// <summary>
        /// Replaced at the start of every CallAsync, and because it is static, a single value is
        /// shared by all calls.
        /// </summary>
        private static DigitalSignatureResult res = null;

        /// <summary>
        /// body is serialized only for POST and PUT. Any other MethodEnum value leaves the response
        /// null and yields default(T).
        /// </summary>
        public static async Task<T> CallAsync<T>(string route, MethodEnum methodType, object body = null, string tenantId = null)
        {
            try
            {
                res = sender.BuildSignedMessage(restApiGuid);

                using (var handler = new HttpClientHandler())
                {
                    handler.ClientCertificateOptions = ClientCertificateOption.Manual;
                    
                    using (var client = new HttpClient(handler))
                    {
                        // This sets a process-wide ServicePointManager value on every call, not a
                        // setting of this client alone.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        var contentType = new MediaTypeWithQualityHeaderValue("application/json");
                        client.DefaultRequestHeaders.Accept.Add(contentType);
                   
                        // A null or empty tenantId is sent as the string 0, so the header is
                        // present on every request.
                        client.DefaultRequestHeaders.Add("X-Tenant-Id", string.IsNullOrEmpty(tenantId) ? "0" : tenantId);
                        client.DefaultRequestHeaders.Add("CipherText", res.CipherText);
                        client.DefaultRequestHeaders.Add("SignatureText", res.SignatureText);
                        // One hour, well above HttpClient's 100-second default, so slow requests
                        // are awaited rather than cancelled early.
                        client.Timeout = new TimeSpan(1, 0, 0);
                        HttpResponseMessage responseStatusCode = null;


                        if (methodType == MethodEnum.GET)
                        {
                            responseStatusCode = await client.GetAsync(restApiUrl + route);
                        }
                        else if (methodType == MethodEnum.POST)
                        {
                            var stringContent = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented,
                            new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }),
                            Encoding.UTF8, "application/json");
                            responseStatusCode = await client.PostAsync(restApiUrl + route, stringContent);
                        }
                        else if (methodType == MethodEnum.DELETE)
                        {
                            responseStatusCode = await client.DeleteAsync(restApiUrl + route);
                        }
                        else if (methodType == MethodEnum.PUT)
                        {
                            var stringContent = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented,
                            new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }),
                            Encoding.UTF8, "application/json");
                            responseStatusCode = await client.PutAsync(restApiUrl + route, stringContent);
                        }


                        if (responseStatusCode != null)
                        {
                            // Only 200 and 201 are parsed. A 204, for example, skips this branch
                            // and ends at default(T).
                            if (responseStatusCode.StatusCode == HttpStatusCode.OK || responseStatusCode.StatusCode == HttpStatusCode.Created)
                            {
                                var responseContent = await responseStatusCode.Content.ReadAsStringAsync();
                                T responseObject = JsonConvert.DeserializeObject<T>(responseContent);
                                 return responseObject;
                            }

                            if (responseStatusCode.StatusCode == HttpStatusCode.BadRequest)
                            {
                                ErrorClassModel errorObject = new ErrorClassModel();
                                var errorFromApi = await responseStatusCode.Content.ReadAsStringAsync();
                                // The first backslash marks the split: for the body Bad input\name
                                // missing, Summarry gets Bad input and Details gets name missing.
                                // Text after a second backslash goes into neither field.
                                if (errorFromApi.Contains('\\'))
                                {
                                    string[] data = errorFromApi.Split('\\');
                                    errorObject.Summarry = data[0];
                                    errorObject.Details = data[1];
                                    errorObject.Statuscode = responseStatusCode.StatusCode.ToString();
                                }
                                else
                                {
                                    errorObject.Summarry = errorFromApi;
                                    errorObject.Statuscode = responseStatusCode.StatusCode.ToString();
                                }
                            }
                            if (responseStatusCode.StatusCode == HttpStatusCode.NotFound)
                            {
                                var errorFromApi = await responseStatusCode.Content.ReadAsStringAsync();
                                ErrorClassModel errorData = new ErrorClassModel { Summarry = errorFromApi, Statuscode = responseStatusCode.StatusCode.ToString() };
                            }
                        }
                        // Reached for every status other than 200 or 201, including 400 and 404
                        // after their bodies have been read.
                        return default(T);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }

    /// <summary>
    /// Holds a status code name and error text taken from a failed reply body.
    /// </summary>
    public class ErrorClassModel
    {
        public string Statuscode { get; set; }
        public string Summarry { get; set; }
        public string Details { get; set; }
        public string Path { get; set; }
        public string Pattern { get; set; }

        public ErrorClassModel()
        {
            // Defaults to a single backslash, the same character CallAsync splits 400 bodies on.
            Pattern = "\\";
        }
    }
}
