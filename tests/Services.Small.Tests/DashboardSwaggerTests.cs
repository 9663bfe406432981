using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.CompatibilityManagementService;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.HttpClientManagementService;
using RALVIDOR.Flowster.PermissionsManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels;
using RALVIDOR.Flowster.SettingService;
using RALVIDOR.Flowster.SwaggerService;
using RALVIDOR.Flowster.TenantsManagementService;
using RALVIDOR.Flowster.UserManagementService;
using Services.Tests;
using Xunit;

namespace Services.Small.Tests
{
    public class DashboardSwaggerTests
    {
        // The dashboard service as the REST API builds it per request, on the tenant's user
        // service. The compatibility service is not reached; LDAP (no directory server here) is
        // not handed in.
        static DashboardSwaggerService Dashboards(ServiceDatabases dbs)
        {
            var logging = dbs.Logging();
            var users = new UsersService(new CompatibilityHttpClientService(Options.Create(new BaseAddresses { CompatibilityServiceBaseAddress = "http://127.0.0.1:" + ServiceDatabases.FreePort() })), logging);
            var settings = new SettingsService(dbs.Master(), dbs.Tenant(), logging, null);
            var accessor = new HttpContextAccessor { HttpContext = new DefaultHttpContext() };
            var tenants = new TenantsManagementService(dbs.Master(), dbs.Tenant(), settings, null, logging, users, null, new MemoryCache(new MemoryCacheOptions()), accessor);
            var userManagement = new UserManagementService(dbs.Master(), dbs.Tenant(), settings, new PermissionsManagementService(dbs.Tenant(), logging), users,
                logging, tenants, new ConfigurationBuilder().Build(), accessor, settings, null);
            return new DashboardSwaggerService(dbs.Tenant(), logging, userManagement);
        }

        static int[] AddUsers(ServiceDatabases dbs, params string[] names)
        {
            using (var tenant = dbs.Tenant())
            {
                tenant.GroupChildType.AddRange(new GroupChildType { Id = 1, Type = "User" }, new GroupChildType { Id = 2, Type = "Group" });
                var users = names.Select(n => new GroupChild { Identifier = n, Domain = "corp", DisplayName = n, IdGroupChildType = 1 }).ToList();
                tenant.GroupChild.AddRange(users);
                tenant.SaveChanges();
                return users.Select(u => u.Id).ToArray();
            }
        }

        [Fact]
        public async Task A_dashboard_shared_with_a_user_is_listed_for_them_until_unshared()
        {
            using (var dbs = new ServiceDatabases())
            {
                var ids = AddUsers(dbs, "owner", "colleague");
                await Dashboards(dbs).AddDashboard(new DashboardAddSwaggerModel { Name = "Operations", Description = "ops", UserId = ids[0] });
                await Dashboards(dbs).AddDashboard(new DashboardAddSwaggerModel { Name = "Mine", UserId = ids[1] });
                int dashboardId = (await Dashboards(dbs).GetAllDashboardsForUser(new DashboardGetAllSwaggerModel { UserId = ids[0] })).Single().Id;

                Assert.True(await Dashboards(dbs).ShareSetDashboard(new DashboardShareSetSwaggerModel { DashboardId = dashboardId, UserIds = new List<int> { ids[1] } }));
                Assert.Equal(new[] { "Mine", "Operations" }, (await Dashboards(dbs).GetAllDashboardsForUser(new DashboardGetAllSwaggerModel { UserId = ids[1] })).Select(d => d.Name).OrderBy(n => n));

                Assert.True(await Dashboards(dbs).ShareSetDashboard(new DashboardShareSetSwaggerModel { DashboardId = dashboardId, UserIds = new List<int>() }));
                Assert.Equal(new[] { "Mine" }, (await Dashboards(dbs).GetAllDashboardsForUser(new DashboardGetAllSwaggerModel { UserId = ids[1] })).Select(d => d.Name));
            }
        }

        [Fact]
        public async Task Widgets_added_to_a_dashboard_read_back_edited_and_go_with_the_dashboard()
        {
            using (var dbs = new ServiceDatabases())
            {
                var ids = AddUsers(dbs, "owner");
                await Dashboards(dbs).AddDashboard(new DashboardAddSwaggerModel { Name = "Operations", UserId = ids[0] });
                int dashboardId = (await Dashboards(dbs).GetAllDashboardsForUser(new DashboardGetAllSwaggerModel { UserId = ids[0] })).Single().Id;

                Assert.True(await Dashboards(dbs).AddWidget(new WidgetAddSwaggerModel
                {
                    DashboardId = dashboardId, Type = 3, Row = 1, Col = 2, SizeX = 4, SizeY = 2,
                    Configurations = new List<WidgetAddConfigurationSwaggerModel> { new WidgetAddConfigurationSwaggerModel { Key = "Title", Value = "Failures" }, new WidgetAddConfigurationSwaggerModel { Key = "Days", Value = "7" } }
                }));
                var widget = (await Dashboards(dbs).GetAllWidgetsForDashboard(new WidgetGetAllSwaggerModel { DashboardId = dashboardId, UserId = ids[0] })).Single();
                Assert.Equal(new[] { 3, 1, 2, 4, 2 }, new[] { widget.Type, widget.Row, widget.Col, widget.SizeX, widget.SizeY });

                var title = widget.Configurations.Single(c => c.Key == "Title");
                Assert.True(await Dashboards(dbs).EditWidget(new WidgetEditSwaggerModel
                {
                    Id = widget.Id, Row = 5, RemoveOldConfigurations = true,
                    Configurations = new List<WidgetEditConfigurationSwaggerModel> { new WidgetEditConfigurationSwaggerModel { Id = title.Id, Value = "Errors" } }
                }));
                var edited = await Dashboards(dbs).GetWidgetById(new WidgetGetSwaggerModel { Id = widget.Id });
                Assert.Equal(5, edited.Row);
                Assert.Equal(2, edited.Col);
                Assert.Equal("Errors", edited.Configurations.Single().Value);

                Assert.True(await Dashboards(dbs).DeleteDashboard(new DashboardDeleteSwaggerModel { Id = dashboardId }));
                using (var tenant = dbs.Tenant())
                {
                    Assert.Empty(tenant.Dashboard);
                    Assert.Empty(tenant.DashboardGadget);
                    Assert.Empty(tenant.DashboardDashboardGadgetMapping);
                    Assert.Empty(tenant.DashboardGadgetConfiguration);
                }
            }
        }
    }
}
