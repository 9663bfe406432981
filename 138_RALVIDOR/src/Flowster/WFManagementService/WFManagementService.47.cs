/*
 * Lists pending approval activities for a user and pairs each with its persisted approval
 * workflow, split by whether the user may vote on it. GetTimestampsApprovalWithValues loads
 * pending approval records, then for each one asks the approval and user services about voting
 * rights and admin status. It then fetches the workflow for the record's WfGuid. Each record is
 * handled in its own try block, so one failure is logged and the loop moves on to the next record.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        #region Pending

        /// <summary>
        /// The returned dictionary always has both keys: true holds records the user can vote on,
        /// false holds records the user cannot vote on but submitted or administers as super admin
        /// or Windows group admin. A null or empty wfGuid means records from every workflow.
        /// </summary>
        public async Task<Dictionary<bool, List<Tuple<ActivityApprovalDetailDto, Workflow>>>> GetTimestampsApprovalWithValues(int idGroupChild, string wfGuid = null)
        {
            // Keeps records whose Status text equals the toBeApproved enum name and whose
            // ActivityType is Approval; the query is materialised at once so the loop below works
            // in memory.
            var approvals = await _flowsterContext.ActivityApprovalDetail.Where(apd => (string.IsNullOrEmpty(wfGuid) || apd.WfGuid == wfGuid) && apd.Status == ApprovalDetailsStatusEnum.toBeApproved.ToString() && apd.ActivityType == (int)ActivityType.Approval).ToListAsync();
            // Collects each workflow added to the result; it is read only by the skip check at the
            // start of each iteration.
            var wfs = new List<Workflow>();

            // Both keys are added up front so the result[canUserVote] lookups below never hit a
            // missing key.
            var result = new Dictionary<bool, List<Tuple<ActivityApprovalDetailDto, Workflow>>>();
            result.Add(true, new List<Tuple<ActivityApprovalDetailDto, Workflow>>());
            result.Add(false, new List<Tuple<ActivityApprovalDetailDto, Workflow>>());

            foreach (var item in approvals)
            {
                try
                {
                    //If activity Id already Included in Json don't include again
                    if (wfs.Any(w => w.ElementGuidRender == item.IdActivityApprovalRole.ToString()))
                        continue;

                    var appDetails = approvals.First(f => f.Id == item.Id);
                    ActivityApprovalDetailDto activityApprovalDetailDto = new ActivityApprovalDetailDto()
                    {
                        ActivityDisplayName = appDetails.ActivityDisplayName,
                        WfGuid = appDetails.WfGuid,
                        ExcludeInitUser = appDetails.ExcludeInitUser,
                        ApprovedMessage = appDetails.ApprovedMessage,
                        DaysValid = appDetails.DaysValid,
                        DeniedMessage = appDetails.DeniedMessage,
                        EmailContent = appDetails.EmailContent,
                        ExpiredMessage = appDetails.ExpiredMessage,
                        Id = appDetails.Id,
                        IdActivityApprovalRole = appDetails.IdActivityApprovalRole,
                        IdGroupChildSubmittedBy = appDetails.IdGroupChildSubmittedBy,
                        IdRole = appDetails.IdRole,
                        NotifyUser = appDetails.NotifyUser,
                        Status = appDetails.Status,
                        SubmittedAt = appDetails.SubmittedAt,
                        SubmitterEmail = appDetails.SubmitterEmail
                    };

                    /*
                        A Vote is necessary in the following cases:
                        - special Approval configuration contains the role of the user
                        - Direct Supervisor of the persisted user of pending Approval
                                    The direct supervisor is allowed to vote for Approvals. True: Supervisor of persisted user wants to vote
                        - User is SuperAdmin
                        - User is admin of group with identifier windows
                    */
                    var canUserVote = await CanVoteForApprovalActivity(idGroupChild, activityApprovalDetailDto.Id);
                    // The user and admin flags are looked up again for every record; if no user is
                    // found both flags stay false, so only canUserVote can admit the record.
                    var user = await _userManagementService.GetUserById(idGroupChild);
                    var useriSAdmin = false;
                    var useriSWindowsAdmin = false;
                    if (user != null)
                    {
                        useriSAdmin = await _userManagementService.IsUserSuperAdmin(user.Identifier, user.Domain, null);
                        useriSWindowsAdmin = await _userManagementService.IsUserAdminInGroupsAsync($"{user.Domain}\\{user.Identifier}");
                    }

                    // When canUserVote is false this checks result[false], so a submitter or admin
                    // record is not listed twice in that list.
                    if (canUserVote || ((activityApprovalDetailDto.IdGroupChildSubmittedBy == idGroupChild || useriSAdmin || useriSWindowsAdmin) && !result[canUserVote].Any(r => r.Item1.Id == activityApprovalDetailDto.Id)))
                    {
                        var wflist = await _approvalManagementService.GetSpecialPersistedWorkflows(null, null, WorkflowTypeEnum.Approval, item.WfGuid);
                        // A record whose WfGuid yields no persisted workflow is left out of both
                        // lists.
                        if (wflist.Any())
                        {
                            wfs.Add(wflist.First());
                            // Votable records are inserted at index 0, so they end up in reverse
                            // load order: records A then B, both votable, give [B, A].
                            if (canUserVote)
                                result[true].Insert(0, new Tuple<ActivityApprovalDetailDto, Workflow>(activityApprovalDetailDto, wflist.First()));

                            // When canUserVote is true the record was just inserted into
                            // result[true], so this check fails and it is not added again; when
                            // false, the record is appended to result[false].
                            if ((activityApprovalDetailDto.IdGroupChildSubmittedBy == idGroupChild || useriSAdmin || useriSWindowsAdmin) && !result[canUserVote].Any(r => r.Item1.Id == activityApprovalDetailDto.Id))
                                result[canUserVote].Add(new Tuple<ActivityApprovalDetailDto, Workflow>(activityApprovalDetailDto, wflist.First()));
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Only this record is dropped; the loop continues with the remaining records.
                    await _loggingService.LogException("GetTimestampsApprovalWithValues()", exc);
                }
            }
            return result;
        }

        #endregion
    }
}
