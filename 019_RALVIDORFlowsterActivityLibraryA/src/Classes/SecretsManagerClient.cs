using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.AWSSecretsManager.Classes
{
    /// <summary>The reply of GetSecretValue.</summary>
    public class GetSecretValueResponse
    {
        public string ARN { get; set; }
        public string Name { get; set; }
        public string VersionId { get; set; }
        public string SecretString { get; set; }
        /// <summary>The binary secret, Base64-encoded as the API sends it.</summary>
        public string SecretBinary { get; set; }
        public List<string> VersionStages { get; set; }
        public double? CreatedDate { get; set; }
    }

    /// <summary>The reply of UpdateSecret or CreateSecret.</summary>
    public class PutSecretResponse
    {
        public string ARN { get; set; }
        public string Name { get; set; }
        public string VersionId { get; set; }
    }

    /// <summary>
    /// Client of the AWS Secrets Manager JSON API (https://secretsmanager.{region}.amazonaws.com),
    /// each request signed with Signature Version 4 from the access key and secret key.
    /// </summary>
    public class SecretsManagerClient : IDisposable
    {
        private const string Service = "secretsmanager";
        private readonly HttpClient http = new HttpClient();
        private readonly string region;
        private readonly string accessKey;
        private readonly string secretKey;

        public SecretsManagerClient(string region, string accessKey, string secretKey)
        {
            this.region = region;
            this.accessKey = accessKey;
            this.secretKey = secretKey;
        }

        /// <summary>The secret's current value, or the version given.</summary>
        public async Task<GetSecretValueResponse> GetSecretAsync(string secretName, string versionId = null)
        {
            JObject body = new JObject { ["SecretId"] = secretName };
            if (!string.IsNullOrEmpty(versionId))
            {
                body["VersionId"] = versionId;
            }
            return (await SendAsync("GetSecretValue", body)).ToObject<GetSecretValueResponse>();
        }

        /// <summary>Stores a new value (and the description, when given) in the secret, creating the secret when it doesn't exist.</summary>
        public async Task<PutSecretResponse> PutSecretAsync(string secretName, string secretValue, string description = null)
        {
            JObject body = new JObject { ["SecretId"] = secretName, ["SecretString"] = secretValue };
            if (!string.IsNullOrEmpty(description))
            {
                body["Description"] = description;
            }
            try
            {
                return (await SendAsync("UpdateSecret", body)).ToObject<PutSecretResponse>();
            }
            catch (SecretsManagerException ex) when (ex.ErrorType == "ResourceNotFoundException")
            {
                body.Remove("SecretId");
                body.AddFirst(new JProperty("Name", secretName));
                return (await SendAsync("CreateSecret", body)).ToObject<PutSecretResponse>();
            }
        }

        private async Task<JObject> SendAsync(string action, JObject body)
        {
            string host = $"{Service}.{region}.amazonaws.com";
            string payload = body.ToString(Formatting.None);
            DateTime now = DateTime.UtcNow;
            string amzDate = now.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
            string day = now.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            string target = "secretsmanager." + action;
            const string contentType = "application/x-amz-json-1.1";
            const string signedHeaders = "content-type;host;x-amz-date;x-amz-target";

            string canonicalRequest = "POST\n/\n\n"
                + $"content-type:{contentType}\nhost:{host}\nx-amz-date:{amzDate}\nx-amz-target:{target}\n\n"
                + signedHeaders + "\n" + Hex(SHA256(payload));
            string scope = $"{day}/{region}/{Service}/aws4_request";
            string stringToSign = $"AWS4-HMAC-SHA256\n{amzDate}\n{scope}\n{Hex(SHA256(canonicalRequest))}";
            byte[] key = Encoding.UTF8.GetBytes("AWS4" + secretKey);
            foreach (string part in new[] { day, region, Service, "aws4_request" })
            {
                key = Hmac(key, part);
            }
            string signature = Hex(Hmac(key, stringToSign));

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, $"https://{host}/"))
            {
                request.Content = new StringContent(payload, Encoding.UTF8);
                request.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                request.Headers.Add("X-Amz-Date", amzDate);
                request.Headers.Add("X-Amz-Target", target);
                request.Headers.TryAddWithoutValidation("Authorization", $"AWS4-HMAC-SHA256 Credential={accessKey}/{scope}, SignedHeaders={signedHeaders}, Signature={signature}");
                using (HttpResponseMessage response = await http.SendAsync(request))
                {
                    string text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        throw SecretsManagerException.From((int)response.StatusCode, text);
                    }
                    return JObject.Parse(text);
                }
            }
        }

        private static byte[] SHA256(string text)
        {
            using (SHA256 sha = System.Security.Cryptography.SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(text));
            }
        }

        private static byte[] Hmac(byte[] key, string text)
        {
            using (HMACSHA256 hmac = new HMACSHA256(key))
            {
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(text));
            }
        }

        private static string Hex(byte[] bytes)
        {
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }

    /// <summary>An error reply of the service: its type (e.g. ResourceNotFoundException) and message.</summary>
    public class SecretsManagerException : Exception
    {
        private SecretsManagerException(string errorType, string message) : base(message)
        {
            ErrorType = errorType;
        }

        public string ErrorType { get; }

        internal static SecretsManagerException From(int status, string text)
        {
            string type = null;
            string message = text;
            try
            {
                JObject error = JObject.Parse(text);
                type = ((string)error["__type"])?.Split('#').Last();
                message = (string)(error["Message"] ?? error["message"]) ?? text;
            }
            catch (JsonException)
            {
                // Not the service's error document: the text as it came.
            }
            return new SecretsManagerException(type, $"AWS Secrets Manager answered {status} ({type}): {message}");
        }
    }
}
