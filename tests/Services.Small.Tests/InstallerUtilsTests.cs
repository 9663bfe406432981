using System;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using RALVIDOR;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.InstallerUtilsService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Flowster.SettingService;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using Services.Tests;
using Xunit;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace Services.Small.Tests
{
    public class InstallerUtilsTests : IDisposable
    {
        readonly ServiceDatabases _dbs = new ServiceDatabases();

        public InstallerUtilsTests()
        {
            // What every tenant database is set up with: the administrators' group (1) and the
            // default runtime type (1) new execution agents are bound to.
            using (var tenant = _dbs.Tenant())
            {
                tenant.Group.Add(new Group { Id = 1, Name = "Administrators", Type = "AdminGroup" });
                tenant.RuntimeType.Add(new RuntimeType { Id = 1, Name = "Default" });
                tenant.SaveChanges();
            }
        }

        public void Dispose() => _dbs.Dispose();

        // The installer utilities as the REST API builds them for one installer request.
        InstallerUtilsService Installer()
        {
            var logging = _dbs.Logging();
            return new InstallerUtilsService(_dbs.Master(), _dbs.Tenant(), logging, Options.Create(new Configurations { PlatformGuid = "platform-1" }),
                new ConfigurationBuilder().Build(), new SettingsService(_dbs.Master(), _dbs.Tenant(), logging, null));
        }

        [Fact]
        public void An_execution_agent_installed_twice_on_a_machine_is_registered_once_and_read_back_for_it()
        {
            int first = Installer().InsertNewExecutionAgent("http://agent01:8090/", "Agent 01", "Default", "agent01", "127.0.0.1", _dbs.TenantId);
            int second = Installer().InsertNewExecutionAgent("http://agent01:8091/", "Agent One", "default", "agent01", "127.0.0.1", _dbs.TenantId);

            Assert.Equal(first, second);
            using (var master = _dbs.Master())
            {
                var agent = master.Agents.Single();
                Assert.Equal("Agent One", agent.AgentName);
                Assert.Equal("http://agent01:8091/", agent.Endpoint);
                Assert.Equal(_dbs.TenantId, master.MappingTenantAgent.Single().IdTenant);
            }
            using (var tenant = _dbs.Tenant())
            {
                var binding = tenant.RuntimeBinding.Single();
                Assert.Equal(first, binding.Id);
                Assert.Equal("http://agent01:8091/", binding.Endpoint);
                Assert.Equal(tenant.RuntimeGroup.Single().Id, binding.IdRuntimeGroup);
                Assert.Equal(1, tenant.RuntimeGroupSecurityGroupMapping.Single().IdSecurityGroup);
            }

            var parameters = Installer().CMP_GetExecutionAgentParametersForLocalMachine(("agent01", "127.0.0.1"));
            Assert.Equal("http://agent01:8091/", parameters.ExecutionAgentAddress);
            Assert.Equal("Agent One", parameters.ExecutionAgentName);
            Assert.Equal("Default", parameters.ExecutionGroupName);
        }

        [Fact]
        public void Uninstalling_the_last_agent_of_a_group_removes_the_group_and_the_agent_everywhere()
        {
            Installer().InsertNewExecutionAgent("http://agent01:8090/", "Agent 01", "Default", "agent01", "127.0.0.1", _dbs.TenantId);

            Assert.True(Installer().RemoveNewExecutionAgent("http://agent01:8090/"));

            using (var tenant = _dbs.Tenant())
            {
                Assert.Empty(tenant.RuntimeBinding);
                Assert.Empty(tenant.RuntimeGroup);
                Assert.Empty(tenant.RuntimeGroupSecurityGroupMapping);
            }
            using (var master = _dbs.Master())
            {
                Assert.Empty(master.Agents);
                Assert.Empty(master.MappingTenantAgent);
            }
        }

        void SetInstallDate(DateTime date)
        {
            using (var master = _dbs.Master())
            {
                master.AppSetting.Add(new TenantDatabase.AppSetting { Name = "InstallDate", Value = Encrypt.WithAES(date.ToString(Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture), Globals.GetString(Globals.lsb)) });
                master.SaveChanges();
            }
        }

        [Fact]
        public void Without_a_licence_the_trial_month_allows_one_execution_agent_and_afterwards_none()
        {
            SetInstallDate(DateTime.Now.AddDays(-3));
            Assert.Equal(1, Installer().CMP_CheckAvailableExecutionAgents());

            Installer().InsertNewExecutionAgent("http://agent01:8090/", "Agent 01", "Default", "agent01", "127.0.0.1", _dbs.TenantId);
            Assert.Equal(0, Installer().CMP_CheckAvailableExecutionAgents());
        }

        [Fact]
        public void Without_a_licence_after_the_trial_month_no_execution_agent_is_available()
        {
            SetInstallDate(DateTime.Now.AddMonths(-2));
            Assert.Equal(0, Installer().CMP_CheckAvailableExecutionAgents());
        }

        [Fact]
        public void A_web_portal_installed_on_a_machine_is_stored_with_its_settings_and_its_name_kept_to_that_machine()
        {
            int portalId = Installer().InsertNewWebPortal("Flowster Portal", "Self-service portal", "hash", "web01", "8080", @"\\share\uploads", "http",
                "web01.corp.local", "127.0.0.1", "platform-1", "https://portal.example.test/", "insert");

            using (var tenant = _dbs.Tenant())
            {
                var portal = tenant.ServicePortal.Single();
                Assert.Equal(portalId, portal.Id);
                Assert.Equal("http://web01:8080/", portal.Url);
                Assert.NotEmpty(portal.Image);
                Assert.True(tenant.ServicePortalFeature.Single(f => f.IdServicePortal == portalId).SessionOptions);
                var settings = tenant.ServicePortalSetting.Where(s => s.IdServicePortal == portalId).ToDictionary(s => s.Name, s => s.Value);
                Assert.Equal(@"\\share\uploads", settings["NetworkShare"]);
                Assert.Equal("https://portal.example.test/account/azure/", settings["AzureCallback"]);
                var component = tenant.Components.Single();
                Assert.Equal("http://web01:8080", component.Endpoint);
                Assert.Equal("platform-1", component.Guid);
            }

            Assert.Equal("update", Installer().CMP_ServicePortalNameExists(("flowster portal", "web01:8080", "127.0.0.1")));
            Assert.Equal("disallow", Installer().CMP_ServicePortalNameExists(("Flowster Portal", "web02:8080", "127.0.0.2")));
            Assert.Equal("insert", Installer().CMP_ServicePortalNameExists(("Other Portal", "web01:8080", "127.0.0.1")));

            var parameters = Installer().CMP_GetServicePortalParametersForLocalMachine(("portal", "web01", "127.0.0.1"));
            Assert.Equal("Flowster Portal", parameters.PortalName);
            Assert.Equal("8080", parameters.PortalPort);
            Assert.Equal(@"\\share\uploads", parameters.PortalNetworkShare);
        }

        [Fact]
        public void The_portal_theme_upgrade_appends_each_missing_block_once()
        {
            using (var tenant = _dbs.Tenant())
            {
                tenant.CustomTheme.Add(new CustomTheme { Type = CustomThemeType.Portal, Style = "/* custom */" + Environment.NewLine + "body { color: red; }" });
                tenant.CustomTheme.Add(new CustomTheme { Type = CustomThemeType.Administrator, Style = "body { }" });
                tenant.SaveChanges();
            }

            Assert.True(Installer().CMP_WebPortal_UpdatePortalTypeCssTemplate());
            string upgraded;
            using (var tenant = _dbs.Tenant())
            {
                upgraded = tenant.CustomTheme.Single(t => t.Type == CustomThemeType.Portal).Style;
                Assert.Equal("body { }", tenant.CustomTheme.Single(t => t.Type == CustomThemeType.Administrator).Style);
            }
            Assert.StartsWith("/* custom */", upgraded);
            foreach (var marker in new[] { "--portal-title:", ".object-selector-custom-design .btn-success", "@media (min-width: 768px)", "@media (max-width: 767px)", ".object-selector-custom-design .btn-custom-style" })
                Assert.Contains(marker, upgraded);

            Assert.True(Installer().CMP_WebPortal_UpdatePortalTypeCssTemplate());
            using (var tenant = _dbs.Tenant())
                Assert.Equal(upgraded, tenant.CustomTheme.Single(t => t.Type == CustomThemeType.Portal).Style);
        }

        [Fact]
        public void A_portals_group_access_saved_before_an_upgrade_is_restored_after_it()
        {
            int portalId = Installer().InsertNewWebPortal("Flowster Portal", "Self-service portal", "hash", "web01", "8080", @"\\share\uploads", "http",
                "web01.corp.local", "127.0.0.1", "platform-1", "https://portal.example.test/", "insert");
            using (var tenant = _dbs.Tenant())
            {
                tenant.Group.Add(new Group { Id = 2, Name = "Operators", Type = "Group" });
                tenant.ServicePortalGroup.Add(new ServicePortalGroup { IdServicePortal = portalId, IdGroup = 1 });
                tenant.ServicePortalGroup.Add(new ServicePortalGroup { IdServicePortal = portalId, IdGroup = 2 });
                tenant.SaveChanges();
            }
            // The installer's data folder (CommonApplicationData, Windows layout in one name).
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Flowster Solutions\Flowster Studio"));

            Assert.True(Installer().CMP_Upgrade_SaveServicePortalSettingsToFile(portalId, "web01", "portal"));
            using (var tenant = _dbs.Tenant())
            {
                tenant.ServicePortalGroup.RemoveRange(tenant.ServicePortalGroup);
                tenant.SaveChanges();
            }
            Assert.True(Installer().CMP_Upgrade_RestoreServicePortalSettingsFromFile("web01", "portal"));

            using (var tenant = _dbs.Tenant())
                Assert.Equal(new[] { 1, 2 }, tenant.ServicePortalGroup.Where(g => g.IdServicePortal == portalId).Select(g => g.IdGroup).OrderBy(g => g));
        }

        [Fact]
        public void The_portal_type_upgrade_leaves_every_tenant_one_tenant_wide_portal_theme()
        {
            var second = new TenantDatabase.Database
            {
                ServerName = _dbs.TenantDatabase.ServerName, SqlInstance = _dbs.TenantDatabase.SqlInstance, DbName = _dbs.TenantDatabase.DbName + "_2",
                SQLAuthUser = _dbs.TenantDatabase.SQLAuthUser, SqlAuthPassword = _dbs.TenantDatabase.SqlAuthPassword
            };
            using (var master = _dbs.Master())
            {
                master.MappingTenantDatabase.Add(new TenantDatabase.MappingTenantDatabase { Tenant = new TenantDatabase.Tenant { Name = "Second" }, Database = second });
                master.SaveChanges();
            }
            try
            {
                foreach (var database in new[] { _dbs.TenantDatabase, second })
                    using (var tenant = new FlowsterContext(database))
                    {
                        tenant.Database.EnsureCreated();
                        tenant.CustomTheme.Add(new CustomTheme { Type = CustomThemeType.Portal, UserId = 5, Style = "a" });
                        tenant.CustomTheme.Add(new CustomTheme { Type = CustomThemeType.Portal, UserId = 6, Style = "b" });
                        tenant.SaveChanges();
                    }

                Assert.True(Installer().CMP_WebPortal_UpdatePortalType_RemoveNotNullUserId());

                foreach (var database in new[] { _dbs.TenantDatabase, second })
                    using (var tenant = new FlowsterContext(database))
                        Assert.Null(tenant.CustomTheme.Single(t => t.Type == CustomThemeType.Portal).UserId);
            }
            finally
            {
                using (var tenant = new FlowsterContext(second))
                    tenant.Database.EnsureDeleted();
            }
        }

        [Fact]
        public void Extra_engine_services_of_a_machine_are_registered_once_per_tenant_listed_and_removed()
        {
            Assert.True(Installer().InsertExtraEngineComponentsEntries("8000", "8001", "8002", "8003", "platform-1", "127.0.0.1", "app01.corp.local", "http", "app01"));
            Assert.True(Installer().InsertExtraEngineComponentsEntries("9000", "9001", "9002", "9003", "platform-1", "127.0.0.1", "app01.corp.local", "http", "app01"));

            using (var tenant = _dbs.Tenant())
                Assert.Equal(new[] { "http://app01:9000/", "http://app01:9001/", "http://app01:9002/" },
                    tenant.Components.Where(c => !c.Name.Contains("Event")).Select(c => c.Endpoint).OrderBy(e => e));
            Assert.Equal(new[] { "http://app01:9002/" }, Installer().GetLoggingServicesList());

            Assert.True(Installer().RemoveExtraEngineComponentsEntries("127.0.0.1", "app01"));
            using (var tenant = _dbs.Tenant())
                Assert.DoesNotContain(tenant.Components, c => c.Name.Contains("RestAPI") || c.Name.Contains("Health") || c.Name.Contains("Compatibility"));
        }

        [Fact]
        public void Tenants_are_found_by_name_ignoring_case_and_listed_by_id()
        {
            string name;
            using (var master = _dbs.Master())
                name = master.Tenant.Single().Name;

            Assert.Equal(_dbs.TenantId, Installer().GetTenantIdForTenantName(name.ToUpper()));
            Assert.Equal(0, Installer().GetTenantIdForTenantName("no such tenant"));
            Assert.Equal(name, Installer().GetTenantsDictionary()[_dbs.TenantId]);
        }
    }
}
