using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.AWSSecretsManager.Activities;
using Xunit;

namespace ActivityLibraries.Rest.Tests
{
    /// <summary>
    /// AWS Secrets Manager of region eu-central-1 (its host name is made from the region) answered on
    /// this machine through the process's HTTPS proxy setting; it checks each request's Signature
    /// Version 4 as AWS does and answers 403 when it doesn't match.
    /// </summary>
    public sealed class SecretsManagerService : IDisposable
    {
        public const string AccessKey = "AKIDEXAMPLE";
        public const string SecretKey = "wJalrXUtnFEMI/K7MDENG+bPxRfiCYEXAMPLEKEY";
        private readonly X509Certificate2 certificate;

        public SecretsManagerService()
        {
            certificate = RestService.TrustedCertificate(true, "secretsmanager.eu-central-1.amazonaws.com");
            Service = new RestService(Answer, certificate, proxy: true);
            Environment.SetEnvironmentVariable("https_proxy", Service.Url);
            Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1,localhost");
        }

        internal RestService Service { get; }

        internal Func<Received, Tuple<int, string>> Reply { get; set; }

        private Tuple<int, string> Answer(Received r)
        {
            if (!SignedBy(r, SecretKey))
                return RestService.Reply(403, "{\"__type\":\"InvalidSignatureException\",\"message\":\"The request signature we calculated does not match the signature you provided.\"}");
            return Reply(r);
        }

        /// <summary>Signature Version 4 of the request (POST / with the headers it names as signed).</summary>
        private static bool SignedBy(Received r, string secretKey)
        {
            string[] parts = r.Headers["Authorization"].Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] scope = parts[1].Substring("Credential=".Length).Split('/');
            string signed = parts[2].Substring("SignedHeaders=".Length);
            string canonical = "POST\n/\n\n" + string.Concat(signed.Split(';').Select(h => h + ":" + r.Headers[h].Trim() + "\n")) + "\n" + signed + "\n" + Hex(Sha(r.Body));
            string toSign = "AWS4-HMAC-SHA256\n" + r.Headers["X-Amz-Date"] + "\n" + string.Join("/", scope.Skip(1)) + "\n" + Hex(Sha(canonical));
            byte[] key = Encoding.UTF8.GetBytes("AWS4" + secretKey);
            foreach (string part in scope.Skip(1))
                key = new HMACSHA256(key).ComputeHash(Encoding.UTF8.GetBytes(part));
            return parts[3] == "Signature=" + Hex(new HMACSHA256(key).ComputeHash(Encoding.UTF8.GetBytes(toSign)));
        }

        private static byte[] Sha(string text) => SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(text));

        private static string Hex(byte[] bytes) => string.Concat(bytes.Select(b => b.ToString("x2")));

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("https_proxy", null);
            Environment.SetEnvironmentVariable("no_proxy", null);
            RestService.RemoveTrust(certificate);
            Service.Dispose();
        }
    }

    /// <summary>019, AWS Secrets Manager activities against the service answered locally.</summary>
    public class AWSSecretsManagerTests : IClassFixture<SecretsManagerService>
    {
        private readonly SecretsManagerService aws;

        public AWSSecretsManagerTests(SecretsManagerService aws)
        {
            this.aws = aws;
        }

        private static Dictionary<string, object> Inputs(params object[] pairs)
        {
            var inputs = new Dictionary<string, object> { { "Region", "eu-central-1" }, { "SecretName", "db/password" } };
            for (int i = 0; i < pairs.Length; i += 2)
                inputs.Add((string)pairs[i], pairs[i + 1]);
            return inputs;
        }

        private Received Sent(string action)
        {
            lock (aws.Service.Requests)
                return aws.Service.Requests.Last(r => r.Headers["X-Amz-Target"] == "secretsmanager." + action);
        }

        [Fact]
        public void GetSecret_reads_the_version_with_a_signed_request()
        {
            aws.Reply = r => RestService.Reply(200, "{\"ARN\":\"arn:aws:secretsmanager:eu-central-1:1:secret:db/password-a1\",\"Name\":\"db/password\",\"SecretString\":\"s3cr3t\",\"VersionId\":\"v1\",\"VersionStages\":[\"AWSCURRENT\"]}");
            var run = Workflow.Run(new GetSecret { AccessKey = RestService.Secret(SecretsManagerService.AccessKey), SecretKey = RestService.Secret(SecretsManagerService.SecretKey) }, Inputs("VersionId", "v1"));

            Assert.Equal("Success", run["Status"]);
            Assert.Equal("s3cr3t", run["SecretValue"]);
            Received sent = Sent("GetSecretValue");
            Assert.Equal("secretsmanager.eu-central-1.amazonaws.com", sent.Headers["Host"]);
            Assert.Equal("{\"SecretId\":\"db/password\",\"VersionId\":\"v1\"}", sent.Body);
            Assert.StartsWith("AWS4-HMAC-SHA256 Credential=AKIDEXAMPLE/", sent.Headers["Authorization"]);
        }

        [Fact]
        public void PutSecret_updates_the_secret_and_creates_it_when_it_does_not_exist()
        {
            aws.Reply = r => r.Headers["X-Amz-Target"] == "secretsmanager.UpdateSecret"
                ? RestService.Reply(400, "{\"__type\":\"ResourceNotFoundException\",\"Message\":\"Secrets Manager can't find the specified secret.\"}")
                : RestService.Reply(200, "{\"ARN\":\"arn:1\",\"Name\":\"db/password\",\"VersionId\":\"v2\"}");
            var run = Workflow.Run(new PutSecret { AccessKey = RestService.Secret(SecretsManagerService.AccessKey), SecretKey = RestService.Secret(SecretsManagerService.SecretKey) },
                Inputs("SecretValue", "n3w", "Description", "database"));

            Assert.Equal("Success", run["Status"]);
            Assert.Equal("v2", run["VersionId"]);
            Assert.Equal("{\"SecretId\":\"db/password\",\"SecretString\":\"n3w\",\"Description\":\"database\"}", Sent("UpdateSecret").Body);
            Assert.Equal("{\"Name\":\"db/password\",\"SecretString\":\"n3w\",\"Description\":\"database\"}", Sent("CreateSecret").Body);
        }

        [Fact]
        public void A_wrong_secret_key_or_an_unknown_secret_ends_in_Status_Error()
        {
            aws.Reply = r => RestService.Reply(400, "{\"__type\":\"ResourceNotFoundException\",\"Message\":\"Secrets Manager can't find the specified secret.\"}");
            var run = Workflow.Run(new GetSecret { AccessKey = RestService.Secret(SecretsManagerService.AccessKey), SecretKey = RestService.Secret("wrong") }, Inputs());
            Assert.Equal("Error", run["Status"]);
            Assert.Contains("InvalidSignatureException", (string)run["SecretValue"]);

            run = Workflow.Run(new GetSecret { AccessKey = RestService.Secret(SecretsManagerService.AccessKey), SecretKey = RestService.Secret(SecretsManagerService.SecretKey) }, Inputs());
            Assert.Equal("Error", run["Status"]);
            Assert.Contains("can't find the specified secret", (string)run["SecretValue"]);
        }
    }
}
