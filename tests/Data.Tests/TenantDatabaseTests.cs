using System;
using System.IO;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace Data.Tests
{
    public class TenantDatabaseTests
    {
        // The server the tests create their databases on; FLOWSTER_TEST_DB overrides it.
        static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        // A master database with one tenant whose database row points at flowster_tenant_<suffix>
        // on the same server, with the password stored encrypted as the programs store it.
        static DbContextOptions<FlowsterMasterContext> CreateMaster(string suffix, out string master)
        {
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            master = new NpgsqlConnectionStringBuilder(ServerConnection) { Database = "flowster_master_" + suffix }.ConnectionString;
            var options = new DbContextOptionsBuilder<FlowsterMasterContext>().UseNpgsql(master).Options;
            using (var masterContext = new FlowsterMasterContext(options))
            {
                ((DbContext)masterContext).Database.EnsureCreated();
                masterContext.MappingTenantDatabase.Add(new TenantDatabase.MappingTenantDatabase
                {
                    Tenant = new TenantDatabase.Tenant { Name = "Tenant " + suffix },
                    Database = new TenantDatabase.Database
                    {
                        ServerName = server.Host,
                        SqlInstance = server.Port.ToString(),
                        DbName = "flowster_tenant_" + suffix,
                        SQLAuthUser = server.Username,
                        SqlAuthPassword = Encrypt.WithAES(server.Password, Globals.GetString(Globals.lsb))
                    }
                });
                masterContext.SaveChanges();
            }
            return options;
        }

        [Fact]
        public void Workflow_saved_through_the_tenant_context_reads_back_with_version_display_name_and_category()
        {
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 12);
            var masterOptions = CreateMaster(suffix, out _);
            TenantDatabase.Database tenantDatabase;
            using (var masterContext = new FlowsterMasterContext(masterOptions))
            {
                tenantDatabase = masterContext.MappingTenantDatabase.AsNoTracking().Include(m => m.Database).Include(m => m.Tenant)
                    .Single(m => m.Tenant.Name == "Tenant " + suffix).Database;
            }

            try
            {
                using (var context = new FlowsterContext(tenantDatabase))
                {
                    context.Database.EnsureCreated();
                    var category = new Category { Name = "Operations", OrderIndex = 1 };
                    var displayName = new WfDisplayName { DisplayName = "Restart service", Category = category, IsDeleted = false };
                    var version = new WfVersion { Name = "1.0", WfDisplayName = displayName, IsDeleted = false };
                    context.WfTimestamp.Add(new WfTimestamp
                    {
                        WfVersion = version,
                        Timestamp = new DateTime(2026, 1, 2, 3, 4, 5),
                        Filename = "RestartService.xaml",
                        Type = "workflow",
                        Description = "Restarts a service",
                        Source = "<Activity />",
                        IsDefault = true
                    });
                    context.SaveChanges();
                }

                using (var context = new FlowsterContext(tenantDatabase))
                {
                    var timestamp = context.WfTimestamp
                        .Include(t => t.WfVersion).ThenInclude(v => v.WfDisplayName).ThenInclude(d => d.Category)
                        .Single(t => t.IsDefault && t.WfVersion.WfDisplayName.DisplayName == "Restart service");

                    Assert.Equal("RestartService.xaml", timestamp.Filename);
                    Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), timestamp.Timestamp);
                    Assert.Equal("1.0", timestamp.WfVersion.Name);
                    Assert.Equal("Operations", timestamp.WfVersion.WfDisplayName.Category.Name);
                    Assert.Equal(timestamp.WfVersion.WfDisplayName.Id, context.WfVersion.Single().IdWfDisplayName);
                }
            }
            finally
            {
                using (var context = new FlowsterContext(tenantDatabase))
                    context.Database.EnsureDeleted();
                using (var masterContext = new FlowsterMasterContext(masterOptions))
                    ((DbContext)masterContext).Database.EnsureDeleted();
            }
        }

        // TenantHelper opens the master database with the parameterless context, which reads
        // ConnectionStrings:DefaultConnection from appsettings.json beside the program.
        [Fact]
        public void Tenant_connection_strings_come_from_the_master_database_named_in_appsettings()
        {
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 12);
            var masterOptions = CreateMaster(suffix, out var master);
            var settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "appsettings.json");
            File.WriteAllText(settings, "{ \"ConnectionStrings\": { \"DefaultConnection\": \"" + master + "\" } }");
            try
            {
                var server = new NpgsqlConnectionStringBuilder(ServerConnection);
                var tenant = TenantHelper.GetTenantsConnectionStringsWithIds().Single();
                Assert.Equal($"Host={server.Host};Port={server.Port};Database=flowster_tenant_{suffix};Integrated Security=True", tenant.Value);
            }
            finally
            {
                File.Delete(settings);
                using (var masterContext = new FlowsterMasterContext(masterOptions))
                    ((DbContext)masterContext).Database.EnsureDeleted();
            }
        }
    }
}
