/*
 * Wraps one HttpClient that is set up once with authentication, tenant and user headers, and sends
 * JSON requests to a REST API. The four public verb methods all pass through CallAsync, which
 * picks the HTTP call, serializes any body to JSON, and turns the response into a T. A 200 or 201
 * response is deserialized. A 400, 404 or 500 response throws with the response body as the
 * message. Any other status yields default(T). SetHeaders changes the shared default headers, so
 * it affects every later request made through this instance.
 */
using RALVIDOR.Flowster.Web.Infrastructure.Enums;
using RALVIDOR.Flowster.Web.Infrastructure.Exceptions;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json.Serialization;


namespace RALVIDOR.Flowster.Web.Services.Services
{
    public class HttpClientService : IHttpClientService
    {
        /// <summary>
        /// Holds the client whose default headers, timeout and base address are fixed by the
        /// constructor and changed by SetHeaders.
        /// </summary>
        private readonly HttpClient _httpClient;

        public HttpClientService(HttpClient httpClient, AppSettings appSettings)
        {
            _httpClient = httpClient;
            // The ten-minute timeout applies to every request sent through this client.
            _httpClient.Timeout = TimeSpan.FromMinutes(10);

            // The Bearer header is only set when a token is present, so requests without one carry
            // no Authorization header.
            if (appSettings.AccessToken != null)
            {
                _httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", appSettings.AccessToken);
            }

            _httpClient.DefaultRequestHeaders.Add("X-Tenant-Id", appSettings.TenantId.ToString());
            _httpClient.DefaultRequestHeaders.Add("__IsFromFlowsterInternal__", "");
            string porFormattedValue = appSettings.UserName;
            // A non-empty user name is encrypted before it is sent. Otherwise the raw value goes
            // into the header unchanged.
            if (porFormattedValue != "")
            {
                porFormattedValue = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(appSettings.UserName, Globals.GetString(Globals.lsb));
            }
            // The external id header is only added alongside a non-empty external token.
            if (!string.IsNullOrEmpty(appSettings.ExternalAccessToken))
            {
                _httpClient.DefaultRequestHeaders.Add("ExternalToken", appSettings.ExternalAccessToken);
                _httpClient.DefaultRequestHeaders.Add("ExternalId", appSettings.ExternalId);
            }
            _httpClient.DefaultRequestHeaders.Add("UserName", porFormattedValue);
            _httpClient.DefaultRequestHeaders.Add("Domain", appSettings.Domain);

            // Without a base address, routes passed to the verb methods must be absolute URIs.
            if (!string.IsNullOrEmpty(appSettings.RestApiAddress))
            {
                _httpClient.BaseAddress = new Uri(appSettings.RestApiAddress);
            }
        }

        /// <summary>
        /// Replaces a default header for all later requests. Any existing value is removed first,
        /// so the new value does not sit beside an old one. Values are HTML-encoded. UserName is
        /// also encrypted, unlike the constructor, which encrypts without HTML-encoding.
        /// </summary>
        public void SetHeaders(string key, string value)
        {
            try
            {
                // Any exception thrown by Remove is swallowed, so adding the header still goes
                // ahead.
                _httpClient.DefaultRequestHeaders.Remove(key);
            }
            catch
            {
            }

            if (key == "UserName")
            {
                string por = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(HttpUtility.HtmlEncode(value), Globals.GetString(Globals.lsb));
                // TryAddWithoutValidation skips header format checks, so the encrypted text is
                // stored as given.
                _httpClient.DefaultRequestHeaders.TryAddWithoutValidation(key, por);
            }
            else
            {
                _httpClient.DefaultRequestHeaders.TryAddWithoutValidation(key, HttpUtility.HtmlEncode(value));
            }
        }

        /// <summary>
        /// GET sends no body, so the body argument has no effect here. DELETE behaves the same way.
        /// </summary>
        public async Task<T> GetAsync<T>(string route, object body = null, bool deserializeDerivedTypes = false)
        {
            return await CallAsync<T>(route, MethodEnum.GET, body, deserializeDerivedTypes);
        }

        public async Task<T> PutAsync<T>(string route, object body = null, bool deserializeDerivedTypes = false)
        {
            return await CallAsync<T>(route, MethodEnum.PUT, body, deserializeDerivedTypes);
        }

        public async Task<T> PostAsync<T>(string route, object body = null, bool deserializeDerivedTypes = false)
        {
            return await CallAsync<T>(route, MethodEnum.POST, body, deserializeDerivedTypes);
        }

        public async Task<T> DeleteAsync<T>(string route, object body = null, bool deserializeDerivedTypes = false)
        {
            return await CallAsync<T>(route, MethodEnum.DELETE, body, deserializeDerivedTypes);
        }

        /// <summary>
        /// Returns a T only for 200 or 201. It throws for 400, 404 and 500 and for a missing
        /// response, and returns default(T) for every other status, such as 204 or 401.
        /// </summary>
        private async Task<T> CallAsync<T>(string route, MethodEnum methodType, object body = null, bool deserializeDerivedTypes = false)
        {
            // This stays null if the POST branch catches an exception or the method value matches
            // no branch. That later leads to the unreachable-API exception.
            HttpResponseMessage responseStatusCode = null;
            if (methodType == MethodEnum.GET)
            {
                responseStatusCode = await _httpClient.GetAsync(route);
            }
            else if (methodType == MethodEnum.POST)
            {
                try
                {
                    // When deserializeDerivedTypes is true, TypeNameHandling.All writes type names
                    // into the JSON so the receiver can rebuild derived types. Dates are written
                    // day first, then month, then year. Null properties are left out.
                    var stringContent = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented,
                        new JsonSerializerSettings
                        {
                            TypeNameHandling = deserializeDerivedTypes == false ? TypeNameHandling.None : TypeNameHandling.All,
                            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                            DateFormatString = "dd/MM/yyyy HH:mm:ss",
                            NullValueHandling = NullValueHandling.Ignore
                        }), Encoding.UTF8, "application/json");
                    responseStatusCode = await _httpClient.PostAsync(route, stringContent);
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e);
                }
            }
            else if (methodType == MethodEnum.DELETE)
            {
                responseStatusCode = await _httpClient.DeleteAsync(route);
            }
            else if (methodType == MethodEnum.PUT)
            {
                // Same settings as POST except NullValueHandling, so a PUT body writes null
                // properties explicitly instead of omitting them.
                var stringContent = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented,
                       new JsonSerializerSettings
                       {
                           TypeNameHandling = deserializeDerivedTypes == false ? TypeNameHandling.None : TypeNameHandling.All,
                           ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                           DateFormatString = "dd/MM/yyyy HH:mm:ss",
                       }), Encoding.UTF8, "application/json");
                responseStatusCode = await _httpClient.PutAsync(route, stringContent);
            }

            if (responseStatusCode != null)
            {
                // Only 200 and 201 count as success. Other 2xx codes, such as 204, fall through to
                // default(T).
                if (responseStatusCode.StatusCode == HttpStatusCode.OK || responseStatusCode.StatusCode == HttpStatusCode.Created)
                {
                    var responseString = await responseStatusCode.Content.ReadAsStringAsync();
                    // TypeNameHandling must match the setting used by the sender for derived types
                    // to be restored. DateParseHandling.None keeps date-like strings as strings,
                    // so the DateFormatString does not reparse them.
                    var responseObject = JsonConvert.DeserializeObject<T>(responseString, new JsonSerializerSettings
                    {
                        TypeNameHandling = deserializeDerivedTypes == false ? TypeNameHandling.None : TypeNameHandling.All,
                        DateFormatString = "dd/MM/yyyy HH:mm:ss",
                        DateParseHandling = DateParseHandling.None,
                        Formatting = Formatting.Indented,
                        ContractResolver = new CamelCasePropertyNamesContractResolver(),
                        PreserveReferencesHandling = PreserveReferencesHandling.None,
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                    });
                    return responseObject;
                }
                else if (responseStatusCode.StatusCode == HttpStatusCode.BadRequest)
                {
                    var errorFromApi = await responseStatusCode.Content.ReadAsStringAsync();
                    // The API error body becomes the message of a plain Exception. The same
                    // pattern repeats for 404 and 500 below.
                    throw new Exception(errorFromApi);
                }
                else if (responseStatusCode.StatusCode == HttpStatusCode.NotFound)
                {
                    var errorFromApi = await responseStatusCode.Content.ReadAsStringAsync();
                    throw new Exception(errorFromApi);
                }
                else if (responseStatusCode.StatusCode == HttpStatusCode.InternalServerError)
                {
                    var errorFromApi = await responseStatusCode.Content.ReadAsStringAsync();
                    throw new Exception(errorFromApi);
                }
            }
            else
            {
                // The exception message is itself a serialized ErrorClassModel, so callers can
                // parse it back into that model.
                throw new FlowsterException(JsonConvert.SerializeObject(new ErrorClassModel
                {
                    Message = "Web API could not be reached!",
                    Description = "Please check that WEB API service is running.",
                    Statuscode = "500"
                }));
            }
            // Reached for any status not handled above, for example 401, 403 or 204.
            return default(T);
        }

    }
}
