using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace Data.Tests
{
    public class TenantDatabaseTests
    {
        // The server the test creates its two databases on; FLOWSTER_TEST_DB overrides it.
        static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        [Fact]
        public void Workflow_saved_through_the_tenant_context_reads_back_with_version_display_name_and_category()
        {
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 12);
            var master = new NpgsqlConnectionStringBuilder(ServerConnection) { Database = "flowster_master_" + suffix }.ConnectionString;
            var masterOptions = new DbContextOptionsBuilder<FlowsterMasterContext>().UseNpgsql(master).Options;

            using (var masterContext = new FlowsterMasterContext(masterOptions))
            {
                ((DbContext)masterContext).Database.EnsureCreated();
                var tenant = new TenantDatabase.Tenant { Name = "Tenant " + suffix };
                var database = new TenantDatabase.Database
                {
                    ServerName = server.Host,
                    SqlInstance = server.Port.ToString(),
                    DbName = "flowster_tenant_" + suffix,
                    SQLAuthUser = server.Username,
                    SqlAuthPassword = Encrypt.WithAES(server.Password, Globals.GetString(Globals.lsb))
                };
                masterContext.MappingTenantDatabase.Add(new TenantDatabase.MappingTenantDatabase { Tenant = tenant, Database = database });
                masterContext.SaveChanges();
            }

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
    }
}
