using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ActivityLibraries.Rest.Tests;
using RALVIDOR.Flowster.ActivityLibrary.AzureRM.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// 071, Azure Resource Manager activities against the sign-in service and Resource Manager
    /// (management.azure.com, fixed in the code) answered locally.
    /// </summary>
    public class AzureRMTests : IClassFixture<MicrosoftCloud>
    {
        private readonly MicrosoftCloud cloud;

        public AzureRMTests(MicrosoftCloud cloud)
        {
            this.cloud = cloud;
            cloud.Clear();
        }

        private static AzureConnectionToken Session()
        {
            var client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "TOKEN-1");
            return new AzureConnectionToken { Client = client, SubscriptionId = "sub-1" };
        }

        [Fact]
        public void ConnectToAzureRM_gets_a_client_credentials_token_and_outputs_a_session_for_the_subscription()
        {
            cloud.Reply = r => r.Path.EndsWith("/token/")
                ? RestService.Reply(200, "{\"token_type\":\"Bearer\",\"expires_in\":3599,\"ext_expires_in\":3599,\"access_token\":\"TOKEN-2\"}")
                : RestService.Reply(200, "{\"value\":[]}");
            var run = Workflow.Run(new ConnectToAzureRM { TrackOutputs = "Yes" }, new Dictionary<string, object> { { "ClientId", "client-1" }, { "Secret", "secret-1" }, { "SubscriptionId", "sub-1" } });

            Assert.Equal("sub-1", ((AzureConnectionToken)run["Session"]).SubscriptionId);
            Assert.Contains("grant_type=client_credentials", cloud.Calls[0].Body);
            Assert.Contains("client_secret=secret-1", cloud.Calls[0].Body);
            Received probe = cloud.Calls.Last();
            Assert.Equal("GET /subscriptions/sub-1/resourceGroups?api-version=2021-04-01", probe.Method + " " + probe.Path + probe.Query);
            Assert.Equal("Bearer TOKEN-2", probe.Headers["Authorization"]);
            Assert.Contains("Token is valid!", run.AllTracked);
        }

        [Fact]
        public void DeleteVMRM_deletes_the_vm_of_the_resource_group()
        {
            cloud.Reply = r => RestService.Reply(202, "");
            var run = Workflow.Run(new DeleteVMRM(), new Dictionary<string, object> { { "Session", Session() }, { "ResourceGroup", "rg-1" }, { "VMName", "vm-1" } });

            Assert.True((bool)run["Output"]);
            Received call = cloud.Calls.Single();
            Assert.Equal("DELETE /subscriptions/sub-1/resourceGroups/rg-1/providers/Microsoft.Compute/virtualMachines/vm-1", call.Method + " " + call.Path);
            Assert.Equal("management.azure.com", call.Headers["Host"]);
        }

        [Fact]
        public void DeleteDiskRM_outputs_false_when_Resource_Manager_refuses()
        {
            cloud.Reply = r => RestService.Reply(409, "{\"error\":{\"code\":\"OperationNotAllowed\",\"message\":\"Disk is attached to VM\"}}");
            var run = Workflow.Run(new DeleteDiskRM { TrackOutputs = "Yes" }, new Dictionary<string, object> { { "Session", Session() }, { "ResourceGroup", "rg-1" }, { "DiskName", "disk-1" } });

            Assert.False((bool)run["Output"]);
            Assert.Equal("/subscriptions/sub-1/resourceGroups/rg-1/providers/Microsoft.Compute/disks/disk-1", cloud.Calls.Single().Path);
            Assert.Contains("Disk is attached to VM", run.AllTracked);
        }
    }
}
