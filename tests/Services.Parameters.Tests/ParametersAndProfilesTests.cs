using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Moq;
using Newtonsoft.Json.Linq;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace Services.Parameters.Tests
{
    // The parameters and profiles services on a tenant database of their own, created from
    // FlowsterContext and filled with one workflow version: groups "Options" and "Target", the
    // parameter ServiceName (group Target, a regex config row) and Restart (group Options, depends
    // on ServiceName). The services they take whose parts aren't built yet (users, global
    // variables, VMs, compatibility, logging) are Moq objects; the REST API hands in the real ones.
    public class ParametersAndProfilesTests : IDisposable
    {
        static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        readonly TenantDatabase.Database _database;
        readonly Mock<ILoggingService> _logging = new Mock<ILoggingService>();
        readonly Mock<IGlobalVariablesService> _globalVariables = new Mock<IGlobalVariablesService>();
        readonly int _timestampId, _targetGroupId, _serviceNameId;

        public ParametersAndProfilesTests()
        {
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            _database = new TenantDatabase.Database
            {
                ServerName = server.Host,
                SqlInstance = server.Port.ToString(),
                DbName = "flowster_params_" + Guid.NewGuid().ToString("N").Substring(0, 12),
                SQLAuthUser = server.Username,
                SqlAuthPassword = Encrypt.WithAES(server.Password, Globals.GetString(Globals.lsb))
            };
            using (var context = new FlowsterContext(_database))
            {
                context.Database.EnsureCreated();
                var timestamp = new WfTimestamp
                {
                    WfVersion = new WfVersion { Name = "1.0", IsDeleted = false, WfDisplayName = new WfDisplayName { DisplayName = "Restart service", IsDeleted = false, Category = new Category { Name = "Operations", OrderIndex = 1 } } },
                    Timestamp = new DateTime(2026, 1, 2, 3, 4, 5), Filename = "RestartService.xaml", Type = "workflow", Description = "", Source = "<Activity />", IsDefault = true
                };
                context.WfTimestamp.Add(timestamp);
                context.SaveChanges();
                var target = new WfParameterGroup { IdWfTimestamp = timestamp.Id, Name = "Target", Description = "", OrderIndex = 2 };
                var options = new WfParameterGroup { IdWfTimestamp = timestamp.Id, Name = "Options", Description = "", OrderIndex = 1 };
                context.WfParameterGroup.AddRange(target, options);
                context.SaveChanges();
                var serviceName = Parameter(timestamp.Id, "ServiceName", 1, target.Id, CustomControlTypeEnum.TextBox, "spooler", "");
                serviceName.WfParameterConfig.Add(new WfParameterConfig { Name = "Regex", Value = "^\\w+$" });
                serviceName.WfParameterConfig.Add(new WfParameterConfig { Name = "Host", Value = "%#MailServer#%" });
                context.WfParameter.Add(serviceName);
                context.SaveChanges();
                context.WfParameter.Add(Parameter(timestamp.Id, "Restart", 2, options.Id, CustomControlTypeEnum.CheckBox, "true", serviceName.Id.ToString()));
                context.SaveChanges();
                _timestampId = timestamp.Id;
                _targetGroupId = target.Id;
                _serviceNameId = serviceName.Id;
            }
        }

        static WfParameter Parameter(int timestampId, string name, int order, int groupId, CustomControlTypeEnum control, string value, string dependsOn) => new WfParameter
        {
            IdWfTimestamp = timestampId, Name = name, DisplayName = name, Description = "", Type = "String", OrderIndex = order,
            IdWfParameterGroup = groupId, IdCustomControlType = (int)control, DataSourceType = (int)DataSourceTypeEnum.None,
            DefaultValue = value, DependsOn = dependsOn
        };

        public void Dispose()
        {
            using (var context = new FlowsterContext(_database))
                context.Database.EnsureDeleted();
        }

        // As the REST API creates them for a request, on a context of the tenant's database, and
        // calls them through their interfaces.
        IParametersManagementService Parameters(FlowsterContext context) => new ParametersManagementService(context,
            _globalVariables.Object, new Mock<IVMService>().Object, new Mock<IUserManagementService>().Object,
            _logging.Object, new Mock<IParametersService>().Object);

        IProfilesManagementService Profiles(FlowsterContext context) => new ProfilesManagementService(context, _logging.Object, Parameters(context));

        [Fact]
        public async Task A_workflow_versions_parameters_and_groups_read_back_in_order_with_dependencies_and_configs()
        {
            using (var context = new FlowsterContext(_database))
            {
                var service = Parameters(context);
                var parameters = await service.GetWorkflowParametersFromDb(_timestampId);
                Assert.Equal(new[] { "ServiceName", "Restart" }, parameters.Select(p => p.Name));
                Assert.Equal("spooler", parameters[0].DefaultValue);
                Assert.Equal("^\\w+$", parameters[0].Config.Single(c => c.Name == "Regex").Value);
                Assert.Equal(CustomControlTypeEnum.CheckBox, parameters[1].ControlTypeID);
                Assert.Equal(new Dictionary<int, string> { [_serviceNameId] = "ServiceName" }, parameters[1].DependsOn);

                var inTarget = await service.GetWorkflowParametersFromDb(_timestampId, skipDataSources: true, groupId: _targetGroupId);
                Assert.Equal("ServiceName", inTarget.Single().Name);
                Assert.Equal("Target", inTarget.Single().ParameterGroup.Name);

                // Read to start the workflow: global-variable placeholders in the configs resolved.
                _globalVariables.Setup(g => g.GetAllVariables()).ReturnsAsync(new List<CVariableDto>
                {
                    new CVariableDto { Name = "MailServer", Value = "mail.example.test", Type = GlobalVariableType.Text }
                });
                Assert.Equal("%#MailServer#%", parameters[0].Config.Single(c => c.Name == "Host").Value);
                var resolved = await service.GetWorkflowParametersWithGlobalVar(_timestampId);
                Assert.Equal(new[] { "ServiceName", "Restart" }, resolved.Select(p => p.Name));
                Assert.Equal("mail.example.test", resolved[0].Config.Single(c => c.Name == "Host").Value);
                Assert.Equal("ServiceName", resolved[1].DependsOn[_serviceNameId]);

                var groups = await service.GetWFParameterGroups(_timestampId);
                Assert.Equal(new[] { "Options", "Target" }, groups.Select(g => g.Name));
            }
        }

        [Fact]
        public async Task A_profile_saved_from_a_workflow_version_loads_back_with_its_parameters_and_applies()
        {
            using (var context = new FlowsterContext(_database))
            {
                Assert.True(await Profiles(context).SaveWorkflowProfileDataSources(new WorkflowProfileDto
                {
                    Name = "Nightly", Notes = " ", WorkflowName = "Restart service", WorkflowVersion = "1.0", TimestampId = _timestampId, TriggerOnEmpty = true
                }));
            }
            using (var context = new FlowsterContext(_database))
            {
                var service = Profiles(context);
                var listed = (await service.GetProfilesForWorkflow("Restart service", "1.0")).Single();
                Assert.Equal("Nightly", listed.Name);
                Assert.StartsWith("Created at ", listed.Notes);

                var loaded = await service.GetProfileById(listed.Id);
                var saved = JObject.Parse(loaded.SerializedXML);
                var parameters = saved["Parameters"]["$values"].ToDictionary(p => (string)p["Name"], p => p);
                Assert.Equal("spooler", (string)parameters["ServiceName"]["DefaultValue"]);
                Assert.Equal("Target", (string)parameters["ServiceName"]["ParameterGroup"]["Name"]);
                Assert.Equal("true", (string)parameters["Restart"]["DefaultValue"]);
                Assert.Equal(new[] { "Options", "Target" }, saved["ParameterGroups"]["$values"].Select(g => (string)g["Name"]));
                Assert.True((bool)saved["TriggerOnEmpty"]);

                // Applied to the version after a change: the profile's value comes back.
                context.WfParameter.Single(p => p.Name == "Restart").DefaultValue = "false";
                context.SaveChanges();
                loaded.TimestampId = _timestampId;
                Assert.True(await Parameters(context).ApplyProfile(loaded));
            }
            using (var context = new FlowsterContext(_database))
                Assert.Equal("true", context.WfParameter.Single(p => p.Name == "Restart").DefaultValue);
        }

        [Fact]
        public async Task Unknown_ids_give_no_profile_no_update_no_group_change_and_a_logged_failure_on_delete()
        {
            using (var context = new FlowsterContext(_database))
            {
                var profiles = Profiles(context);
                Assert.Null(await profiles.GetProfileById(4711));
                Assert.False(await profiles.UpdateProfile(new WorkflowProfileDto { Id = 4711, Name = "Nightly" }));
                await Assert.ThrowsAsync<InvalidOperationException>(() => profiles.DeleteProfile(4711));
                _logging.Verify(l => l.LogException("DeleteProfile()", It.IsAny<InvalidOperationException>()), Times.Once);

                Assert.False(await Parameters(context).UnassignParameterGroup(4711));
                Assert.Equal(_targetGroupId, context.WfParameter.Single(p => p.Id == _serviceNameId).IdWfParameterGroup);
            }
        }
    }
}
