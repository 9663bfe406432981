using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Moq;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace WFManagementService.Tests
{
    /// <summary>
    /// A master and a tenant database on the test's PostgreSQL server (FLOWSTER_TEST_DB, as in
    /// Data.Tests), with one published workflow version, its runtime group and a user. The service
    /// is built as the REST API builds it per request: the tenant FlowsterContext from the master's
    /// Database row, and the other services, whose parts are not in the build yet, as mocks.
    /// </summary>
    public class WorkflowServiceFixture : IDisposable
    {
        static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        readonly DbContextOptions<FlowsterMasterContext> _masterOptions;
        public TenantDatabase.Database Database { get; }
        public int TimestampId { get; }
        public int RuntimeGroupId { get; }
        public int UserId { get; }

        public WorkflowServiceFixture()
        {
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 12);
            _masterOptions = new DbContextOptionsBuilder<FlowsterMasterContext>()
                .UseNpgsql(new NpgsqlConnectionStringBuilder(ServerConnection) { Database = "flowster_master_" + suffix }.ConnectionString).Options;

            using (var master = new FlowsterMasterContext(_masterOptions))
            {
                ((DbContext)master).Database.EnsureCreated();
                master.MappingTenantDatabase.Add(new TenantDatabase.MappingTenantDatabase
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
                master.SaveChanges();
                Database = master.MappingTenantDatabase.AsNoTracking().Include(m => m.Database).Single().Database;
            }

            using (var context = new FlowsterContext(Database))
            {
                context.Database.EnsureCreated();
                var user = new GroupChild { DisplayName = "John Doe", Identifier = "jdoe", Domain = "corp" };
                var group = new RuntimeGroup { GroupName = "Servers" };
                var timestamp = new WfTimestamp
                {
                    WfVersion = new WfVersion
                    {
                        Name = "1.0",
                        IsDeleted = false,
                        WfDisplayName = new WfDisplayName { DisplayName = "Restart service", IsDeleted = false, Category = new Category { Name = "Operations", OrderIndex = 1 } }
                    },
                    Timestamp = DateTime.Now,
                    Filename = "RestartService.xaml",
                    Description = "Restarts a service",
                    Type = "action",
                    Source = "<Activity />",
                    CleanedSource = "<Activity />",
                    IsDefault = true,
                    IdRuntimeGroup = -1,
                    IdLinuxRuntimeGroup = -1
                };
                context.AddRange(user, group, timestamp);
                context.SaveChanges();
                TimestampId = timestamp.Id;
                RuntimeGroupId = group.Id;
                UserId = user.Id;
            }
        }

        public FlowsterContext NewContext() => new FlowsterContext(Database);

        /// <summary>The service with its 24 constructor arguments, in the REST API's order.</summary>
        public RALVIDOR.Flowster.WFManagementService.WFManagementService CreateService(FlowsterContext context,
            ILicenseManagementService licenseService = null, IUserManagementService userService = null,
            IParametersManagementService parametersService = null)
        {
            return new RALVIDOR.Flowster.WFManagementService.WFManagementService(
                Options.Create(new Configurations { PlatformGuid = "test-platform" }),
                new FlowsterMasterContext(_masterOptions), context,
                userService ?? Mock.Of<IUserManagementService>(),
                parametersService ?? Mock.Of<IParametersManagementService>(),
                Mock.Of<IPermissionsManagementService>(), Mock.Of<IReportingManagementService>(),
                Mock.Of<IProfilesManagementService>(), Mock.Of<IWebserviceManagementService>(),
                Mock.Of<ILoggingService>(), Mock.Of<IExecutionControllerClientService>(),
                Mock.Of<IGlobalVariablesService>(), Mock.Of<ISettingsService>(),
                Mock.Of<IApprovalRolesManagementService>(), Mock.Of<IApprovalManagementService>(),
                Mock.Of<IParametersService>(), Mock.Of<IClientsManagementService>(),
                Mock.Of<ILanguageManagementService>(),
                licenseService ?? Mock.Of<ILicenseManagementService>(),
                Mock.Of<IEmailManagementService>(), Mock.Of<ISchedulerManagementService>(),
                Mock.Of<ITenantsManagementService>(), Mock.Of<IEventingManagementService>(),
                Database);
        }

        public void Dispose()
        {
            using (var context = NewContext())
                context.Database.EnsureDeleted();
            using (var master = new FlowsterMasterContext(_masterOptions))
                ((DbContext)master).Database.EnsureDeleted();
        }
    }
}
