using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Bitwarden.Classes
{
    /// <summary>An item of the vault as the API returns it; its id and name, every other field kept as sent.</summary>
    public class BitwardenItem
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }

    /// <summary>
    /// Client of the Bitwarden Vault Management API (the REST API `bw serve` offers on the account
    /// the CLI signed in with): unlock with the master password, list/search, get, create and edit
    /// items, attach files. Items are sent and received in Bitwarden's plain item JSON.
    /// </summary>
    public class BitwardenClient : IDisposable
    {
        private readonly HttpClient http;

        public BitwardenClient(string serverUrl)
        {
            http = new HttpClient { BaseAddress = new Uri(serverUrl.TrimEnd('/') + "/") };
        }

        /// <summary>
        /// Unlocks the vault with the master password. The API serves the account the CLI signed in
        /// with (by email and password, or by the API key's client id and secret), so only the
        /// password is sent.
        /// </summary>
        public async Task LoginAsync(string email, string password, string clientId, string clientSecret)
        {
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentException("The master password is required to unlock the vault.");
            }
            await SendAsync(HttpMethod.Post, "unlock", new JObject { ["password"] = password });
        }

        public async Task<BitwardenItem> GetItemAsync(string itemId)
        {
            return (await SendAsync(HttpMethod.Get, "object/item/" + Uri.EscapeDataString(itemId), null)).ToObject<BitwardenItem>();
        }

        public async Task<List<BitwardenItem>> GetItemsAsync(string searchTerm)
        {
            string path = "list/object/items" + (string.IsNullOrEmpty(searchTerm) ? "" : "?search=" + Uri.EscapeDataString(searchTerm));
            return (await SendAsync(HttpMethod.Get, path, null))["data"].ToObject<List<BitwardenItem>>();
        }

        public async Task<BitwardenItem> CreateItemAsync(BitwardenConfiguration config)
        {
            return (await SendAsync(HttpMethod.Post, "object/item", ToItem(config))).ToObject<BitwardenItem>();
        }

        public async Task<BitwardenItem> UpdateItemAsync(string itemId, BitwardenConfiguration config)
        {
            return (await SendAsync(HttpMethod.Put, "object/item/" + Uri.EscapeDataString(itemId), ToItem(config))).ToObject<BitwardenItem>();
        }

        public async Task CreateAttachmentAsync(string itemId, string filePath)
        {
            using (MultipartFormDataContent form = new MultipartFormDataContent())
            {
                ByteArrayContent file = new ByteArrayContent(File.ReadAllBytes(filePath));
                file.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                form.Add(file, "file", Path.GetFileName(filePath));
                await SendAsync(HttpMethod.Post, "attachment?itemid=" + Uri.EscapeDataString(itemId), form);
            }
        }

        /// <summary>Bitwarden's item JSON of the configuration: the common fields and those of its type.</summary>
        private static JObject ToItem(BitwardenConfiguration c)
        {
            JObject item = new JObject
            {
                ["type"] = c.ItemType,
                ["name"] = c.Name,
                ["notes"] = c.Notes,
                ["folderId"] = c.FolderId,
                ["organizationId"] = c.OrganizationId,
                ["favorite"] = c.Favorite,
            };
            switch (c.ItemType)
            {
                case 1:
                    item["login"] = new JObject
                    {
                        ["username"] = c.Username,
                        ["password"] = c.LoginPassword,
                        ["totp"] = c.Totp,
                        ["uris"] = new JArray((c.Uris ?? new List<string>()).Select(u => new JObject { ["match"] = null, ["uri"] = u.Trim() })),
                    };
                    break;
                case 3:
                    item["card"] = new JObject
                    {
                        ["cardholderName"] = c.CardholderName,
                        ["brand"] = c.CardBrand,
                        ["number"] = c.CardNumber,
                        ["expMonth"] = c.ExpMonth,
                        ["expYear"] = c.ExpYear,
                        ["code"] = c.CardCode,
                    };
                    break;
                case 4:
                    item["identity"] = new JObject
                    {
                        ["title"] = c.Title,
                        ["firstName"] = c.FirstName,
                        ["middleName"] = c.MiddleName,
                        ["lastName"] = c.LastName,
                        ["company"] = c.Company,
                        ["email"] = c.IdentityEmail,
                        ["phone"] = c.Phone,
                        ["username"] = c.IdentityUsername,
                        ["address1"] = c.Address1,
                        ["address2"] = c.Address2,
                        ["city"] = c.City,
                        ["state"] = c.State,
                        ["postalCode"] = c.PostalCode,
                        ["country"] = c.Country,
                        ["ssn"] = c.Ssn,
                        ["passportNumber"] = c.PassportNumber,
                        ["licenseNumber"] = c.LicenseNumber,
                    };
                    break;
            }
            return item;
        }

        /// <summary>Sends a request and returns the reply's "data"; a reply with success false throws its message.</summary>
        private async Task<JToken> SendAsync(HttpMethod method, string path, object body)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(method, path))
            {
                if (body is HttpContent content)
                {
                    request.Content = content;
                }
                else if (body != null)
                {
                    request.Content = new StringContent(((JObject)body).ToString(Formatting.None), Encoding.UTF8, "application/json");
                }
                using (HttpResponseMessage response = await http.SendAsync(request))
                {
                    string text = await response.Content.ReadAsStringAsync();
                    JObject reply = null;
                    try
                    {
                        reply = JObject.Parse(text);
                    }
                    catch (JsonException)
                    {
                        // Not the API's reply document.
                    }
                    if (!response.IsSuccessStatusCode || reply == null || reply.Value<bool?>("success") != true)
                    {
                        string message = reply?.Value<string>("message") ?? text;
                        throw new Exception($"Bitwarden answered {(int)response.StatusCode} ({response.StatusCode}): {message}");
                    }
                    return reply["data"];
                }
            }
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
