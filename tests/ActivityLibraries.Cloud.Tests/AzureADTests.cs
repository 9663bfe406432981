using System;
using System.Collections.Generic;
using System.Linq;
using ActivityLibraries.Rest.Tests;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>148, Azure AD activities against Microsoft Graph (v1.0) and the sign-in service, answered locally.</summary>
    public class AzureADTests : IClassFixture<MicrosoftCloud>
    {
        private readonly MicrosoftCloud cloud;

        private readonly AzureADConnectionToken token = new AzureADConnectionToken { ClientId = "client-1", TenantId = "tenant-1", ClientSecret = "secret-1" };

        public AzureADTests(MicrosoftCloud cloud)
        {
            this.cloud = cloud;
            cloud.Clear();
        }

        [Fact]
        public void TokenGet_signs_in_with_the_client_secret_and_outputs_the_connection_once_Graph_answers()
        {
            cloud.Reply = r => RestService.Reply(200, "{\"value\":[]}");
            var run = Workflow.Run(new TokenGet { Enabled = "Yes", TrackOutputs = "Yes" }, new Dictionary<string, object>
            {
                { "ClientId", "client-1" }, { "TenantId", "tenant-1" }, { "ClientSecret", RestService.Secret("secret-1") },
            });

            var connection = Assert.IsType<AzureADConnectionToken>(run["OutAzureADConnectionToken"]);
            Assert.Equal("secret-1", connection.ClientSecret);
            Received signIn = cloud.SignIns.Single();
            Assert.Equal("/tenant-1/oauth2/v2.0/token", signIn.Path);
            Assert.Contains("client_id=client-1", signIn.Body);
            Assert.Contains("client_secret=secret-1", signIn.Body);
            Assert.Contains("grant_type=client_credentials", signIn.Body);
            Received call = cloud.Calls.Single();
            Assert.Equal("GET /v1.0/subscriptions", call.Method + " " + call.Path);
            Assert.Equal("Bearer TOKEN-1", call.Headers["Authorization"]);
            Assert.Contains("Token is valid!", run.AllTracked);
        }
    }
}
