/*
 * Fetches a list of domains and OUs from a REST service, puts it into a PowerShell script held by
 * a workflow parameter in the session, runs that script and returns its output as JSON select
 * options. Settings for the service and for the SQL database come from two folders of global
 * variables. The SQL connection string is built here but sent to the service, which uses it.
 * GetTokenAsync must run before RunApiAsync, because RunApiAsync needs the token. Both methods use
 * the shared _httpClient, and headers they set on it stay on it for later requests.
 */
using RALVIDOR.Classes.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Returns { data, multiple }; if no session workflow parameter is named paramName, data is
        /// empty and multiple is false.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> GetDomainsAndOUs(string paramName, NameValuePairVM[] kvPairs)
        {
            List<KeyValuePair<string, string>> results = new List<KeyValuePair<string, string>>();
            try
            {
                // A setting that is missing from a folder gives null through the ?. lookups rather
                // than an error.
                var gvs = await _tasksService.GetVariablesForFolder("FSM_Service");
                var baseAddress = gvs.FirstOrDefault(x => x.Name == "FSM_Service_BaseAddress")?.Value;
                // The password is stored encrypted and is decrypted with AES, using a key taken
                // from Globals.
                var svcPass = Decrypt.WithAES(gvs.FirstOrDefault(x => x.Name == "FSM_Service_Password")?.Value, Globals.GetString(Globals.lsb));
                var svcUser = gvs.FirstOrDefault(x => x.Name == "FSM_Service_Username")?.Value;
                var gvsSQl = await _tasksService.GetVariablesForFolder("IDM_SQL");
                var sqlDb = gvsSQl.FirstOrDefault(x => x.Name == "IDM_SQL_Database")?.Value;
                var sqlInstance = gvsSQl.FirstOrDefault(x => x.Name == "IDM_SQL_Instance")?.Value;
                var sqlServer = gvsSQl.FirstOrDefault(x => x.Name == "IDM_SQL_Server")?.Value;
                // Example: server "db01", instance "INST" and database "IDM" give "Data
                // Source=db01\INST;Initial Catalog=IDM;Integrated Security=True". A blank instance
                // leaves out the backslash and the instance name.
                var conn = $"Data Source={sqlServer}{(string.IsNullOrWhiteSpace(sqlInstance)? "" : "\\" + sqlInstance)};Initial Catalog={sqlDb};Integrated Security=True";
                var token = await GetTokenAsync(baseAddress, svcUser, svcPass);
                // GetTokenAsync returns null on any failure, and this check turns that null into
                // an exception.
                if (string.IsNullOrWhiteSpace(token))
                {
                    throw new Exception("Could not connect to " + baseAddress);
                }
                // The tenant is sent as an empty string unless the TenantID pair parses as an
                // integer. When it parses, "007" is sent as "7".
                var _tenantValues = "";
                var tenantID = kvPairs.FirstOrDefault(x => x.name == "TenantID");
                if (tenantID != null && int.TryParse(tenantID.value, out var i))
                {
                    _tenantValues = i.ToString();
                }

                // A null result, such as from a non-200/201 response, becomes an empty list, so
                // results is never null below.
                results = await RunApiAsync<List<KeyValuePair<string, string>>>(baseAddress, token, "api/IDM/GetDomainsAndOUs", RestApiRequest.Method.POST, new
                {
                    conn,
                    tenantVal = _tenantValues
                }) ?? new List<KeyValuePair<string, string>>();
            }
            catch (Exception e)
            {
                throw e;
            }

            var parameters = HttpContext.Session.GetSessionWorkflowParameters();
            var currentParam = parameters.FirstOrDefault(x => x.Name == paramName);
            if (currentParam != null)
            {
                var ds = currentParam.DataSource.FirstOrDefault();
                // This is true only if some IsComboBox config entry has a value other than "true",
                // ignoring case. With no such entry it is false.
                var multiple = currentParam.Config.Any(x => x.Name == "IsComboBox" && x.Value.ToLower() != "true");
                var tempselectedParamDS = ds as WfParameterPowershellDto;
                // The script and connection fields are copied into a new DTO, so the substitutions
                // below change the copy and not the DTO held by the session parameter.
                var selectedParam = new WorkflowParameterDto()
                {
                    DataSource = new List<object>()
                    {
                        new WfParameterPowershellDto()
                        {
                            Script = tempselectedParamDS.Script,
                            Servername = tempselectedParamDS.Servername,
                            Password = tempselectedParamDS.Password,
                            Username = tempselectedParamDS.Username
                        }
                    }
                };
                var v = selectedParam.DataSource.FirstOrDefault() as WfParameterPowershellDto;
                var finalScript = v.Script;
                // Each pair fills its %name% placeholder; for example, name "Domain" with value
                // "corp" turns %Domain% into corp. The virtualADpass pair is never put into the
                // script.
                foreach (var item in kvPairs)
                {
                    if (item.name == "virtualADpass")
                        continue;
                    finalScript = finalScript.Replace("%" + item.name + "%", item.value);
                }
                // Only the exact text "$ous=@()" is replaced. Values "OU=A" and "OU=B" give
                // $ous=@("OU=A","OU=B"); and if results is empty the script keeps the placeholder.
                if (results.Any())
                    finalScript = finalScript.Replace("$ous=@()", "$ous=@(" + string.Join(",", results.Select(x => "\"" + x.Value + "\"")) + ");");

                v.Script = finalScript;
                var result = await _tasksService.ExecutePSDTS(v);
                List<string> preselectedValues = await GetPreselectedValues(currentParam, kvPairs);
                IEnumerable<NameValuePairVM> sentValues;
                if (preselectedValues.Any())
                {
                    // Each output line is read as "name;value". "a;b;c" gives name a and value c,
                    // and a line with no ';' uses the whole line for both. An option is marked
                    // "selected" when its value equals any preselected value.
                    sentValues = result.Select(x => new NameValuePairVM(x.Split(';').First(), x.Split(';').Last(), preselectedValues.Any(p => x.Split(';').Last() == p) ? "selected" : ""));
                }
                else
                    sentValues = result.Select(x => new NameValuePairVM(x.Split(';').First(), x.Split(';').Last(), ""));
                return Json(new { data = sentValues, multiple });
            }
            return Json(new { data = new List<NameValuePairVM>(), multiple = false });
        }

        /// <summary>
        /// Posts {username, password} as JSON to baseAddress + "api/auth/token", so baseAddress has
        /// to end with "/". It returns the Token field of the response. Any exception, including a
        /// response that deserializes to null, is written to the console and gives null.
        /// </summary>
        public async Task<string> GetTokenAsync(string baseAddress, string username, string password)
        {
            try
            {
                var contentType = new MediaTypeWithQualityHeaderValue("application/json");
                _httpClient.DefaultRequestHeaders.Accept.Add(contentType);
                var bodyCredentials = new StringContent(JsonConvert.SerializeObject(new { username, password }), Encoding.UTF8, "application/json");
                var result = await _httpClient.PostAsync(baseAddress + "api/auth/token", bodyCredentials);
                var respContent = await result.Content.ReadAsStringAsync();
                FSMToken token = JsonConvert.DeserializeObject<FSMToken>(respContent);
                return token.Token;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Sends a request to baseAddress + route with a bearer token and deserializes the response
        /// body into T. A blank token, a method other than GET, POST, DELETE or PUT, or a status
        /// other than 200 or 201 returns default(T).
        /// </summary>
        public async Task<T> RunApiAsync<T>(string baseAddress, string token, string route, RestApiRequest.Method methodType, object body = null)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return default(T);
            }
            // This is set on the shared client's default headers, so later requests through
            // _httpClient also send this token.
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token);
            HttpResponseMessage responseStatusCode = null;
            if (methodType == RestApiRequest.Method.GET)
            {
                responseStatusCode = await _httpClient.GetAsync(baseAddress + route);
            }
            else if (methodType == RestApiRequest.Method.POST)
            {
                // Only POST and PUT send a body. It is serialized as indented JSON, and reference
                // loops are skipped instead of raising an error.
                var stringContent = new StringContent(
                    JsonConvert.SerializeObject(body, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }),
                    Encoding.UTF8, "application/json");

                responseStatusCode = await _httpClient.PostAsync(baseAddress + route, stringContent);
            }
            else if (methodType == RestApiRequest.Method.DELETE)
            {
                responseStatusCode = await _httpClient.DeleteAsync(baseAddress + route);
            }
            else if (methodType == RestApiRequest.Method.PUT)
            {
                var stringContent = new StringContent(
                    JsonConvert.SerializeObject(body, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }),
                    Encoding.UTF8, "application/json");

                responseStatusCode = await _httpClient.PutAsync(baseAddress + route, stringContent);
            }


            if (responseStatusCode != null)
            {
                // Both 201 Created and 200 OK are read the same way, by deserializing the response
                // body into T.
                if (responseStatusCode.StatusCode == HttpStatusCode.Created)
                {
                    var responseObject = JsonConvert.DeserializeObject<T>(responseStatusCode.Content.ReadAsStringAsync().Result);
                    return responseObject;
                }
                else if (responseStatusCode.StatusCode == HttpStatusCode.OK)
                {
                    var res = await responseStatusCode.Content.ReadAsStringAsync();
                    var responseObject = JsonConvert.DeserializeObject<T>(res);
                    return responseObject;
                }
            }

            return default(T);
        }
    }
}
