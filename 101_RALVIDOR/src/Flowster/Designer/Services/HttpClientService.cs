/*
 * Sends every designer request to the REST API and turns the reply into a typed result or a thrown
 * error. Callers use PostAsync or GetAsync, which go through CallAsync. CallAsync picks either one
 * shared HttpClient or a fresh client disposed after the call, according to the
 * UseStaticHttpConnection setting. ProcessRequest then sets the auth, tenant and user headers,
 * sends the request, retries once after a token refresh on 401, and maps the status code to a
 * result or an exception. All state is static and shared by every caller: the bearer token and
 * user details stored by SetToken, the signed platform message used when no token is set, and the
 * retry counter.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.PlatformSafety;
using RALVIDOR.Helpers.Cryptography;
using Google.Apis.Auth.OAuth2;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Formatters;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using static RALVIDOR.Flowster.Designer.Classes.GlobalData;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.IdentityModel.Tokens.Jwt;

namespace RALVIDOR.Flowster.Designer.Services
{
    public static class HttpClientService
    {
        /// <summary>
        /// Counts refresh-triggered resends for the current request. ProcessRequest resets it to 0
        /// on entry and sets it to 1 after one successful refresh, so a second 401 ends the loop.
        /// </summary>
        private static int _retryCount = 0;
        /// <summary>
        /// Read once when the class is first used. RefreshSettings reloads it, which changes the
        /// client mode that later calls pick.
        /// </summary>
        private static Settings _useStaticHttpConection = App.GetSettings();
        private static Sender sender = new Sender();
        /// <summary>
        /// Built once, at type initialization, from the platform guid, so GlobalData must already
        /// hold that guid by then. Its CipherText and SignatureText are the headers sent while no
        /// access token is set.
        /// </summary>
        static DigitalSignatureResult res = sender.BuildSignedMessage(GlobalData.Instance.PlatformGuid);
        private static string _accessToken { get; set; }
        private static object _tenantId { get; set; }
        private static string _userName { get; set; }
        private static string _domain { get; set; }
        private static string _expiration { get; set; }
        /// <summary>
        /// Expiry in UTC, taken from the JWT's ValidTo by SetToken and compared in CallAsync.
        /// </summary>
        private static DateTime _expDate { get; set; }

        /// <summary>
        /// Shared client, created on the first GetClient call in static mode and kept afterwards,
        /// even if RefreshSettings later switches the mode.
        /// </summary>
        static HttpClient _httpClient;

        private static HttpClient GetClient()
        {
            // In non-static mode each call builds a new handler and client, and CallAsync disposes
            // that client after one request.
            if (!_useStaticHttpConection.UseStaticHttpConnection)
            {
                //https://docs.microsoft.com/en-us/dotnet/framework/network-programming/tls

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // Server certificates are accepted only when the validation reports no SSL policy
                // errors.
                ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

                var handler = new HttpClientHandler();

                var client = new HttpClient(handler);

                var defaultMediaType = new MediaTypeWithQualityHeaderValue("application/json");
                client.DefaultRequestHeaders.Accept.Add(defaultMediaType);
                // One-hour timeout in place of HttpClient's default of 100 seconds.
                client.Timeout = new TimeSpan(hours: 1, 0, 0); //3600 seconds

                return client;
            }
            else 
            { 
                if(_httpClient == null)
                {
                //https://docs.microsoft.com/en-us/dotnet/framework/network-programming/tls

                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

                    // This handler's own per-request callback also requires that there be no
                    // policy errors.
                    var handler = new HttpClientHandler()
                    {
                    ClientCertificateOptions = ClientCertificateOption.Manual,
                    ServerCertificateCustomValidationCallback =
                         (httpRequestMessage, cert, cetChain, policyErrors) =>
                         {
                             return policyErrors == SslPolicyErrors.None;
                         }

                };
                    _httpClient = new HttpClient(handler);

                    // The Accept header set here is cleared and added again by ProcessRequest on
                    // every attempt.
                    var defaultMediaType = new MediaTypeWithQualityHeaderValue("application/json");
                    _httpClient.DefaultRequestHeaders.Accept.Add(defaultMediaType);
                    _httpClient.Timeout = new TimeSpan(hours: 1, 0, 0); //3600 seconds
                }
                

                return _httpClient;
            }
            
        }

        internal static void RefreshSettings()
        {
            // Only clients obtained after this call are affected. An existing shared client keeps
            // being reused.
            _useStaticHttpConection = App.GetSettings();
        }

        internal static void SetToken(JWTToken token)
        {
            _accessToken = token.AccessToken;
            _expiration = token.ExpiresIn;
            _tenantId = Globals.TenantId;
            _domain = token.Domain;            
            _userName = token.UserName;
            // ReadToken only parses the JWT. ValidTo is its expiry in UTC. A null or malformed
            // AccessToken makes this throw, after the other fields have already been assigned.
            _expDate = new JwtSecurityTokenHandler().ReadToken(_accessToken).ValidTo;
        }

        public static string GetUserDomain()
        {
            return $@"{_domain}\{_userName}";
        }

        public static async Task<T> PostAsync<T>(string route, object body = null)
        {
            return await CallAsync<T>(route, MethodEnum.POST, body);
        }

        public static async Task<T> GetAsync<T>(string route, object body = null)
        {
            return await CallAsync<T>(route, MethodEnum.GET, body);
        }

        public static async Task<T> CallAsync<T>(string route, MethodEnum methodType, object body = null)
        {
            // The expiry is checked only once a token is set, because _expDate has no meaningful
            // value before SetToken.
            if (!string.IsNullOrWhiteSpace(_accessToken))
            {
                //not sure that we need this but I've put it as a precaution
                if (_expDate < DateTime.UtcNow.AddMinutes(1))


                {
                    // The label is shown when the token has less than a minute left; for example,
                    // 40 seconds remaining already shows Token expired. The request is still sent,
                    // and a resulting 401 goes to the refresh path in ProcessRequest.
                    App.mainWindow.ui_controllerErrorLabel.Visibility = System.Windows.Visibility.Visible;
                    App.mainWindow.ui_controllerErrorLabel.Text = "Token expired";
                }
            }

            if (_useStaticHttpConection.UseStaticHttpConnection)
            {
                // The shared client is not disposed here, so it stays usable for later calls.
                return await ProcessRequest<T>(GetClient(),route, methodType, body);
            }
            else
            {
                var client = GetClient();
                try
                {
                    // The fresh client is disposed as soon as the awaited request finishes.
                    using (client)
                    {
                        return await ProcessRequest<T>(client, route, methodType, body);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    client = null;
                }   
                
            }                
        }

        private static async Task<T> ProcessRequest<T>(HttpClient client, string route, MethodEnum methodType, object body = null)
        {
            // Outgoing JSON carries $type metadata for objects, with short assembly names, and
            // writes dates as day/month/year with a 24-hour time.
            JsonSerializerSettings serializerSettings = new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.All,
                TypeNameAssemblyFormat = FormatterAssemblyStyle.Simple,
                DateFormatString = "dd/MM/yyyy HH:mm:ss"
                , ReferenceLoopHandling = ReferenceLoopHandling.Ignore

            };

            _retryCount = 0;
            HttpResponseMessage responseStatusCode;

            while (true)
            {

                var defaultMediaType = new MediaTypeWithQualityHeaderValue("application/json");
                // Headers are rebuilt from scratch on each attempt, so a token stored during a
                // refresh is used on the resend. It also keeps header values from an earlier call
                // on the shared client from accumulating.
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Accept.Add(defaultMediaType);
                if (_accessToken != null)
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _accessToken);
                }
                else
                {
                    // With no bearer token, the signed platform message built at type
                    // initialization is sent instead.
                    client.DefaultRequestHeaders.Add("CipherText", res.CipherText);
                    client.DefaultRequestHeaders.Add("SignatureText", res.SignatureText);
                }
                // The tenant id is read from Globals on every attempt, not from the value SetToken
                // saved.
                client.DefaultRequestHeaders.Add("X-Tenant-Id", Globals.TenantId.ToString());
                client.DefaultRequestHeaders.Add("__IsFromFlowsterInternal__", "");

                // A non-blank user name is AES-encrypted with a key obtained from Globals.
                // Otherwise the blank or null value is sent as it is.
                if (!string.IsNullOrWhiteSpace(_userName))
                    client.DefaultRequestHeaders.Add("UserName", Encrypt.WithAES(_userName, Globals.GetString(Globals.lsb)));// We encryption _username, we descryption in RestApi Controller
                else
                    client.DefaultRequestHeaders.Add("UserName", _userName);


                client.DefaultRequestHeaders.Add("Domain", _domain);

                // The external token and id are added together, and only when the token is
                // non-empty.
                if (!string.IsNullOrEmpty(Classes.Globals.ExternalToken))
                {
                    client.DefaultRequestHeaders.Add("ExternalToken", Classes.Globals.ExternalToken);
                    client.DefaultRequestHeaders.Add("ExternalId", Classes.Globals.ExternalId);
                }



                responseStatusCode = null;

                try
                {
                    if (methodType == MethodEnum.GET)
                    {
                        responseStatusCode = await client.GetAsync(App.RestApiAddress + route);
                    }
                    else if (methodType == MethodEnum.POST)
                    {
                        StringContent postContent = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented, serializerSettings), Encoding.UTF8, "application/json");
                        responseStatusCode = await client.PostAsync(App.RestApiAddress + route, postContent);
                    }
                    else if (methodType == MethodEnum.DELETE)
                    {
                        responseStatusCode = await client.DeleteAsync(App.RestApiAddress + route);
                    }
                    else if (methodType == MethodEnum.PUT)
                    {
                        StringContent postContent = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented, serializerSettings), Encoding.UTF8, "application/json");
                        responseStatusCode = await client.PutAsync(App.RestApiAddress + route, postContent);
                    }
                }
                catch (Exception e)
                {
                    // A failure while sending leaves the response null. This block then throws an
                    // exception whose message is an ErrorClassModel serialized as JSON, with the
                    // inner exception's message (or the outer one) and all double quotes removed.
                    if (responseStatusCode == null)
                    {
                        throw new Exception(JsonConvert.SerializeObject(new ErrorClassModel
                        {
                            Summarry = e.InnerException?.Message.ToString().Replace($"\"", "") ?? e.Message.Replace($"\"", ""),
                        }));
                    }
                }

                if (responseStatusCode != null)
                {
                    // Only a first 401 on a token-authenticated call triggers a refresh. For
                    // example: 401, refresh succeeds, resend, 401 again. _retryCount is now 1, so
                    // the loop breaks and the 401 falls through to return default(T).
                    if (responseStatusCode.StatusCode == HttpStatusCode.Unauthorized
                        && !string.IsNullOrWhiteSpace(_accessToken)
                        && _retryCount == 0)
                    {
                        bool refreshed = await AuthService.RefreshToken();
                        if (refreshed)
                        {
                            _retryCount = 1;
                        }
                        else
                        {
                            // A failed refresh keeps the 401 response and leaves the loop.
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    // Reached only when the method value matched none of the four branches, so
                    // nothing was sent.
                    return default(T);
                }
            }

            // 200 and 201 replies are read without type-name handling, using the same date format
            // as requests.
            if (responseStatusCode.StatusCode == HttpStatusCode.OK || responseStatusCode.StatusCode == HttpStatusCode.Created)
            {
                JsonSerializerSettings deserializerSettings = new JsonSerializerSettings()
                {                                        
                    DateFormatString = "dd/MM/yyyy HH:mm:ss",
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                };

                var jsonResult = JsonConvert.DeserializeObject<T>(await responseStatusCode.Content.ReadAsStringAsync(), deserializerSettings);
                return jsonResult;
            }
            else if (responseStatusCode.StatusCode == HttpStatusCode.BadRequest)
            {
                ErrorClassModel errorClass = new ErrorClassModel();
                string result = await responseStatusCode.Content.ReadAsStringAsync();
                
                // A backslash splits the body into summary and details. For example, the body Bad
                // input\Name empty gives Summarry Bad input and Details Name empty. Text after a
                // second backslash is dropped, and quotes are stripped from both parts.
                if (result.Contains('\\'))
                {
                    string[] res = result.Split('\\');
                    errorClass.Summarry = res[0]?.Replace($"\"", "");                    
                    errorClass.Details = res[1]?.Replace($"\"", "");                    
                    errorClass.Statuscode = responseStatusCode.StatusCode.ToString();
                }
                else
                {
                    errorClass.Summarry = result?.Replace($"\"", "");
                    errorClass.Statuscode = responseStatusCode.StatusCode.ToString();
                }
                    

                // Callers receive the ErrorClassModel as JSON text in the exception message.
                throw new Exception(JsonConvert.SerializeObject(errorClass));
            }
            else if (responseStatusCode.StatusCode == HttpStatusCode.NotFound)
            {
                string result = await responseStatusCode.Content.ReadAsStringAsync();

                throw new Exception(JsonConvert.SerializeObject(new ErrorClassModel
                {
                    Summarry = result?.Replace($"\"", ""),
                    Statuscode = responseStatusCode.StatusCode.ToString()
                }));
            }

            // Any other status returns default(T): null for lists and objects, false for bool, 0
            // for int. Examples are 401 after a failed refresh, 403 and 500.
            return default(T);
        }

       




        /// <summary>
        /// ProcessRequest handles only these four verbs, and only POST and PUT send the body.
        /// </summary>
        public enum MethodEnum { GET, POST, DELETE, PUT};
    }
}
