using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Moq;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.AssetsManagementService;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace Services.Assets.Tests
{
    // The global-variables service on a tenant database of its own, created from FlowsterContext.
    // The users service, whose part isn't built here, is a Moq object answering for two users of
    // domain "corp": alice in admin group 7, bob in admin group 9 and in a user group that also
    // has id 7 (user groups give no rights on variables). Settings, logging and parameters are Moq
    // objects too; the REST API hands in the real ones.
    public class GlobalVariablesTests : IDisposable
    {
        static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        readonly TenantDatabase.Database _database;
        readonly Mock<IUserManagementService> _users = new Mock<IUserManagementService>();
        readonly Mock<ILoggingService> _logging = new Mock<ILoggingService>();

        public GlobalVariablesTests()
        {
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            _database = new TenantDatabase.Database
            {
                ServerName = server.Host,
                SqlInstance = server.Port.ToString(),
                DbName = "flowster_assets_" + Guid.NewGuid().ToString("N").Substring(0, 12),
                SQLAuthUser = server.Username,
                SqlAuthPassword = Encrypt.WithAES(server.Password, Globals.GetString(Globals.lsb))
            };
            using (var context = new FlowsterContext(_database))
                context.Database.EnsureCreated();

            _users.Setup(u => u.GetGroupByIdAsync(7, true)).ReturnsAsync(new GroupContainerDto { Id = 7, Name = "Mail admins", GroupType = GroupTypeEnum.AdminGroup });
            _users.Setup(u => u.GetGroupsForUser("alice", true, "corp")).ReturnsAsync(new List<GroupUserBaseDto>
            {
                new GroupContainerDto { Id = 7, Name = "Mail admins", GroupType = GroupTypeEnum.AdminGroup }
            });
            _users.Setup(u => u.GetGroupsForUser("bob", true, "corp")).ReturnsAsync(new List<GroupUserBaseDto>
            {
                new GroupContainerDto { Id = 9, Name = "Web admins", GroupType = GroupTypeEnum.AdminGroup },
                new GroupContainerDto { Id = 7, Name = "Mail users", GroupType = GroupTypeEnum.UserGroup }
            });
        }

        public void Dispose()
        {
            using (var context = new FlowsterContext(_database))
                context.Database.EnsureDeleted();
        }

        // As the REST API creates it for a request, on a context of the tenant's database, and
        // calls it through its interface.
        IGlobalVariablesService Service(FlowsterContext context) => new GlobalVariablesService(context,
            new Mock<ISettingsService>().Object, _users.Object, _logging.Object, new Mock<IParametersService>().Object);

        // A folder "Mail" and its variable SmtpHost (attribute Port), both for admin group 7, as
        // the AddFolder and AddVariable actions hand them over.
        async Task<(int folderId, int variableId)> CreateMailFolderAndVariable()
        {
            using (var context = new FlowsterContext(_database))
            {
                var service = Service(context);
                int folderId = await service.AddGlobalVariableFolder(new CFolderDto { Name = "Mail", Description = "Mail servers", ParentName = "", AssignedAdminGroups = new List<int> { 7 } });
                int variableId = await service.AddGlobalVariable(new CVariableDto
                {
                    Name = "SmtpHost", Description = "Outgoing mail", FolderName = "Mail", Type = GlobalVariableType.Text, Value = "smtp.example.test",
                    AssignedAdminGroups = new List<int> { 7 },
                    Attributes = new List<VariableAttributeDto> { new VariableAttributeDto { Name = "Port", Description = "", Type = GlobalVariableType.Integer, Value = "25" } }
                }, new List<int> { 7 });
                return (folderId, variableId);
            }
        }

        [Fact]
        public async Task A_folder_and_variable_created_for_an_admin_group_read_back_for_its_members_only()
        {
            var (folderId, variableId) = await CreateMailFolderAndVariable();

            using (var context = new FlowsterContext(_database))
            {
                var service = Service(context);

                // GET GlobalVariables/{folderId} for alice: the folder, her rights on it, its variables.
                Assert.Equal("Mail", (await service.GetGVFolder(folderId)).Name);
                Assert.True(await service.HasRightsForGVFolderAsync("alice", "corp", folderId, null));
                var variable = (await service.GetGlobalVariablesForUserPerFolder("Mail", "alice", "corp", false, "")).Single();
                Assert.Equal(variableId, variable.Id);
                Assert.Equal("smtp.example.test", variable.Value);
                Assert.Equal(GlobalVariableType.Text, variable.Type);
                var port = variable.Attributes.Single();
                Assert.Equal(("Port", "25", GlobalVariableType.Integer), (port.Name, port.Value, port.Type));
                Assert.Equal(new[] { 7 }, variable.AssignedAdminGroups);
                Assert.Equal(new[] { "Mail" }, (await service.GetGVFoldersForUser("alice", "corp", false, "")).Select(f => f.Name));
                Assert.True(await service.HasRightsForGlobalVariableAsync("alice", "corp", variableId, new List<int> { 7 }));

                // bob: admin of another group, and in group 7 only as a user group.
                Assert.False(await service.HasRightsForGVFolderAsync("bob", "corp", folderId, null));
                Assert.False(await service.HasRightsForGlobalVariableAsync("bob", "corp", variableId, null));
                Assert.Empty(await service.GetGlobalVariablesForUserPerFolder("Mail", "bob", "corp", false, ""));
                Assert.Empty(await service.GetGVFoldersForUser("bob", "corp", false, "9"));

                // Super admins and masters see the folder's variables without a group check.
                Assert.Equal("smtp.example.test", (await service.GetGlobalVariablesForUserPerFolder("Mail", "bob", "corp", true, "")).Single().Value);
            }
        }

        [Fact]
        public async Task Unknown_ids_are_not_found_and_missing_rights_refused_without_writing()
        {
            var (folderId, variableId) = await CreateMailFolderAndVariable();

            using (var context = new FlowsterContext(_database))
            {
                var service = Service(context);
                Assert.Null(await service.GetGVFolder(4711));
                Assert.Null(await service.GetGlobalVariable(4711));
                Assert.False(await service.HasRightsForGVFolderAsync("alice", "corp", 4711, null));
                Assert.False(await service.HasRightsForGlobalVariableAsync("alice", "corp", 4711, new List<int> { 7 }));
                Assert.False(await service.EditGlobalVariable(new CVariableDto { Id = 4711, Name = "Other", Type = GlobalVariableType.Text }));
                Assert.False(await service.AddGVAttributes(new List<VariableAttributeDto> { new VariableAttributeDto { Name = "Tls", Type = GlobalVariableType.Text } }, 4711));
                Assert.False(await service.DeleteGVAttribute(4711));
                Assert.False(await service.SaveFolderGlobalVariableRights(4711, new List<int> { 9 }));

                // Group 1 is the administrators' group: its members have rights on every variable.
                _users.Setup(u => u.GetGroupsForUser("root", true, "corp")).ReturnsAsync(new List<GroupUserBaseDto>
                {
                    new GroupContainerDto { Id = 1, Name = "Administrators", GroupType = GroupTypeEnum.AdminGroup }
                });
                Assert.True(await service.HasRightsForGlobalVariableAsync("root", "corp", variableId, null));
            }

            using (var context = new FlowsterContext(_database))
            {
                Assert.Equal("smtp.example.test", (await Service(context).GetGlobalVariable(variableId)).Value);
                Assert.Equal(1, context.GvVariable.Count());
                Assert.Equal(1, context.GvAttribute.Count());
                Assert.Equal(new[] { 7 }, context.GvFolderGroupMapping.Select(m => m.IdGrp).ToArray());
            }
        }

        [Fact]
        public async Task Folder_rights_pass_down_the_tree_and_the_tree_and_its_data_source_uses_read_back()
        {
            var (folderId, variableId) = await CreateMailFolderAndVariable();
            using (var context = new FlowsterContext(_database))
            {
                var service = Service(context);
                await service.AddGlobalVariableFolder(new CFolderDto { Name = "Relay", Description = "", ParentName = "Mail", AssignedAdminGroups = new List<int> { 7 } });
                await service.AddGlobalVariableFolder(new CFolderDto { Name = "Backup", Description = "", ParentName = "Mail", AssignedAdminGroups = new List<int> { 7 } });
                Assert.True(await service.SaveFolderGlobalVariableRights(folderId, new List<int> { 9 }));

                var timestamp = new WfTimestamp
                {
                    WfVersion = new WfVersion { Name = "1.0", IsDeleted = false, WfDisplayName = new WfDisplayName { DisplayName = "Send mail", IsDeleted = false, Category = new Category { Name = "Mail", OrderIndex = 1 } } },
                    Timestamp = new DateTime(2026, 1, 2, 3, 4, 5), Filename = "SendMail.xaml", Type = "workflow", Description = "", Source = "<Activity />", IsDefault = true
                };
                context.WfTimestamp.Add(timestamp);
                context.SaveChanges();
                int portId = context.GvAttribute.Single().Id;
                foreach (int parameterId in new[] { 1, 2 })
                    context.GvAttributeDatasourceMapping.Add(new GvAttributeDataSourceMapping { WorkflowId = timestamp.Id, GvAttributeId = portId, GlobalVariableId = variableId, ParameterId = parameterId });
                context.SaveChanges();
            }

            using (var context = new FlowsterContext(_database))
            {
                var service = Service(context);
                Assert.Equal(new[] { 9, 9, 9 }, context.GvFolderGroupMapping.Select(m => m.IdGrp).ToArray());
                Assert.Equal(new[] { 9 }, context.GvGroupMapping.Select(m => m.IdGrp).ToArray());

                var tree = await service.GetFolderStructureAsync("Mail");
                Assert.Equal(new[] { "Backup", "Relay" }, tree.SubFolders.Select(f => f.Name).OrderBy(n => n));
                Assert.Equal("SmtpHost", tree.Variables.Single().Name);

                var uses = await service.HasListAssignedGlobalVariablesFromDataSourceAsync(variableId);
                Assert.Equal(2, uses.Count);
                Assert.All(uses, u => Assert.Contains("Filename:<i>SendMail.xaml</i>", u.Value));
                Assert.All(uses, u => Assert.Contains("(Attribute:Port)", u.Value));
                Assert.True(await service.HasAssignedFolderFromDataSourceAsync(folderId));
            }
        }
    }
}
