using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.HashiCorpVault.Classes
{
    /// <summary>
    /// Client of the HashiCorp Vault HTTP API (/v1): token or AppRole sign-in, listing the keys
    /// under a path and deleting a secret.
    /// </summary>
    public class VaultClient : IDisposable
    {
        private readonly HttpClient http;
        private string token;

        public VaultClient(string vaultUrl)
        {
            http = new HttpClient { BaseAddress = new Uri(vaultUrl.TrimEnd('/') + "/v1/") };
        }

        /// <summary>Uses the token when one is given, else signs in with the AppRole's role and secret id.</summary>
        public async Task AuthenticateAsync(string token, string roleId, string secretId)
        {
            if (!string.IsNullOrEmpty(token))
            {
                this.token = token;
                return;
            }
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(secretId))
            {
                throw new ArgumentException("Either a token or an AppRole Role ID and Secret ID are required.");
            }
            string body = JsonConvert.SerializeObject(new { role_id = roleId, secret_id = secretId });
            JObject reply = await SendAsync(HttpMethod.Post, "auth/approle/login", body);
            this.token = (string)reply["auth"]["client_token"];
        }

        /// <summary>The keys under a path (folders end with '/'); none when the path holds nothing.</summary>
        public async Task<List<string>> ListSecretsAsync(string path)
        {
            JObject reply = await SendAsync(HttpMethod.Get, path.Trim('/') + "?list=true", null);
            JToken keys = reply?["data"]?["keys"];
            return keys == null ? new List<string>() : keys.Select(k => (string)k).ToList();
        }

        public async Task DeleteSecretAsync(string path)
        {
            await SendAsync(HttpMethod.Delete, path.Trim('/'), null);
        }

        private async Task<JObject> SendAsync(HttpMethod method, string path, string body)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(method, path))
            {
                if (token != null)
                {
                    request.Headers.Add("X-Vault-Token", token);
                }
                if (body != null)
                {
                    request.Content = new StringContent(body, Encoding.UTF8, "application/json");
                }
                using (HttpResponseMessage response = await http.SendAsync(request))
                {
                    string text = await response.Content.ReadAsStringAsync();
                    // A list of an empty or unknown path is answered 404 without errors.
                    if (method == HttpMethod.Get && (int)response.StatusCode == 404 && !text.Contains("\"errors\":[\""))
                    {
                        return null;
                    }
                    if (!response.IsSuccessStatusCode)
                    {
                        string errors = text;
                        try
                        {
                            errors = string.Join("; ", JObject.Parse(text)["errors"].Select(e => (string)e));
                        }
                        catch (Exception)
                        {
                            // Not Vault's error document: the text as it came.
                        }
                        throw new Exception($"Vault answered {(int)response.StatusCode} ({response.StatusCode}): {errors}");
                    }
                    return string.IsNullOrWhiteSpace(text) ? null : JObject.Parse(text);
                }
            }
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
