using System;
using System.Linq;
using ELVONEX.DataAccess;
using Npgsql;
using NorreLor;
using RALVIDOR;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using MainDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace Installer.Tests
{
    // The installer's tenant data steps (SQLOperations) against a main and a tenant database the
    // test creates on the local PostgreSQL (FLOWSTER_TEST_DB overrides the server).
    public class TenantDataTests
    {
        static readonly NpgsqlConnectionStringBuilder Server = new NpgsqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB") ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres");

        readonly string suffix = Guid.NewGuid().ToString("N").Substring(0, 10);
        string MainName => "fs_inst_main_" + suffix;
        string TenantName => "fs_inst_tenant_" + suffix;

        InstallerFlowsterMainContext Main() => new InstallerFlowsterMainContext { connectionString = Connection(MainName) };
        InstallerFlowsterTenantContext Tenant() => new InstallerFlowsterTenantContext { connectionString = Connection(TenantName) };
        static string Connection(string database) => new NpgsqlConnectionStringBuilder(Server.ConnectionString) { Database = database }.ConnectionString;

        // A first install: both schemas, no tenant registered in the main database yet.
        void CreateDatabases()
        {
            using (var main = Main()) main.Database.EnsureCreated();
            using (var tenant = Tenant()) tenant.Database.EnsureCreated();
        }

        void DropDatabases()
        {
            NpgsqlConnection.ClearAllPools();
            using (var main = Main()) main.Database.EnsureDeleted();
            using (var tenant = Tenant()) tenant.Database.EnsureDeleted();
        }

        // An existing install: the tenant is registered in the main database, its password stored encrypted.
        void RegisterTenant()
        {
            using (var main = Main())
            {
                main.MappingTenantDatabase.Add(new MainDatabase.MappingTenantDatabase
                {
                    Tenant = new MainDatabase.Tenant { Name = "Tenant " + suffix },
                    Database = new MainDatabase.Database
                    {
                        ServerName = Server.Host, SqlInstance = Server.Port.ToString(), DbName = TenantName, SQLAuthUser = Server.Username,
                        SqlAuthPassword = Encrypt.WithAES(Server.Password, Globals.GetString(Globals.lsb))
                    }
                });
                main.SaveChanges();
            }
        }

        [Fact]
        public void General_step_writes_settings_domain_superadmin_and_components_into_the_new_tenant()
        {
            CreateDatabases();
            try
            {
                using (var tenant = Tenant())
                {
                    // the fixed lookup row a seeded tenant has (users are group children of type 1)
                    tenant.GroupChildType.Add(new RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChildType { Id = 1, Type = "User" });
                    tenant.SaveChanges();
                }
                SQLOperations.ExecuteDatabaseInitialInsert_Tenant_General("0", "0", TenantName, "sql", "0", "0", "CORP", "corp", "LDAP://dc01.corp.example", @"CORP\svc",
                    "encr", "custom", "0", "Administrator", "admin", "admin@corp.example", "pwEncr", "guid-1", "10.0.0.5", "srv01.corp.example", "5500",
                    "5100", "5090", "srv01", "corp.example", "https", "false", "0", Server.Host, Server.Port.ToString(), MainName, "sql", Server.Username, Server.Password,
                    "2", "1", "5400");

                using (var tenant = Tenant())
                {
                    Assert.Equal("LDAP://dc01.corp.example", tenant.AppSetting.Single(x => x.Name == "LDAP").Value);
                    Assert.Equal("CORP", tenant.AdDomains.Single().Name);
                    var admin = tenant.GroupChild.Single(x => x.Identifier == "admin");
                    Assert.Equal("custom", admin.Domain);
                    Assert.NotNull(admin.IdCustomUser);
                    Assert.Equal(new[] { "https://srv01.corp.example:5090", "https://srv01.corp.example:5100", "https://srv01.corp.example:5400", "https://srv01.corp.example:5500" },
                        tenant.Components.Select(x => x.Endpoint).OrderBy(x => x).ToArray());
                    Assert.Contains(tenant.Components, x => x.Name == "Flowster Studio Event Service" && x.Guid == "guid-1");
                }
            }
            finally { DropDatabases(); }
        }

        [Fact]
        public void WebApps_step_records_the_hidden_portal_its_features_callbacks_and_component()
        {
            CreateDatabases();
            try
            {
                SQLOperations.ExecuteDatabaseInitialInsert_Tenant_WebApps("0", "0", TenantName, "sql", "0", "0", "WebApps", "Flowster Studio WebApps", "hash-1",
                    "srv01.corp.example", "5095", "guid-1", "10.0.0.5", "srv01", "corp.example", "https", "Windows",
                    Server.Host, Server.Port.ToString(), MainName, "sql", Server.Username, Server.Password, "https://apps.corp.example/");

                using (var tenant = Tenant())
                {
                    var portal = tenant.ServicePortal.Single();
                    Assert.Equal("https://srv01.corp.example:5095", portal.Url);
                    Assert.False(portal.IsShown);
                    Assert.Single(tenant.ServicePortalFeature.Where(x => x.IdServicePortal == portal.Id));
                    Assert.Equal("https://apps.corp.example/home/azure/",
                        tenant.ServicePortalSetting.Single(x => x.IdServicePortal == portal.Id && x.Name == "AzureCallback").Value);
                    Assert.Equal("https://srv01.corp.example:5095", tenant.Components.Single(x => x.Name == "Flowster Studio WebApps Service").Endpoint);
                }
            }
            finally { DropDatabases(); }
        }

        [Fact]
        public void WebApps_step_on_an_existing_install_writes_into_the_registered_tenant()
        {
            CreateDatabases();
            try
            {
                RegisterTenant();
                SQLOperations.ExecuteDatabaseInitialInsert_Tenant_WebApps("0", "0", "unused", "sql", "0", "0", "WebApps", "Flowster Studio WebApps", "hash-1",
                    "srv01.corp.example", "5095", "guid-1", "10.0.0.5", "srv01", "corp.example", "https", "Windows",
                    Server.Host, Server.Port.ToString(), MainName, "sql", Server.Username, Server.Password, "https://apps.corp.example/");

                using (var tenant = Tenant())
                {
                    var portal = tenant.ServicePortal.Single();
                    Assert.Single(tenant.ServicePortalFeature.Where(x => x.IdServicePortal == portal.Id));
                    Assert.Equal("https://apps.corp.example/home/azure/",
                        tenant.ServicePortalSetting.Single(x => x.IdServicePortal == portal.Id && x.Name == "AzureCallback").Value);
                }
            }
            finally { DropDatabases(); }
        }

        [Fact]
        public void Event_authentication_types_get_the_ids_the_webhooks_test_once_in_each_registered_tenant()
        {
            CreateDatabases();
            try
            {
                RegisterTenant();
                for (int run = 0; run < 2; run++)
                    SQLOperations.UpdateEventAuthentication(Server.Host, Server.Port.ToString(), MainName, "sql", Server.Username, Server.Password,
                        "0", "0", "0", "0", "0", "0", "srv01", "10.0.0.5", "guid-1", "https", "srv01", "5400");

                using (var tenant = Tenant())
                    Assert.Equal(new[] { "1 none", "2 basic", "3 bearer" }, tenant.EventAuthentication.OrderBy(x => x.Id).AsEnumerable().Select(x => x.Id + " " + x.Code).ToArray());
            }
            finally { DropDatabases(); }
        }
    }
}
