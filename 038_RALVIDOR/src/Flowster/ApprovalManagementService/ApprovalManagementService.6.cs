/*
 * Reads and updates approval records for workflows. It changes the status of approval details and
 * looks up approval logs by detail, by workflow Guid or by workflow id. It checks votes and expiry
 * for activity approvals, and provides the role and settings lookups used when approvals are sent
 * out. All data access goes through the shared _flowsterContext, user and group resolution goes
 * through _userManagementService, and configuration comes from _settingsService. Most methods log
 * an exception with _loggingService and rethrow it, but GetDetailsForApprovalFromActivity returns
 * null instead. IsVoteNeededForActivityApproval relies on CreateApprovalRole to expand a role into
 * approvers, and GetApprovalLogsByWfId is built on GetApprovalLogsByApId.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using System.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.LoggingService.Interfaces;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        #region  v2
        /// <summary>
        /// Sets an approval detail's status by id and saves it at once. The row must exist: a
        /// missing id leaves detail null, so the assignment below throws, and the catch logs and
        /// rethrows that exception.
        /// </summary>
        public async Task<bool> SetStatus(int appDetailsId, ApprovalDetailsStatusEnum newStatus)
        {
            try
            {
                var detail = await _flowsterContext.ApprovalDetail.FirstOrDefaultAsync(appDetails => appDetails.Id == appDetailsId);

                // The status column holds the enum member's name as text, such as toBeApproved or
                // approved. IsTimestampUsedInApprovalProcess matches that text regardless of case.
                detail.Status = newStatus.ToString();
                if (newStatus == ApprovalDetailsStatusEnum.approved)
                {
                    // Only approval stamps ExecutedAt, using local time. Any other status leaves
                    // the previous ExecutedAt untouched.
                    detail.ExecutedAt = DateTime.Now;
                }

                // Until this call the change exists only on the tracked entity, so the status and
                // ExecutedAt are saved together in one call.
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("Approval details SetStatus()", e);
                throw e;
            }
        }

        /// <summary>
        /// Get approval logs for a specific approval details
        /// </summary>
        /// <param name="apId"></param>
        /// <param name="approvalType"></param>
        /// <returns></returns>
        public async Task<List<ApprovalLogDto>> GetApprovalLogsByApId(int apId, int? approvalType = null)
        {
            try
            {
                // The query is built up lazily, so the optional type filter added below runs in
                // the database together with the detail filter. Passing null for approvalType
                // returns logs of every type.
                var q = _flowsterContext.ApprovalLog.Where(a => a.ApprovalDetailId == apId);
                if (approvalType != null)
                    q = q.Where(a => a.ApprovalType == approvalType);

                var apLogs = await q.ToListAsync();

                // Only the first WfLog row for this detail is used. When there is none, the logs
                // keep whatever WfexecutionGuid they were stored with.
                var d = await _flowsterContext.WfLog.FirstOrDefaultAsync(a => a.IdApprovalDetail == apId);
                if (d != null)
                {
                    foreach (var x in apLogs)
                    {
                        // WfGuid must be a valid Guid string; otherwise Guid.Parse throws a
                        // FormatException, which is logged and rethrown. The Guid is set on the
                        // loaded entities before the DTOs are built from them.
                        x.WfexecutionGuid = Guid.Parse(d.WfGuid); ;
                    }
                }
                return apLogs.Select(x => new ApprovalLogDto(x)).ToList();
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetApprovalLogsByApId()", e);
                throw e;
            }
        }

        /// <summary>
        /// Get approval logs for a specific workflow instance
        /// </summary>
        /// <param name="wfGuid"></param>
        /// <returns></returns>
        public async Task<List<ApprovalLog>> GetApprovalLogsByWfGuid(string wfGuid)
        {
            try
            {
                // A malformed wfGuid makes Guid.Parse throw before any query runs.
                var sGuid = Guid.Parse(wfGuid);
                // The logs come back as entities rather than DTOs, sorted oldest first by
                // Timestamp.
                return _flowsterContext.ApprovalLog.Where(a=>a.WfexecutionGuid==sGuid).OrderBy(x => x.Timestamp).ToList();

            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetApprovalLogsByWfGuid()", e);
                throw e;
            }
        }

        /// <summary>
        /// Get approval logs for a specific workflow instance 
        /// </summary>
        /// <param name="wfId"></param>
        /// <returns></returns>
        public async Task<List<ApprovalLogDto>> GetApprovalLogsByWfId(int wfId)
        {
            var logs = new List<ApprovalLogDto>();
            try
            {
                // wfId is compared with IdWfTimestamp, so the id expected here is the timestamp id
                // that approval details point to.
                var appDetailsIds = _flowsterContext.ApprovalDetail.Where(a => a.IdWfTimestamp == wfId).Select(a => a.Id)
                    .ToList();

                // Each detail id costs two queries in GetApprovalLogsByApId, run one after
                // another. No type filter is passed, so all log types are included. If no details
                // match, the result is an empty list.
                foreach (var a in appDetailsIds)
                {
                    // A failure inside GetApprovalLogsByApId is logged there and then logged again
                    // by the catch below before it is rethrown.
                    logs.AddRange(await GetApprovalLogsByApId(a));
                }

                return logs;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetApprovalLogsByWfId()", e);
                throw e;
            }
        }

        /// <summary>
        /// Check if the log timestamp is used in an approval process and isn't fully approved yet
        /// </summary>
        /// <param name="timestampId"></param>
        /// <returns></returns>
        public async Task<bool> IsTimestampUsedInApprovalProcess(int timestampId)
        {
            try
            {
                // Lower-casing the stored status lets the enum name toBeApproved, as written by
                // SetStatus, match in any casing. The result is true while at least one detail on
                // this timestamp is still pending.
                return await _flowsterContext.ApprovalDetail.AnyAsync(p => p.IdWfTimestamp == timestampId
                    && p.Status.ToLower() == "tobeapproved");
            }
            catch (Exception e)
            {
                await _loggingService.LogException("IsTimestampUsedInApprovalProcess()", e);
                throw e;
            }
        }

        /// <summary>
        /// Check if we need a vote for an ApprovalRoles
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public async Task<bool> IsVoteNeededForActivityApproval(ActivityApprovalDetailDto details)
        {
            try
            {
                // This stays false unless some required approver has no vote. It is the result of
                // every path that does not return early.
                var foundOneWithoutVote = false;

                //case 1
                if (details.IdRole != null)
                {
                    // Case 1, a role-based approval. The role is loaded read-only with its
                    // RoleUser and RoleGroup rows, which CreateApprovalRole iterates. If no role
                    // matches, approvalRole is null and the next line throws.
                    var approvalRole = await _flowsterContext.Role.AsNoTracking()
                        .Include(x => x.RoleUser)
                        .Include(x => x.RoleGroup)
                        .FirstOrDefaultAsync(x => x.Id == details.IdRole);

                    // When the role does not demand every approver, any single vote on this detail
                    // is enough, so a vote is needed only while the count is zero. A nonzero count
                    // falls through and returns false.
                    if (approvalRole.ApproveByAll == null || approvalRole.ApproveByAll == false)
                    {
                        var count = await _flowsterContext.ActivityApprovalVote.CountAsync(x => x.IdActivityApprovalDetail == details.Id);
                        if (count == 0)
                        {
                            foundOneWithoutVote = true;

                            return true;
                        }
                    }
                    else
                    {
                        // UsersApproval holds the role's direct users plus the users of all its
                        // groups and subgroups. Each entry is then checked for a vote of its own.
                        var children = (await CreateApprovalRole(approvalRole)).UsersApproval;

                        foreach (var child in children)
                        {
                            // A user child counts as covered when a vote exists under its own id.
                            // For example, with approvers A and B and only A's vote, the loop
                            // stops at B and the method returns true.
                            if (child.ChildType == GroupChildTypeEnum.User)
                            {
                                var count = await _flowsterContext.ActivityApprovalVote.CountAsync(v =>
                        v.IdGroupChild.Equals(child.Id) && v.IdActivityApprovalDetail == details.Id);

                                if (count != 0)
                                {
                                    continue;
                                }
                                else
                                {
                                    foundOneWithoutVote = true;

                                    break;
                                }
                            }
                            else
                            {
                                // A non-user child counts as covered if any voter on this detail
                                // belongs to that group, as reported by IsUserInGroup. Each voter
                                // is resolved through GetUserById to get the identifier and domain
                                // that check needs.
                                var votes = await _flowsterContext.ActivityApprovalVote.Where(v =>
                            v.IdActivityApprovalDetail == details.Id).ToListAsync();

                                bool foundOneThatVoted = false;
                                foreach (var vote in votes)
                                {
                                    var voter = await _userManagementService.GetUserById(vote.IdGroupChild);

                                    if (await _userManagementService.IsUserInGroup(voter.Identifier, child.Identifier, voter.Domain, true, child.Domain))
                                    {
                                        foundOneThatVoted = true;
                                    }
                                }

                                if (!foundOneThatVoted)
                                {
                                    foundOneWithoutVote = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                else// case 2
                {
                    // Case 2, an approval configured by its own ActivityApprovalRole record
                    // instead of a role. It uses the same split between any single vote and every
                    // approver voting.
                    var approvalRole = await _flowsterContext.ActivityApprovalRole.FirstOrDefaultAsync(x => x.Id == details.IdActivityApprovalRole);

                    if (approvalRole.ApproveByAll == null || approvalRole.ApproveByAll == false)
                    {
                        var count = await _flowsterContext.ActivityApprovalVote.CountAsync(x => x.IdActivityApprovalDetail == details.Id);
                        if (count == 0)
                        {
                            foundOneWithoutVote = true;

                            return true;
                        }
                    }
                    else
                    {
                        // Counts whole days since submission, truncated, so 2.9 days counts as 2.
                        // SubmittedAt is converted to local time to be comparable with
                        // DateTime.Now.
                        var daysPassed = (int)(DateTime.Now - details.SubmittedAt.ToLocalTime()).TotalDays;

                        string[] usersToCheck;
                        // Once the validity period has run out and escalation users are
                        // configured, only those users are checked instead of the regular ones.
                        // For example, with DaysValid 3 and submission 4 days ago, 3 <= 4, so
                        // EscalationUsers is used.
                        if (details.DaysValid <= daysPassed && !string.IsNullOrWhiteSpace(approvalRole.EscalationUsers))
                        {
                            usersToCheck = approvalRole.EscalationUsers.Split(';');
                        }
                        else
                        {
                            usersToCheck = approvalRole.Users.Split(';');
                        }

                        foreach (var u in usersToCheck)
                        {
                            var u1 = u.Split('\\');

                            // Votes are stored under group-child ids, so each name is resolved to
                            // that id before its votes are counted.
                            var userID = await _userManagementService.GetGroupChildIdForUser(u1.Last(), u1.First());

                            var count = await _flowsterContext.ActivityApprovalVote.CountAsync(v =>
                                        v.IdGroupChild.Equals(userID) && v.IdActivityApprovalDetail == details.Id);
                            // The first listed user without a vote ends the loop with true. If
                            // every user has voted, the result stays false.
                            if (count == 0)
                            {
                                foundOneWithoutVote = true;
                                break;
                            }
                        }
                    }
                }

                return foundOneWithoutVote;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("IsVoteNeededForActivityApproval()", e);
                throw e;
            }
        }

        /// <summary>
        /// Check the days Valid the approval was created vs the approval configureation
        /// </summary>
        /// <param name="activityApprovalDetail"></param>
        /// <returns></returns>
        public async Task<bool> IsExpiredWorkflowWithApprovalActivity(ActivityApprovalDetailDto activityApprovalDetail)
        {
            try
            {
                // The approval counts as expired once SubmittedAt plus DaysValid, in local time,
                // lies in the past. For example, with DaysValid 7 and submission 8 days ago, the
                // method returns true here.
                if (activityApprovalDetail.SubmittedAt.ToLocalTime().AddDays(activityApprovalDetail.DaysValid) < DateTime.Now)
                {
                    return true;
                }
                else
                {
                    // Within the deadline, the answer is false only while the detail is still
                    // toBeApproved. Any other status, such as approved, also returns true.
                    if (activityApprovalDetail.Status == ApprovalDetailsStatusEnum.toBeApproved.ToString())
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("IsExpiredWorkflowWithApprovalActivity()", e);
                throw e;
            }
        }

        public async Task<ActivityApprovalDetailDto> GetDetailsForApprovalFromActivity(string wfGuid)
        {
            try
            {
                // Several activity approval rows can share one wfGuid; the one with the highest Id
                // is taken.
                var detail = await _flowsterContext.ActivityApprovalDetail
                        .Where(x => x.WfGuid == wfGuid).OrderByDescending(x => x.Id).FirstOrDefaultAsync();

                if (detail != null)
                {
                    return new ActivityApprovalDetailDto(detail);
                }
            }

            catch (Exception e)
            {
                // Here the exception is logged and not rethrown, so callers get null both when no
                // row exists and when the query fails.
                await _loggingService.LogException("GetDetailsForApprovalFromActivity()", e);
            }


            return null;
        }

        public async Task<bool> ChangeStatusForApprovalFromActivity(string wfGuid, string status)
        {
            try
            {
                // The newest row is chosen by SubmittedAt here, whereas
                // GetDetailsForApprovalFromActivity orders by Id.
                var details = await _flowsterContext.ActivityApprovalDetail.OrderByDescending(x => x.SubmittedAt)
                    .FirstOrDefaultAsync(x => x.WfGuid == wfGuid);

                if (details != null)
                {
                    // The status text is stored exactly as given, with no check against the
                    // ApprovalDetailsStatusEnum names.
                    details.Status = status;

                    await _flowsterContext.SaveChangesAsync();

                    return true;
                }
                else
                {
                    // false means no activity approval exists for this workflow, so nothing was
                    // saved.
                    return false;
                }
            }

            catch (Exception e)
            {
                await _loggingService.LogException("ChangeStatusForApprovalFromActivity()", e);
                throw e;
            }
        }

        /// <summary>
        /// Create Approval Role from database role
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public async Task<ApprovalRoleDto> CreateApprovalRole(Role role)
        {
            try
            {
                // Unset role flags become false and an unset Delay becomes -1, so the DTO carries
                // no nulls for these fields.
                var approvalRoleDto = new ApprovalRoleDto
                {
                    Id = role.Id,
                    Name = role.Name,
                    Description = role.Description,
                    Users = new List<GroupChildDto>(),
                    Groups = new List<GroupContainerDto>(),
                    UsersApproval = new List<GroupChildDto>(),                   
                    ApproveByAll = role.ApproveByAll ?? false,
                    SequentialApproval = role.SequentialApproval ?? false,
                    Delay = role.Delay ?? -1
                };

                // role.RoleUser and role.RoleGroup must already be loaded, as
                // IsVoteNeededForActivityApproval does with Include. Each direct user is added to
                // both Users and UsersApproval, and a null OrderIndex is read as 0.
                foreach (var ru in role.RoleUser)
                {
                    var user = await _userManagementService.GetUserById(ru.IdGroupChild);
                    user.OrderIndex = ru.OrderIndex ?? 0;
                    approvalRoleDto.Users.Add(user);
                    approvalRoleDto.UsersApproval.Add(user);
                }

                foreach (var rg in role.RoleGroup)
                {
                    var group = await _userManagementService.GetGroupByIdAsync(rg.IdGroup, true);
                    group.OrderIndex = rg.OrderIndex ?? 0;
                    approvalRoleDto.Groups.Add(group);

                    // A group itself goes into Groups, while its members, expanded through all
                    // subgroups, are added only to UsersApproval.
                    approvalRoleDto.UsersApproval.AddRange(await _userManagementService.GetUsersInAllSubGroups(group));
                }

                // Distinct drops entries that GroupChildDto's equality treats as the same, such as
                // a user reached both directly and through a group, when that equality matches
                // them.
                approvalRoleDto.UsersApproval = approvalRoleDto.UsersApproval.Distinct().ToList();

                return approvalRoleDto;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("CreateApprovalRole()", e);
                throw e;
            }
        }

        /// <summary>
        /// Parameters from DB for approval notification
        /// </summary>
        /// <returns></returns>
        public async Task<Dictionary<string, object>> GetArgumentsForApproval()
        {
            try
            {
                // The keys are fixed names that the notification side looks up. The values are
                // passed on exactly as GetSettingValue returns them, and since every key is
                // distinct, Add never hits a duplicate.
                var methodNames = new Dictionary<string, object>();

                // The nine settings are read one after another, each with its own await.
                var email_system = await _settingsService.GetSettingValue(SettingEnum.email_system);
                methodNames.Add("email_system", email_system);

                var email_server_password = await _settingsService.GetSettingValue(SettingEnum.email_password);
                methodNames.Add("email_server_password", email_server_password);


                var email_port = await _settingsService.GetSettingValue(SettingEnum.email_port);
                methodNames.Add("email_port", email_port);

                var email_server = await _settingsService.GetSettingValue(SettingEnum.email_host);
                methodNames.Add("email_server", email_server);

                var email_ssl = await _settingsService.GetSettingValue(SettingEnum.email_ssl);
                methodNames.Add("email_ssl", email_ssl);

                var email_server_username = await _settingsService.GetSettingValue(SettingEnum.email_username);
                methodNames.Add("email_server_username", email_server_username);

                var flowster_ad_host = await _settingsService.GetSettingValue(SettingEnum.LDAP);
                methodNames.Add("flowster_ad_host", flowster_ad_host);

                var flowster_url = await _settingsService.GetSettingValue(SettingEnum.UserPortalUrl);
                methodNames.Add("flowster_url", flowster_url);

                var email_from_address = await _settingsService.GetSettingValue(SettingEnum.email_fromAddress);
                methodNames.Add("email_from_address", email_from_address);

                return methodNames;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("CreateApprovalRole()", e);
                throw e;
            }
        }

        /// <summary>
        /// Gets the files storage path
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetStoragePath()
        {
            try
            {
                // The storage path is the CentralShare setting, returned unchanged.
                var path = await _settingsService.GetSettingValue(SettingEnum.CentralShare);
                return path;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetStoragePath()", e);
                throw e;
            }
        }

        /// <summary>
        /// Set the status of the approval details
        /// </summary>
        /// <param name="approvalDetail"></param>
        /// <param name="newStatus"></param>
        /// <returns></returns>
        public async Task<bool> SetStatus(ApprovalDetailsDto approvalDetail, ApprovalDetailsStatusEnum newStatus)
        {
            try
            {
                // Only approvalDetail.Id is used for the lookup. It must match an existing row, or
                // the status assignment below throws.
                var detail = _flowsterContext.ApprovalDetail.Where(app_details => app_details.Id == approvalDetail.Id).FirstOrDefault();

                detail.Status = newStatus.ToString();
                if (newStatus == ApprovalDetailsStatusEnum.approved)
                {
                    detail.ExecutedAt = DateTime.Now;
                    // Copying ExecutedAt back into the DTO lets the caller see the approval time
                    // without reloading the row.
                    approvalDetail.ExecutedAt = detail.ExecutedAt.Value;
                }

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("InsertVote()", e);
                throw e;
            }
        }

        public Task InsertTerminatedApproval(ApprovalDetailsDto parameters, string Message, string denyComment)
        {
            return Task.CompletedTask;
        }

        #endregion  v2
    }
}
