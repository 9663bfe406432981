/*
 * Works out who must approve a pending workflow approval by loading approval details and roles
 * through Entity Framework Core and expanding each role's users and nested groups into flat user
 * lists. For a role with SequentialApproval set, the whole days since submission divided by the
 * role's Delay give the order index of the current approver. For other roles, all members are
 * returned. CreateApprovalRoleAsync builds the role DTO for both user-list methods, using
 * GetUserByIdAsync and the recursive GetGroupByIdAsync and FindUsersInAllGroups. Every method is
 * static and uses the caller's context, and ChangeStatusForApprovalFromActivityAsync is the one
 * that saves changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using Microsoft.EntityFrameworkCore;


namespace ScheduledWorkflows.Helpers
{
    public class DatabaseHelper
    {
        /// <summary>
        /// Returns raw user strings split from the role's semicolon-separated lists. It returns an
        /// empty list when the detail, its role id, the role or the sequential slot is missing.
        /// </summary>
        public static async Task<List<string>> GetUsersApprovalWithValuesAsync(int detailsId, FlowsterContext context)
        {
            var users = new List<string>();
            var detail = await context.ActivityApprovalDetail.FirstOrDefaultAsync(a => a.Id == detailsId);
            if (detail?.IdActivityApprovalRole != null)
            {
              
                var role = await context.ActivityApprovalRole.FirstOrDefaultAsync(a => a.Id == detail.IdActivityApprovalRole);
                if (role != null)
                {
                    // SubmittedAt is moved to local time so it matches DateTime.Now; .Days counts
                    // whole days only, so 2 days 23 hours gives 2.
                    var daysPassed = (DateTime.Now - detail.SubmittedAt.ToLocalTime()).Days;
                    // Escalation comes first. With DaysValid 3 and 5 days passed, the escalation
                    // users are returned whatever the sequential setting is.
                    if (detail.DaysValid < daysPassed && !string.IsNullOrWhiteSpace(role.EscalationUsers))
                    { 
                        return role.EscalationUsers.Split(';').ToList();                    
                    }

                    if (role.SequentialApproval is true)
                    {
                        // The division binds before ??, so a null Delay makes the quotient null
                        // and the index -1, and no user is added. With Delay 2 and 5 days passed,
                        // the index is 2, the third name.
                        var neededOrderIndex = daysPassed / role.Delay ?? -1;
                        var roleUsers = role.Users.Split(';');
                        if (neededOrderIndex >= 0 && roleUsers.Count() > neededOrderIndex)
                        {
                            var neededUser = roleUsers[neededOrderIndex];
                            users.Add(neededUser);
                        }
                      
                    }
                    else
                    {
                        return role.Users.Split(';').ToList();
                    }
                }
            }
            return users;
        }
        /// <summary>
        /// Loads the role mappings of the detail's action timestamp, then builds an approval role
        /// DTO for each mapping and collects that role's approvers into one list.
        /// </summary>
        public static async Task<List<GroupChildDto>> GetUsersApprovalAsync(int id, FlowsterContext context)
        {
            var roles = await context.ApprovalDetail
                .Include("ApprovalMapping")
                .Include("ApprovalMapping.WfTimestampAction")
                .Include("ApprovalMapping.WfTimestampApproval")
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping.Role")
                .Include("ApprovalMapping.WfTimestampAction.RoleMapping.Role")
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping.Role")
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping")
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping.Role.RoleUser")
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping.Role.RoleGroup")
                .Include("ApprovalMapping.WfTimestampAction.RoleMapping.Role.RoleUser")
                .Include("ApprovalMapping.WfTimestampAction.RoleMapping.Role.RoleGroup")
                .Where(a => a.Id == id)
                .Select(a => a.ApprovalMapping.WfTimestampAction.RoleMapping)
                .FirstOrDefaultAsync();

            List<GroupChildDto> users = new List<GroupChildDto>();
            foreach (var role in roles)
            {
                
                if (role.Role.SequentialApproval is true)
                {
                    var approval = await CreateApprovalRoleAsync(role.Role, context);
                    var details = await GetApprovalDetailsAsync(id, context);
                    // SubmittedAt comes from a second, fuller load of the same detail and is used
                    // here without converting to local time.
                    var daysPassed = (DateTime.Now - details.SubmittedAt).Days;
                    // Integer division picks the slot. With Delay 3 and 7 days passed, only
                    // approvers whose OrderIndex is 2 are added.
                    var neededOrderIndex = daysPassed / approval.Delay;
                    users.AddRange(approval.UsersApproval.Where(u => u.OrderIndex == neededOrderIndex));
                }
                else
                {
                    var approval = await CreateApprovalRoleAsync(role.Role, context);
                    users.AddRange(approval.UsersApproval);
                }
            }

            return users;
        }

        /// <summary>
        /// Nullable role flags default to false and Delay defaults to -1. Direct RoleUser entries
        /// go only into Users. UsersApproval is filled only from the members reached through the
        /// role's groups.
        /// </summary>
        public static async Task<ApprovalRoleDto> CreateApprovalRoleAsync(Role role, FlowsterContext context)
        {
            var approvalRole = new ApprovalRoleDto
            {
                Id = role.Id,
                Name = role.Name,
                Description =  role.Description,
                Groups = new List<GroupContainerDto>(),
                Users = new List<GroupChildDto>(),
                UsersApproval = new List<GroupChildDto>(),
                ApproveByAll = role.ApproveByAll ?? false,
                SequentialApproval =  role.SequentialApproval ?? false,
                Delay = role.Delay ?? -1
            };

            foreach (var user in role.RoleUser)
            {
                var userToAdd = await GetUserByIdAsync(user.Id, context);
                // Each direct user keeps the OrderIndex from its RoleUser row, or 0 when that is
                // null.
                var userToAddDto = new GroupChildDto(userToAdd) {OrderIndex = user.OrderIndex ?? 0};
                approvalRole.Users.Add(userToAddDto);
            }

            foreach (var group in role.RoleGroup)
            {
                // The group is expanded with its users and every descendant group, and its
                // OrderIndex is set from RoleGroup before flattening. FindUsersInAllGroups then
                // stamps that OrderIndex onto the group's direct members.
                var groupContainer = await GetGroupByIdAsync(group.IdGroup, true, context);
                groupContainer.OrderIndex = group.OrderIndex ?? 0;
                approvalRole.Groups.Add(groupContainer);
                approvalRole.UsersApproval.AddRange(FindUsersInAllGroups(groupContainer));
            }

            // Distinct drops repeats of a user reached through several groups, as far as
            // GroupChildDto equality treats them as equal.
            approvalRole.UsersApproval = approvalRole.UsersApproval.Distinct().ToList();
            return approvalRole;
        }
        /// <summary>
        /// Loads one GroupChild without change tracking, together with all of its navigation
        /// collections, and returns null when the id is not found.
        /// </summary>
        public static async Task<GroupChild> GetUserByIdAsync(int id, FlowsterContext context)
        {
            var user = await context.GroupChild.AsNoTracking()
                .Include(u => u.GroupChildMapping)
                .Include(u => u.GroupChildType)
                .Include(u => u.RoleUser)
                .Include(u => u.ServicePortalUser)
                .Include(u => u.TrafficLog)
                .Include(u => u.Vote)
                .Include(u => u.WebServiceUser)
                .Include(u => u.WfCheckout)
                .Include(u => u.WfSchedule)
                .Include(u => u.WfTrackingItem)
                .Include(u => u.WfUser)
                .FirstOrDefaultAsync(u => u.Id == id);
            return user;
        }
        /// <summary>
        /// Builds a tree in which Children mixes user DTOs and nested group containers. Child
        /// groups are found by ParentId and always loaded with users, so the recursion goes as deep
        /// as the group nesting.
        /// </summary>
        public static async Task<GroupContainerDto> GetGroupByIdAsync(int id, bool users, FlowsterContext context)
        {
            var group = await context.Group
                .Include(g => g.GroupChildMapping)
                .FirstOrDefaultAsync(g => g.Id == id);

            var groupContainer = new GroupContainerDto(group);

            if (users)
            {
                // One query runs for each mapped member, so a group with n members costs n round
                // trips.
                foreach (var gId in group.GroupChildMapping.Select(g => g.IdGroupChild))
                {
                    var user = await context.GroupChild
                        .FirstOrDefaultAsync(g => g.Id == gId);
                    groupContainer.Children.Add(new GroupChildDto(user));
                }
            }

            // Only the ids of direct child groups are fetched here. Each child then recurses to
            // load its own members and subgroups.
            var children =  await context.Group.Where(g => g.ParentId == id).OrderBy(g => g.ParentId).Select(g => g.Id).ToListAsync();

            foreach (var cId in children)
            {
                groupContainer.Children.Add(await GetGroupByIdAsync(cId, true, context));
            }

            return groupContainer;
        }
        
        /// <summary>
        /// Flattens a group tree depth-first into a user list. Each user takes the OrderIndex of
        /// the container that directly holds it, so members of a subgroup get the subgroup's
        /// OrderIndex, not the top group's.
        /// </summary>
        private static List<GroupChildDto> FindUsersInAllGroups(GroupContainerDto container)
        {
            var users = new List<GroupChildDto>();
            foreach (var c in container.Children)
            {
                if (c is GroupChildDto u)
                {
                    // This writes onto the DTO itself, so the order index stays changed in the
                    // tree that the caller holds.
                    c.OrderIndex = container.OrderIndex;
                    users.Add(c as GroupChildDto);
                    continue;
                }

                // Any child that is not a user is treated as a nested container and flattened
                // recursively.
                users.AddRange(FindUsersInAllGroups(c as GroupContainerDto));
            }

            return users;
        }
        /// <summary>
        /// Loads one approval detail with its timestamps, versions, role mappings and votes.
        /// Callers in this class read only SubmittedAt from it.
        /// </summary>
        private static async Task<ApprovalDetail> GetApprovalDetailsAsync(int id, FlowsterContext context)
        {
            var detail = await context.ApprovalDetail
                .Include("ApprovalMapping")
                .Include("ApprovalMapping.WfTimestampAction")
                .Include("ApprovalMapping.WfTimestampApproval")
                .Include("ApprovalMapping.WfTimestampAction.WfVersion")
                .Include("ApprovalMapping.WfTimestampAction.WfVersion.WfDisplayName")
                .Include("ApprovalMapping.WfTimestampAction.WfVersion.WfDisplayName.Category")
                .Include("ApprovalMapping.WfTimestampApproval.WfVersion")
                .Include("ApprovalMapping.WfTimestampApproval.WfVersion.WfDisplayName")
                .Include("ApprovalMapping.WfTimestampApproval.WfVersion.WfDisplayName.Category")
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping")
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping.Role")
                .Include("ApprovalMapping.WfTimestampAction.RoleMapping")
                .Include("ApprovalMapping.WfTimestampAction.RoleMapping.Role")
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping.Role.RoleGroup")
                .Include("ApprovalMapping.WfTimestampAction.RoleMapping.Role.RoleGroup")
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping.Role.RoleUser")
                .Include("ApprovalMapping.WfTimestampAction.RoleMapping.Role.RoleUser")
                .Include("Vote").FirstOrDefaultAsync(a => a.Id == id);

            return detail;
        }
        
        public static async Task<bool> ChangeStatusForApprovalFromActivityAsync(string wfGuid, string status,
            FlowsterContext context)
        {
            // When a workflow guid has several activity approval records, only the one with the
            // latest SubmittedAt is updated.
            var approvalDetails = await context.ActivityApprovalDetail.Where(a => a.WfGuid == wfGuid).OrderByDescending(a => a.SubmittedAt).FirstOrDefaultAsync();
            if (approvalDetails != null)
            {
                approvalDetails.Status = status;
                await context.SaveChangesAsync();
                return true;
            }

            // False means no record exists for the guid, and nothing is saved.
            return false;
        }
        /// <summary>
        /// Same selection as GetUsersApprovalAsync, but the role comes from the activity detail's
        /// IdRole. The result is empty when the detail, IdRole or the role is missing.
        /// </summary>
        public static async Task<List<GroupChildDto>> GetUsersApprovalFromActivity(int id, FlowsterContext context)
        {
            var users = new List<GroupChildDto>();
            var approvalDetail = await context.ActivityApprovalDetail.FirstOrDefaultAsync(a => a.Id == id);
            if (approvalDetail != null)
            {
              
                if (approvalDetail.IdRole != null)
                {
                    // RoleUser and RoleGroup are included because CreateApprovalRoleAsync iterates
                    // both.
                    var role = await context.Role.AsNoTracking().Include(r => r.RoleUser).Include(r => r.RoleGroup)
                        .FirstOrDefaultAsync(r => r.Id == approvalDetail.IdRole);
                    if (role != null)
                    {
                        if (role.SequentialApproval is true)
                        {
                            var approvalRole = await CreateApprovalRoleAsync(role, context);
                            var daysPassed = (DateTime.Now - approvalDetail.SubmittedAt.ToLocalTime()).Days;
                            // With Delay 3 and 7 whole days since submission, the index is 2, and
                            // only approvers whose OrderIndex is 2 are returned.
                            var neededOrderIndex = daysPassed / approvalRole.Delay;
                            users.AddRange(approvalRole.UsersApproval.Where(u => u.OrderIndex == neededOrderIndex)
                                .ToList());
                        }
                        else
                        {
                            var approvalRole = await CreateApprovalRoleAsync(role, context);
                            users.AddRange(approvalRole.UsersApproval);
                        }
                    }
                }
            }
            return users;
        }
    }
}
