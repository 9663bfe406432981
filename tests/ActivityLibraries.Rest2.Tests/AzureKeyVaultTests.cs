using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.AzureKeyVault.Activities;
using Xunit;

namespace ActivityLibraries.Rest2.Tests
{
    /// <summary>141, Azure Key Vault secrets against a local service answering as the vault's REST API (7.4).</summary>
    public class AzureKeyVaultTests
    {
        [Fact]
        public void GetKeyVaultSecret_reads_a_version_with_the_bearer_token()
        {
            using (var service = new Service().On("GET /secrets/db-pass/v2?api-version=7.4", 200,
                "{\"value\":\"s3cret\",\"id\":\"https://v/secrets/db-pass/v2\",\"attributes\":{\"enabled\":true,\"created\":1,\"updated\":2}}"))
            {
                var run = Workflow.Run(new GetKeyVaultSecret { AccessToken = Service.Secret("tok1") },
                    new Dictionary<string, object> { { "VaultUrl", service.Url }, { "SecretName", "db-pass" }, { "Version", "v2" } });

                Assert.Equal("s3cret", run["SecretValue"]);
                Assert.Equal("Success", run["Status"]);
                Assert.Equal("Bearer tok1", service.Last("GET").Headers["Authorization"]);
            }
        }

        [Fact]
        public void SetKeyVaultSecret_puts_the_value_and_tags_and_returns_the_id()
        {
            using (var service = new Service().On("PUT /secrets/api-key?api-version=7.4", 200, "{\"value\":\"v1\",\"id\":\"https://v/secrets/api-key/abc\"}"))
            {
                var run = Workflow.Run(new SetKeyVaultSecret { AccessToken = Service.Secret("tok1") },
                    new Dictionary<string, object> { { "VaultUrl", service.Url }, { "SecretName", "api-key" }, { "SecretValue", "v1" }, { "Tags", "{\"env\":\"test\"}" } });

                Assert.Equal("https://v/secrets/api-key/abc", run["SecretId"]);
                Assert.Equal("{\"value\":\"v1\",\"tags\":{\"env\":\"test\"}}", service.Last("PUT").Body);
            }
        }

        [Fact]
        public void A_refused_request_sets_status_Error()
        {
            using (var service = new Service().On("GET /secrets/x", 403, "{\"error\":{\"code\":\"Forbidden\"}}"))
            {
                var get = Workflow.Run(new GetKeyVaultSecret { AccessToken = Service.Secret("tok1"), StopOnError = "No" },
                    new Dictionary<string, object> { { "VaultUrl", service.Url }, { "SecretName", "x" } });
                Assert.Equal("Error", get["Status"]);
                Assert.Contains("403", (string)get["SecretValue"]);
            }
        }
    }
}
