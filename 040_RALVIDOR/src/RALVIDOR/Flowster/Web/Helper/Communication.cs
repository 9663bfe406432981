/*
 * Sends JSON requests to a REST service whose base address comes from configuration, and turns
 * successful replies into typed objects. The static fields are set once when the class is first
 * used. The signed message built from the configured GUID is sent as the same two headers on every
 * call. Each call builds its own handler and client, picks the HTTP verb from the method enum, and
 * returns default(T) for any other status, for an unknown verb, or when any exception is thrown.
 */
using RALVIDOR.Flowster.Web.PlatformSafety;
using RALVIDOR.Flowster.Web.Infrastructure.Enums;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

// Communication class to make calls to RestApi 

namespace RALVIDOR.Flowster.Web.Helper
{
    public class WebAppsConfig
    {
        public string ApplicationName { get; set; }
        public int APIUrl { get; set; }
    }

    public static class Communication
    {
        /// <summary>
        /// Shared by all calls; CallAsync normalises this value in place on each request.
        /// </summary>
        public static string URL = Custom.ConfigurationManager.AppSetting["RestApiOptions:LoggingServiceBaseAddress"];
        static Sender sender = new Sender();
        /// <summary>
        /// Built once at type initialisation, so every request carries the same CipherText and
        /// SignatureText values until the process restarts.
        /// </summary>
        static DigitalSignatureResult res = sender.BuildSignedMessage(Custom.ConfigurationManager.AppSetting["RestApiOptions:GUID"]);
        /// <summary>
        /// Callers cannot tell a failed call from a genuine default reply: for
        /// CallAsync&lt;bool&gt; both come back as false. When tenantId is null, the X-Tenant-Id
        /// header is still added.
        /// </summary>
        public async static Task<T> CallAsync<T>(string route, MethodEnum methodType, object body = null, string tenantId = null)
        {
            try
            {
                using (var handler = new HttpClientHandler())
                {
                    handler.ClientCertificateOptions = ClientCertificateOption.Manual;
                    // The server certificate is accepted only when the platform's own chain and
                    // name checks report no errors.
                    handler.ServerCertificateCustomValidationCallback = (message, cert, chain, errors) => { return errors == SslPolicyErrors.None; };
                    using (var client = new HttpClient(handler))
                    {
                        // These ServicePointManager settings are process-wide and affect the
                        // legacy networking stack, not just this client.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback((message, cert, chain, errors) => { return errors == SslPolicyErrors.None; });
                        var contentType = new MediaTypeWithQualityHeaderValue("application/json");
                        client.DefaultRequestHeaders.Accept.Add(contentType);
                        client.DefaultRequestHeaders.Add("X-Tenant-Id", tenantId);

                        client.DefaultRequestHeaders.Add("CipherText", res.CipherText);
                        client.DefaultRequestHeaders.Add("SignatureText", res.SignatureText);

                        // Long-running service operations are allowed up to an hour before the
                        // client cancels the request.
                        client.Timeout = TimeSpan.FromHours(1);
                        HttpResponseMessage responseStatusCode = null;
                        URL = URL.TrimEnd('/') + "/";
                        if (methodType == MethodEnum.GET)
                        {
                            responseStatusCode = await client.GetAsync(URL + route);


                        }
                        else if (methodType == MethodEnum.POST)
                        {
                            // Indented JSON is sent, and reference loops are ignored so object
                            // graphs with back-references still serialise instead of throwing.
                            var stringContent = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }), Encoding.UTF8, "application/json");
                            responseStatusCode = await client.PostAsync(URL + route, stringContent);
                        }

                        else if (methodType == MethodEnum.DELETE)
                        {
                            responseStatusCode = await client.DeleteAsync(URL + route);
                        }


                        else if (methodType == MethodEnum.PUT)
                        {
                            var stringContent = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }), Encoding.UTF8, "application/json");
                            responseStatusCode = await client.PutAsync(URL + route, stringContent);
                        }

                        if (responseStatusCode != null)
                        {
                            // Only 200 and 201 are treated as success; other 2xx codes such as 204
                            // fall through to default(T).
                            if (responseStatusCode.StatusCode == System.Net.HttpStatusCode.OK || responseStatusCode.StatusCode == System.Net.HttpStatusCode.Created)
                            {
                                string resul = await responseStatusCode.Content.ReadAsStringAsync();
                                T responseObject = JsonConvert.DeserializeObject<T>(resul);
                                return responseObject;
                            }
                            else if (responseStatusCode.StatusCode == System.Net.HttpStatusCode.BadRequest)
                            {
                                ErrorClassModel errorClassModel = new ErrorClassModel();
                                string errorFromApi = await responseStatusCode.Content.ReadAsStringAsync();
                                // The body is split on backslashes: "Bad input\Field X" gives
                                // Summarry "Bad input" and Details "Field X". Any further segments
                                // are not kept.
                                if (errorFromApi.Contains("\\"))
                                {
                                    var data = errorFromApi.Split('\\');
                                    errorClassModel.Summarry = data[0];
                                    errorClassModel.Details = data[1];
                                    errorClassModel.Statuscode = responseStatusCode.StatusCode.ToString();

                                }
                                else
                                {
                                    errorClassModel.Summarry = errorFromApi;
                                    errorClassModel.Statuscode = responseStatusCode.StatusCode.ToString();
                                }


                            }

                            else if (responseStatusCode.StatusCode == System.Net.HttpStatusCode.NotFound)
                            {
                                string errorFromApi = await responseStatusCode.Content.ReadAsStringAsync();
                                ErrorClassModel errorClassModel = new ErrorClassModel();
                                errorClassModel.Summarry = errorFromApi;
                                errorClassModel.Statuscode = responseStatusCode.StatusCode.ToString();

                            }
                        }
                        // The 400 and 404 branches only fill a local model, so those statuses also
                        // end here.
                        return default(T);
                    }
                }
            }
            catch (Exception)
            {

                return default(T);
            }
        }
    }

    /// <summary>
    /// Holds an error reply split into a summary and details. Pattern is the same backslash
    /// character that CallAsync splits on.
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
            Pattern = @"\";
        }
    }
}
