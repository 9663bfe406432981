using System;
using System.Net;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace RALVIDOR.WebApps.Classes
{
    public enum MethodEnum { GET, POST, DELETE, PUT }
    public static class Communication
    {
        /// <summary>
        /// Read once when the type initializes. Routes are appended with no separator, so "api" +
        /// "users" gives "apiusers".
        /// </summary>
        public static string URL = Custom.ConfigurationManager.AppSetting["WebAppsConfig:APIUrl"];

        static  RALVIDOR.WebApps.PlatformSafety.Sender sender = new PlatformSafety.Sender();
        /// <summary>
        /// Built once per process from the configured GUID. Every request then sends the same
        /// CipherText and SignatureText headers.
        /// </summary>
        static RALVIDOR.WebApps.PlatformSafety.DigitalSignatureResult res = sender.BuildSignedMessage(Custom.ConfigurationManager.AppSetting["WebAppsConfig:GUID"]);
        /// <summary>
        /// Yields default(T) on any status other than 200 or 201, on an unmatched method, and on
        /// any exception. Callers cannot tell a failure from a null body.
        /// </summary>
        public static async Task<T> CallAsync<T>(string route, MethodEnum methodType, object body = null, string tenantId = null)
        {
            try
            {

                using (HttpClientHandler handler = new HttpClientHandler())
                {
                    handler.ClientCertificateOptions = ClientCertificateOption.Manual;
                    using (var client = new HttpClient(handler))
                    {
                        // This setting is process-wide, and it is reassigned on every call.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;


                        MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
                        client.DefaultRequestHeaders.Accept.Add(contentType);
                        client.DefaultRequestHeaders.Add("X-Tenant-Id", tenantId);
                        client.DefaultRequestHeaders.Add("CipherText",res.CipherText);
                        client.DefaultRequestHeaders.Add("SignatureText", res.SignatureText);
                        // Allows each request up to one hour before it times out.
                        client.Timeout = new TimeSpan(1, 0, 0);
                        HttpResponseMessage responseStatusCode = null;
                        if (methodType == MethodEnum.GET)
                        {
                            responseStatusCode = await client.GetAsync(URL + route);
                        }
                        else if (methodType == MethodEnum.POST)
                        {
                            // A null body serializes as "null". Reference loops are dropped rather
                            // than throwing.
                            StringContent stringContent = new StringContent(JsonConvert.SerializeObject(body, Newtonsoft.Json.Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }), Encoding.UTF8, "application/json");
                            responseStatusCode = await client.PostAsync(URL + route, stringContent);
                        }

                        else if (methodType == MethodEnum.DELETE)
                        {
                            responseStatusCode = await client.DeleteAsync(URL + route);
                        }
                        else if (methodType == MethodEnum.PUT)
                        {
                            StringContent stringContent = new StringContent(JsonConvert.SerializeObject(body, Newtonsoft.Json.Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }), Encoding.UTF8, "application/json");
                            responseStatusCode = await client.PutAsync(URL + route, stringContent);
                        }

                        if (responseStatusCode != null)
                        {
                            if (responseStatusCode.StatusCode == HttpStatusCode.OK || responseStatusCode.StatusCode == HttpStatusCode.Created)
                            {
                                var result = await responseStatusCode.Content.ReadAsStringAsync();
                                // Response dates are parsed day first, so "03/04/..." reads as 3
                                // April.
                                const string DATETIMEFORMAT = "dd/MM/yyyy HH:mm:ss";
                                var dateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = DATETIMEFORMAT };
                                var responseObject = JsonConvert.DeserializeObject<T>(result, new[] { dateTimeConverter });
                                return responseObject;
                            }
                            else if (responseStatusCode.StatusCode == HttpStatusCode.BadRequest)
                            {
                                ErrorClassModel err = new ErrorClassModel();
                                var errfromAPI = await responseStatusCode.Content.ReadAsStringAsync();
                                // The text before the first backslash becomes Summarry and the
                                // second segment becomes Details. Further segments are dropped.
                                // The model is not returned, so the call still yields default.
                                if (errfromAPI.Contains('\\'))
                                {
                                    var data = errfromAPI.Split('\\');
                                    err.Summarry = data[0];
                                    err.Details = data[1];
                                    err.Statuscode = responseStatusCode.StatusCode.ToString();
                                }
                                else
                                {
                                    err.Summarry = errfromAPI;
                                    err.Statuscode = responseStatusCode.StatusCode.ToString();
                                }
                            }
                            else if (responseStatusCode.StatusCode == HttpStatusCode.NotFound)
                            {
                                var errfromAPI = await responseStatusCode.Content.ReadAsStringAsync();
                                ErrorClassModel err = new ErrorClassModel();
                                err.Summarry = errfromAPI;
                                err.Statuscode = responseStatusCode.StatusCode.ToString();
                            }
                        }

                        return default;
                    }
                }
            }
            catch (Exception)
            {
                return default;
            }

        }

    }

    public class ErrorClassModel
    {
        public ErrorClassModel()
        {
            // A single backslash, the same separator the 400 response is split on.
            Pattern = @"\";
        }
        public string Statuscode { get; set; }

        public string Summarry { get; set; }

        public string Details { get; set; }
        public string Path { get; set; }

        public string Pattern { get; set; }

    }
}
