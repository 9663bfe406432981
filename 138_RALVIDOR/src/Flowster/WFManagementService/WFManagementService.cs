/*
 * Builds approval views and records votes for workflow runs that are awaiting approval. The two
 * read methods start from pending approval details (status toBeApproved, with a role set). They
 * join each detail to its workflow log for the display name, start time and starter, and attach
 * the run parameters fetched as bytes by workflow GUID. InsertVote first asks the approval service
 * whether the user may vote on a detail. It then writes a vote and an approval-log entry for each
 * role of the timestamp that lists the user directly or through a group, and finally calls
 * CheckApprovedWorkflows. Errors inside the try blocks are logged instead of thrown, so callers
 * see a missing entry, null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    /// <summary>
    /// Methods related to the Workflow engine.
    /// </summary>
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Get all approval departments for a user
        /// </summary>
        /// <param name="idGroupChild"></param>
        /// <returns></returns>
        public async Task<Dictionary<bool, List<ApprovalActivity>>> GetTimestampsApprovalFromActivity(int idGroupChild)
        {
            // Loads every pending detail in the system at once, whatever the user. Each one is
            // then checked and enriched with its own queries in the loop, so the cost grows with
            // the total number of pending approvals.
            List<ActivityApprovalDetail> activityApprovalDetails = await _flowsterContext.ActivityApprovalDetail
                .Where(apd => apd.Status == ApprovalDetailsStatusEnum.toBeApproved.ToString()
                    && apd.IdRole.HasValue).ToListAsync();


            // Both keys are added up front so callers can index true and false without checking.
            // True holds details the user may vote on; false holds details the user submitted but
            // cannot vote on.
            Dictionary<bool, List<ApprovalActivity>> outputList = new Dictionary<bool, List<ApprovalActivity>>();
            outputList.Add(true, new List<ApprovalActivity>());
            outputList.Add(false, new List<ApprovalActivity>());

            foreach (ActivityApprovalDetail item in activityApprovalDetails)
            {
                // The try wraps a single item, so a failure on one detail is logged and the loop
                // goes on with the next.
                try
                {
                    // Picks which list this detail can go into. It is computed before the log
                    // lookup, so it runs even for details whose workflow log turns out to be
                    // missing.
                    bool usersCanViote = await CanVoteForApprovalActivity(idGroupChild, item.Id);

                    // The Include chain is needed because the display name, start time, domain and
                    // identifier are read through these navigations below. AsNoTracking keeps
                    // these read-only rows out of the change tracker.
                    WfLog log = await _flowsterContext.WfLog.AsNoTracking().Include(x => x.WfTimestamp).ThenInclude(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).Include(x => x.GroupChild)
                        .FirstOrDefaultAsync(wl => wl.WfGuid == item.WfGuid);

                    // Details with no matching workflow log are dropped from both lists.
                    if (log != null)
                    {
                        byte[] runParameters = await _parametersManagementService.GetRunParametersBinary(item.WfGuid);

                        if (usersCanViote)
                        {
                            // Inserting at index 0 reverses query order: votable details X, Y, Z
                            // processed in that order end up as Z, Y, X. No GUID check is made
                            // here, so two pending details of the same run can both appear.
                            outputList[usersCanViote].Insert(0, new ApprovalActivity()
                            {
                                ActivityDisplayName = item.ActivityDisplayName,
                                DaysValid = item.DaysValid,
                                EmailContent = item.EmailContent,
                                Id = item.Id,
                                IdActivityApprovalRole = item.IdActivityApprovalRole,
                                IdGroupChildSubmittedBy = item.IdGroupChildSubmittedBy,
                                IdRole = item.IdRole,
                                Status = item.Status,
                                SubmittedAt = item.SubmittedAt,
                                SubmitterEmail = item.SubmitterEmail,
                                WfGuid = item.WfGuid,
                                WorkflowDisplayName = log.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                                Timestamp = log.StartTimestamp,
                                Domain = log.GroupChild.Domain,
                                User = log.GroupChild.Identifier,
                                RunParameters = runParameters,
                                IdWfTimestamp = log.IdWfTimestamp,
                            });
                        }
                        // A submission by the user is added only if the chosen list has no entry
                        // for the same run yet. When the user can also vote, the entry inserted
                        // just above already has this GUID, so nothing is added twice. When the
                        // user cannot vote, this is the only way into the false list, and only the
                        // first detail per run is kept.
                        if (item.IdGroupChildSubmittedBy.Equals(idGroupChild) && !outputList[usersCanViote].Any(x => x.WfGuid == item.WfGuid))
                        {
                            outputList[usersCanViote].Add(new ApprovalActivity()
                            {
                                ActivityDisplayName = item.ActivityDisplayName,
                                DaysValid = item.DaysValid,
                                EmailContent = item.EmailContent,
                                Id = item.Id,
                                IdActivityApprovalRole = item.IdActivityApprovalRole,
                                IdGroupChildSubmittedBy = item.IdGroupChildSubmittedBy,
                                IdRole = item.IdRole,
                                Status = item.Status,
                                SubmittedAt = item.SubmittedAt,
                                SubmitterEmail = item.SubmitterEmail,
                                WfGuid = item.WfGuid,
                                WorkflowDisplayName = log.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                                Timestamp = log.StartTimestamp,
                                Domain = log.GroupChild.Domain,
                                User = log.GroupChild.Identifier,
                                RunParameters = runParameters,
                                IdWfTimestamp = log.IdWfTimestamp,
                            });
                        }
                    }
                }
                catch (Exception e)
                {
                    // The failing detail is left out of both lists.
                    await _loggingService.LogException(nameof(GetTimestampsApprovalFromActivity), e);
                }
            }

            return outputList;
        }


        /// <summary>
        /// Get all approval departments for a user by guid
        /// </summary>
        /// <param name="wfGuid"></param>
        /// <returns></returns>
        public async Task<ApprovalActivity> GetTimestampsApprovalFromActivityByGuid(string wfGuid)
        {
            // Only one pending detail per run is used. No ordering is given, so if a run has
            // several, which one comes first depends on the database.
            ActivityApprovalDetail activityApprovalDetail = await _flowsterContext.ActivityApprovalDetail
                .FirstOrDefaultAsync(apd => apd.WfGuid == wfGuid &&
                    apd.Status == ApprovalDetailsStatusEnum.toBeApproved.ToString()
                    && apd.IdRole.HasValue);

            ActivityApprovalDetail item = activityApprovalDetail;

            try
            {
                WfLog log = await _flowsterContext.WfLog.AsNoTracking().Include(x => x.WfTimestamp).ThenInclude(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).Include(x => x.GroupChild)
                    .FirstOrDefaultAsync(wl => wl.WfGuid == item.WfGuid);

                // A missing workflow log yields null, the same as a failure.
                if (log != null)
                {
                    byte[] runParameters = await _parametersManagementService.GetRunParametersBinary(item.WfGuid);


                    // Same mapping as in GetTimestampsApprovalFromActivity, but for a single
                    // detail and without any check of the caller's voting rights.
                    return new ApprovalActivity()
                    {
                         ActivityDisplayName = item.ActivityDisplayName,
                         DaysValid = item.DaysValid,
                         EmailContent = item.EmailContent,
                         Id = item.Id,
                         IdActivityApprovalRole = item.IdActivityApprovalRole,
                         IdGroupChildSubmittedBy = item.IdGroupChildSubmittedBy,
                         IdRole = item.IdRole,
                         Status = item.Status,
                         SubmittedAt = item.SubmittedAt,
                         SubmitterEmail = item.SubmitterEmail,
                         WfGuid = item.WfGuid,
                         WorkflowDisplayName = log.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                         Timestamp = log.StartTimestamp,
                         Domain = log.GroupChild.Domain,
                         User = log.GroupChild.Identifier,
                         RunParameters = runParameters,
                         IdWfTimestamp = log.IdWfTimestamp,
                    };
                }

            }
            catch (Exception e)
            {
                // The name logged is that of the list method, so failures here appear under that
                // label.
                await _loggingService.LogException(nameof(GetTimestampsApprovalFromActivity), e);
            }

            // Reached when no workflow log was found or an exception was caught.
            return null;
        }


        /// <summary>
        /// Used to vote for a single intervention
        /// </summary>
        /// <param name="userVoteDetails"></param>
        /// <returns></returns>
        public async Task<bool> InsertVote(UserVoteDetailsVM userVoteDetails)
        {

            try
            {

                // The detail is loaded first because its timestamp id, comments and days valid
                // feed every vote and log entry below.
                var details = await GetApprovalDetails(userVoteDetails.IdDetails);

                // Both checks must pass before anything is written: the detail must exist, and the
                // approval service must report CanVote for this user and detail. Otherwise the
                // method returns false without writing anything.
                if (details != null && (await _approvalManagementService.ProcessDetails(userVoteDetails.IdGroupChild, userVoteDetails.IdDetails)).CanVote)
                {
                    // Each role of the timestamp is handled on its own, so a user who qualifies
                    // under two roles records two votes and two log entries.
                    var approvalTimestampRoles = await GetApprovalRolesForWfTimestamp(details.ApprovalTimestamp.Id);

                    foreach (var role in approvalTimestampRoles)
                    {
                        // A direct listing of the user takes precedence; the group branch is
                        // skipped for this role.
                        if (role.UsersApproval.Any((uc) => uc.Id.Equals(userVoteDetails.IdGroupChild)))
                        {
                            Vote voted_DB = new Vote
                            {
                                IdApprovalDetail = details.Id,
                                IdGroupChild = userVoteDetails.IdGroupChild,
                                IdRole = role.Id,
                                RoleVoted = userVoteDetails.Vote.ToString(),
                                Timestamp = DateTime.Now,
                            };

                            // Any vote other than yes is written as denied.
                            if (userVoteDetails.Vote == VoteTypeEnum.yes)
                            {
                                await _approvalManagementService.WriteApprovalLog(Guid.NewGuid(), role.Id, userVoteDetails.IdGroupChild, details.Id, 0, ApprovalDetailsStatusEnum.approved.ToString(), details.Comments, role.SequentialApproval.GetValueOrDefault(), true, details.DaysValid, null);
                            }
                            else
                            {
                                await _approvalManagementService.WriteApprovalLog(Guid.NewGuid(), role.Id, userVoteDetails.IdGroupChild, details.Id, 0, ApprovalDetailsStatusEnum.denied.ToString(), details.Comments, role.SequentialApproval.GetValueOrDefault(), false, details.DaysValid, null);
                            }
                            _flowsterContext.Vote.Add(voted_DB);
                            // Saving inside the loop commits each role's vote separately. An
                            // exception on a later role leaves the earlier votes stored while the
                            // method returns false.
                            await _flowsterContext.SaveChangesAsync();
                        }

                        else if (role.UsersApproval.Any((x) => x.ChildType == GroupChildTypeEnum.Group))
                        {
                            // Group membership is checked only when the user is not listed
                            // directly; the first group that contains the user is enough.
                            bool userCanVote = false;

                            foreach (var group in role.UsersApproval.Where(x => x.ChildType == GroupChildTypeEnum.Group))
                            {
                                // The user is looked up again for each group, although the result
                                // does not depend on the group.
                                GroupChildDto user = await _userManagementService.GetUserById(userVoteDetails.IdGroupChild);

                                if (await _userManagementService.IsUserInGroup(user.Identifier, group.Identifier, user.Domain, true, group.Domain))
                                {
                                    userCanVote = true;
                                    break;
                                }
                            }

                            if (userCanVote)
                            {
                                var vote = new Flowster.DAL.DtoLibrary.Database.Vote
                                {
                                    IdApprovalDetail = details.Id,
                                    IdGroupChild = userVoteDetails.IdGroupChild,
                                    IdRole = role.Id,
                                    RoleVoted = userVoteDetails.Vote.ToString(),
                                    Timestamp = DateTime.Now,
                                };

                                // Unlike the direct branch, the vote is added to the context
                                // before the approval log is written; it is stored by the
                                // SaveChangesAsync below.
                                _flowsterContext.Vote.Add(vote);

                                if (userVoteDetails.Vote == VoteTypeEnum.yes)
                                {
                                    await _approvalManagementService.WriteApprovalLog(Guid.NewGuid(), role.Id, userVoteDetails.IdGroupChild, details.Id, 0, ApprovalDetailsStatusEnum.approved.ToString(), details.Comments, role.SequentialApproval.GetValueOrDefault(), true, details.DaysValid, null);
                                }
                                else
                                {
                                    await _approvalManagementService.WriteApprovalLog(Guid.NewGuid(), role.Id, userVoteDetails.IdGroupChild, details.Id, 0, ApprovalDetailsStatusEnum.denied.ToString(), details.Comments, role.SequentialApproval.GetValueOrDefault(), false, details.DaysValid, null);
                                }

                                await _flowsterContext.SaveChangesAsync();

                            }
                        }
                    }

                    // Runs once after all roles, even when no role matched the user and no vote
                    // was written; the method then returns true anyway.
                    await CheckApprovedWorkflows(userVoteDetails.IdDetails, userVoteDetails.comment);

                    return true;
                }
            }
            catch (Exception e)
            {
                // Logged under a fixed label. The caller gets false even if some votes were
                // already saved.
                await _loggingService.LogException("ApprovalMng.InsertVote", e);
            }
            return false;
        }
    }
}
