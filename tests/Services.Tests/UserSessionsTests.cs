using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.UserSessionsManagementService;
using Xunit;

namespace Services.Tests
{
    public class UserSessionsTests
    {
        [Fact]
        public async Task A_session_is_opened_listed_for_its_user_and_closed()
        {
            using (var dbs = new ServiceDatabases())
            {
                var service = new UserSessionsManagementService(dbs.Master(), dbs.Tenant(), dbs.Logging());
                int portal = await service.StartSession("CORP\\jdoe", "PC-17", "portal");
                int admin = await service.StartSession("CORP\\admin", "PC-01", "admin");

                Assert.Equal(portal, await service.CheckSessionExistsAsync("CORP\\jdoe", "PC-17", "portal"));
                Assert.Equal(portal, (await service.GetSessionsForUser("JDOE")).Single().Id);
                Assert.Equal(portal, (await service.GetPortalSessions("jdoe", false, null, null)).Single().Id);
                Assert.Equal(admin, (await service.GetAdminSessions(dbs.TenantId)).Single().Id);

                Assert.True(await service.EndSession(portal));
                Assert.False(await service.EndSession(-5));
                Assert.Equal(-1, await new UserSessionsManagementService(dbs.Master(), dbs.Tenant(), dbs.Logging()).CheckSessionExistsAsync("CORP\\jdoe", "PC-17", "portal"));
                using (var tenant = dbs.Tenant())
                    Assert.StartsWith("Session ended by user.", tenant.Sessions.Single(s => s.Id == portal).Status);
            }
        }
    }
}
