using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ApprovalRolesManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using Xunit;

namespace Services.Tests
{
    public class ApprovalRolesTests
    {
        // The user management service (132) is built only as its interfaces so far; these jobs
        // call it only for roles with members, so the roles here have none.
        static ApprovalRolesManagementService Roles(ServiceDatabases dbs) =>
            new ApprovalRolesManagementService(dbs.Tenant(), null, dbs.Logging());

        [Fact]
        public async Task A_role_granted_to_a_workflow_is_found_for_it_and_a_second_role_of_that_name_is_refused()
        {
            using (var dbs = new ServiceDatabases())
            {
                int timestampId = dbs.AddWorkflow("Order laptop");

                Assert.True(await Roles(dbs).AddNewRole(new ApprovalRoleDto { Name = "Managers", Description = "Line managers" }));
                Assert.False(await Roles(dbs).AddNewRole(new ApprovalRoleDto { Name = "Managers", Description = "again" }));
                var role = await Roles(dbs).GetRoleByName("Managers");
                Assert.Equal("Line managers", role.Description);

                Assert.True(await Roles(dbs).UpdateRoleMappingsForTimestampId(timestampId, new[] { role.Id }.ToList()));
                Assert.Equal(role.Id, (await Roles(dbs).GetRoleMappingsByTimestampId(timestampId)).Single().IdRole);

                Assert.True(await Roles(dbs).UpdateRoleMappingsForTimestampId(timestampId, new int[0].ToList()));
                Assert.Empty(await Roles(dbs).GetRoleMappingsByTimestampId(timestampId));
            }
        }
    }
}
