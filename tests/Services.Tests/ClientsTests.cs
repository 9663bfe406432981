using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ClientsManagementService;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Xunit;

namespace Services.Tests
{
    public class ClientsTests
    {
        // A client (service portal) is known by its hash; the hash is looked up in every tenant's
        // database through the tenant service.
        [Fact]
        public async Task A_client_is_found_by_its_hash_with_its_settings()
        {
            using (var dbs = new ServiceDatabases())
            {
                int clientId;
                using (var tenant = dbs.Tenant())
                {
                    var portal = new ServicePortal { Name = "Self service", Hash = "c0ffee", Url = "https://portal.example.test", IsShown = true };
                    portal.ServicePortalSetting.Add(new ServicePortalSetting { Name = "Theme", Value = "dark" });
                    tenant.ServicePortal.Add(portal);
                    tenant.SaveChanges();
                    clientId = portal.Id;
                }
                var service = new ClientsManagementService(dbs.Tenant(), CoreServicesTests.Tenants(dbs), dbs.Logging());

                Assert.Equal(clientId, await service.GetClientIDForHash("c0ffee"));
                Assert.Equal(-1, await service.GetClientIDForHash("unknown"));
                Assert.Equal("dark", await service.GetClientSettingValueByHash("c0ffee", "Theme"));
                Assert.Equal("", await service.GetClientSettingValueByHash("c0ffee", "Logo"));
                Assert.Equal("dark", await service.GetCurrentTenantClientSettingValueByHash("c0ffee", "Theme"));
                Assert.Equal("dark", await service.GetClientSettingValue(clientId, "Theme"));
                Assert.Equal("Self service", (await service.GetClients()).Single().Name);
            }
        }
    }
}
