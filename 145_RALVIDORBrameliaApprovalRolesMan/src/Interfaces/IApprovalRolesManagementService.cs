/*
 * Declares the asynchronous contract for managing approval roles: reading roles by id or name,
 * adding, editing and deleting them, mapping roles to workflow timestamps in both directions, and
 * reading or reordering the users and groups assigned to a role. Every member returns a Task.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces
{
    public interface IApprovalRolesManagementService
    {
        Task<List<ApprovalRoleDto>> GetRoles();

        Task<ApprovalRoleDto> GetRoleById(int id);

        Task<ApprovalRoleDto> GetRoleByName(string selectedRole);

        Task<List<RoleMapping>> GetRoleMappingsByTimestampId(int timestampId);

        Task<List<WorkflowTimestampInfoVM>> GetTimestampsMappingsByRoleId(int roleId);

        /// <summary>
        /// The role ids for one timestamp id are passed together as a single list.
        /// </summary>
        Task<bool> UpdateRoleMappingsForTimestampId(int timestampId, List<int> roleIds);

        Task<bool> AddNewRole(ApprovalRoleDto roleToAdd);

        Task<bool> DeleteRole(int roleId);

        Task<bool> EditRole(ApprovalRoleDto roleToEdit);

        Task<bool> RemoveChildren(int roleID);

        Task<ApprovalRightsVM> GetAssignedUsersAndGroups(Role role);

        /// <summary>
        /// Each tuple pairs an id with its OrderIndex and a RoleAssignmentEnum type, so the id is
        /// read together with its type.
        /// </summary>
        Task<bool> UpdateOrderIndexForRoleAssignments(int roleId, List<(int id, int OrderIndex, RoleAssignmentEnum type)> assignments);
    }
}
