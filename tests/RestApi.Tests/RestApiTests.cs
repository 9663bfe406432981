using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using RALVIDOR;
using RALVIDOR.Flowster.LicenseManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Helpers;
using Xunit;

namespace RestApi.Tests
{
    // Each test goes through HTTP to the running REST API (one program for the class).
    public partial class RestApiTests : IClassFixture<RestApiHost>
    {
        readonly RestApiHost _api;

        public RestApiTests(RestApiHost api)
        {
            _api = api;
        }

        [Fact]
        public async Task A_local_user_gets_a_token_and_a_wrong_password_is_refused()
        {
            var token = await _api.Token();
            var claims = new System.IdentityModel.Tokens.Jwt.JwtSecurityToken(token).Claims.ToList();
            Assert.Equal(RestApiHost.UserName, claims.Single(c => c.Type == "unique_name").Value);

            var refused = await _api.PostJson("api/jwt", new { UserName = RestApiHost.UserName, Password = "wrong" });
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.Contains("Invalid credentials", await refused.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task StartTask_is_refused_as_the_licence_rules_compute_it_without_a_licence()
        {
            // No licence here; the settings' date is two months back, so the trial month is over.
            var settings = _api.Settings();
            await settings.SetSettingValue(SettingEnum.SyncTime, DateTime.Now.AddMonths(-2).ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture));
            var licence = await new LicenseManagementService(_api.Tenant(), _api.Settings(), _api.Logging()).GetLicenseInfo();
            Assert.NotEqual(LicenseStatusEnum.Licensed, licence.Status);
            Assert.NotEqual(LicenseStatusEnum.Trial, licence.Status);
            int queuedBefore;
            using (var tenant = _api.Tenant())
                queuedBefore = tenant.PendingWorkflows.Count();

            var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, "api/WFOperations/StartTask")
            {
                Content = new System.Net.Http.StringContent("{\"TimestampId\":" + _api.TimestampId + "}", System.Text.Encoding.UTF8, "application/json")
            };
            request.Headers.Add("Authorization", "Bearer " + await _api.Token());
            // As the web portal sends it.
            request.Headers.Add("__IsFromFlowsterInternal__", "true");
            request.Headers.Add("UserName", RestApiHost.UserName);
            request.Headers.Add("Domain", "custom");
            var response = await _api.Client.SendAsync(request);

            var body = await response.Content.ReadAsStringAsync();
            Assert.True(response.StatusCode == HttpStatusCode.BadRequest, body + "\n" + string.Join("\n", _api.Logged));
            Assert.Equal("Workflow could not be started, " + licence.LicenseString, (string)JObject.Parse(body)["message"]);
            using (var tenant = _api.Tenant())
                Assert.Equal(queuedBefore, tenant.PendingWorkflows.Count());
        }

        [Fact]
        public async Task The_licence_routes_answer_as_the_licence_rules_compute_them_and_refuse_an_unsigned_licence()
        {
            var settings = _api.Settings();
            await settings.SetSettingValue(SettingEnum.SyncTime, DateTime.Now.AddMonths(-2).ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture));
            using (var master = _api.Master())
            {
                if (!master.AppSetting.Any(a => a.Name == "LicenseBody"))
                    master.AppSetting.Add(new RALVIDOR.Flowster.DAL.TenantLibrary.Database.AppSetting { Name = "LicenseBody", Value = "" });
                master.SaveChanges();
            }
            var expected = await new LicenseManagementService(_api.Tenant(), _api.Settings(), _api.Logging()).GetLicenseInfo();
            var token = await _api.Token();

            var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, "api/Settings/GetLicenseInfo");
            request.Headers.Add("Authorization", "Bearer " + token);
            var info = JObject.Parse(await (await _api.Client.SendAsync(request)).Content.ReadAsStringAsync());
            Assert.Equal((int)expected.Status, (int)info.GetValue("status", StringComparison.OrdinalIgnoreCase));
            Assert.Equal(expected.LicenseString, (string)info.GetValue("licenseString", StringComparison.OrdinalIgnoreCase));

            var update = await _api.PostJson("api/Settings/UpdateLicenseIfValid", "<license id=\"1\"><products><product name=\"Flowster\" /></products></license>\nc2lnbmF0dXJl", token);
            var refused = JObject.Parse(await update.Content.ReadAsStringAsync());
            Assert.False((bool)refused.GetValue("isRegistered", StringComparison.OrdinalIgnoreCase));
            Assert.Equal("License is corrupted.", (string)refused.GetValue("licenseString", StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public async Task A_webhook_call_finds_its_tenant_from_the_url_and_is_refused_when_disabled_or_of_another_method()
        {
            string disabled = _api.TenantDatabase.Id + "_" + Guid.NewGuid(), postOnly = _api.TenantDatabase.Id + "_" + Guid.NewGuid();
            int postOnlyId;
            using (var tenant = _api.Tenant())
            {
                int displayNameId = tenant.WfTimestamp.Where(t => t.Id == _api.TimestampId).Select(t => t.WfVersion.IdWfDisplayName).Single();
                var type = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.EventListenerType { Name = "Webhook" };
                var authentication = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.EventAuthentication { Name = "None", Code = "none" };
                string Config(string method) => RALVIDOR.Helpers.Cryptography.Encrypt.WithAES("{\"IdHTTPMethod\":\"" + method + "\",\"IdWF\":" + displayNameId + ",\"timestampId\":" + _api.TimestampId + "}", Globals.GetString(Globals.lsb));
                var off = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.Events { Name = "Off", IdWF = displayNameId, EventListenerType = type, EventAuthentication = authentication, TypeConfig = Config("get"), guid = disabled, State = false };
                var post = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.Events { Name = "Post", IdWF = displayNameId, EventListenerType = type, EventAuthentication = authentication, TypeConfig = Config("post"), guid = postOnly, State = true };
                tenant.Events.AddRange(off, post);
                tenant.SaveChanges();
                postOnlyId = post.Id;
            }
            // Webhook callers send no tenant header: the tenant (database id) comes from the URL, which the
            // resolver matches in lower case (api/eventing).
            var client = new System.Net.Http.HttpClient { BaseAddress = _api.Client.BaseAddress };

            var offResponse = await client.GetAsync("api/eventing/" + disabled);
            var offBody = await offResponse.Content.ReadAsStringAsync();
            Assert.True(offResponse.IsSuccessStatusCode, offBody + "\n" + string.Join("\n", _api.Logged));
            var offAnswer = JObject.Parse(offBody);
            Assert.Equal(403, (int)offAnswer.GetValue("item1", StringComparison.OrdinalIgnoreCase));
            Assert.Equal("Webhook with GUID " + disabled + " is Disabled", (string)offAnswer.GetValue("item2", StringComparison.OrdinalIgnoreCase)["message"]);

            var postAnswer = JObject.Parse(await client.GetStringAsync("api/eventing/" + postOnly + "?name=x"));
            Assert.Equal(400, (int)postAnswer.GetValue("item1", StringComparison.OrdinalIgnoreCase));
            Assert.Equal("Bad Request - Invalid Method", (string)postAnswer.GetValue("item2", StringComparison.OrdinalIgnoreCase)["message"]);
            using (var tenant = _api.Tenant())
                Assert.Equal(400, tenant.EventLogs.Single(l => l.IdEvent == postOnlyId).Status);
        }

        [Fact]
        public async Task A_global_variable_added_to_a_new_folder_is_listed_under_it()
        {
            string folder = "Ops" + Guid.NewGuid().ToString("N").Substring(0, 6), variable = "ServiceAccount" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var token = await _api.Token();
            var added = await _api.PostJson("api/GlobalVariables/AddFolder", new { Name = folder, Description = "Operations" }, token);
            Assert.Equal("true", await added.Content.ReadAsStringAsync());
            int folderId;
            using (var tenant = _api.Tenant())
                folderId = tenant.GvFolder.Single(f => f.Name == folder).Id;

            var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, "api/GlobalVariables/AddVariable")
            {
                Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(new { Name = variable, FolderId = folderId, Type = GlobalVariableType.Text, Value = "svc-flowster" }), System.Text.Encoding.UTF8, "application/json")
            };
            request.Headers.Add("Authorization", "Bearer " + token);
            request.Headers.Add("IsSuperAdminOrMaster", "true");
            var response = await _api.Client.SendAsync(request);
            var body = await response.Content.ReadAsStringAsync();
            Assert.True(response.StatusCode == HttpStatusCode.OK, body);
            using (var tenant = _api.Tenant())
            {
                var stored = tenant.GvVariable.Single(v => v.Id == int.Parse(body));
                Assert.Equal(folder, stored.FolderName);
                Assert.Equal("svc-flowster", stored.Value);
            }

            var listRequest = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, "api/GlobalVariables/all?isSuperAdminOrMaster=true");
            listRequest.Headers.Add("Authorization", "Bearer " + token);
            var list = await (await _api.Client.SendAsync(listRequest)).Content.ReadAsStringAsync();
            Assert.Contains(folder, list);
            Assert.Contains(variable, list);
        }

        [Fact]
        public async Task A_submitted_pending_workflow_is_queued_for_the_agent_and_its_id_returned()
        {
            var response = await _api.PostJson("api/Tasks/SubmitPendingWorkflow", new
            {
                TimestampId = _api.TimestampId,
                IdGroupChild = _api.UserId,
                IdRuntimeGroup = _api.RuntimeGroupId,
                IdExecutionAgent = -1,
                Type = "action"
            }, await _api.Token());

            var body = await response.Content.ReadAsStringAsync();
            Assert.True(response.StatusCode == HttpStatusCode.OK, body + "\n" + _api.Output);
            int id = int.Parse(body);
            using (var tenant = _api.Tenant())
            {
                var row = tenant.PendingWorkflows.Single(p => p.Id == id);
                Assert.Equal("submitted", row.Status);
                Assert.Equal(_api.TimestampId, row.WfId);
                Assert.Equal(_api.RuntimeGroupId, row.RuntimeGroupId);
                var stored = RALVIDOR.Helpers.Serialization.DeserializeObject<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowStartParametersDto>(row.WorkflwoStartParameters);
                Assert.Equal(_api.UserId, stored.IdGroupChild);
            }
        }
    }
}
