/*
 * Builds the inbox list of approval items for one user from workflow logs that are waiting for
 * approval. For each log it loads the pending approval detail. It then decides whether the user
 * should see it as an approver, using role membership, an explicit user list, sequential ordering
 * or an escalation window. Submitters also see their own pending requests, and their expired ones
 * when nothing is pending. All reads are no-tracking queries on _flowsterContext, and each entry
 * is built by GetInboxWorkflowModelApproval.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.SettingService;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {       
        /// <summary>
        /// Logs are handled in the order given, so the order of orderedLogs decides which items
        /// fill the page. Any exception is logged and rethrown.
        /// </summary>
        public async Task<List<InboxWorkflowModel>> GetInboxActivityApprovalDetailsInfo(InboxRequestModel model, List<WfLog> orderedLogs)
        {
            try
            {
                List<InboxWorkflowModel> result = new List<InboxWorkflowModel>();
                // Only logs in the WaitingForApproval state are considered, and the rest are
                // dropped.
                List<WfLog> wfvoteLogs = orderedLogs.Where(o => o.WorkflowStatusId == WorkflowStateEnum.WaitingForApproval).ToList();

                foreach (WfLog log in wfvoteLogs)
                {
                    // This is checked before each log, so a Take of zero or less returns an empty
                    // list.
                    if (result.Count >= model.Take)
                    {
                        break;
                    }
                    // Only the first toBeApproved detail of kind Approval or ApprovalWithValues
                    // for this workflow is used, and its status is compared as the enum's name
                    // string.
                    ActivityApprovalDetail approvalDetail = await _flowsterContext.ActivityApprovalDetail.AsNoTracking().FirstOrDefaultAsync(o =>
                    o.WfGuid == log.WfGuid &&
                    (o.ActivityType == ActivityType.Approval || o.ActivityType == ActivityType.ApprovalWithValues) &&
                    o.Status == ApprovalDetailsStatusEnum.toBeApproved.ToString());

                    if (approvalDetail != null)
                    {
                        // A detail with a role id is a simple approval, and one without a role id
                        // is treated as approve-with-values.
                        InboxWorkflowApprovalType approvalType = InboxWorkflowApprovalType.SimpleApproval;
                        if (!approvalDetail.IdRole.HasValue)
                        {
                            approvalType = InboxWorkflowApprovalType.ApproveWithValues;
                        }

                        bool isSubmitter = approvalDetail.IdGroupChildSubmittedBy == model.UserId;
                        // Any vote by this user on the detail skips the approver branch below, so
                        // only the submitter fallback can still add the item.
                        ActivityApprovalVote userVote = await _flowsterContext.ActivityApprovalVote.AsNoTracking().FirstOrDefaultAsync(o => o.IdActivityApprovalDetail == approvalDetail.Id && o.IdGroupChild == model.UserId);

                        if (userVote == null)
                        {
                            // Submitters are not offered the item as approvers when the detail
                            // excludes the initiating user. A null ExcludeInitUser counts as
                            // false.
                            if (!(isSubmitter && (approvalDetail.ExcludeInitUser ?? false)))
                            {
                                // Once the validity period has passed, for example when
                                // SubmittedAt plus a DaysValid of 3 is before now, only escalation
                                // users may see the item.
                                if (approvalDetail.SubmittedAt.ToLocalTime().AddDays(approvalDetail.DaysValid) < DateTime.Now)
                                {
                                    // The escalation window starts where DaysValid ends and lasts
                                    // EscalationDays more days, one by default. With DaysValid 3
                                    // and no EscalationDays, the item shows from day 3 to day 4
                                    // after submission, and only when an approval role is linked.
                                    if (approvalDetail.SubmittedAt.ToLocalTime().AddDays(approvalDetail.DaysValid + (approvalDetail.EscalationDays ?? 1)) > DateTime.Now && approvalDetail.IdActivityApprovalRole.HasValue)
                                    {
                                        ActivityApprovalRole approvalRole = await _flowsterContext.ActivityApprovalRole.AsNoTracking().FirstOrDefaultAsync(o => o.Id == approvalDetail.IdActivityApprovalRole);
                                        // EscalationUsers is a semicolon-separated list of user
                                        // names, matched exactly against model.Username.
                                        if (approvalRole != null && approvalRole.EscalationUsers != null && approvalRole.EscalationUsers.Split(';').Contains(model.Username))
                                        {
                                            result.Add(await GetInboxWorkflowModelApproval(approvalDetail, log, model, approvalType, true, isSubmitter));
                                        }
                                    }
                                }
                                else
                                {
                                    // Details that are still valid are routed by kind. A role id
                                    // uses Role membership, and otherwise the user list of the
                                    // linked ActivityApprovalRole decides.
                                    if (approvalDetail.IdRole.HasValue)
                                    {
                                        Role role = await _flowsterContext.Role.AsNoTracking().Include(x => x.RoleUser).Include(x => x.RoleGroup).FirstOrDefaultAsync(a => a.Id == approvalDetail.IdRole.Value);
                                        if (role != null)
                                        {
                                            // The awaited results of these calls are not used. The
                                            // filters below read model.UserGroupIdsMember and
                                            // model.GroupIdsMember, so these loops run before
                                            // them.
                                            foreach (var userGroup in role.RoleUser)
                                            {
                                                await InboxIsUserInUserGroup(model, userGroup.IdGroupChild);
                                            }

                                            foreach (var userGroup in role.RoleGroup)
                                            {
                                                await InboxIsUserInGroup(model, userGroup.IdGroup);
                                            }
                                            // A user qualifies in one of three ways: a role user
                                            // entry in one of their user groups, a direct role
                                            // user entry, or a role group they belong to.
                                            IEnumerable<RoleUser> usersRoleUser = role.RoleUser.Where(o => model.UserGroupIdsMember.Contains(o.IdGroupChild));
                                            IEnumerable<RoleUser> roleUser = role.RoleUser.Where(o => o.IdGroupChild == model.UserId);
                                            IEnumerable<RoleGroup> roleGroup = role.RoleGroup.Where(o => model.GroupIdsMember.Contains(o.IdGroup));
                                            if (role.SequentialApproval.GetValueOrDefault(false))
                                            {
                                                // TimeSpan.Days gives whole elapsed days, with the
                                                // fraction dropped.
                                                int days = (DateTime.Now - approvalDetail.SubmittedAt.ToLocalTime()).Days;
                                                // Sequential approval opens one order slot every
                                                // Delay days, starting at OrderIndex 1. With 5 days
                                                // elapsed and a Delay of 2, 5 / 2 + 1 gives slot 3.
                                                // A null Delay becomes -1, and a Delay of 0 throws
                                                // DivideByZeroException, which the catch logs and
                                                // rethrows.
                                                int neededOrderIndex = (days / role.Delay.GetValueOrDefault(-1)) + 1;
                                                // These are deferred LINQ queries, so narrowing them
                                                // here changes what Count sees below.
                                                usersRoleUser = usersRoleUser.Where(o => o.OrderIndex == neededOrderIndex);
                                                roleUser = roleUser.Where(o => o.OrderIndex == neededOrderIndex);
                                                roleGroup = roleGroup.Where(o => o.OrderIndex == neededOrderIndex);
                                            }
                                            // A match in any one of the three filters is enough.
                                            if (usersRoleUser.Count() > 0 || roleUser.Count() > 0 || roleGroup.Count() > 0)
                                            {
                                                result.Add(await GetInboxWorkflowModelApproval(approvalDetail, log, model, approvalType, true, isSubmitter));
                                            }
                                        }
                                    }
                                    else if (approvalDetail.IdActivityApprovalRole.HasValue)
                                    {

                                        ActivityApprovalRole approvalRole = await _flowsterContext.ActivityApprovalRole.AsNoTracking().FirstOrDefaultAsync(o => o.Id == approvalDetail.IdActivityApprovalRole);
                                        if (approvalRole != null)
                                        {
                                            // Users is a semicolon-separated list, and each name's
                                            // position gives its turn in the sequence.
                                            string[] approvalUsers = approvalRole.Users.Split(';');
                                            if (approvalRole.SequentialApproval.GetValueOrDefault())
                                            {
                                                int days = (DateTime.Now - approvalDetail.SubmittedAt.ToLocalTime()).Days;
                                                // Unlike the role path, this index is zero-based
                                                // with no +1. With Users "a;b;c", a Delay of 2 and 3
                                                // days elapsed, 3 / 2 gives 1, so only "b"
                                                // qualifies.
                                                int neededOrderIndex = (days / approvalRole.Delay.GetValueOrDefault(-1));
                                                int i = 0;
                                                // i ends as the user's position in the list, or as
                                                // the list length when the user is absent. The
                                                // Contains check below rules out that second case.
                                                foreach (string userName in approvalUsers)
                                                {
                                                    if (userName == model.Username)
                                                    {
                                                        break;
                                                    }
                                                    i++;
                                                }

                                                if (approvalUsers.Contains(model.Username) && i == neededOrderIndex)
                                                {
                                                    result.Add(await GetInboxWorkflowModelApproval(approvalDetail, log, model, approvalType, true, isSubmitter));

                                                }
                                            }
                                            else
                                            {
                                                // Without sequential approval, every listed user
                                                // sees the item at once.
                                                if (approvalUsers.Contains(model.Username))
                                                {
                                                    result.Add(await GetInboxWorkflowModelApproval(approvalDetail, log, model, approvalType, true, isSubmitter));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // A submitter still gets an entry for their own pending request, passed
                        // false instead of true, unless the result already holds an entry whose
                        // ApprovalId is this detail's Id. This happens when they voted, were
                        // excluded or did not qualify as an approver.
                        if (isSubmitter && result.FirstOrDefault(x => x.ApprovalId == approvalDetail.Id) == null)
                        {
                            result.Add(await GetInboxWorkflowModelApproval(approvalDetail, log, model, approvalType, false, isSubmitter));
                        }
                    }
                    else
                    {
                        // When nothing is pending for this workflow, the user's own expired
                        // request for it can still be listed.
                        ActivityApprovalDetail expiredApprovalDetail = await _flowsterContext.ActivityApprovalDetail.AsNoTracking().FirstOrDefaultAsync(o =>
                        o.WfGuid == log.WfGuid &&
                        (o.ActivityType == ActivityType.Approval || o.ActivityType == ActivityType.ApprovalWithValues) &&
                        o.Status == ApprovalDetailsStatusEnum.expired.ToString() &&
                        o.IdGroupChildSubmittedBy == model.UserId);

                        if (expiredApprovalDetail != null)
                        {
                            // The workflow instance must still exist, and its Id is matched
                            // against WfGuid by string.
                            SystemInstancesTable systemInstancesTable = await _flowsterContext.InstancesTable.AsNoTracking().FirstOrDefaultAsync(o => o.Id.ToString() == expiredApprovalDetail.WfGuid);
                            if (systemInstancesTable != null)
                            {
                                // The approval type follows the same role-id rule as pending
                                // details, and the entry is always marked as the user's own
                                // submission.
                                if (expiredApprovalDetail.IdRole.HasValue)
                                {
                                    result.Add(await GetInboxWorkflowModelApproval(expiredApprovalDetail, log, model, InboxWorkflowApprovalType.SimpleApproval, false, true));
                                }
                                else
                                {
                                    result.Add(await GetInboxWorkflowModelApproval(expiredApprovalDetail, log, model, InboxWorkflowApprovalType.ApproveWithValues, false, true));
                                }
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetInboxActivityApprovalDetailsInfo) + "()", ex);
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }        
    }
}
