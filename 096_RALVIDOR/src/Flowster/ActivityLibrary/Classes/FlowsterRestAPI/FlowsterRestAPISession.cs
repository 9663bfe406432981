using RALVIDOR.Helpers.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI
{
    /// <summary>
    /// A session on the REST API for the V5 workflow activities, made by Connect To Flowster RestAPI:
    /// it signs the user in through api/jwt and sends each call with the bearer token, the user's
    /// UserName/Domain headers and the tenant, when one is given. The address is kept TripleDES-encrypted, as in 062's
    /// RALVIDORRestAPISession.
    /// </summary>
    [Serializable]
    public class FlowsterRestAPISession
    {
        private string BaseUrl, token, tenantId, userName, domain;

        public bool IsConnected
        {
            get { return !string.IsNullOrWhiteSpace(this.token); }
        }

        public FlowsterRestAPISession(string restApiAddress, string user, string password, string tenant = null)
        {
            this.BaseUrl = Encrypt.TripleDES(restApiAddress + (restApiAddress.EndsWith("/") ? "" : "/"), Globals.GetString(Globals.lsb));
            this.tenantId = tenant;
            this.token = this.GetAccessToken(user, password);
            // The routes read the caller from the UserName (AES-encrypted) and Domain headers, as
            // the Designer sends them; both come from the token's claims.
            string payload = this.token.Split('.')[1].Replace('-', '+').Replace('_', '/');
            JObject claims = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '='))));
            this.userName = Encrypt.WithAES((string)claims["unique_name"] ?? user, Globals.GetString(Globals.lsb));
            this.domain = (string)claims["http://schemas.microsoft.com/ws/2008/06/identity/claims/userdata"];
        }

        private string GetAccessToken(string user, string password)
        {
            try
            {
                return (string)JObject.Parse(this.Send(HttpMethod.Post, "api/jwt", new { UserName = user, Password = password }, 1).Result)["access_token"];
            }
            catch (Exception err)
            {
                throw new Exception(@"An error occured trying to get the access token: " + (err.InnerException ?? err).Message);
            }
        }

        /// <summary>Calls the route with the body as JSON and reads the JSON answer as T; the timeout is in minutes.</summary>
        public async Task<T> Invoke<T>(string route, MethodEnum method, object body, int timeoutMinutes)
        {
            HttpMethod httpMethod = method == MethodEnum.POST ? HttpMethod.Post : method == MethodEnum.PUT ? HttpMethod.Put : HttpMethod.Get;
            string resultJSON = await this.Send(httpMethod, route, body, timeoutMinutes);
            if (typeof(T) == typeof(string) && !resultJSON.TrimStart().StartsWith("\""))
                return (T)(object)resultJSON;
            return JsonConvert.DeserializeObject<T>(resultJSON);
        }

        private async Task<string> Send(HttpMethod method, string route, object body, int timeoutMinutes)
        {
            var url = Decrypt.TripleDES(this.BaseUrl, Globals.GetString(Globals.lsb)) + route;
            using (var httpClient = new HttpClient { Timeout = TimeSpan.FromMinutes(timeoutMinutes > 0 ? timeoutMinutes : 1) })
            using (var request = new HttpRequestMessage(method, url))
            {
                if (this.token != null)
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", this.token);
                if (!string.IsNullOrWhiteSpace(this.tenantId))
                    request.Headers.Add("X-Tenant-Id", this.tenantId);
                if (this.userName != null)
                    request.Headers.Add("UserName", this.userName);
                if (this.domain != null)
                    request.Headers.Add("Domain", this.domain);
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                using (var response = await httpClient.SendAsync(request))
                {
                    var resultJSON = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                        throw new Exception(string.IsNullOrWhiteSpace(resultJSON) ? response.StatusCode.ToString() : ErrorText(resultJSON));
                    return resultJSON;
                }
            }
        }

        // A refusal the REST API words as {"message": ...} gives its message; any other answer
        // (the error model of its exception handler, plain text) is passed on as it came.
        private static string ErrorText(string answer)
        {
            try
            {
                JToken message = JToken.Parse(answer) is JObject reply ? reply["message"] : null;
                return message != null ? (string)message : answer;
            }
            catch (JsonException)
            {
                return answer;
            }
        }

        //THE METHOD BELOW CLOSE THE SESSION
        public void Close()
        {
            this.token = null;
            this.BaseUrl = null;
            this.tenantId = null;
            this.userName = null;
            this.domain = null;
        }

        public enum MethodEnum { GET, POST, PUT }
    }
}
