/*
 * Manages approval roles through an Entity Framework context: it reads roles with their user and
 * group assignments, links roles to workflow timestamps, and creates, edits, reorders and deletes
 * roles. The read methods eager-load a Role's navigation collections and pass the role to
 * GetAssignedUsersAndGroups, which calls the user management service to resolve users, groups and
 * approvers. The write methods change the shared context and call SaveChangesAsync, often more
 * than once per operation. EditRole depends on RemoveChildren to delete the existing assignment
 * rows before adding new ones. Each data method logs any exception through the logging service and
 * rethrows it.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.ApprovalRolesManagementService
{
    public class ApprovalRolesManagementService : IApprovalRolesManagementService
    {
        /// <summary>
        /// The context is shared by every method, so entities tracked in one call stay tracked for
        /// later calls on the same instance, and any SaveChangesAsync persists all pending changes,
        /// not only those of the current method.
        /// </summary>
        private FlowsterContext _flowsterContext;
        private IUserManagementService _userManagementService;
        private ILoggingService _loggingService;

        public ApprovalRolesManagementService(FlowsterContext flowsterContext,
            IUserManagementService userManagementService, ILoggingService loggingService)
        {
            _flowsterContext = flowsterContext;
            _userManagementService = userManagementService;
            _loggingService = loggingService;
        }

        public async Task<ApprovalRoleDto> GetRoleById(int id)
        {
            try
            {
                // Both ThenInclude paths through RoleGroup.Group are needed to load
                // GroupChildMapping and WfGroup, and RoleUser and RoleGroup must be loaded here
                // because GetAssignedUsersAndGroups iterates them without querying.
                var role = await _flowsterContext.Role
                    .Include(x => x.RoleGroup).ThenInclude(x => x.Group).ThenInclude(x => x.GroupChildMapping)
                    .Include(x => x.RoleGroup).ThenInclude(x => x.Group).ThenInclude(x => x.WfGroup)
                    .Include(x => x.RoleMapping)
                    .Include(x => x.RoleUser)
                    .FirstOrDefaultAsync(a => a.Id == id);

                // A missing id gives null rather than an exception, so callers must check the
                // result.
                if (role != null)
                {
                    var roleAssignments = await GetAssignedUsersAndGroups(role);
                    return new ApprovalRoleDto(role, roleAssignments);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetRoleById()", ex);
                throw ex;
            }
        }

        public async Task<ApprovalRoleDto> GetRoleByName(string roleName)
        {
            try
            {
                // The name comparison runs in the database, so case sensitivity follows its
                // collation; if several roles share a name, the first row returned is used.
                var role = await _flowsterContext.Role
                    .Include(x => x.RoleGroup).ThenInclude(x => x.Group).ThenInclude(x => x.GroupChildMapping)
                    .Include(x => x.RoleGroup).ThenInclude(x => x.Group).ThenInclude(x => x.WfGroup)
                    .Include(x => x.RoleMapping)
                    .Include(x => x.RoleUser)
                    .FirstOrDefaultAsync(a => a.Name == roleName);

                if (role != null)
                {
                    var roleAssignments = await GetAssignedUsersAndGroups(role);
                    return new ApprovalRoleDto(role, roleAssignments);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetRoleByName()", ex);
                throw ex;
            }
        }

        public async Task<List<RoleMapping>> GetRoleMappingsByTimestampId(int timestampId)
        {
            try
            {
                // Each returned mapping carries its Role; a timestamp with no mappings gives an
                // empty list.
                return await _flowsterContext.RoleMapping
                    .Include(rm => rm.Role)
                    .Where(rm => rm.IdWfTimestamp == timestampId)
                    .ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetRoleMappingsByTimestampId()", ex);
                throw ex;
            }
        }

        public async Task<List<WorkflowTimestampInfoVM>> GetTimestampsMappingsByRoleId(int roleId)
        {
            try
            {
                // Gives one entry per mapping row, and Id is the timestamp id, not the mapping id;
                // if a role were mapped to the same timestamp twice, that timestamp would appear
                // twice.
                return await _flowsterContext.RoleMapping
                .Include(rm => rm.WfTimestamp)
                .Include(rm => rm.WfTimestamp.WfVersion)
                .Where(rm => rm.IdRole == roleId)
                .Select(a => new WorkflowTimestampInfoVM
                {
                    Id = a.IdWfTimestamp,
                    Version = a.WfTimestamp.WfVersion.Name,
                    DisplayName = a.WfTimestamp.Filename,
                    Timestamp = a.WfTimestamp.Timestamp
                })
                .ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetTimestampsMappingsByRoleId()", ex);
                throw ex;
            }
        }

        public async Task<bool> UpdateRoleMappingsForTimestampId(int timestampId, List<int> roleIds)
        {
            try
            {
                // Replaces all mappings for the timestamp. For example, if roles 1 and 2 are
                // mapped and roleIds is [2, 3], both old rows are deleted and rows for 2 and 3 are
                // inserted. An empty roleIds clears the timestamp, and duplicate ids are each
                // added. The delete is saved on its own first, so a failure in the later save
                // leaves the timestamp with no mappings.
                var currentTimestampMappings = await _flowsterContext.RoleMapping
                 .Where(rm => rm.IdWfTimestamp == timestampId)
                 .ToListAsync();

                // Skips the delete and its extra save when there is nothing to remove.
                if (currentTimestampMappings.Count() > 0)
                {
                    _flowsterContext.RoleMapping.RemoveRange(currentTimestampMappings);
                    await _flowsterContext.SaveChangesAsync();
                }

                foreach (var roleId in roleIds)
                {
                    await _flowsterContext.RoleMapping.AddAsync(new RoleMapping { IdWfTimestamp = timestampId, IdRole = roleId });
                }

                await _flowsterContext.SaveChangesAsync();
                // Success always returns true; failures surface as rethrown exceptions, not false.
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"UpdateRoleMappingsForTimestampId()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns all roles
        /// </summary>
        public async Task<List<ApprovalRoleDto>> GetRoles()
        {
            try
            {
                var result = new List<ApprovalRoleDto>();
                // All roles load in one query; the repeated RoleGroup includes are merged by EF.
                // The loop below then resolves assignments role by role, calling the user service
                // for every assignment, so its cost grows with the total number of users and
                // groups.
                var roles = await _flowsterContext.Role
                    .Include(x => x.RoleMapping)
                    .Include(x => x.RoleUser)
                    .Include(x => x.RoleGroup)
                    .Include(x => x.RoleGroup).ThenInclude(x => x.Group)
                    .Include(x => x.RoleGroup).ThenInclude(x => x.Group).ThenInclude(x => x.GroupChildMapping)
                    .Include(x => x.RoleGroup).ThenInclude(x => x.Group).ThenInclude(x => x.WfGroup)
                    .ToListAsync();

                foreach (var role in roles)
                {
                    var roleAssignments = await GetAssignedUsersAndGroups(role);
                    result.Add(new ApprovalRoleDto(role, roleAssignments));
                }

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetRoles()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Requires role.RoleUser and role.RoleGroup to be loaded. Direct users go into both Users
        /// and UsersApproval, and each group's subgroup users go only into UsersApproval, which is
        /// not deduplicated. For example, direct user 5 plus group 7 containing users 5 and 8 gives
        /// Users [5], Groups [7] and UsersApproval [5, 5, 8].
        /// </summary>
        public async Task<ApprovalRightsVM> GetAssignedUsersAndGroups(Role role)
        {
            try
            {
                var roleInfo = new ApprovalRightsVM();
                foreach (var user in role.RoleUser)
                {
                    // Skips repeated RoleUser rows for the same user, so each user is fetched and
                    // added only once.
                    if (!roleInfo.Users.Any(x => x.Id == user.IdGroupChild))
                    {
                        var userInfo = await _userManagementService.GetUserById(user.IdGroupChild);
                        // A null OrderIndex becomes 0.
                        userInfo.OrderIndex = user.OrderIndex ?? 0;
                        roleInfo.Users.Add(userInfo);
                        roleInfo.UsersApproval.Add(userInfo);
                    }
                }

                foreach (var group in role.RoleGroup)
                {
                    // Repeated RoleGroup rows for the same group are fetched only once.
                    if (!roleInfo.Groups.Any(x => x.Id == group.IdGroup))
                    {
                        var groupInfo = await _userManagementService.GetGroupByIdAsync(group.IdGroup, true);
                        groupInfo.OrderIndex = group.OrderIndex ?? 0;
                        roleInfo.Groups.Add(groupInfo);
                        var groupUsers = await _userManagementService.GetUsersInAllSubGroups(groupInfo);
                        roleInfo.UsersApproval.AddRange(groupUsers);
                    }
                }

                return roleInfo;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"GetAssignedUsersAndGroups()", ex);
                throw ex;
            }
        }

        public async Task<bool> UpdateOrderIndexForRoleAssignments(int roleId, List<(int id, int OrderIndex, RoleAssignmentEnum type)> assignments)
        {
            try
            {
                // ForEachAsync streams the tracked rows and sets each OrderIndex from the matching
                // tuple. When no tuple matches, FirstOrDefault returns the default tuple, so
                // OrderIndex becomes 0. For example, assignments [(5, 2, User)] on a role with
                // users 5 and 6 gives user 5 index 2 and user 6 index 0. The type check keeps user
                // 5 and group 5 apart.
                await _flowsterContext.RoleUser.Where(u => u.IdRole == roleId).ForEachAsync(u =>
                {
                    u.OrderIndex = assignments.FirstOrDefault(x => x.type == RoleAssignmentEnum.User && x.id == u.IdGroupChild).OrderIndex;
                });

                await _flowsterContext.RoleGroup.Where(u => u.IdRole == roleId).ForEachAsync(u =>
                {
                    u.OrderIndex = assignments.FirstOrDefault(x => x.type == RoleAssignmentEnum.Group && x.id == u.IdGroup).OrderIndex;
                });

                var result = await _flowsterContext.SaveChangesAsync();
                // Returns false when no row actually changed, for example when every index already
                // had the given value, because EF counts only modified rows.
                return result > 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"UpdateOrderIndexForRoleAssignment()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Adds a new role to the database
        /// </summary>
        public async Task<bool> AddNewRole(ApprovalRoleDto roleToAdd)
        {
            try
            {
                // A taken name returns false before anything is written.
                bool exists = await _flowsterContext.Role.AnyAsync(x => x.Name == roleToAdd.Name);

                if (exists)
                {
                    return false;
                }

                // A single counter numbers users and then groups in list order, and any OrderIndex
                // on the DTO is ignored. For example, 2 users and 3 groups get users 1 and 2 and
                // groups 3, 4 and 5. Only Name and Description are copied onto the new role.
                int orderIndex = 1;
                Role roleItem = new Role();
                roleItem.Name = roleToAdd.Name;
                roleItem.Description = roleToAdd.Description;
                await _flowsterContext.Role.AddAsync(roleItem);
                // Saving first gives roleItem its Id, which the assignment rows below need. Each
                // row is saved separately and no transaction is used, so a failure partway leaves
                // the role with only some of its assignments.
                await _flowsterContext.SaveChangesAsync();

                foreach (var user in roleToAdd.Users)
                {
                    var roleUserItem = new RoleUser();
                    roleUserItem.IdGroupChild = user.Id;
                    roleUserItem.IdRole = roleItem.Id;
                    roleUserItem.OrderIndex = orderIndex++;
                    await _flowsterContext.RoleUser.AddAsync(roleUserItem);
                    await _flowsterContext.SaveChangesAsync();
                }

                foreach (var group in roleToAdd.Groups)
                {
                    RoleGroup roleGroupItem = new RoleGroup();
                    roleGroupItem.IdGroup = group.Id;
                    roleGroupItem.IdRole = roleItem.Id;
                    roleGroupItem.OrderIndex = orderIndex++;
                    await _flowsterContext.RoleGroup.AddAsync(roleGroupItem);
                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"AddNewRole()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Removes a role from the database
        /// </summary>
        public async Task<bool> DeleteRole(int roleId)
        {
            try
            {
                var entity = await _flowsterContext.Role.FirstOrDefaultAsync(p => p.Id == roleId);
                if (entity == null)
                {
                    // An unknown id returns false without changes.
                    return false;
                }
                _flowsterContext.Role.Remove(entity);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"DeleteRole()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Edits a role in the database
        /// </summary>
        public async Task<bool> EditRole(ApprovalRoleDto roleToEdit)
        {
            try
            {
                // The role loads without includes, and its assignments are rebuilt below rather
                // than merged.
                var role = await _flowsterContext.Role.FirstOrDefaultAsync(p => p.Id == roleToEdit.Id);
                if (role == null)
                {
                    return false;
                }
                role.Name = roleToEdit.Name;
                role.Description = roleToEdit.Description;
                role.ApproveByAll = roleToEdit.ApproveByAll;
                role.SequentialApproval = roleToEdit.SequentialApproval;
                role.Delay = roleToEdit.Delay;
                // RemoveChildren deletes and saves the old assignment rows. Because it saves on
                // the same context, the new Name, Description and approval settings set above are
                // committed by that save too.
                await RemoveChildren(role.Id);
                // Clearing the navigations keeps stale tracked children from remaining beside the
                // rows added next.
                role.RoleUser.Clear();
                role.RoleGroup.Clear();
                foreach (var userToAdd in roleToEdit.Users)
                {
                    var roleUserToAdd = new RoleUser();
                    roleUserToAdd.IdGroupChild = userToAdd.Id;
                    roleUserToAdd.IdRole = role.Id;
                    // Unlike AddNewRole, the order comes from the DTO values.
                    roleUserToAdd.OrderIndex = userToAdd.OrderIndex;
                    role.RoleUser.Add(roleUserToAdd);
                }

                foreach (var groupToAdd in roleToEdit.Groups)
                {
                    var roleGroupToAdd = new RoleGroup();
                    roleGroupToAdd.IdGroup = groupToAdd.Id;
                    roleGroupToAdd.IdRole = role.Id;
                    roleGroupToAdd.OrderIndex = groupToAdd.OrderIndex;
                    role.RoleGroup.Add(roleGroupToAdd);
                }

                // One save inserts all the new user and group rows.
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"EditRole()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Removes all children of the role
        /// </summary>
        public async Task<bool> RemoveChildren(int roleID)
        {
            try
            {

                // remove users
                var usersToRemove = _flowsterContext.RoleUser.Where(p => p.IdRole == roleID);

                // RemoveRange enumerates the query, loading the matching rows and marking them
                // deleted.
                _flowsterContext.RoleUser.RemoveRange(usersToRemove);
                // Users are committed before the group query runs, so a later failure leaves the
                // users removed but the groups still present.
                await _flowsterContext.SaveChangesAsync();

                // remove groups
                var groupsToRemove = _flowsterContext.RoleGroup.Where(p => p.IdRole == roleID);

                _flowsterContext.RoleGroup.RemoveRange(groupsToRemove);

                await _flowsterContext.SaveChangesAsync();
                // Returns true even when the role had no children.
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"RemoveChildren()", ex);
                throw ex;
            }
        }
    }
}
