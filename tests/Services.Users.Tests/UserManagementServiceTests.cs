using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.AuthenticationService;
using RALVIDOR.Flowster.CompatibilityManagementService;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.HttpClientManagementService;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.PermissionsManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Flowster.SettingService;
using RALVIDOR.Flowster.TenantsManagementService;
using RALVIDOR.Flowster.UserManagementService;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace Services.Users.Tests
{
    // Each test gets its own master and tenant database on the test server, with the rows it writes.
    public class UserManagementServiceTests : IDisposable
    {
        // The server the tests create their databases on; FLOWSTER_TEST_DB overrides it.
        static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        readonly DbContextOptions<FlowsterMasterContext> _masterOptions;
        readonly TenantDatabase.Database _tenantDatabase;
        readonly FlowsterMasterContext _master;
        readonly FlowsterContext _context;

        public UserManagementServiceTests()
        {
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 12);
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            var master = new NpgsqlConnectionStringBuilder(ServerConnection) { Database = "flowster_master_" + suffix }.ConnectionString;
            _masterOptions = new DbContextOptionsBuilder<FlowsterMasterContext>().UseNpgsql(master).Options;
            _master = new FlowsterMasterContext(_masterOptions);
            ((DbContext)_master).Database.EnsureCreated();
            _tenantDatabase = new TenantDatabase.Database
            {
                ServerName = server.Host,
                SqlInstance = server.Port.ToString(),
                DbName = "flowster_tenant_" + suffix,
                SQLAuthUser = server.Username,
                SqlAuthPassword = Encrypt.WithAES(server.Password, Globals.GetString(Globals.lsb))
            };
            _master.MappingTenantDatabase.Add(new TenantDatabase.MappingTenantDatabase
            {
                Tenant = new TenantDatabase.Tenant { Name = "Tenant " + suffix },
                Database = _tenantDatabase
            });
            _master.SaveChanges();

            _context = new FlowsterContext(_tenantDatabase);
            _context.Database.EnsureCreated();
            // The child types and the default language every tenant database is set up with.
            _context.GroupChildType.AddRange(new GroupChildType { Id = 1, Type = "User" }, new GroupChildType { Id = 2, Type = "Group" },
                new GroupChildType { Id = 3, Type = "LocalUser" }, new GroupChildType { Id = 4, Type = "LocalGroup" });
            _context.Languages.Add(new Language { Name = "English", ShortName = "en", IsDefault = true });
            _context.SaveChanges();
        }

        public void Dispose()
        {
            _context.Database.EnsureDeleted();
            _context.Dispose();
            ((DbContext)_master).Database.EnsureDeleted();
            _master.Dispose();
        }

        // The service with what the REST API hands it for one request of the signed-in user: the
        // master and tenant contexts and the tenant's services built on them. The outside services
        // (logging, compatibility) point at a closed port on this machine; no test reaches them.
        IUserManagementService CreateService(string userName, string domain)
        {
            var configurations = Options.Create(new Configurations { PlatformGuid = Guid.Empty.ToString() });
            var addresses = Options.Create(new BaseAddresses
            {
                CompatibilityServiceBaseAddress = "http://127.0.0.1:9",
                LoggingServiceBaseAddress = "http://127.0.0.1:9",
                EventingServiceBaseAddress = "http://127.0.0.1:9"
            });
            var logging = new LoggingService(configurations, _context, new LoggingHttpClientService(addresses), _tenantDatabase, _master);
            var settings = new SettingsService(_master, _context, logging, null);
            var users = new UsersService(new CompatibilityHttpClientService(addresses), logging);
            var ldap = new LdapConnectionService(_master, logging, _context);
            var accessor = new HttpContextAccessor { HttpContext = new DefaultHttpContext() };
            accessor.HttpContext.Request.Headers["UserName"] = userName;
            accessor.HttpContext.Request.Headers["Domain"] = domain;
            var tenants = new TenantsManagementService(_master, _context, settings,
                new DatabaseOperationsService(new CompatibilityHttpClientService(addresses), logging), logging, users, ldap,
                new MemoryCache(new MemoryCacheOptions()), accessor);
            return new UserManagementService(_master, _context, settings, new PermissionsManagementService(_context, logging), users,
                logging, tenants, new ConfigurationBuilder().Build(), accessor, settings, ldap);
        }

        GroupChild AddUser(string identifier, int type = 1)
        {
            var user = new GroupChild { Identifier = identifier, Domain = "corp", DisplayName = identifier, IdGroupChildType = type };
            _context.GroupChild.Add(user);
            _context.SaveChanges();
            return user;
        }

        Group AddGroup(string name, int parentId, params GroupChild[] members)
        {
            var group = new Group { Name = name, Type = "UserGroup", ParentId = parentId };
            _context.Group.Add(group);
            _context.SaveChanges();
            foreach (var member in members)
                _context.GroupChildMapping.Add(new GroupChildMapping { IdGroup = group.Id, IdGroupChild = member.Id });
            _context.SaveChanges();
            return group;
        }

        WfTimestamp AddWorkflow(Category category, string name)
        {
            var timestamp = new WfTimestamp
            {
                WfVersion = new WfVersion { Name = "1.0", IsDeleted = false, WfDisplayName = new WfDisplayName { DisplayName = name, Category = category, IsDeleted = false } },
                Timestamp = new DateTime(2026, 1, 2, 3, 4, 5),
                Filename = name + ".xaml",
                Type = "workflow",
                Description = name,
                Source = "<Activity />",
                IsDefault = true,
                IsSnippet = false
            };
            _context.WfTimestamp.Add(timestamp);
            _context.SaveChanges();
            return timestamp;
        }

        [Fact]
        public async Task Rights_saved_on_a_timestamp_read_back_and_give_the_user_that_timestamp_only()
        {
            var alice = AddUser("alice");
            var operators = AddGroup("Operators", 0, alice);
            var operations = new Category { Name = "Operations", ParentId = -1 };
            var restart = AddWorkflow(operations, "Restart service");
            var cleanup = AddWorkflow(operations, "Clean up disk");
            var service = CreateService("alice", "corp");

            Assert.True(await service.SaveWorkflowUserRights(restart.Id, new List<(int, bool)> { (alice.Id, false), (operators.Id, true) }));

            var rights = await service.GetRightsForTimestamp(restart.Id);
            Assert.Equal(alice.Id, rights.Users.Single().Id);
            Assert.Equal(new[] { operators.Id }, rights.Users.Single().IdGroups);
            Assert.Equal("Operators", rights.Groups.Single().Name);
            var timestamps = await service.GetTimestampsForCategAsync(operations.Id, alice.Id, "alice", "corp");
            Assert.Equal(new[] { restart.Id }, timestamps.Select(t => t.Id));
        }

        [Fact]
        public async Task Categories_of_a_user_are_those_holding_a_workflow_assigned_to_the_user()
        {
            var alice = AddUser("alice");
            var operations = new Category { Name = "Operations", ParentId = -1 };
            var reports = new Category { Name = "Reports", ParentId = -1 };
            var restart = AddWorkflow(operations, "Restart service");
            AddWorkflow(reports, "Monthly report");
            var service = CreateService("alice", "corp");
            await service.SaveWorkflowUserRights(restart.Id, new List<(int, bool)> { (alice.Id, false) });

            var categories = await service.GetCategoriesForUserAsync("alice", "corp", false, alice.Id);

            Assert.Equal(new[] { "Operations" }, categories.Select(c => c.Name).Distinct());
        }

        [Fact]
        public async Task Groups_of_a_user_are_its_own_groups_and_the_groups_above_them()
        {
            var alice = AddUser("alice");
            var staff = AddGroup("Staff", 0);
            AddGroup("Operators", staff.Id, alice);
            AddGroup("Auditors", staff.Id);
            var service = CreateService("alice", "corp");

            var groups = await service.GetGroupsForUser("alice", true, "corp");

            Assert.Equal(new[] { "Operators", "Staff" }, groups.Select(g => ((RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration.GroupContainerDto)g).Name).OrderBy(n => n));
        }

        [Fact]
        public async Task Unknown_ids_give_no_user_and_no_rights()
        {
            var service = CreateService("alice", "corp");

            Assert.Null(await service.GetUserById(4711));
            var rights = await service.GetRightsForTimestamp(4711);
            Assert.Empty(rights.Users);
            Assert.Empty(rights.Groups);
        }

        [Fact]
        public async Task A_user_without_rights_sees_neither_the_timestamp_nor_its_category()
        {
            var bob = AddUser("bob");
            var operations = new Category { Name = "Operations", ParentId = -1 };
            AddWorkflow(operations, "Restart service");
            var service = CreateService("bob", "corp");

            Assert.Empty(await service.GetTimestampsForCategAsync(operations.Id, bob.Id, "bob", "corp"));
            Assert.Empty(await service.GetCategoriesForUserAsync("bob", "corp", false, bob.Id));
        }

        [Fact]
        public async Task Only_members_of_the_root_group_are_super_admins_and_the_own_portal_grants_no_rights()
        {
            var alice = AddUser("alice");
            AddUser("bob");
            var root = AddGroup("Administrators", 0, alice);
            _context.ServicePortal.Add(new ServicePortal { Id = -1, Name = "Flowster Service Portal", Hash = "portal-hash" });
            _context.SaveChanges();
            var service = CreateService("alice", "corp");

            Assert.Equal(1, root.Id);
            Assert.True(await service.IsUserSuperAdmin("alice", "corp", null));
            Assert.False(await service.IsUserSuperAdmin("bob", "corp", null));
            Assert.False(await service.CheckUserRights("portal-hash", "corp", "alice"));
        }
    }
}
