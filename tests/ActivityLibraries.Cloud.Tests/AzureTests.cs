using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using ActivityLibraries.Rest.Tests;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// 094, Azure activities: the V5 ones against Resource Manager, the sign-in service and a
    /// storage account's Blob service, answered locally; the classic ones only run up to their
    /// client (the classic management SDK stand-in), which needs classic credentials.
    /// </summary>
    public class AzureTests : IClassFixture<MicrosoftCloud>
    {
        private static readonly string SharedKey = Convert.ToBase64String(Encoding.ASCII.GetBytes("account-key-0123456789"));

        private readonly MicrosoftCloud cloud;

        public AzureTests(MicrosoftCloud cloud)
        {
            this.cloud = cloud;
            cloud.Clear();
        }

        private void Answer(int status, string body) => cloud.Reply = r => RestService.Reply(status, body);

        private static AzureConnectionToken Session()
        {
            var client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "TOKEN-1");
            return new AzureConnectionToken(client, "sub-1");
        }

        private Received Call() => cloud.Calls.Single();

        [Fact]
        public void ConnectToAzureV5_signs_in_with_the_users_password_and_outputs_a_session_for_the_subscription()
        {
            Answer(200, "{\"value\":[]}");
            var run = Workflow.Run(new ConnectToAzureV5 { Enabled = "Yes", TrackOutputs = "Yes", Password = RestService.Secret("user-pw") }, new Dictionary<string, object>
            {
                { "ClientId", "client-1" }, { "ClientSecret", RestService.Secret("secret-1") }, { "Username", "ann@example.org" }, { "SubscriptionId", "sub-1" },
            });

            var session = Assert.IsType<AzureConnectionToken>(run["Session"]);
            Assert.Equal("sub-1", session.SubscriptionId);
            Received signIn = cloud.SignIns.Single();
            Assert.Equal("/organizations/oauth2/v2.0/token", signIn.Path);
            Assert.Contains("grant_type=password", signIn.Body);
            Assert.Contains("password=user-pw", signIn.Body);
            Assert.Contains("client_secret=secret-1", signIn.Body);
            Assert.Equal("GET /subscriptions/sub-1/resourceGroups?api-version=2021-04-01", Call().Method + " " + Call().Path + Call().Query);
            Assert.Equal("Bearer TOKEN-1", Call().Headers["Authorization"]);
            Assert.Contains("Token is valid!", run.AllTracked);
        }

        [Fact]
        public void StartVMInstanceV5_posts_the_start_action_of_the_vm()
        {
            Answer(202, "");
            var run = Workflow.Run(new StartVMInstanceV5 { Enabled = "Yes" }, new Dictionary<string, object> { { "Session", Session() }, { "ResourceGroup", "rg-1" }, { "VMName", "vm-1" } });

            Assert.True((bool)run["Output"]);
            Assert.Equal("POST /subscriptions/sub-1/resourceGroups/rg-1/providers/Microsoft.Compute/virtualMachines/vm-1/start", Call().Method + " " + Call().Path);
            Assert.Equal("management.azure.com", Call().Headers["Host"]);
        }

        [Fact]
        public void GetVMInstanceV5_outputs_the_vm_and_an_empty_dictionary_when_Azure_refuses()
        {
            Answer(200, "{\"name\":\"vm-1\",\"location\":\"westeurope\",\"properties\":{\"vmId\":\"0f6e5f35-0000-0000-0000-000000000001\"}}");
            var inputs = new Dictionary<string, object> { { "Session", Session() }, { "ResourceGroup", "rg-1" }, { "VmName", "vm-1" } };
            var vm = (Dictionary<string, object>)Workflow.Run(new GetVMInstanceV5 { Enabled = "Yes" }, inputs)["VmInfo"];

            Assert.Equal("vm-1", vm["name"]);
            Assert.Equal("westeurope", vm["location"]);

            Answer(404, "{\"error\":{\"code\":\"ResourceNotFound\"}}");
            Assert.Empty((Dictionary<string, object>)Workflow.Run(new GetVMInstanceV5 { Enabled = "Yes" }, inputs)["VmInfo"]);
        }

        [Fact]
        public void ListStorageAccountsV5_and_RegenerateStorageAccountKeyV5_read_the_accounts_and_keys_of_the_subscription()
        {
            Answer(200, "{\"value\":[{\"id\":\"/subscriptions/sub-1/resourceGroups/rg-1/providers/Microsoft.Storage/storageAccounts/acct\",\"name\":\"acct\",\"location\":\"westeurope\"," +
                "\"kind\":\"StorageV2\",\"sku\":{\"name\":\"Standard_LRS\"},\"properties\":{\"provisioningState\":\"Succeeded\"}}]}");
            var accounts = (List<List<KeyValuePair<string, string>>>)Workflow.Run(new ListStorageAccountsV5 { Enabled = "Yes" }, new Dictionary<string, object> { { "Session", Session() } })["Output"];

            Assert.Contains(new KeyValuePair<string, string>("Name", "acct"), accounts.Single());
            Assert.Contains(new KeyValuePair<string, string>("Sku", "Standard_LRS"), accounts.Single());
            Assert.Equal("/subscriptions/sub-1/providers/Microsoft.Storage/storageAccounts", Call().Path);

            cloud.Clear();
            Answer(200, "{\"keys\":[{\"keyName\":\"key1\",\"value\":\"K1\",\"permissions\":\"FULL\"},{\"keyName\":\"key2\",\"value\":\"K2\",\"permissions\":\"FULL\"}]}");
            var keys = (Dictionary<string, object>)Workflow.Run(new RegenerateStorageAccountKeyV5 { Enabled = "Yes", KeyType = "Secondary" },
                new Dictionary<string, object> { { "Session", Session() }, { "ResourceGroup", "rg-1" }, { "StorageAccountName", "acct" } })["Output"];

            Assert.Equal("K2", keys["key2"]);
            Assert.Equal("POST /subscriptions/sub-1/resourceGroups/rg-1/providers/Microsoft.Storage/storageAccounts/acct/regenerateKey", Call().Method + " " + Call().Path);
            Assert.Equal("{\"keyName\":\"key2\"}", Call().Body);
        }

        [Fact]
        public void PutBlobV5_writes_the_file_as_a_block_blob_signed_with_the_shared_key()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "hello world");
            Answer(201, "");
            var run = Workflow.Run(new PutBlobV5 { Enabled = "Yes" }, new Dictionary<string, object>
            {
                { "Session", SharedKey }, { "StorageAccountName", "acct" }, { "ContainerName", "files" }, { "BlobName", "report.txt" }, { "FilePath", file },
            });
            File.Delete(file);

            Assert.True((bool)run["Output"]);
            Received put = Call();
            Assert.Equal("PUT /files/report.txt", put.Method + " " + put.Path);
            Assert.Equal(MicrosoftCloud.BlobHost, put.Headers["Host"]);
            Assert.Equal("hello world", put.Body);
            Assert.Equal("BlockBlob", put.Headers["x-ms-blob-type"]);
            // The Shared Key string to sign of this request, as the Blob service documents it.
            string toSign = "PUT\n\n\n11\n\napplication/octect-stream\n\n\n\n\n\n\nx-ms-blob-type:BlockBlob\nx-ms-date:" + put.Headers["x-ms-date"] +
                "\nx-ms-version:" + put.Headers["x-ms-version"] + "\n/acct/files/report.txt";
            using (var hmac = new HMACSHA256(Convert.FromBase64String(SharedKey)))
                Assert.Equal("SharedKey acct:" + Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(toSign))), put.Headers["Authorization"]);
        }

        [Fact]
        public void ListBlobV5_lists_the_blobs_of_the_container()
        {
            Answer(200, "<?xml version=\"1.0\" encoding=\"utf-8\"?><EnumerationResults ServiceEndpoint=\"https://acct.blob.core.windows.net/\" ContainerName=\"files\"><Blobs>" +
                "<Blob><Name>report.txt</Name><Properties><Last-Modified>Sun, 13 Dec 2026 10:00:00 GMT</Last-Modified><Content-Length>11</Content-Length>" +
                "<Content-Type>text/plain</Content-Type><BlobType>BlockBlob</BlobType></Properties></Blob></Blobs><NextMarker /></EnumerationResults>");
            var run = Workflow.Run(new ListBlobV5 { Enabled = "Yes" }, new Dictionary<string, object> { { "Session", SharedKey }, { "StorageAccountName", "acct" }, { "ContainerName", "files" } });

            var blob = ((List<List<KeyValuePair<string, string>>>)run["Output"]).Single();
            Assert.Contains(new KeyValuePair<string, string>("Name", "report.txt"), blob);
            Assert.Contains(new KeyValuePair<string, string>("ContentLength", "11"), blob);
            Assert.Equal("GET /files?restype=container&comp=list", Call().Method + " " + Call().Path + Call().Query);
            Assert.StartsWith("SharedKey acct:", Call().Headers["Authorization"]);
        }

        [Fact]
        public void CreateContainerV5_asks_for_public_access_only_when_it_isnt_private()
        {
            Answer(201, "");
            var inputs = new Dictionary<string, object> { { "Session", SharedKey }, { "StorageAccountName", "acct" }, { "ContainerName", "files" } };
            Assert.True((bool)Workflow.Run(new CreateContainerV5 { Enabled = "Yes", PublicAccessLevel = "Container" }, inputs)["Output"]);
            Assert.Equal("container", Call().Headers["x-ms-blob-public-access"]);

            cloud.Clear();
            Workflow.Run(new CreateContainerV5 { Enabled = "Yes" }, inputs);
            Assert.Equal("PUT /files?restype=container", Call().Method + " " + Call().Path + Call().Query);
            Assert.Null(Call().Headers["x-ms-blob-public-access"]);
        }

        [Fact]
        public void DownloadBlobV5_writes_the_blob_into_the_folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "azure-blob-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Answer(200, "hello world");
            var run = Workflow.Run(new DownloadBlobV5 { Enabled = "Yes" }, new Dictionary<string, object>
            {
                { "Session", SharedKey }, { "StorageAccountName", "acct" }, { "ContainerName", "files" }, { "BlobName", "report.txt" }, { "FolderPath", folder },
            });

            Assert.True((bool)run["Output"]);
            Assert.Equal("hello world", File.ReadAllText(Path.Combine(folder, "report.txt")));
            Assert.Equal("GET /files/report.txt", Call().Method + " " + Call().Path);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CopyBlobV5_copies_from_the_source_blob_of_the_account()
        {
            Answer(202, "");
            var run = Workflow.Run(new CopyBlobV5 { Enabled = "Yes" }, new Dictionary<string, object>
            {
                { "Session", SharedKey }, { "StorageAccountName", "acct" }, { "ContainerName", "files" }, { "BlobName", "report.txt" },
                { "DestinationContainerName", "archive" }, { "NewBlobName", "report-1.txt" },
            });

            Assert.True((bool)run["Output"]);
            Assert.Equal("PUT /archive/report-1.txt", Call().Method + " " + Call().Path);
            Assert.Equal("https://acct.blob.core.windows.net/files/report.txt", Call().Headers["x-ms-copy-source"]);
        }

        [Fact]
        public void ShutdownVMInstanceV5_powers_off_or_deallocates_the_vm()
        {
            Answer(202, "");
            var inputs = new Dictionary<string, object> { { "Session", Session() }, { "ResourceGroup", "rg-1" }, { "VMName", "vm-1" } };
            Assert.True((bool)Workflow.Run(new ShutdownVMInstanceV5 { Enabled = "Yes" }, inputs)["Output"]);
            Assert.EndsWith("/virtualMachines/vm-1/powerOff", Call().Path);

            cloud.Clear();
            Assert.True((bool)Workflow.Run(new ShutdownVMInstanceV5 { Enabled = "Yes", Deallocate = "True" }, inputs)["Output"]);
            Assert.EndsWith("/virtualMachines/vm-1/deallocate", Call().Path);
        }

        [Fact]
        public void AddEmptyVMDisk_and_ListVMDisksV5_create_and_list_the_managed_disks_of_the_group()
        {
            Answer(200, "{}");
            var created = Workflow.Run(new AddEmptyVMDisk { Enabled = "Yes" }, new Dictionary<string, object>
            {
                { "Session", Session() }, { "Location", "westeurope" }, { "ResourceGroup", "rg-1" }, { "DiskName", "data-1" }, { "DiskSize", "200" },
            });

            Assert.True((bool)created["Output"]);
            Assert.Equal("PUT /subscriptions/sub-1/resourceGroups/rg-1/providers/Microsoft.Compute/disks/data-1", Call().Method + " " + Call().Path);
            Assert.Equal("{\"location\":\"westeurope\",\"properties\":{\"creationData\":{\"createOption\":\"Empty\"},\"diskSizeGB\":200}}", Call().Body);

            cloud.Clear();
            Answer(200, "{\"value\":[{\"name\":\"data-1\",\"id\":\"/subscriptions/sub-1/resourceGroups/rg-1/providers/Microsoft.Compute/disks/data-1\",\"location\":\"westeurope\"," +
                "\"sku\":{\"name\":\"Premium_LRS\",\"tier\":\"Premium\"},\"properties\":{\"diskSizeGB\":200,\"timeCreated\":\"2026-12-13T10:00:00.1234567+00:00\"," +
                "\"provisioningState\":\"Succeeded\",\"diskState\":\"Unattached\",\"diskSizeBytes\":214748364800,\"uniqueId\":\"9a1b\"}}]}");
            var disk = ((List<List<KeyValuePair<string, string>>>)Workflow.Run(new ListVMDisksV5 { Enabled = "Yes" },
                new Dictionary<string, object> { { "Session", Session() }, { "ResourceGroup", "rg-1" } })["Output"]).Single();

            Assert.Contains(new KeyValuePair<string, string>("Name", "data-1"), disk);
            Assert.Contains(new KeyValuePair<string, string>("Tier", "Premium"), disk);
            Assert.Contains(new KeyValuePair<string, string>("DiskSizeGB", "200"), disk);
            Assert.Contains(new KeyValuePair<string, string>("TimeCreated", "2026-12-13T10:00:00.1234567+00:00"), disk);
        }

        [Fact]
        public void ListContainerV5_lists_the_containers_of_the_account()
        {
            Answer(200, "<?xml version=\"1.0\" encoding=\"utf-8\"?><EnumerationResults ServiceEndpoint=\"https://acct.blob.core.windows.net/\"><Containers>" +
                "<Container><Name>files</Name><Properties><Last-Modified>Sun, 13 Dec 2026 10:00:00 GMT</Last-Modified><LeaseState>available</LeaseState>" +
                "<PublicAccess>blob</PublicAccess></Properties></Container><Container><Name>logs</Name><Properties /></Container></Containers></EnumerationResults>");
            var containers = (List<List<KeyValuePair<string, string>>>)Workflow.Run(new ListContainerV5 { Enabled = "Yes" },
                new Dictionary<string, object> { { "Session", SharedKey }, { "StorageAccountName", "acct" } })["Output"];

            Assert.Equal(new[] { "files", "logs" }, containers.Select(c => c.Single(p => p.Key == "Name").Value));
            Assert.Contains(new KeyValuePair<string, string>("PublicAccess", "blob"), containers[0]);
            Assert.Contains(new KeyValuePair<string, string>("PublicAccess", "private"), containers[1]);
            Assert.Equal("GET /?comp=list", Call().Method + " " + Call().Path + Call().Query);
        }

        [Fact]
        public void GetDeploymentV5_outputs_the_deployment_and_DeleteDeploymentV5_deletes_it()
        {
            Answer(200, "{\"name\":\"dep-1\",\"properties\":{\"provisioningState\":\"Succeeded\"}}");
            var inputs = new Dictionary<string, object> { { "Session", Session() }, { "ResourceGroup", "rg-1" }, { "DeploymentName", "dep-1" } };
            var deployment = (Dictionary<string, object>)Workflow.Run(new GetDeploymentV5 { Enabled = "Yes" }, inputs)["Output"];

            Assert.Equal("dep-1", deployment["name"]);
            Assert.Equal("/subscriptions/sub-1/resourcegroups/rg-1/providers/Microsoft.Resources/deployments/dep-1", Call().Path, ignoreCase: true);

            cloud.Clear();
            Answer(202, "");
            Assert.True((bool)Workflow.Run(new DeleteDeploymentV5 { Enabled = "Yes" }, inputs)["Output"]);
            Assert.Equal("DELETE", Call().Method);
        }

        [Fact]
        public void CreateStorageAccountV5_puts_the_account_and_DeleteVMInstanceV5_deletes_the_vm()
        {
            Answer(200, "{}");
            var created = Workflow.Run(new CreateStorageAccountV5 { Enabled = "Yes" }, new Dictionary<string, object>
            {
                { "Session", Session() }, { "Location", "westeurope" }, { "ResourceGroup", "rg-1" }, { "StorageAccountName", "acct" },
            });

            Assert.True((bool)created["Output"]);
            Assert.Equal("PUT /subscriptions/sub-1/resourceGroups/rg-1/providers/Microsoft.Storage/storageAccounts/acct", Call().Method + " " + Call().Path);
            Assert.Equal("westeurope", (string)Newtonsoft.Json.Linq.JObject.Parse(Call().Body)["location"]);

            cloud.Clear();
            Assert.True((bool)Workflow.Run(new DeleteVMInstanceV5 { Enabled = "Yes" }, new Dictionary<string, object> { { "Session", Session() }, { "ResourceGroup", "rg-1" }, { "VMName", "vm-1" } })["Output"]);
            Assert.Equal("DELETE /subscriptions/sub-1/resourceGroups/rg-1/providers/Microsoft.Compute/virtualMachines/vm-1", Call().Method + " " + Call().Path);
        }

        [Fact]
        public void A_blob_activity_without_a_shared_key_calls_nothing()
        {
            var run = Workflow.Run(new ListBlobV5 { Enabled = "Yes", TrackOutputs = "Yes" }, new Dictionary<string, object> { { "Session", " " }, { "StorageAccountName", "acct" }, { "ContainerName", "files" } });

            Assert.Contains("Key is not valid!", run.AllTracked);
            Assert.Empty(cloud.Service.Requests);
        }

        [Fact]
        public void A_classic_activity_given_a_V5_session_reports_the_missing_classic_credentials()
        {
            var run = Workflow.Run(new ListCloudServices { Enabled = "Yes", TrackOutputs = "Yes", StopOnError = "No" }, new Dictionary<string, object> { { "session", Session() } });

            Assert.Contains("credentials", run.AllTracked);
            Assert.Empty(cloud.Service.Requests);
        }
    }
}
