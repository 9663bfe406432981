using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes
{
    /// <summary>
    /// Represents the Azure storage implementation. Storage accounts are managed through the
    /// Resource Manager API with the connection's HttpClient; containers and blobs through the Blob
    /// service REST API, each request signed with the account's shared key.<br />
    /// For more information see:<br />
    /// https://docs.microsoft.com/en-us/rest/api/storageservices/blob-service-rest-api.
    /// </summary>
    public class AzureStorage : IAzureStorage
    {
        /// <summary>
        /// The Blob service version the requests are made for.
        /// </summary>
        private const string StorageVersion = "2020-10-02";

        /// <summary>
        /// The HTTP client used for making requests.
        /// </summary>
        private HttpClient Client { get; set; }

        private string SharedKey { get; set; }

        private string StorageAccountName { get; set; }

        /// <summary>
        /// The address the client was made for; PutBlob writes the blob there.
        /// </summary>
        private string RequestUri { get; set; }

        /// <summary>
        /// The public access level of a new container: Private, Container or Blob.
        /// </summary>
        private string PublicAccessLevel { get; set; }

        /// <summary>
        /// Initializes a new instance for the storage account operations of the subscription.
        /// </summary>
        /// <param name="azureConnectionToken">The Azure connection token.</param>
        public AzureStorage(AzureConnectionToken azureConnectionToken)
        {
            this.Client = azureConnectionToken.Client;
        }

        /// <summary>
        /// Initializes a new instance for the blob operations of a storage account.
        /// </summary>
        /// <param name="sharedKey">The access key of the storage account (base64).</param>
        /// <param name="storageAccountName">The name of the storage account.</param>
        /// <param name="requestUri">The address of the container or blob.</param>
        public AzureStorage(string sharedKey, string storageAccountName, string requestUri)
            : this("Private", sharedKey, storageAccountName, requestUri)
        {
        }

        /// <summary>
        /// Initializes a new instance for the container operations of a storage account.
        /// </summary>
        /// <param name="publicAccessLevel">The public access level of a new container.</param>
        /// <param name="sharedKey">The access key of the storage account (base64).</param>
        /// <param name="storageAccountName">The name of the storage account.</param>
        /// <param name="requestUri">The address of the container or blob.</param>
        public AzureStorage(string publicAccessLevel, string sharedKey, string storageAccountName, string requestUri)
        {
            this.Client = new HttpClient();
            this.PublicAccessLevel = publicAccessLevel;
            this.SharedKey = sharedKey;
            this.StorageAccountName = storageAccountName;
            this.RequestUri = requestUri;
        }

        #region Blob service

        /// <summary>
        /// Sends a Blob service request signed with the shared key and returns the reply; a
        /// non-success status throws with the reply body.
        /// </summary>
        private async Task<HttpResponseMessage> SendSigned(HttpMethod method, string url, HttpContent content = null, IDictionary<string, string> headers = null)
        {
            HttpRequestMessage request = new HttpRequestMessage(method, url) { Content = content };
            request.Headers.Add("x-ms-date", DateTime.UtcNow.ToString("R", CultureInfo.InvariantCulture));
            request.Headers.Add("x-ms-version", StorageVersion);
            foreach (var header in headers ?? new Dictionary<string, string>())
            {
                request.Headers.Add(header.Key, header.Value);
            }
            request.Headers.TryAddWithoutValidation("Authorization", "SharedKey " + StorageAccountName + ":" + Sign(request));

            HttpResponseMessage response = await Client.SendAsync(request);
            if (!response.IsSuccessStatusCode)
            {
                // API error
                throw new Exception("Error: " + await response.Content.ReadAsStringAsync());
            }

            return response;
        }

        /// <summary>
        /// The Shared Key signature of a request: HMAC-SHA256 with the account key over the verb,
        /// the standard headers, the x-ms- headers and the canonicalized resource.
        /// </summary>
        private string Sign(HttpRequestMessage request)
        {
            var contentHeaders = request.Content?.Headers;
            long? length = contentHeaders?.ContentLength;
            string md5 = contentHeaders?.ContentMD5 == null ? "" : Convert.ToBase64String(contentHeaders.ContentMD5);

            StringBuilder toSign = new StringBuilder();
            toSign.Append(request.Method.Method).Append('\n')
                .Append(contentHeaders == null ? "" : string.Join(",", contentHeaders.ContentEncoding)).Append('\n')
                .Append(contentHeaders == null ? "" : string.Join(",", contentHeaders.ContentLanguage)).Append('\n')
                .Append(length.HasValue && length.Value > 0 ? length.Value.ToString(CultureInfo.InvariantCulture) : "").Append('\n')
                .Append(md5).Append('\n')
                .Append(contentHeaders?.ContentType?.ToString() ?? "").Append('\n')
                .Append('\n') // Date: x-ms-date is sent instead
                .Append('\n') // If-Modified-Since
                .Append('\n') // If-Match
                .Append('\n') // If-None-Match
                .Append('\n') // If-Unmodified-Since
                .Append('\n'); // Range

            foreach (var header in request.Headers.Where(h => h.Key.StartsWith("x-ms-", StringComparison.OrdinalIgnoreCase))
                .OrderBy(h => h.Key.ToLowerInvariant(), StringComparer.Ordinal))
            {
                toSign.Append(header.Key.ToLowerInvariant()).Append(':').Append(string.Join(",", header.Value).Trim()).Append('\n');
            }

            toSign.Append('/').Append(StorageAccountName).Append(request.RequestUri.AbsolutePath);
            var query = HttpUtility.ParseQueryString(request.RequestUri.Query);
            foreach (string name in query.AllKeys.Where(k => k != null).OrderBy(k => k.ToLowerInvariant(), StringComparer.Ordinal))
            {
                toSign.Append('\n').Append(name.ToLowerInvariant()).Append(':').Append(query[name]);
            }

            using (HMACSHA256 hmac = new HMACSHA256(Convert.FromBase64String(SharedKey)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(toSign.ToString())));
            }
        }

        /// <summary>
        /// Creates a container; a public access level other than Private is sent with it.
        /// </summary>
        public async Task<bool> CreateContainer(string url)
        {
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(PublicAccessLevel) && !PublicAccessLevel.Equals("Private", StringComparison.OrdinalIgnoreCase))
            {
                headers.Add("x-ms-blob-public-access", PublicAccessLevel.ToLowerInvariant());
            }

            await SendSigned(HttpMethod.Put, url, null, headers);
            return true;
        }

        /// <summary>
        /// Deletes a container.
        /// </summary>
        public async Task<bool> DeleteContainer(string url)
        {
            await SendSigned(HttpMethod.Delete, url);
            return true;
        }

        /// <summary>
        /// Lists the containers of the storage account: name, last modification, lease state and public access of each.
        /// </summary>
        public async Task<List<List<KeyValuePair<string, string>>>> ListContainer(string url)
        {
            HttpResponseMessage response = await SendSigned(HttpMethod.Get, url);
            XDocument reply = XDocument.Parse(await response.Content.ReadAsStringAsync());

            return reply.Descendants("Container").Select(container => new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Name", (string)container.Element("Name")),
                new KeyValuePair<string, string>("LastModified", (string)container.Element("Properties")?.Element("Last-Modified")),
                new KeyValuePair<string, string>("LeaseState", (string)container.Element("Properties")?.Element("LeaseState")),
                new KeyValuePair<string, string>("PublicAccess", (string)container.Element("Properties")?.Element("PublicAccess") ?? "private"),
            }).ToList();
        }

        /// <summary>
        /// Starts copying the source blob to the blob at the URL.
        /// </summary>
        public async Task<bool> CopyBlob(string url, string copySource)
        {
            await SendSigned(HttpMethod.Put, url, null, new Dictionary<string, string> { { "x-ms-copy-source", copySource } });
            return true;
        }

        /// <summary>
        /// Deletes a blob.
        /// </summary>
        public async Task<bool> DeleteBlob(string url)
        {
            await SendSigned(HttpMethod.Delete, url);
            return true;
        }

        /// <summary>
        /// Downloads a blob into the folder, under the blob's name.
        /// </summary>
        public async Task<bool> DownloadBlob(string url, string folderPath)
        {
            HttpResponseMessage response = await SendSigned(HttpMethod.Get, url);
            string fileName = Uri.UnescapeDataString(new Uri(url).Segments.Last());

            using (Stream file = File.Create(Path.Combine(folderPath, fileName)))
            {
                await response.Content.CopyToAsync(file);
            }

            return true;
        }

        /// <summary>
        /// Lists the blobs of a container: name, type, length, content type and last modification of each.
        /// </summary>
        public async Task<List<List<KeyValuePair<string, string>>>> ListBlobs(string url)
        {
            HttpResponseMessage response = await SendSigned(HttpMethod.Get, url);
            XDocument reply = XDocument.Parse(await response.Content.ReadAsStringAsync());

            return reply.Descendants("Blob").Select(blob => new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Name", (string)blob.Element("Name")),
                new KeyValuePair<string, string>("BlobType", (string)blob.Element("Properties")?.Element("BlobType")),
                new KeyValuePair<string, string>("ContentLength", (string)blob.Element("Properties")?.Element("Content-Length")),
                new KeyValuePair<string, string>("ContentType", (string)blob.Element("Properties")?.Element("Content-Type")),
                new KeyValuePair<string, string>("LastModified", (string)blob.Element("Properties")?.Element("Last-Modified")),
            }).ToList();
        }

        /// <summary>
        /// Writes the stream as a block blob at the address the client was made for.
        /// </summary>
        public async Task<bool> PutBlob(string blobName, Stream stream, string mimetype)
        {
            using (stream)
            {
                StreamContent content = new StreamContent(stream);
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mimetype);
                content.Headers.ContentLength = stream.Length;
                await SendSigned(HttpMethod.Put, RequestUri, content, new Dictionary<string, string> { { "x-ms-blob-type", "BlockBlob" } });
            }

            return true;
        }

        #endregion Blob service

        #region Storage accounts

        /// <summary>
        /// Sends a Resource Manager request and returns the reply body; a non-success status throws with it.
        /// </summary>
        private async Task<string> Send(HttpMethod method, string url, HttpContent content = null)
        {
            HttpResponseMessage response = await Client.SendAsync(new HttpRequestMessage(method, url) { Content = content });
            string responseContent = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                // API error
                throw new Exception("Error: " + responseContent);
            }

            return responseContent;
        }

        /// <summary>
        /// Creates a storage account (PUT with the account's description).
        /// </summary>
        public async Task<bool> CreateStorageAccount(string url, StringContent content)
        {
            await Send(HttpMethod.Put, url, content);
            return true;
        }

        /// <summary>
        /// Deletes a storage account.
        /// </summary>
        public async Task<bool> DeleteStorageAccount(string url)
        {
            await Send(HttpMethod.Delete, url);
            return true;
        }

        /// <summary>
        /// Lists the storage accounts: name, id, location, kind, sku and provisioning state of each.
        /// </summary>
        public async Task<List<List<KeyValuePair<string, string>>>> ListStorageAccount(string url)
        {
            JObject reply = JObject.Parse(await Send(HttpMethod.Get, url));

            return (reply["value"] as JArray ?? new JArray()).Select(account => new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Name", (string)account["name"]),
                new KeyValuePair<string, string>("Id", (string)account["id"]),
                new KeyValuePair<string, string>("Location", (string)account["location"]),
                new KeyValuePair<string, string>("Kind", (string)account["kind"]),
                new KeyValuePair<string, string>("Sku", (string)account.SelectToken("sku.name")),
                new KeyValuePair<string, string>("ProvisioningState", (string)account.SelectToken("properties.provisioningState")),
            }).ToList();
        }

        /// <summary>
        /// Regenerates an access key of the storage account and returns the account's keys by name.
        /// </summary>
        public async Task<Dictionary<string, object>> RegenerateKey(string url, StringContent content)
        {
            JObject reply = JObject.Parse(await Send(HttpMethod.Post, url, content));

            return (reply["keys"] as JArray ?? new JArray()).ToDictionary(key => (string)key["keyName"], key => (object)(string)key["value"]);
        }

        #endregion Storage accounts
    }
}
