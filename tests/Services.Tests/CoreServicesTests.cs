using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using Newtonsoft.Json.Linq;
using RALVIDOR;
using RALVIDOR.Flowster.AuthenticationService;
using RALVIDOR.Flowster.CompatibilityManagementService;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.HttpClientManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Flowster.SettingService;
using RALVIDOR.Flowster.TenantsManagementService;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using MasterAppSetting = RALVIDOR.Flowster.DAL.TenantLibrary.Database.AppSetting;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace Services.Tests
{
    public class CoreServicesTests
    {
        internal static SettingsService Settings(ServiceDatabases dbs) =>
            new SettingsService(dbs.Master(), dbs.Tenant(), dbs.Logging(), new Mapper(new MapperConfiguration(c => { })));

        internal static TenantsManagementService Tenants(ServiceDatabases dbs)
        {
            var logging = dbs.Logging();
            var compatibility = new CompatibilityHttpClientService(Options.Create(new BaseAddresses { CompatibilityServiceBaseAddress = "http://127.0.0.1:" + ServiceDatabases.FreePort() }));
            return new TenantsManagementService(dbs.Master(), dbs.Tenant(), Settings(dbs), new DatabaseOperationsService(compatibility, logging), logging,
                // The LDAP connection service (093) builds on System.DirectoryServices.AccountManagement,
                // which Mono lacks: LDAP is joined only, and the tenant jobs don't call it.
                new UsersService(compatibility, logging), null,
                new MemoryCache(new MemoryCacheOptions()), new HttpContextAccessor());
        }

        [Fact]
        public async Task A_new_tenant_is_mapped_to_its_database_and_its_context_opens_that_database()
        {
            using (var dbs = new ServiceDatabases())
            {
                var service = Tenants(dbs);
                var database = new TenantDatabase.Database
                {
                    ServerName = dbs.TenantDatabase.ServerName, SqlInstance = dbs.TenantDatabase.SqlInstance, DbName = dbs.TenantDatabase.DbName,
                    SQLAuthUser = dbs.TenantDatabase.SQLAuthUser, SqlAuthPassword = dbs.TenantDatabase.SqlAuthPassword
                };
                int tenantId = await service.AddTenant("Operations", database);

                Assert.Equal("Operations", await service.GetTenantNameById(tenantId));
                Assert.Equal(tenantId, await service.GetTenantIdByName("Operations"));
                using (var context = await service.GetTenantContextForTenantId(tenantId))
                {
                    context.Category.Add(new Category { Name = "Mapped", OrderIndex = 1 });
                    context.SaveChanges();
                }
                using (var tenant = dbs.Tenant())
                    Assert.Equal("Mapped", tenant.Category.Single().Name);

                Assert.Equal(TenantDatabaseEnum.TenantDeletedSuccessfully, await service.DeleteTenant(tenantId));
                Assert.Null(await service.GetTenantContextForTenantId(tenantId));
            }
        }

        [Fact]
        public async Task An_app_setting_set_for_the_tenant_reads_back()
        {
            using (var dbs = new ServiceDatabases())
            {
                var service = Settings(dbs);
                await service.SetSettingValue(SettingEnum.email_host, "mail.example.test");
                await service.SetSettingValue(SettingEnum.email_host, "smtp.example.test");

                Assert.Equal("smtp.example.test", await Settings(dbs).GetSettingValue(SettingEnum.email_host));
                using (var tenant = dbs.Tenant())
                    Assert.Single(tenant.AppSetting.Where(a => a.Name == "email_host"));
            }
        }

        // The install date (the trial clock) lives in the master database, encrypted; the licence
        // body is only given out once its signature verifies, which no stored text does here.
        [Fact]
        public async Task Install_date_is_kept_encrypted_in_the_master_and_an_unsigned_licence_is_refused()
        {
            using (var dbs = new ServiceDatabases())
            {
                using (var master = dbs.Master())
                {
                    master.AppSetting.Add(new MasterAppSetting { Name = "InstallDate", Value = "" });
                    master.AppSetting.Add(new MasterAppSetting { Name = "LicenseBody", Value = "PExpY2Vuc2UgLz4=\nc2lnbmF0dXJl" });
                    master.SaveChanges();
                }
                var service = Settings(dbs);
                await service.SetSettingValue(SettingEnum.InstallDate, "01/02/2026 03:04:05");

                using (var master = dbs.Master())
                {
                    var stored = master.AppSetting.Single(a => a.Name == "InstallDate").Value;
                    Assert.NotEqual("01/02/2026 03:04:05", stored);
                    Assert.Equal("01/02/2026 03:04:05", Decrypt.WithAES(stored, Globals.GetString(Globals.lsb)));
                }
                Assert.Equal("01/02/2026 03:04:05", await service.GetSettingValue(SettingEnum.InstallDate));
                Assert.Null(await service.GetSettingValue(SettingEnum.LicenseBody));
            }
        }

        // A local (custom) user signs in when the password given matches the stored one, which
        // FindCustomUser hands back decrypted; another password is refused.
        [Fact]
        public async Task A_local_user_is_found_with_the_password_to_compare_and_a_wrong_one_does_not_match()
        {
            using (var dbs = new ServiceDatabases())
            {
                using (var tenant = dbs.Tenant())
                {
                    tenant.GroupChild.Add(new GroupChild { Identifier = "jdoe", DisplayName = "John Doe", Domain = "custom" });
                    tenant.CustomUser.Add(new CustomUser { LogonName = "jdoe", DisplayName = "John Doe", IsActive = true, Password = Encrypt.WithAES("S3cret!", Globals.GetString(Globals.lsb)) });
                    tenant.SaveChanges();
                }
                var service = new UserService(dbs.Master(), dbs.Logging(), dbs.Tenant());

                var found = await service.FindCustomUser("CUSTOM\\JDoe");
                Assert.Equal("jdoe", found.Item1.Identifier);
                Assert.True(found.Item2.Password.Equals("S3cret!"));
                Assert.False(found.Item2.Password.Equals("s3cret!"));
                Assert.Null(await service.FindCustomUser("nobody"));
            }
        }

        // A logged exception goes to the logging service (api/Logging/LogException) with the
        // tenant's id, where it is stored; here a listener on 127.0.0.1 stands for that service.
        [Fact]
        public async Task A_logged_exception_is_posted_to_the_logging_service_for_the_tenant()
        {
            using (var dbs = new ServiceDatabases())
            {
                bool stored = await dbs.Logging().LogException("Import failed", new InvalidOperationException("disk full"));

                Assert.True(stored);
                var request = dbs.Logged.Single();
                var body = JObject.Parse(request.Item3);
                Assert.Equal("/api/Logging/LogException", request.Item1);
                Assert.Equal(dbs.TenantDatabase.Id.ToString(), request.Item2);
                Assert.Equal("Import failed", (string)body["Message"]);
                Assert.Equal("disk full", (string)body["Exception"]["Message"]);
                Assert.Equal("services-tests", (string)body["LoggingDetails"]["ClientDiscoveryGuid"]);
            }
        }
    }
}
