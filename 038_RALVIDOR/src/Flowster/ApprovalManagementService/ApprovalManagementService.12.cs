/*
 * Counts the approval items in a user's inbox. The first part counts pending approval activities
 * in workflows that have a started log entry for the user, keeping those the user has voted on or
 * whose role covers them. The second part counts expired approvals the user submitted whose
 * workflow still has a row in the instances table. All rows are loaded untracked and then joined
 * and filtered in memory with LINQ to objects. The two counts are summed, and any exception is
 * logged and rethrown.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {

        #region ApprovalList parameters

        #region Approval List Parameters

        /// <summary>
        /// Returns a count, not the items. Each joined row adds one, so a detail whose workflow has
        /// several matching started log rows is counted once per match.
        /// </summary>
        public async Task<int> GetInboxActivityApprovalDetailsCount(InboxRequestModel model)
        {
            try
            {
                // A null user only skips the two admin checks below; every later query still
                // filters on model.UserId.
                var groupChild = await _userManagementService.GetUserById(model.UserId);
                List<string> rolesWithAccess = new List<string>();
                int result = 0;

                if (groupChild != null)
                {
                    await _userManagementService.IsUserSuperAdmin(groupChild.Identifier, groupChild.Domain, null);
                    await _userManagementService.IsUserAdminInGroupsAsync(groupChild.Domain + "\\" + groupChild.Identifier);
                }

                // Keeps rows not submitted by the user, or rows whose ExcludeInitUser is false or
                // null; the != true test lets null through.
                var activityApprovalDetails1 = await _flowsterContext.ActivityApprovalDetail.AsNoTracking().Where(o =>
                o.Status == ApprovalDetailsStatusEnum.toBeApproved.ToString()
                && (o.ActivityType == ActivityType.Approval
                    || o.ActivityType == ActivityType.ApprovalWithValues)
                && (o.IdGroupChildSubmittedBy != model.UserId
                    || o.ExcludeInitUser != true)
                ).ToListAsync();

                // Keeps every pending approval row the user submitted, including rows flagged
                // ExcludeInitUser.
                var activityApprovalDetails2 = await _flowsterContext.ActivityApprovalDetail.AsNoTracking().Where(o =>
               o.Status == ApprovalDetailsStatusEnum.toBeApproved.ToString()
               && (o.ActivityType == ActivityType.Approval
                   || o.ActivityType == ActivityType.ApprovalWithValues)
               && o.IdGroupChildSubmittedBy == model.UserId
  ).ToListAsync();

                var resultList = new List<ActivityApprovalDetail>(activityApprovalDetails1);

                // Adds only ids missing from the first set, so a row found by both queries appears
                // once. Any row left out of the first set was submitted by the user, so the union
                // covers every pending approval-type row.
                resultList.AddRange(activityApprovalDetails2.Where(r => !activityApprovalDetails1.Any(x => x.Id == r.Id)));

                //get workflows which are running
                var instances = await _flowsterContext.WfLog.AsNoTracking().Where(o => o.WorkflowStatusId == WorkflowStateEnum.Started
&& o.IdGroupChild == model.UserId).ToListAsync();
                // Joined below as a group, so each detail carries the user's votes on it, possibly
                // none.
                var userVotes = await _flowsterContext.ActivityApprovalVote.AsNoTracking().Where(o => o.IdGroupChild == model.UserId).ToListAsync();

                //get roles
                var rolesWithoutInclude = await _flowsterContext.Role.Include(x => x.RoleUser).Include(x => x.RoleGroup).AsNoTracking().ToListAsync();
                // The approval-role join below is inner, so a detail without a matching
                // IdActivityApprovalRole drops out. The Role join is a left join through
                // DefaultIfEmpty.
                var roleApprovalList = await _flowsterContext.ActivityApprovalRole.AsNoTracking().ToListAsync();

                // join everything
                var query = from activityApprovalDetail in resultList
                            join log in instances on activityApprovalDetail.WfGuid equals log.WfGuid
                            join userHasVoted in userVotes on activityApprovalDetail.Id equals userHasVoted.IdActivityApprovalDetail into uhv
                            join role in rolesWithoutInclude on activityApprovalDetail.IdRole equals (int?)role.Id into rl
                            from r in rl.DefaultIfEmpty()
                            join activityApprovalRole in roleApprovalList on activityApprovalDetail.IdActivityApprovalRole equals (int?)activityApprovalRole.Id
                            select new { activityApprovalDetail, log, userHasVoted = uhv, role = r, activityApprovalRole };

                // && binds before ||, so a row counts when the user has voted on it, or when its
                // role lists the user in RoleUser and has at least one RoleGroup. For example, a
                // voted row counts even if the user is not in its role.
                var resultList2 = query.Where(o => o.role.RoleUser.Any(x => x.IdGroupChild == model.UserId) && o.role.RoleGroup.Count > 0 || (o.userHasVoted.Count() > 0)).ToList();


                result += resultList2.Count();
                Console.WriteLine(resultList2.Count());

                // Second part: expired approval rows that this user submitted.
                var expiredApprovalDetails = await _flowsterContext.ActivityApprovalDetail.AsNoTracking().Where(o =>
                o.Status == ApprovalDetailsStatusEnum.expired.ToString()
                && (o.ActivityType == ActivityType.Approval
                    || o.ActivityType == ActivityType.ApprovalWithValues)
                && o.IdGroupChildSubmittedBy == model.UserId
                ).ToListAsync();

                // Uses the same filter as the started-workflow query above, applied to the expired
                // rows.
                var instancesExpired = await _flowsterContext.WfLog.AsNoTracking().Where(o => o.WorkflowStatusId == WorkflowStateEnum.Started
                && o.IdGroupChild == model.UserId).ToListAsync();


                var runningInstances = await _flowsterContext.InstancesTable.AsNoTracking().ToListAsync();
                // Compares the instance Id as text with WfGuid, so both must use the same string
                // form. An expired row counts only if it also has a started log for the user and
                // an instances row.
                var resultQueryResult = (from expiredApprovalDetail in expiredApprovalDetails
                                         join wfLog in instancesExpired on expiredApprovalDetail.WfGuid equals wfLog.WfGuid
                                         join hasRunningInstance in runningInstances on expiredApprovalDetail.WfGuid equals hasRunningInstance.Id.ToString()
                                         select new { expiredApprovalDetail, wfLog, hasRunningInstance }).ToList();
                // For example, 3 matching pending rows plus 1 matching expired row returns 4.
                result += resultQueryResult.Count();

                return result;
            }
            catch (Exception exception)
            {
                await _loggingService.LogException($"{nameof(GetInboxActivityApprovalDetailsCount)}()", exception);
                // Rethrows the original exception with its stack trace after logging it under the
                // method name.
                throw;
            }


        }
        #endregion
        #endregion
    }
}
