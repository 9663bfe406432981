/*
 * Sends JSON requests to the service whose base address comes from the loggingURL app setting, and
 * returns the decoded reply. CallAsync is the entry point: it gets a client from GetClient, hands
 * it to ProcessRequest, and turns any exception into a logged error plus default(T). The
 * Global.UseStaticHttpConnection flag decides whether one cached HttpClient is reused or a fresh
 * one is built and disposed per call. ChangeTenantId updates the tenant header on the cached
 * client. Error responses are logged through AppGlobal, which itself posts through CallAsync.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using static RALVIDOR.Flowster.ExecutionAgent.Classes.AppGlobal;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public static class Communication
    {
        private static string URL = System.Configuration.ConfigurationManager.AppSettings["loggingURL"].ToString().ToLower().TrimEnd('/');

        /// <summary>
        /// Cached client used while UseStaticHttpConnection is true; GetClient creates it lazily
        /// and every call then shares it.
        /// </summary>
        private static HttpClient _httpClient;

        static Communication()
        {
            // Sets the flag when Communication is first used, so by default one client is cached
            // and reused.
            Global.UseStaticHttpConnection = true;
        }

        private static HttpClient GetClient()
        {
            try
            {
                // Per-call mode: a new client with the same TLS, Accept, tenant and one-hour
                // timeout settings is returned, and CallAsync disposes it after the request.
                if (Global.UseStaticHttpConnection == false)
                {
                    // ServicePointManager.SecurityProtocol is process-wide, so this affects every
                    // connection the process opens, not only this client.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                                | SecurityProtocolType.Tls11
                                                                | SecurityProtocolType.Tls12;

                    HttpClient client = new HttpClient(new HttpClientHandler());
                    System.Net.Http.Headers.MediaTypeWithQualityHeaderValue jsonAccept = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");
                    client.DefaultRequestHeaders.Accept.Add(jsonAccept);
                    client.DefaultRequestHeaders.Add("X-Tenant-Id", Global.TenantId.ToString());
                    client.Timeout = new TimeSpan(1, 0, 0);
                    return client;
                }
                else
                {
                    if (_httpClient == null)
                    {
                        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                                    | SecurityProtocolType.Tls11
                                                                    | SecurityProtocolType.Tls12;

                        // The manual client certificate option is set only on the shared client.
                        _httpClient = new HttpClient(new HttpClientHandler
                        {
                            ClientCertificateOptions = ClientCertificateOption.Manual
                        });
                        System.Net.Http.Headers.MediaTypeWithQualityHeaderValue jsonAccept = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");
                        _httpClient.DefaultRequestHeaders.Accept.Add(jsonAccept);
                        // The tenant id is fixed into the cached client's headers at creation;
                        // ChangeTenantId must be called to pick up a later change.
                        _httpClient.DefaultRequestHeaders.Add("X-Tenant-Id", Global.TenantId.ToString());
                        _httpClient.Timeout = new TimeSpan(1, 0, 0);
                    }

                }
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Communication.GetClient()", ex);
            }
            // Also reached after a caught exception, in which case the cached field is returned
            // and may still be null.
            return _httpClient;
        }
        /// <summary>
        /// Has to be called from the main startup After creating tenant
        /// </summary>
        /// <returns></returns>
        public static bool ChangeTenantId()
        {
            // Remove then Add replaces the header, since Add alone would append a second value. If
            // the cached client was never created, the null access is caught and logged, and false
            // is returned.
            try
            {
                _httpClient.DefaultRequestHeaders.Remove("X-Tenant-Id");
                _httpClient.DefaultRequestHeaders.Add("X-Tenant-Id", Global.TenantId.ToString());
                return true;
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Method: Communication.ChangeTenantId()", ex);
                return false;
            }
        }
        /// <summary>
        /// Expected "route" in HttpClient by params: route, methodType, body 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="route"></param>
        /// <returns></returns>
        public static async Task<T> CallAsync<T>(string route, MethodEnum methodType, object body = null)
        {
            try
            {
                // The shared client must not be disposed, so only the per-call branch wraps it in
                // using.
                if (Global.UseStaticHttpConnection == true)
                {
                    return await ProcessRequest<T>(GetClient(), route, methodType, body);
                }
                else
                {
                    HttpClient client = GetClient();
                    using (client)
                    {
                        return await ProcessRequest<T>(client, route, methodType, body);
                    }
                }
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Method: Communication.CallAsync(" + route + ")", ex);
                // Callers never see the exception; they get null, false or zero depending on T.
                return default(T);
            }

        }
        private static async Task<T> ProcessRequest<T>(HttpClient httpClient, string route, MethodEnum methodType, object body)
        {
            try
            {
                HttpResponseMessage responseStatusCode = null;
                if (methodType == MethodEnum.GET)
                {
                    responseStatusCode = await httpClient.GetAsync(URL + route);

                }
                else if (methodType == MethodEnum.POST)
                {
                    // POST and PUT serialize body as indented JSON, skipping reference loops
                    // instead of failing on them; GET and DELETE ignore body.
                    StringContent content = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }), System.Text.Encoding.UTF8, "application/json");
                    responseStatusCode = await httpClient.PostAsync(URL + route, content);

                }
                else if (methodType == MethodEnum.DELETE)
                {
                    responseStatusCode = await httpClient.DeleteAsync(URL + route);
                }
                else if (methodType == MethodEnum.PUT)
                {
                    StringContent content = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }), System.Text.Encoding.UTF8, "application/json");
                    responseStatusCode = await httpClient.PutAsync(URL + route, content);
                }
                // Stays null for a MethodEnum value not handled above, which ends in default(T).
                if (responseStatusCode != null)
                {
                    if (responseStatusCode.StatusCode == HttpStatusCode.OK || responseStatusCode.StatusCode == HttpStatusCode.Created)
                    {
                        // Only 200 and 201 produce a value; any status other than 400 and 404
                        // falls through to default(T) without logging.
                        return JsonConvert.DeserializeObject<T>(await responseStatusCode.Content.ReadAsStringAsync());
                    }
                    else if (responseStatusCode.StatusCode == HttpStatusCode.BadRequest)
                    {
                        ErrorClassModel error = new ErrorClassModel();
                        string exception = await responseStatusCode.Content.ReadAsStringAsync();
                        // A backslash-separated body splits into summary and details: "Bad id\Id
                        // must be positive" gives Summarry "Bad id" and Details "Id must be
                        // positive"; any parts after the second are dropped.
                        if (exception.Contains('\\'))
                        {
                            string[] res = exception.Split('\\');
                            error.Summarry = res[0];
                            error.Details = res[1];
                            error.Statuscode = responseStatusCode.StatusCode.ToString();
                        }
                        else
                        {
                            error.Summarry = exception;
                            error.Statuscode = responseStatusCode.StatusCode.ToString();
                        }
                        // Logged as info, with the error model serialized into the message of a
                        // new Exception so it travels in the exception payload.
                        AppGlobal.LogInfo("HTTP BadRequest -> Method: Communication.ProcessRequest(" + URL + route + ")", new Exception(JsonConvert.SerializeObject(error)));
                    }
                    else if (responseStatusCode.StatusCode == HttpStatusCode.NotFound)
                    {
                        String res = await responseStatusCode.Content.ReadAsStringAsync();
                        ErrorClassModel error = new ErrorClassModel();
                        error.Summarry = res;
                        error.Statuscode = responseStatusCode.StatusCode.ToString();
                        AppGlobal.LogInfo("HTTP NotFound -> Method: Communication.ProcessRequest(" + URL + route + ")", new Exception(JsonConvert.SerializeObject(error)));
                    }
                }


                return default(T);
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Method: Communication.ProcessRequest(" + route + ")", ex);
                return default(T);

            }
        }
    }
}
