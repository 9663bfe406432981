using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ActivityLibraries.Rest.Tests;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// 052, Microsoft Teams activities against the sign-in service and Microsoft Graph (fixed in the
    /// code) answered locally; every Graph call signs in again with the connection's credentials.
    /// </summary>
    public class TeamsTests : IClassFixture<MicrosoftCloud>
    {
        private const string JoinedTeams = "{\"@odata.context\":\"https://graph.microsoft.com/v1.0/$metadata#teams\",\"value\":[{\"id\":\"team-1\",\"createdDateTime\":null," +
            "\"displayName\":\"Ops\",\"description\":\"Operations team of the service desk\",\"internalId\":null,\"classification\":null,\"specialization\":null,\"visibility\":null," +
            "\"webUrl\":null,\"isArchived\":false,\"tenantId\":\"tenant-1\",\"isMembershipLimitedToOwners\":null,\"memberSettings\":null}]}";

        private const string Channels = "{\"@odata.context\":\"https://graph.microsoft.com/v1.0/$metadata#teams('team-1')/channels\",\"value\":[{\"id\":\"19:chan-1@thread.tacv2\"," +
            "\"createdDateTime\":\"2026-01-01T08:00:00Z\",\"displayName\":\"General\",\"description\":\"Ops\",\"isFavoriteByDefault\":null,\"email\":\"\",\"tenantId\":\"tenant-1\"," +
            "\"webUrl\":\"https://teams.microsoft.com/l/channel/19%3achan-1\",\"membershipType\":\"standard\"}]}";

        private readonly MicrosoftCloud cloud;

        public TeamsTests(MicrosoftCloud cloud)
        {
            this.cloud = cloud;
            cloud.Clear();
        }

        private static ConnectionToken Token() => new ConnectionToken { ClientId = "client-1", ClientSecret = "secret-1", TenantId = "tenant-1" };

        [Fact]
        public void TokenGetV2_signs_in_with_the_client_secret_and_outputs_the_connection()
        {
            cloud.Reply = r => RestService.Reply(200, "{\"value\":[]}");
            var run = Workflow.Run(new TokenGetV2 { TrackOutputs = "Yes" }, new Dictionary<string, object>
            {
                { "ClientId", "client-1" }, { "ClientSecret", RestService.Secret("secret-1") }, { "TenantId", "tenant-1" }, { "Username", "" },
            });

            Assert.Equal("secret-1", ((ConnectionToken)run["ConnectionToken"]).ClientSecret);
            Received signIn = cloud.SignIns.Single();
            Assert.Equal("/tenant-1/oauth2/v2.0/token", signIn.Path);
            Assert.Contains("grant_type=client_credentials", signIn.Body);
            Assert.Contains("client_secret=secret-1", signIn.Body);
            Assert.Equal("GET /v1.0/users", cloud.Calls.Single().Method + " " + cloud.Calls.Single().Path);
            Assert.Equal("Bearer TOKEN-1", cloud.Calls.Single().Headers["Authorization"]);
        }

        [Fact]
        public void TeamList_lists_the_teams_matching_the_filter_and_outputs_nothing_when_Graph_refuses()
        {
            cloud.Reply = r => RestService.Reply(200, JoinedTeams);
            var inputs = new Dictionary<string, object> { { "ConnectionToken", Token() }, { "Filter", "(displayName eq 'Ops')" } };
            var run = Workflow.Run(new TeamList(), inputs);

            Assert.Equal("Ops", ((Collection<Dictionary<string, object>>)run["TeamlistDic"]).Single()["displayName"]);
            Assert.Equal("/v1.0/groups", cloud.Calls.Single().Path);
            Assert.Equal("?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq 'Ops')", Uri.UnescapeDataString(cloud.Calls.Single().Query));

            cloud.Reply = r => RestService.Reply(403, "{\"error\":{\"code\":\"Authorization_RequestDenied\"}}");
            run = Workflow.Run(new TeamList { TrackOutputs = "Yes" }, inputs);
            Assert.Null(run["Teamlist"]);
            Assert.Contains("Couldn't retrive Channel List sucessfully", run.AllTracked);
        }

        [Fact]
        public void ChannelMessageSend_finds_the_team_and_channel_by_name_and_posts_the_message()
        {
            cloud.Reply = r => r.Path == "/v1.0/me/joinedTeams" ? RestService.Reply(200, JoinedTeams)
                : r.Method == "GET" ? RestService.Reply(200, Channels) : RestService.Reply(201, "{\"id\":\"msg-1\"}");
            var run = Workflow.Run(new ChannelMessageSend(), new Dictionary<string, object>
            {
                { "ConnectionToken", Token() }, { "TeamsName", "Ops" }, { "ChannelName", "Allgemein" }, { "Message", "Backup done" },
            });

            Assert.True((bool)run["Success"]);
            Assert.Equal("/v1.0/teams/team-1/channels/", cloud.Calls[1].Path);
            Received post = cloud.Calls.Last();
            Assert.Equal("POST /v1.0/teams/team-1/channels/19:chan-1@thread.tacv2/messages", post.Method + " " + post.Path);
            Assert.Contains("\"content\":\"Backup done\"", post.Body);
        }

        [Fact]
        public void TeamMembersAdd_adds_owners_and_members_of_the_team_found_by_name()
        {
            cloud.Reply = r => r.Method == "GET" ? RestService.Reply(200, "{\"value\":[{\"id\":\"team-1\",\"displayName\":\"Ops\"}]}")
                : RestService.Reply(200, "{\"value\":[{\"@odata.type\":\"microsoft.graph.aadUserConversationMemberResult\",\"userId\":\"u1\",\"error\":null}]}");
            var run = Workflow.Run(new TeamMembersAdd(), new Dictionary<string, object>
            {
                { "ConnectionToken", Token() }, { "TeamName", "Ops" }, { "TeamOwners", "ann@example.org" }, { "TeamMembers", "bob@example.org" }, { "ExternalTeamMembers", "" },
            });

            Assert.True((bool)run["Success"]);
            Received add = cloud.Calls.Last();
            Assert.Equal("POST /v1.0/teams/team-1/members/add", add.Method + " " + add.Path);
            Assert.Contains("users('ann@example.org')", add.Body);
            Assert.Contains("\"roles\":[\"owner\"]", add.Body);
            Assert.Contains("users('bob@example.org')", add.Body);
        }
    }
}
