using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using RALVIDOR.Flowster.Designer;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RestApi.Tests;
using Xunit;

namespace Designer.Tests
{
    // The Designer's REST client (AuthService, HttpClientService, WfManagementService, UsersService,
    // ParametersService) against the REST API (and the compatibility service behind it) started for
    // the class, called as its login dialog, workflow tree, new-workflow dialog, check-in
    // (DesignerCommunication) and "Run on agent" (WorkflowExecutionAgent) call it.
    public class DesignerRestClientTests : IClassFixture<DesignerHosts>
    {
        readonly RestApiHost _api;
        readonly WfManagementService _workflows = new WfManagementService();

        public DesignerRestClientTests(DesignerHosts hosts)
        {
            _api = hosts.Api;
        }

        /// <summary>A workflow with an input argument (default "srv01") and an output argument.</summary>
        static string WorkflowWithArguments(string name) =>
            "<Activity x:Class=\"" + name + "\" this:" + name + ".ServerName=\"srv01\" xmlns=\"http://schemas.microsoft.com/netfx/2009/xaml/activities\" "
            + "xmlns:this=\"clr-namespace:\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"><x:Members>"
            + "<x:Property Name=\"ServerName\" Type=\"InArgument(x:String)\" /><x:Property Name=\"Result\" Type=\"OutArgument(x:String)\" />"
            + "</x:Members><Sequence DisplayName=\"" + name + "\" /></Activity>";

        /// <summary>The parameters the REST API stored for the timestamp (from 149's reading of its XAML arguments).</summary>
        static async Task AssertStoredParameters(int timestampId)
        {
            var parameters = await new ParametersService().GetParametersFromDB(timestampId);
            var parameter = Assert.Single(parameters);
            Assert.Equal("ServerName", parameter.Name);
            Assert.Equal("System.String", parameter.Type);
            Assert.Equal("srv01", parameter.DefaultValue?.ToString());
        }

        /// <summary>The login dialog's sign-in: token, then the user's id (Login), user and domain (App).</summary>
        async Task<TokenResponse> SignIn()
        {
            App.RestApiAddress = _api.Client.BaseAddress.ToString();
            RALVIDOR.Globals.TenantId = _api.TenantId;
            var signIn = await AuthService.GetTokenAsync(RestApiHost.UserName, RestApiHost.Password);
            GlobalData.Instance.UserId = await new UsersService().GetGroupChildId(signIn.Token.UserName, signIn.Token.Domain);
            GlobalData.Instance.LoggedInUser = HttpClientService.GetUserDomain().Split('\\').Last();
            GlobalData.Instance.LoggedInDomain = HttpClientService.GetUserDomain().Split('\\').First();
            return signIn;
        }

        [Fact]
        public async Task Signs_in_and_lists_the_workflow_categories()
        {
            var signIn = await SignIn();
            Assert.True(string.IsNullOrEmpty(signIn.Exception), signIn.Exception);
            Assert.False(string.IsNullOrEmpty(signIn.Token.AccessToken));
            Assert.Equal(_api.UserId, GlobalData.Instance.UserId);

            var tree = await _workflows.GetWorkflowsTree();
            Assert.Contains(tree, category => category.Name == "IT");
        }

        [Fact]
        public async Task Lists_a_categorys_workflows_versions_and_timestamps_as_the_tree_expands_them()
        {
            await SignIn();
            var category = (await _workflows.GetWorkflowsTree()).Single(c => c.Name == "IT");

            var workflows = await _workflows.GetDisplayNamesForCategName(category.Name, category.ParentId);
            Assert.Contains(workflows, w => w.DisplayName == "Restart service");
            var versions = await _workflows.GetVersionsForDisplayName(category.Name, "Restart service");
            Assert.Contains(versions, v => v.VersionName == "1.0");
            var timestamps = await _workflows.GetWorkflowsTimestampsFiltered(category.Name, "Restart service", false);
            Assert.Contains(timestamps, t => t.Id == _api.TimestampId);
        }

        [Fact]
        public async Task Checks_in_a_workflows_edited_source_and_reads_it_back()
        {
            await SignIn();
            // Check-out, then check-in as DesignerCommunication.CheckinWorkflow does for a new
            // workflow: the source encrypted, the timestamp edited in place.
            int checkoutId = await _workflows.AddCheckoutFlag(_api.TimestampId);
            Assert.True(checkoutId > 0);
            var timestamp = await _workflows.GetWorkflowTimestamp(_api.TimestampId);
            const string edited = "<Activity x:Class=\"Restart\" xmlns=\"http://schemas.microsoft.com/netfx/2009/xaml/activities\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" />";
            var source = new XmlDocument { PreserveWhitespace = true };
            source.LoadXml(edited);
            Globals.RijndaelSymetricKeyEncrypt(source, Globals.GetString(Globals.msb));
            timestamp.Source = XElement.Load(new XmlNodeReader(source)).ToString();
            timestamp.Timestamp = DateTime.Now;
            Assert.True(await _workflows.RemoveCheckoutFlag(checkoutId));
            Assert.True(await _workflows.EditWorkflowTimestamp(timestamp));

            // Read back as DesignerCommunication.CheckoutWorkflow opens it: decrypted.
            var saved = await _workflows.GetWorkflowTimestamp(_api.TimestampId);
            Assert.Empty(saved.CheckoutUsers);
            Assert.Equal(timestamp.Timestamp.ToString("dd/MM/yyyy HH:mm"), saved.Timestamp.ToString("dd/MM/yyyy HH:mm"));
            var stored = new XmlDocument { PreserveWhitespace = true };
            stored.LoadXml(saved.Source);
            Assert.Equal("EncryptedData", stored.DocumentElement.LocalName);
            Globals.RijndaelSymetricKeyDecrypt(stored, Globals.GetString(Globals.msb));
            Assert.Equal(XElement.Parse(edited).ToString(), XElement.Load(new XmlNodeReader(stored)).ToString());
        }

        [Fact]
        public async Task Adds_a_version_as_the_save_as_dialog_does_and_lists_it()
        {
            await SignIn();
            var timestamp = await _workflows.GetWorkflowTimestamp(_api.TimestampId);
            // dlgVersionSaveAs: the new version under the workflow's display name.
            var version = new WorkflowVersionDto { VersionName = "1.1", Parent = timestamp.Parent.Parent };
            int id = await _workflows.CreateWorkflowVersion(version);

            Assert.True(id > timestamp.Parent.IdWorkflowVersion);
            var versions = await _workflows.GetVersionsForDisplayName("IT", "Restart service");
            Assert.Contains(versions, v => v.IdWorkflowVersion == id && v.VersionName == "1.1");
        }

        [Fact]
        public async Task Run_on_agent_queues_a_submitted_pending_workflow_from_the_designer()
        {
            await SignIn();
            // The start parameters WorkflowExecutionAgent.RunWorkflow builds for the chosen agent.
            var start = new WorkflowStartParametersDto
            {
                IdGroupChild = GlobalData.Instance.UserId,
                Type = "fromDesigner",
                TimestampId = _api.TimestampId,
                WorkflowDisplayName = "Restart service",
                Source = XElement.Parse("<Activity />"),
                Comments = "Workflow started from Designer",
                LinuxEndpoint = "",
                Timestamp = DateTime.Now,
                IdRuntimeGroup = _api.RuntimeGroupId,
                IdExecutionAgent = -1,
            };

            int pendingId = await _workflows.RunWorkflow(start);

            Assert.True(pendingId > 0, _api.Output.ToString());
            using (var tenant = _api.Tenant())
            {
                var row = tenant.PendingWorkflows.Single(p => p.Id == pendingId);
                Assert.Equal("submitted", row.Status);
                Assert.Equal(_api.TimestampId, row.WfId);
                Assert.Equal(_api.RuntimeGroupId, row.RuntimeGroupId);
                Assert.True(row.FromDesigner == true);
            }
        }

        [Fact]
        public async Task Checks_in_an_existing_workflow_as_a_new_timestamp_under_the_chosen_version()
        {
            await SignIn();
            // DesignerCommunication.CheckinWorkflow for an existing workflow: the edited source
            // encrypted, the version picked in the save-as dialog, a new timestamp returned.
            int checkoutId = await _workflows.AddCheckoutFlag(_api.TimestampId);
            var timestamp = await _workflows.GetWorkflowTimestamp(_api.TimestampId);
            var source = new XmlDocument { PreserveWhitespace = true };
            source.LoadXml(WorkflowWithArguments("Restart"));
            Globals.RijndaelSymetricKeyEncrypt(source, Globals.GetString(Globals.msb));
            timestamp.Source = XElement.Load(new XmlNodeReader(source)).ToString();
            timestamp.Timestamp = DateTime.Now;
            timestamp.Comment = "Arguments added";
            Assert.True(await _workflows.RemoveCheckoutFlag(checkoutId));

            int id = await _workflows.CheckinWorkflow(timestamp, false);

            Assert.True(id > _api.TimestampId, _api.Output.ToString());
            var saved = await _workflows.GetWorkflowTimestamp(id);
            Assert.Equal("Arguments added", saved.Comment);
            Assert.Equal(timestamp.Parent.IdWorkflowVersion, saved.Parent.IdWorkflowVersion);
            await AssertStoredParameters(id);
        }

        [Fact]
        public async Task Creates_a_new_workflow_as_the_new_workflow_dialog_fills_it()
        {
            await SignIn();
            // WorkflowsToolbox checks the licensed workflow limit first (no licence here: refused);
            // a snippet category is exempt, so the new workflow goes into one (made as dlgCategory makes it).
            Assert.False(await _workflows.CheckWorkflowLimit());
            var category = new WorkflowCategoryDto { Name = "Snippets", Description = "", IsSnippetCategory = true, ParentId = -1 };
            category.IdCategory = await _workflows.CreateWorkflowCategory(category);
            // dlgNewWorkflow's timestamp under a new display name and version of the chosen category.
            var timestamp = new WorkflowTimestampDto
            {
                Comment = "Workflow Created", Description = "Stop a host", Filename = "StopHost", IsDefault = false,
                Source = WorkflowWithArguments("StopHost"), Timestamp = DateTime.Now, Type = "action",
                IdRuntimeGroup = -1, IdLinuxRuntimeGroup = -1, IsEnabled = true, IsSnippet = category.IsSnippetCategory,
                Parent = new WorkflowVersionDto { VersionName = "1.0", Parent = new WorkflowDisplayNameDto { DisplayName = "Stop host", OrderIndex = 0, Parent = category } },
            };

            int id = await _workflows.CreateWorkflowTimestamp(timestamp, false);

            Assert.True(id > 0, _api.Output.ToString());
            Assert.Contains(await _workflows.GetDisplayNamesForCategName("Snippets", -1), w => w.DisplayName == "Stop host");
            Assert.Equal("StopHost", (await _workflows.GetWorkflowTimestamp(id)).Filename);
            await AssertStoredParameters(id);
        }
    }
}
