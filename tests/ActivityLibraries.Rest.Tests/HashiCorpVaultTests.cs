using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.HashiCorpVault.Activities;
using Xunit;

namespace ActivityLibraries.Rest.Tests
{
    /// <summary>039, HashiCorp Vault activities against a local Vault HTTP API.</summary>
    public class HashiCorpVaultTests
    {
        private static Dictionary<string, object> Inputs(RestService vault, string path, string roleId = null)
        {
            return new Dictionary<string, object> { { "VaultUrl", vault.Url }, { "SecretPath", path }, { "RoleId", roleId } };
        }

        [Fact]
        public void ListVaultSecrets_lists_the_keys_under_the_path_with_the_token()
        {
            using (var vault = new RestService(r => RestService.Reply(200, "{\"data\":{\"keys\":[\"db\",\"app/\"]}}")))
            {
                var run = Workflow.Run(new ListVaultSecrets { Token = RestService.Secret("s.token") }, Inputs(vault, "secret/metadata"));

                Assert.Equal("Success", run["Status"]);
                Assert.Equal(2, run["SecretCount"]);
                Assert.Contains("\"app/\"", (string)run["SecretsJson"]);
                Assert.Equal("GET /v1/secret/metadata ?list=true", vault.Last.Method + " " + vault.Last.Path + " " + vault.Last.Query);
                Assert.Equal("s.token", vault.Last.Headers["X-Vault-Token"]);
            }
        }

        [Fact]
        public void DeleteVaultSecret_signs_in_with_the_AppRole_and_deletes_the_secret()
        {
            using (var vault = new RestService(r => r.Path.EndsWith("/login")
                ? RestService.Reply(200, "{\"auth\":{\"client_token\":\"s.approle\"}}")
                : RestService.Reply(204, "")))
            {
                var run = Workflow.Run(new DeleteVaultSecret { SecretId = RestService.Secret("sid") }, Inputs(vault, "secret/data/db", "rid"));

                Assert.Equal("Success", run["Status"]);
                Assert.Equal("POST /v1/auth/approle/login", vault.Requests[0].Method + " " + vault.Requests[0].Path);
                Assert.Contains("\"role_id\":\"rid\",\"secret_id\":\"sid\"", vault.Requests[0].Body);
                Assert.Equal("DELETE /v1/secret/data/db", vault.Last.Method + " " + vault.Last.Path);
                Assert.Equal("s.approle", vault.Last.Headers["X-Vault-Token"]);
            }
        }

        [Fact]
        public void Vault_errors_and_missing_credentials_end_in_Status_Error_and_Enabled_No_does_nothing()
        {
            using (var vault = new RestService(r => RestService.Reply(403, "{\"errors\":[\"permission denied\"]}")))
            {
                var run = Workflow.Run(new ListVaultSecrets { Token = RestService.Secret("bad"), StopOnError = "No" }, Inputs(vault, "secret/metadata"));
                Assert.Equal("Error", run["Status"]);
                Assert.Contains("permission denied", (string)run["SecretsJson"]);

                run = Workflow.Run(new DeleteVaultSecret(), Inputs(vault, "secret/data/db"));
                Assert.Equal("Error", run["Status"]);
                Assert.Single(vault.Requests);

                Assert.Empty(Workflow.Run(new DeleteVaultSecret { Enabled = "No", VaultUrl = vault.Url, SecretPath = "secret/data/db" }).Outputs);
                Assert.Single(vault.Requests);
            }
        }
    }
}
