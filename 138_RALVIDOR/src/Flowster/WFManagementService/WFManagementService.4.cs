/*
 * Assembles the full view of one approval detail record. It loads the record with its approval
 * mapping, both workflow timestamps, their versions, display names, categories, role mappings,
 * roles and votes. It also resolves who submitted it and which roles must approve the approval
 * timestamp. Stored votes become vote DTOs labelled with their role name. Each approval role is
 * then checked for whether it still owes a vote, by a rule that depends on the role's ApproveByAll
 * flag. Any exception is logged under the method name and thrown again.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using System.Security.Claims;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Returns the detail DTO with its submitter, approval timestamp, cast votes and the roles
        /// still outstanding for the given approval detail id.
        /// </summary>
        public async Task<ApprovalDetailsDto> GetApprovalDetails(int idApprovalDetails)
        {
            try
            {
                // The eager-load chains pull both the action and approval timestamps down to
                // roles, users and groups in a single query. If no record has this id, details is
                // null and the next line throws, which ends up in the catch below.
                var details = await _flowsterContext.ApprovalDetail
                    .Include(ad => ad.ApprovalMapping)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampAction)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampAction)
                        .ThenInclude(wta => wta.WfVersion)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampAction)
                        .ThenInclude(wta => wta.WfVersion)
                        .ThenInclude(wv => wv.WfDisplayName)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampAction)
                        .ThenInclude(wta => wta.WfVersion)
                        .ThenInclude(wv => wv.WfDisplayName)
                        .ThenInclude(wdn => wdn.Category)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampAction)
                        .ThenInclude(wta => wta.RoleMapping)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampAction)
                        .ThenInclude(wta => wta.RoleMapping)
                        .ThenInclude(rm => rm.Role)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampAction)
                        .ThenInclude(wta => wta.RoleMapping)
                        .ThenInclude(rm => rm.Role)
                        .ThenInclude(r => r.RoleUser)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampAction)
                        .ThenInclude(wta => wta.RoleMapping)
                        .ThenInclude(rm => rm.Role)
                        .ThenInclude(r => r.RoleGroup)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampApproval)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampApproval)
                        .ThenInclude(wta => wta.WfVersion)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampApproval)
                        .ThenInclude(wta => wta.WfVersion)
                        .ThenInclude(wv => wv.WfDisplayName)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampApproval)
                        .ThenInclude(wta => wta.WfVersion)
                        .ThenInclude(wv => wv.WfDisplayName)
                        .ThenInclude(wdn => wdn.Category)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampApproval)
                        .ThenInclude(wta => wta.RoleMapping)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampApproval)
                        .ThenInclude(wta => wta.RoleMapping)
                        .ThenInclude(rm => rm.Role)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampApproval)
                        .ThenInclude(wta => wta.RoleMapping)
                        .ThenInclude(rm => rm.Role)
                        .ThenInclude(r => r.RoleUser)
                    .Include(ad => ad.ApprovalMapping)
                        .ThenInclude(am => am.WfTimestampApproval)
                        .ThenInclude(wta => wta.RoleMapping)
                        .ThenInclude(rm => rm.Role)
                        .ThenInclude(r => r.RoleGroup)
                    .Include(ad => ad.Vote)
                    .FirstOrDefaultAsync(ad => ad.Id.Equals(idApprovalDetails));
                var submitedBy = await _userManagementService.GetUserById(details.IdGroupChildSubmittedBy);

                // The converted approval timestamp's Id drives the role lookup on the next line,
                // so votes and remaining roles are judged against the approval timestamp only.
                var approvalTimestamp = await CreateWorkflowTimestampDto(details.ApprovalMapping.WfTimestampApproval, true);
                var approvalRolesForTimestamp = await GetApprovalRolesForWfTimestamp(approvalTimestamp.Id);

                //get all the votes
                var votes = new List<ApprovalVoteDto>();
                // RoleVoted is stored as text and parsed by name into VoteTypeEnum; a value that
                // matches no member makes Enum.Parse throw. RoleName stays null when the vote's
                // role is not among the timestamp's approval roles.
                foreach(var v in details.Vote) {
                    votes.Add(new ApprovalVoteDto() {
                        Id = v.Id,
                        IdRole = v.IdRole,
                        ApprovedVote = (VoteTypeEnum)Enum.Parse(typeof(VoteTypeEnum), v.RoleVoted),
                        RoleName = approvalRolesForTimestamp.Where(r => r.Id.Equals(v.IdRole)).Select(r => r.Name).FirstOrDefault(),
                        IdGroupChild = v.IdGroupChild
                    });
                }

                // get the roles that have not voted
                var rolesRemaining = new List<ApprovalRoleDto>();
                // Each approval role is reloaded without tracking, together with its users and
                // groups, because the DTO lacks the ApproveByAll flag and CreateApprovalRole needs
                // the entity.
                foreach(var roleApproval in approvalRolesForTimestamp) {
                    // FirstAsync throws if the role id no longer exists in the Role table.
                    var role = await _flowsterContext.Role
                        .AsNoTracking()
                        .Include(r => r.RoleUser)
                        .Include(r => r.RoleGroup)
                        .FirstAsync(x => x.Id == roleApproval.Id);
                    // ApproveByAll is nullable, so the ?? turns null into true. For example, null
                    // gives !null = null, then null ?? true = true, so the role takes the
                    // single-vote branch just like false; only an explicit true reaches the else
                    // branch.
                    if (!role.ApproveByAll ?? true) {
                        // For such a role, one vote from anyone under it is enough to count it as
                        // done.
                        if(!votes.Any(v => v.IdRole.Equals(roleApproval.Id)))
                        {
                            rolesRemaining.Add(roleApproval);
                        }
                    }
                        else {
                        // if approved by all. Check the users remaining
                        var approvalGroup = await _approvalManagementService.CreateApprovalRole(role);
                        // With ApproveByAll, every user or group in the role's approval group must
                        // be covered by a vote. The role is added once for each uncovered child,
                        // so it can appear in rolesRemaining several times.
                        foreach (var child in approvalGroup.UsersApproval) {
                            if(child.ChildType == GroupChildTypeEnum.User) {
                                // A direct user is covered only by a vote stored for this role,
                                // this user's group-child id and this approval detail. This query
                                // goes to the database, not the in-memory votes list.
                                if(!_flowsterContext.Vote.Any(v => v.IdRole == role.Id && v.IdGroupChild == child.Id && v.IdApprovalDetail == idApprovalDetails)) {
                                    rolesRemaining.Add(roleApproval);
                                }
                            } 
                            else {
                                // child type is group
                                var votesForRole = _flowsterContext.Vote.Where(v => v.IdRole.Equals(role.Id) && v.IdApprovalDetail == idApprovalDetails).ToList();
                                // A group child is covered when at least one vote cast under this
                                // role on this detail came from a member of that group.
                                var foundOneThatVoted = false;
                                foreach (var vote in votesForRole) {
                                    // Each vote's group-child id is resolved to a user, so that
                                    // its identifier and domain can be tested for membership in
                                    // the group.
                                    var voter = await _userManagementService.GetUserById(vote.IdGroupChild);
                                    if(await _userManagementService.IsUserInGroup(voter.Identifier, child.Identifier, voter.Domain, true, child.Domain)) 
                                    {
                                        foundOneThatVoted = true;
                                    }
                                }
                                if(!foundOneThatVoted) {
                                    rolesRemaining.Add(roleApproval);
                                }
                            }
                        }
                    }
                }
                // The constructor receives the loaded entity plus the derived lists;
                // rolesRemaining is empty when every role is satisfied.
                return new ApprovalDetailsDto(details, submitedBy, approvalTimestamp, votes, rolesRemaining);
            } catch (Exception ex)
            {
                // The exception is recorded with the method name before it is passed on to the
                // caller.
                await _loggingService.LogException($"{nameof(GetApprovalDetails)}()", ex);
                throw ex;
            }
        }
    }
}
