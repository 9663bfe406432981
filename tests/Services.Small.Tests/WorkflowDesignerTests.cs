using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using RALVIDOR;
using RALVIDOR.Flowster.CompatibilityManagementService;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.HttpClientManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Flowster.WorkflowDesignerService;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using Services.Tests;
using Xunit;

namespace Services.Small.Tests
{
    public class WorkflowDesignerTests
    {
        const string Xaml = "<Activity x:Class=\"Restart\" xmlns=\"http://schemas.microsoft.com/netfx/2009/xaml/activities\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"><Sequence DisplayName=\"Restart\" /></Activity>";

        // The web designer's service as the REST API builds it per request, its compatibility
        // calls going to the listener.
        static WorkflowDesignerService Designer(ServiceDatabases dbs, CompatibilityServiceListener compatibility)
        {
            var logging = dbs.Logging();
            var client = new CompatibilityHttpClientService(Options.Create(new BaseAddresses { CompatibilityServiceBaseAddress = compatibility.BaseAddress }));
            return new WorkflowDesignerService(dbs.Tenant(), new WorkflowDesignerCompatibilityService(client, logging), logging);
        }

        static int AddTimestamp(ServiceDatabases dbs, string source)
        {
            using (var tenant = dbs.Tenant())
            {
                var timestamp = new WfTimestamp
                {
                    WfVersion = new WfVersion { Name = "1.0", WfDisplayName = new WfDisplayName { DisplayName = "Restart", Category = new Category { Name = "IT", OrderIndex = 1 } } },
                    Timestamp = new System.DateTime(2026, 1, 2), Filename = "Restart.xaml", Type = "workflow", Description = "", Source = source
                };
                tenant.WfTimestamp.Add(timestamp);
                tenant.SaveChanges();
                return timestamp.Id;
            }
        }

        [Fact]
        public async Task A_test_run_from_the_designer_saves_the_converted_source_encrypted_and_queues_it_for_the_group()
        {
            using (var dbs = new ServiceDatabases())
            using (var compatibility = new CompatibilityServiceListener((route, body) => Xaml))
            {
                int timestampId = AddTimestamp(dbs, "<Activity />");
                int groupId;
                using (var tenant = dbs.Tenant())
                {
                    var group = new RuntimeGroup { GroupName = "Default" };
                    tenant.RuntimeGroup.Add(group);
                    tenant.SaveChanges();
                    groupId = group.Id;
                }

                int pendingId = await Designer(dbs, compatibility).SaveAndSubmitTemporaryWorkflow("{\"activities\":[]}", timestampId, "default", 7);

                Assert.Equal("/api/WorkflowDesigner/ConvertWorkflowObjectToXaml", compatibility.Received.Single().Item1);
                Assert.Equal("{\"activities\":[]}", compatibility.Received.Single().Item2);
                using (var tenant = dbs.Tenant())
                {
                    var timestamp = tenant.WfTimestamp.Single(t => t.Id == timestampId);
                    Assert.Equal("<Activity />", timestamp.Source);
                    Assert.Contains("EncryptedData", timestamp.TemporarySourceXAML);
                    Assert.DoesNotContain("Sequence", timestamp.TemporarySourceXAML);
                    Assert.Equal("{\"activities\":[]}", Decrypt.WithAES(timestamp.SourceJSON, Globals.GetString(Globals.lsb)));

                    var pending = tenant.PendingWorkflows.Single();
                    Assert.Equal(pendingId, pending.Id);
                    Assert.Equal("submitted", pending.Status);
                    Assert.Equal(timestampId, pending.WfId);
                    Assert.Equal(groupId, pending.RuntimeGroupId);
                    Assert.Equal(-1, pending.RuntimeBindingId);
                    Assert.True(pending.FromDesigner);
                    var start = Serialization.DeserializeObject<WorkflowStartParametersDto>(pending.WorkflwoStartParameters);
                    Assert.Equal(7, start.IdGroupChild);
                    Assert.True(start.RunningFromDesigner);
                    Assert.Equal(RuntimeTypeEnum.Default, start.RuntimeType);
                }
            }
        }

        [Fact]
        public async Task A_version_opens_in_the_designer_from_its_decrypted_source()
        {
            // The compatibility service answers with the model's JSON as a string.
            var model = JsonConvert.SerializeObject(new ActivityInfoModel { DisplayName = "Restart" });
            using (var dbs = new ServiceDatabases())
            using (var compatibility = new CompatibilityServiceListener((route, body) => model))
            {
                var doc = new XmlDocument { PreserveWhitespace = true };
                doc.LoadXml(Xaml);
                Encrypt.RijndaelSymetricKeyEncrypt(doc, Globals.GetString(Globals.msb));
                int timestampId = AddTimestamp(dbs, doc.OuterXml);

                var opened = await Designer(dbs, compatibility).GetWorkflowByTimestampId(timestampId);

                Assert.Equal("Restart", opened.DisplayName);
                var received = compatibility.Received.Single();
                Assert.Equal("/api/WorkflowDesigner/ConvertXAMLToJsonSource", received.Item1);
                Assert.Contains("<Sequence DisplayName=\"Restart\"", received.Item2);
                Assert.DoesNotContain("EncryptedData", received.Item2);
            }
        }

        [Fact]
        public async Task Checkout_guids_are_kept_per_user_until_deleted()
        {
            using (var dbs = new ServiceDatabases())
            using (var compatibility = new CompatibilityServiceListener((route, body) => null))
            {
                await Designer(dbs, compatibility).SetCheckoutGuid("a1", 7);
                await Designer(dbs, compatibility).SetCheckoutGuid("b2", 7);
                await Designer(dbs, compatibility).SetCheckoutGuid("c3", 8);

                Assert.Equal(new[] { "a1", "b2" }, (await Designer(dbs, compatibility).GetCheckoutGuids(7)).OrderBy(g => g));
                Assert.True(await Designer(dbs, compatibility).DeleteCheckoutGuid("a1"));
                Assert.Equal(new[] { "b2" }, await Designer(dbs, compatibility).GetCheckoutGuids(7));
                Assert.Equal(new[] { "c3" }, await Designer(dbs, compatibility).GetCheckoutGuids(8));
            }
        }
    }
}
