using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.PermissionsManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using Xunit;

namespace Services.Tests
{
    public class PermissionsTests
    {
        // A permission is stored as its serialized form; what is read back is what was granted. The
        // portal sends SerializedPermission empty (the column is required).
        [Fact]
        public async Task A_granted_permission_reads_back_with_its_rights_and_groups_and_an_edit_replaces_them()
        {
            using (var dbs = new ServiceDatabases())
            {
                var service = new PermissionsManagementService(dbs.Tenant(), dbs.Logging());
                int id = await service.AddNewPermissionAsync(new PermissionDto { Name = "Operators", Description = "Run workflows", SerializedPermission = "", IdGroup = new List<int> { 3, 5 }, WorkflowPage = true, NewWorkflow = true });

                var granted = await new PermissionsManagementService(dbs.Tenant(), dbs.Logging()).GetPermissionById(id);
                Assert.Equal(id, granted.Id);
                Assert.Equal(new[] { 3, 5 }, granted.IdGroup);
                Assert.True(granted.WorkflowPage && granted.NewWorkflow);
                Assert.False(granted.RolesPage);

                granted.NewWorkflow = false;
                granted.RolesPage = true;
                granted.IdGroup = new List<int> { 7 };
                await new PermissionsManagementService(dbs.Tenant(), dbs.Logging()).UpdatePermissionAsync(granted);

                var edited = (await new PermissionsManagementService(dbs.Tenant(), dbs.Logging()).GetPermissionsAsync()).Single();
                Assert.True(edited.RolesPage && edited.WorkflowPage);
                Assert.False(edited.NewWorkflow);
                Assert.Equal(new[] { 7 }, edited.IdGroup);
                using (var tenant = dbs.Tenant())
                    Assert.Equal("7", tenant.Permission.Single().IdGroup);

                await service.DeletePermissionAsync(id);
                Assert.Empty(await new PermissionsManagementService(dbs.Tenant(), dbs.Logging()).GetPermissionsAsync());
            }
        }
    }
}
