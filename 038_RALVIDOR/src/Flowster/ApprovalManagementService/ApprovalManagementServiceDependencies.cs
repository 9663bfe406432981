/*
 * Decides, for one approval and one user, which approval roles still lack votes and whether that
 * user may vote now. The method loads the workflow timestamp with its role mappings and resolves
 * each mapped role's assigned users and groups. It then fills RolesRemaining from recorded votes
 * and group memberships. A second pass over the same roles sets CanVote, honouring sequential
 * approval windows computed from the submission date. The incoming details object is changed in
 * place and returned.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// Writes RolesRemaining and CanVote onto the given details and returns that same instance,
        /// so callers see the changes on their own reference.
        /// </summary>
        public async Task<ApprovalDetailsDto> ProcessDetails(int idGroupChild, ApprovalDetailsDto details)
        {
            try
            {
                // An expired workflow returns at once with CanVote false, leaving RolesRemaining
                // exactly as it came in and running no role lookups.
                if (await IsExpiredWorkflow(details))
                {
                    details.CanVote = false;
                    return details;
                }

                var user = await _userManagementService.GetUserById(idGroupChild);

                // Of this loaded graph, the method reads only the timestamp's Id and its role
                // mappings.
                var wfTimestamp = await _flowsterContext.WfTimestamp.Where(x => x.Id == details.ApprovalTimestamp.Id)
                    .AsNoTracking()
                    .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleUser)
                    .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleGroup)
                    .Include(wt => wt.WfGroup).ThenInclude(g => g.Group)
                    .Include(wt => wt.WfUser).ThenInclude(u => u.GroupChild)
                    .Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild)
                    .Include(wt => wt.WfParameterGroup)
                    .Include(wt => wt.WfSchedule)
                    .Include(wt => wt.WfTimestampActiveVotes)
                    .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category)
                    .Include(wt => wt.ApprovalMapping)
                    .Include(wt => wt.ApprovalMappings)
                    .FirstOrDefaultAsync();

                List<ApprovalRoleDto> approvalRoles = new List<ApprovalRoleDto>();

                // With no matching timestamp, approvalRoles stays empty, so both later loops are
                // skipped and wfTimestamp.Id is never read.
                if (wfTimestamp != null)
                {
                    foreach (var roleMapping in wfTimestamp.RoleMapping)
                    {
                        var usersAndGroups = await _approvalRolesManagementService.GetAssignedUsersAndGroups(roleMapping.Role);

                        approvalRoles.Add(new ApprovalRoleDto(roleMapping.Role, usersAndGroups));
                    }
                }

                details.RolesRemaining = new List<ApprovalRoleDto>();
                foreach (ApprovalRoleDto roleApproval in approvalRoles)
                {
                    // The role is re-read to get ApproveByAll. FirstAsync throws if the row is
                    // gone, and the catch below logs that exception.
                    var role = await _flowsterContext.Role.AsNoTracking()
                        .Include(r => r.RoleUser)
                        .Include(r => r.RoleGroup)
                        .FirstAsync(x => x.Id == roleApproval.Id);

                    // A role not marked ApproveByAll (false or null) counts as done once any vote
                    // in details.Votes carries its Id.
                    if (role.ApproveByAll != true)
                    {
                        if (!details.Votes.Any(v => v.IdRole == roleApproval.Id))
                        {
                            details.RolesRemaining.Add(roleApproval);
                        }
                        continue;
                    }
                    // An ApproveByAll role is checked against every approver that
                    // CreateApprovalRole lists. These checks query the Vote table for this
                    // timestamp, not details.Votes.
                    ApprovalRoleDto approvalRole = await CreateApprovalRole(role);

                    foreach (var child in approvalRole.UsersApproval)
                    {
                        if (child.ChildType == GroupChildTypeEnum.User)
                        {
                            // A user approver is satisfied only by a vote row that matches this
                            // role, this user's Id and this timestamp.
                            if (!_flowsterContext.Vote.Any(v =>
                                v.IdRole == role.Id && v.IdGroupChild == child.Id && v.IdApprovalDetail == wfTimestamp.Id))
                            {
                                details.RolesRemaining.Add(roleApproval);
                            }
                        }
                        else
                        {
                            // A group approver is satisfied if any vote on this role and timestamp
                            // came from a member of the group. Each voter is looked up so their
                            // identifier and domain can be passed to the membership check.
                            var votesForRole = _flowsterContext.Vote.Where(v => v.IdRole.Equals(role.Id) && v.IdApprovalDetail == wfTimestamp.Id).ToList();
                            bool foundOneThatVoted = false;
                            foreach (var userVote in votesForRole)
                            {
                                var voteUser = await _userManagementService.GetUserById(userVote.IdGroupChild);
                                if (await _userManagementService.IsUserInGroup(voteUser.Identifier, child.Identifier,
                                    voteUser.Domain, true, child.Domain)) foundOneThatVoted = true;
                            }

                            if (!foundOneThatVoted)
                            {
                                details.RolesRemaining.Add(roleApproval);
                            }
                        }
                    }
                }

                // The first role on which the caller already has a vote ends the method with
                // CanVote false, whatever the other roles allow. Otherwise the first role that
                // grants the caller returns true.
                foreach (var approvalRole in approvalRoles)
                {
                    bool alreadyVoted = false;
                    foreach (ApprovalVoteDto vote in details.Votes)
                    {
                        if (vote.IdRole == approvalRole.Id && vote.IdGroupChild == idGroupChild)
                        {
                            details.CanVote = false;
                            return details;
                        }
                    }

                    if (!alreadyVoted)
                    {
                        // SequentialApproval is nullable, and .Value throws if it is null.
                        if (approvalRole.SequentialApproval.Value)
                        {
                            // The whole days since submission pick the active position in the
                            // approver order. For example, with Delay 3 and 7 days elapsed, 7 / 3
                            // + 1 = 3. A Delay of zero throws here and reaches the catch.
                            int calendarDays = (int)(DateTime.Now - details.SubmitedAt.ToLocalTime()).TotalDays;
                            int delay = approvalRole.Delay;
                            int neededOrderIndex = calendarDays / delay + 1;
                            // Only a user entry at exactly the current order index qualifies.
                            // Earlier and later positions cannot vote during this window.
                            if (approvalRole.UsersApproval.Where(cl => cl.ChildType == GroupChildTypeEnum.User).Any(x => x.Id.Equals(idGroupChild) && x.OrderIndex == neededOrderIndex))
                            {
                                details.CanVote = true;
                                return details;
                            }

                            // Group entries at the same index grant the vote if the caller belongs
                            // to that group.
                            foreach (var groupchild in approvalRole.UsersApproval.Where(cl => cl.ChildType == GroupChildTypeEnum.Group && cl.OrderIndex == neededOrderIndex))
                            {
                                if (await _userManagementService.IsUserInGroup(user.Identifier, groupchild.Identifier, user.Domain, true, groupchild.Domain))
                                {
                                    details.CanVote = true;
                                    return details;
                                }
                            }
                        }
                        else
                        {
                            // Without sequencing, the caller may vote if they are listed directly
                            // or belong to any listed group.
                            if (approvalRole.UsersApproval.Where(cl => cl.ChildType == GroupChildTypeEnum.User).Any(x => x.Id.Equals(idGroupChild)))
                            {
                                details.CanVote = true;
                                return details;
                            }

                            foreach (var groupchild in approvalRole.UsersApproval.Where(cl => cl.ChildType == GroupChildTypeEnum.Group))
                            {
                                if (await _userManagementService.IsUserInGroup(user.Identifier, groupchild.Identifier, user.Domain, true, groupchild.Domain))
                                {
                                    details.CanVote = true;
                                    return details;
                                }
                            }
                        }
                    }
                }

                // If no role grants the caller or blocks them, CanVote keeps whatever value it had
                // on entry.
                return details;
            }
            catch (Exception e)
            {
                // The exception is logged under the method name and then thrown again to the
                // caller.
                await _loggingService.LogException(nameof(ProcessDetails) + "()", e);
                throw e;
            }
        }

    }
}
