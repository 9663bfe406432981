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

        /// <summary>Answers each "METHOD /path" with its status and body, anything else with 404.</summary>
        private void Answer(params object[] routes)
        {
            var replies = new Dictionary<string, Tuple<int, string>>();
            for (int i = 0; i < routes.Length; i += 3)
                replies[(string)routes[i]] = RestService.Reply((int)routes[i + 1], (string)routes[i + 2]);
            cloud.Reply = r => replies.TryGetValue(r.Method + " " + r.Path, out var reply) ? reply : RestService.Reply(404, "{\"error\":{\"code\":\"Request_ResourceNotFound\"}}");
        }

        private List<string> Calls() => cloud.Calls.Select(r => r.Method + " " + r.Path + r.Query).ToList();

        private Dictionary<string, object> Inputs(params object[] pairs)
        {
            var inputs = new Dictionary<string, object> { { "ConnectionToken", token } };
            for (int i = 0; i < pairs.Length; i += 2)
                inputs.Add((string)pairs[i], pairs[i + 1]);
            return inputs;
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
    

        [Fact]
        public void UserCreate_posts_the_user_with_its_decrypted_password()
        {
            Answer("POST /v1.0/users", 201, "{\"id\":\"u-1\",\"userPrincipalName\":\"ann@example.org\"}");
            var run = Workflow.Run(new UserCreate { Enabled = "Yes", AccountEnabled = "True", ForceChangePasswordNextSignIn = "False" }, Inputs(
                "UserDisplayName", "Ann Smith", "MailNickname", " ann ", "UserPrincipalName", "ann@example.org", "UserPassword", RestService.Secret("Pa55word!")));

            Assert.True((bool)run["Success"]);
            var body = Newtonsoft.Json.Linq.JObject.Parse(cloud.Calls.Single().Body);
            Assert.Equal("Ann Smith", (string)body["displayName"]);
            Assert.Equal("ann", (string)body["mailNickname"]);
            Assert.True((bool)body["accountEnabled"]);
            Assert.Equal("Pa55word!", (string)body["passwordProfile"]["password"]);
            Assert.False((bool)body["passwordProfile"]["forceChangePasswordNextSignIn"]);
        }

        [Fact]
        public void UserGetAttributes_lists_the_user_as_Graph_returns_it_or_only_the_selected_attributes()
        {
            Answer("GET /v1.0/users/ann@example.org", 200, "{\"id\":\"u-1\",\"displayName\":\"Ann Smith\",\"businessPhones\":[\"+1 555\",\"+1 556\"],\"mail\":null,\"employeeHireDate\":\"2020-01-01\"}");
            var all = (List<KeyValuePair<string, string>>)Workflow.Run(new UserGetAttributes { Enabled = "Yes" }, Inputs("UserPrincipalName", "ann@example.org"))["UserAttributes"];

            Assert.Contains(new KeyValuePair<string, string>("DisplayName", "Ann Smith"), all);
            Assert.Contains(new KeyValuePair<string, string>("BusinessPhones", "+1 555;+1 556"), all);
            Assert.Contains(new KeyValuePair<string, string>("Id", "u-1"), all);
            Assert.Contains(new KeyValuePair<string, string>("JobTitle", ""), all);

            var selected = (List<KeyValuePair<string, string>>)Workflow.Run(new UserGetAttributes { Enabled = "Yes" }, Inputs("UserPrincipalName", "ann@example.org", "Filter", "displayName,employeeHireDate"))["UserAttributes"];
            Assert.Equal("GET /v1.0/users/ann@example.org?$select=displayName%2CemployeeHireDate", Calls().Last());
            Assert.Contains(new KeyValuePair<string, string>("displayName", "Ann Smith"), selected);
            Assert.Contains(new KeyValuePair<string, string>("employeeHireDate", "2020-01-01"), selected);
        }

        [Fact]
        public void UserDeactivate_and_UserDelete_patch_and_delete_the_user()
        {
            Answer("PATCH /v1.0/users/ann@example.org", 204, "", "DELETE /v1.0/users/ann@example.org", 204, "");
            Assert.True((bool)Workflow.Run(new UserDeactivate { Enabled = "Yes" }, Inputs("UserPrincipalName", "ann@example.org"))["Success"]);
            Assert.Equal("{\"accountEnabled\":false}", cloud.Calls.Single().Body);

            Assert.True((bool)Workflow.Run(new UserDelete { Enabled = "Yes" }, Inputs("UserPrincipalName", "ann@example.org"))["Success"]);
            Assert.Equal("DELETE /v1.0/users/ann@example.org", Calls().Last());
        }

        [Fact]
        public void GroupMembersAdd_adds_each_member_by_its_id_and_reports_one_it_cannot_find()
        {
            Answer("GET /v1.0/groups", 200, "{\"value\":[{\"id\":\"g-1\",\"displayName\":\"Sales\"},{\"id\":\"g-2\",\"displayName\":\"Support\"}]}",
                "GET /v1.0/users/ann@example.org", 200, "{\"id\":\"u-1\"}",
                "POST /v1.0/groups/g-1/members/$ref", 204, "");
            var run = Workflow.Run(new GroupMembersAdd { Enabled = "Yes", TrackOutputs = "Yes" }, Inputs("GroupDisplayName", "Sales", "Members", "ann@example.org, bob@example.org"));

            Assert.False((bool)run["Success"]);
            Assert.Contains("POST /v1.0/groups/g-1/members/$ref", Calls());
            Assert.Equal("{\"@odata.id\":\"https://graph.microsoft.com/v1.0/directoryObjects/u-1\"}", cloud.Calls.Single(r => r.Method == "POST").Body);
            Assert.Contains("Member 'bob@example.org' could not be added!", run.AllTracked);
        }

        [Fact]
        public void GroupMembersList_lists_the_user_principal_names_of_the_user_members()
        {
            Answer("GET /v1.0/groups/g-1/members", 200, "{\"value\":[{\"@odata.type\":\"#microsoft.graph.user\",\"id\":\"u-1\",\"userPrincipalName\":\"ann@example.org\"}," +
                "{\"@odata.type\":\"#microsoft.graph.group\",\"id\":\"g-9\",\"displayName\":\"Nested\"}]}");
            var run = Workflow.Run(new GroupMembersList { Enabled = "Yes" }, Inputs("GroupID", "g-1"));

            Assert.Equal(new List<string> { "ann@example.org" }, (List<string>)run["MembersList"]);
        }

        [Fact]
        public void GroupOwnersRemove_keeps_the_last_owner_of_a_group()
        {
            Answer("GET /v1.0/users/ann@example.org", 200, "{\"id\":\"u-1\"}",
                "GET /v1.0/groups/g-1/owners", 200, "{\"value\":[{\"@odata.type\":\"#microsoft.graph.user\",\"id\":\"u-1\"}]}");
            var run = Workflow.Run(new GroupOwnersRemove { Enabled = "Yes", TrackOutputs = "Yes", StopOnError = "No" }, Inputs("GroupID", "g-1", "Owners", "ann@example.org"));

            Assert.False((bool)run["Success"]);
            Assert.DoesNotContain(cloud.Calls, r => r.Method == "DELETE");
            Assert.Contains("Owner 'ann@example.org' could not be removed!", run.AllTracked);
        }

        [Fact]
        public void GroupGet_lists_the_attributes_of_the_group()
        {
            Answer("GET /v1.0/groups/g-1", 200, "{\"id\":\"g-1\",\"displayName\":\"Sales\",\"groupTypes\":[\"Unified\",\"DynamicMembership\"],\"securityEnabled\":false}");
            var attributes = (List<KeyValuePair<string, string>>)Workflow.Run(new GroupGet { Enabled = "Yes" }, Inputs("GroupID", "g-1"))["GroupAttributes"];

            Assert.Contains(new KeyValuePair<string, string>("DisplayName", "Sales"), attributes);
            Assert.Contains(new KeyValuePair<string, string>("GroupTypes", "Unified;DynamicMembership"), attributes);
            Assert.Contains(new KeyValuePair<string, string>("SecurityEnabled", "False"), attributes);
        }

        [Fact]
        public void LicenseAdd_assigns_a_sku_given_by_guid_and_refuses_a_name_no_licence_file_lists()
        {
            const string sku = "6fd2c87f-b296-42f0-b197-1e91e994b900";
            Answer("POST /v1.0/users/ann@example.org/assignLicense", 200, "{\"id\":\"u-1\"}");
            var run = Workflow.Run(new LicenseAdd { Enabled = "Yes" }, Inputs("Usernames", "ann@example.org", "AddedSku", sku, "DisabledPlans", "a23b959c-7ce8-4e57-9140-b90eb88a9e97"));

            Assert.True((bool)run["Success"]);
            var body = Newtonsoft.Json.Linq.JObject.Parse(cloud.Calls.Single().Body);
            Assert.Equal(sku, (string)body["addLicenses"][0]["skuId"]);
            Assert.Equal("a23b959c-7ce8-4e57-9140-b90eb88a9e97", (string)body["addLicenses"][0]["disabledPlans"][0]);
            Assert.Empty(body["removeLicenses"]);

            var refused = Workflow.Run(new LicenseAdd { Enabled = "Yes", TrackOutputs = "Yes" }, Inputs("Usernames", "ann@example.org", "AddedSku", "ENTERPRISEPACK"));
            Assert.False((bool)refused["Success"]);
            Assert.Contains("Sku could not be matched to predefined skus: ENTERPRISEPACK", refused.AllTracked);
            Assert.Single(cloud.Calls);
        }

        [Fact]
        public void LicenseGet_flattens_the_subscribed_skus_and_their_service_plans()
        {
            Answer("GET /v1.0/subscribedSkus", 200, "{\"value\":[{\"id\":\"s-1\",\"skuId\":\"6fd2c87f-b296-42f0-b197-1e91e994b900\",\"skuPartNumber\":\"ENTERPRISEPACK\",\"consumedUnits\":3," +
                "\"prepaidUnits\":{\"enabled\":25,\"suspended\":0,\"warning\":0},\"servicePlans\":[{\"servicePlanId\":\"a23b959c-7ce8-4e57-9140-b90eb88a9e97\",\"servicePlanName\":\"SWAY\",\"provisioningStatus\":\"Success\"}]}]}");
            var run = Workflow.Run(new LicenseGet { Enabled = "Yes" }, Inputs());

            var sku = ((List<List<KeyValuePair<string, string>>>)run["SkuList"]).Single();
            Assert.Contains(new KeyValuePair<string, string>("SkuPartNumber", "ENTERPRISEPACK"), sku);
            Assert.Contains(new KeyValuePair<string, string>("ConsumedUnits", "3"), sku);
            Assert.Contains(new KeyValuePair<string, string>("PrePaidUnits_Enabled", "25"), sku);
            var plan = ((List<List<KeyValuePair<string, string>>>)run["ServicePlanList"]).Single();
            Assert.Contains(new KeyValuePair<string, string>("ServicePlanName", "SWAY"), plan);
            Assert.Contains(new KeyValuePair<string, string>("sku_id", "6fd2c87f-b296-42f0-b197-1e91e994b900"), plan);
        }

        [Fact]
        public void UserEdit_patches_the_attributes_given_and_sets_the_manager()
        {
            Answer("PATCH /v1.0/users/ann@example.org", 204, "", "PUT /v1.0/users/ann@example.org/manager/$ref", 204, "");
            var run = Workflow.Run(new UserEdit { Enabled = "Yes" }, Inputs("UserPrincipalName", "ann@example.org", "JobTitle", "Engineer",
                "BusinessPhones", "+1 555;+1 556", "Manager", "bob@example.org"));

            Assert.True((bool)run["Success"]);
            var patch = Newtonsoft.Json.Linq.JObject.Parse(cloud.Calls[0].Body);
            Assert.Equal("Engineer", (string)patch["jobTitle"]);
            Assert.Equal(new[] { "+1 555", "+1 556" }, patch["businessPhones"].ToObject<string[]>());
            Assert.Null(patch["passwordProfile"]);
            Assert.Equal("{\"@odata.id\":\"https://graph.microsoft.com/v1.0/users/bob@example.org\"}", cloud.Calls[1].Body);
        }

        [Fact]
        public void GuestUserCreate_invites_the_guest_by_mail()
        {
            Answer("POST /v1.0/invitations", 201, "{\"id\":\"i-1\",\"status\":\"PendingAcceptance\"}");
            var run = Workflow.Run(new GuestUserCreate { Enabled = "Yes" }, Inputs("UserDisplayName", "Guest One", "Mail", "guest@partner.example", "InviteRedirectUrl", "https://apps.example.org"));

            Assert.True((bool)run["Success"]);
            var body = Newtonsoft.Json.Linq.JObject.Parse(cloud.Calls.Single().Body);
            Assert.Equal("guest@partner.example", (string)body["invitedUserEmailAddress"]);
            Assert.Equal("https://apps.example.org", (string)body["inviteRedirectUrl"]);
            Assert.True((bool)body["sendInvitationMessage"]);
            Assert.Equal("Guest One", (string)body["invitedUser"]["displayName"]);
        }

        [Fact]
        public void SecurityGroupCreate_creates_the_group_and_adds_its_owner()
        {
            Answer("POST /v1.0/groups", 201, "{\"id\":\"g-7\",\"displayName\":\"Field Sales\"}",
                "GET /v1.0/users/ann@example.org", 200, "{\"id\":\"u-1\"}",
                "POST /v1.0/groups/g-7/owners/$ref", 204, "");
            var run = Workflow.Run(new SecurityGroupCreate { Enabled = "Yes" }, Inputs("GroupDisplayName", "Field Sales", "Description", "Sales in the field", "Owners", "ann@example.org"));

            Assert.True((bool)run["Success"]);
            Assert.Equal("g-7", run["GroupId"]);
            var body = Newtonsoft.Json.Linq.JObject.Parse(cloud.Calls[0].Body);
            Assert.Equal("FieldSales", (string)body["mailNickname"]);
            Assert.True((bool)body["securityEnabled"]);
            Assert.False((bool)body["isAssignableToRole"]);
            Assert.Contains("POST /v1.0/groups/g-7/owners/$ref", Calls());
        }

        [Fact]
        public void UserGetDelta_asks_for_minimal_changes()
        {
            Answer("GET /v1.0/users/delta", 200, "{\"value\":[{\"id\":\"u-1\",\"displayName\":\"Ann Smith\"}]}");
            var users = (List<List<KeyValuePair<string, string>>>)Workflow.Run(new UserGetDelta { Enabled = "Yes" }, Inputs())["UserAttributes"];

            Assert.Contains(new KeyValuePair<string, string>("DisplayName", "Ann Smith"), users.Single());
            Assert.Equal("return=minimal", cloud.Calls.Single().Headers["Prefer"]);
        }

        [Fact]
        public void AuthenticationMethodsList_outputs_the_users_methods()
        {
            Answer("GET /v1.0/users/ann@example.org/authentication/methods", 200, "{\"value\":[{\"@odata.type\":\"#microsoft.graph.passwordAuthenticationMethod\",\"id\":\"m-1\"}]}");
            var run = Workflow.Run(new RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities.AuthenticationMethodsList { Enabled = "Yes" }, Inputs("UserPrincipalName", "ann@example.org"));

            Assert.Equal("m-1", (string)((Newtonsoft.Json.Linq.JArray)run["ResultJArray"])[0]["id"]);
            Assert.Equal("Bearer TOKEN-1", cloud.Calls.Single().Headers["Authorization"]);
        }

        [Theory]
        [InlineData(typeof(PhoneDelete), "phoneMethods")]
        [InlineData(typeof(AuthenticatorDelete), "microsoftAuthenticatorMethods")]
        [InlineData(typeof(EmailDelete), "emailMethods")]
        [InlineData(typeof(SoftwareOATHDelete), "softwareOathMethods")]
        [InlineData(typeof(WindowsHelloDelete), "windowsHelloForBusinessMethods")]
        [InlineData(typeof(FIDO2Delete), "fido2Methods")]
        public void The_authentication_method_deletes_delete_each_method_of_their_kind(Type activity, string methods)
        {
            string path = "/v1.0/users/ann@example.org/authentication/" + methods;
            Answer("GET " + path, 200, "{\"value\":[{\"id\":\"m-1\",\"displayName\":\"Method one\"}]}", "DELETE " + path + "/m-1", 204, "");
            var delete = (RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase)Activator.CreateInstance(activity);
            delete.Enabled = "Yes";
            var run = Workflow.Run(delete, Inputs("UserPrincipalName", "ann@example.org"));

            Assert.True((bool)run["Success"]);
            Assert.Equal("DELETE " + path + "/m-1", Calls().Last());
        }

        [Fact]
        public void UserPasswordResetV2_patches_the_password_profile()
        {
            Answer("PATCH /v1.0/users/ann@example.org", 204, "");
            var run = Workflow.Run(new UserPasswordResetV2 { Enabled = "Yes", ForceChangePasswordNextSignIn = "True" }, Inputs("UserPrincipalName", "ann@example.org", "UserPassword", RestService.Secret("N3w-pass!")));

            Assert.True((bool)run["Success"]);
            var body = Newtonsoft.Json.Linq.JObject.Parse(cloud.Calls.Single().Body);
            Assert.Equal("N3w-pass!", (string)body["passwordProfile"]["password"]);
            Assert.True((bool)body["passwordProfile"]["forceChangePasswordNextSignIn"]);
        }

        [Fact]
        public void GroupDelete_finds_the_group_by_its_name_and_deletes_it()
        {
            Answer("GET /v1.0/groups", 200, "{\"value\":[{\"id\":\"g-1\"}]}", "DELETE /v1.0/groups/g-1", 204, "");
            var run = Workflow.Run(new RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities.GroupDelete { Enabled = "Yes" }, Inputs("GroupDisplayName", "O'Brien team"));

            Assert.True((bool)run["Success"]);
            Assert.Equal("GET /v1.0/groups?$select=Id&$filter=" + Uri.EscapeDataString("displayName eq 'O''Brien team'"), Calls()[0]);
            Assert.Equal("DELETE /v1.0/groups/g-1", Calls()[1]);
        }

        [Fact]
        public void GroupOwnersList_lists_id_name_and_mail_of_each_owner()
        {
            Answer("GET /v1.0/groups/g-1/owners", 200, "{\"value\":[{\"@odata.type\":\"#microsoft.graph.user\",\"id\":\"u-1\",\"displayName\":\"Ann Smith\",\"userPrincipalName\":\"ann@example.org\"}]}");
            var owners = (List<List<KeyValuePair<string, string>>>)Workflow.Run(new GroupOwnersList { Enabled = "Yes" }, Inputs("GroupID", "g-1"))["OwnersList"];

            Assert.Equal(new[] { "id", "displayName", "userPrincipalName", "mail" }, owners.Single().Select(p => p.Key));
            Assert.Equal(new[] { "u-1", "Ann Smith", "ann@example.org", "" }, owners.Single().Select(p => p.Value));
        }

        [Fact]
        public void LicenseRemove_removes_the_skus_from_the_users()
        {
            const string sku = "6fd2c87f-b296-42f0-b197-1e91e994b900";
            Answer("POST /v1.0/users/ann@example.org/assignLicense", 200, "{\"id\":\"u-1\"}");
            var run = Workflow.Run(new LicenseRemove { Enabled = "Yes" }, Inputs("Usernames", "ann@example.org", "RemoveSkuIds", sku));

            Assert.True((bool)run["Success"]);
            var body = Newtonsoft.Json.Linq.JObject.Parse(cloud.Calls.Single().Body);
            Assert.Empty(body["addLicenses"]);
            Assert.Equal(sku, (string)body["removeLicenses"][0]);
        }

        [Fact]
        public void UserCreate_SocialIdentity_creates_the_user_with_its_federated_identity()
        {
            Answer("POST /v1.0/users", 201, "{\"id\":\"u-2\"}");
            var run = Workflow.Run(new UserCreate_SocialIdentity { Enabled = "Yes" }, Inputs("UserDisplayName", "Social User", "UserPasswordPlaintext", "Pa55!",
                "IdentityFederatedDomain", "facebook.com", "IdentityFederatedIdentifier", "5eecb5cd"));

            Assert.True((bool)run["Success"]);
            var body = Newtonsoft.Json.Linq.JObject.Parse(cloud.Calls.Single().Body);
            Assert.Equal("DisablePasswordExpiration", (string)body["passwordPolicies"]);
            Assert.Contains(body["identities"], i => (string)i["issuer"] == "facebook.com" && (string)i["issuerAssignedId"] == "5eecb5cd");
        }

        [Fact]
        public void GroupMembersRemove_deletes_the_members_link()
        {
            Answer("GET /v1.0/users/ann@example.org", 200, "{\"id\":\"u-1\"}", "DELETE /v1.0/groups/g-1/members/u-1/$ref", 204, "");
            var run = Workflow.Run(new GroupMembersRemove { Enabled = "Yes" }, Inputs("GroupID", "g-1", "Members", "ann@example.org"));

            Assert.True((bool)run["Success"]);
            Assert.Equal("DELETE /v1.0/groups/g-1/members/u-1/$ref", Calls().Last());
        }

        [Fact]
        public void Office365GroupCreate_creates_a_unified_group_with_its_member()
        {
            Answer("POST /v1.0/groups", 201, "{\"id\":\"g-8\"}", "GET /v1.0/users/ann@example.org", 200, "{\"id\":\"u-1\"}", "POST /v1.0/groups/g-8/members/$ref", 204, "");
            var run = Workflow.Run(new Office365GroupCreate { Enabled = "Yes" }, Inputs("GroupDisplayName", "Sales Team EU", "Description", "EU sales", "Owners", "", "Members", "ann@example.org"));

            Assert.True((bool)run["Success"]);
            var body = Newtonsoft.Json.Linq.JObject.Parse(cloud.Calls[0].Body);
            Assert.Equal(new[] { "Unified" }, body["groupTypes"].ToObject<string[]>());
            Assert.Equal("SalesTeamEU", (string)body["mailNickname"]);
            Assert.Equal("Public", (string)body["visibility"]);
            Assert.Contains("POST /v1.0/groups/g-8/members/$ref", Calls());
        }

        [Fact]
        public void GroupList_and_GroupMemberOf_list_the_groups_and_the_groups_a_group_belongs_to()
        {
            Answer("GET /v1.0/groups", 200, "{\"value\":[{\"id\":\"g-1\",\"displayName\":\"Sales\"}]}",
                "GET /v1.0/groups/g-1/memberOf", 200, "{\"value\":[{\"@odata.type\":\"#microsoft.graph.group\",\"id\":\"g-0\",\"displayName\":\"All staff\",\"mail\":\"all@example.org\"}]}");
            Assert.Equal(new[] { new KeyValuePair<string, string>("g-1", "Sales") }, (List<KeyValuePair<string, string>>)Workflow.Run(new GroupList { Enabled = "Yes" }, Inputs())["GroupsList"]);

            var parents = (List<List<KeyValuePair<string, string>>>)Workflow.Run(new GroupMemberOf { Enabled = "Yes" }, Inputs("GroupID", "g-1"))["GroupsList"];
            Assert.Equal(new[] { "g-0", "All staff", "", "all@example.org" }, parents.Single().Select(p => p.Value));
        }

        [Fact]
        public void UserList_lists_every_user_with_the_selected_attributes()
        {
            Answer("GET /v1.0/users", 200, "{\"value\":[{\"displayName\":\"Ann Smith\",\"city\":null},{\"displayName\":\"Bob Stone\",\"city\":\"Leeds\"}]}");
            var users = (List<List<KeyValuePair<string, string>>>)Workflow.Run(new UserList { Enabled = "Yes" }, Inputs("Filter", "DisplayName,City"))["UserAttributes"];

            Assert.Equal("GET /v1.0/users?$select=DisplayName%2CCity", Calls().Single());
            Assert.Contains(new KeyValuePair<string, string>("City", ""), users[0]);
            Assert.Contains(new KeyValuePair<string, string>("City", "Leeds"), users[1]);
        }

        [Fact]
        public void An_activity_without_a_connection_token_calls_nothing_and_says_so()
        {
            var run = Workflow.Run(new UserDelete { Enabled = "Yes", TrackOutputs = "Yes" }, new Dictionary<string, object> { { "ConnectionToken", "not a token" }, { "UserPrincipalName", "ann@example.org" } });

            Assert.Empty(cloud.Calls);
            Assert.Contains("UserDelete could not be executed", run.AllTracked);
        }
    }
}
