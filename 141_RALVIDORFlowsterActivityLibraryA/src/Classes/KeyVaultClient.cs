/*
 * Wraps the Key Vault secrets REST endpoints with one HttpClient per instance, authenticated by a
 * bearer header set in the constructor. Each method builds a URL from the trimmed vault base,
 * sends the request, throws on a non-success status, and deserializes the JSON body with
 * Newtonsoft into the plain classes below.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureKeyVault.Classes
{
    public class KeyVaultClient : IDisposable
    {
        private readonly string _vaultUrl;
        private readonly string _accessToken;
        private readonly HttpClient _httpClient;

        public KeyVaultClient(string vaultUrl, string accessToken)
        {
            // Trimming the trailing slash keeps the built URLs free of a double slash; a null
            // vaultUrl throws here.
            _vaultUrl = vaultUrl.TrimEnd('/');
            _accessToken = accessToken;
            _httpClient = new HttpClient();
            _httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accessToken);
        }

        public async Task<KeyVaultSecret> GetSecretAsync(string secretName, string version = null)
        {
            // Example: name 'db' and version 'v1' give <vault>/secrets/db/v1?api-version=7.4; with
            // no version the segment is left out and the service returns the current version.
            string url = $"{_vaultUrl}/secrets/{secretName}";
            if (!string.IsNullOrEmpty(version))
            {
                url += $"/{version}";
            }
            url += "?api-version=7.4";

            var response = await _httpClient.GetAsync(url);
            response.EnsureSuccessStatusCode();

            string json = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<KeyVaultSecret>(json);
        }

        public async Task<KeyVaultSecret> SetSecretAsync(string secretName, string value, Dictionary<string, string> tags = null)
        {
            string url = $"{_vaultUrl}/secrets/{secretName}?api-version=7.4";

            // Null tags are serialized as a null tags property rather than omitted.
            var payload = new
            {
                value = value,
                tags = tags
            };

            var content = new StringContent(JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json");
            var response = await _httpClient.PutAsync(url, content);
            response.EnsureSuccessStatusCode();

            string json = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<KeyVaultSecret>(json);
        }

        /// <summary>
        /// KeyVaultSecretItem has no Value property, so listed items carry no secret values.
        /// </summary>
        public async Task<List<KeyVaultSecretItem>> GetSecretsAsync()
        {
            string url = $"{_vaultUrl}/secrets?api-version=7.4";

            var response = await _httpClient.GetAsync(url);
            response.EnsureSuccessStatusCode();

            string json = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<KeyVaultSecretList>(json);
            return result.Value;
        }

        public void Dispose()
        {
            _httpClient?.Dispose();
        }
    }

    /// <summary>
    /// Property names match the service's lowercase JSON keys because Newtonsoft matches names
    /// case-insensitively when deserializing.
    /// </summary>
    public class KeyVaultSecret
    {
        public string Value { get; set; }
        public string Id { get; set; }
        public KeyVaultSecretAttributes Attributes { get; set; }
        public Dictionary<string, string> Tags { get; set; }
    }

    public class KeyVaultSecretItem
    {
        public string Id { get; set; }
        public KeyVaultSecretAttributes Attributes { get; set; }
        public Dictionary<string, string> Tags { get; set; }
    }

    /// <summary>
    /// Created and Updated keep the numeric timestamps from the response without conversion.
    /// </summary>
    public class KeyVaultSecretAttributes
    {
        public bool Enabled { get; set; }
        public long Created { get; set; }
        public long Updated { get; set; }
    }

    public class KeyVaultSecretList
    {
        public List<KeyVaultSecretItem> Value { get; set; }
    }
}
