/*
 * Counts the pending approval requests that a user can still act on. It loads every
 * ActivityApprovalDetail row awaiting approval for an approval-type activity and checks each one
 * in memory, running further queries for its approval role, the user's vote and, when set, its
 * Role with members. A row is skipped once the user has voted. Past its validity window a row
 * counts only for listed escalation users; otherwise it counts for members of the linked Role or
 * of the approval role's user list, narrowed to the current step when approval is sequential.
 * Failures are logged and rethrown.
 */
#region Using Directives

using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace RALVIDOR.Flowster.ReportingManagementService
{
    /// <summary>
    ///  reporting management service class.
    /// </summary>
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        #region Methods

        /// <summary>
        ///  get activity approval details count.
        /// </summary>
        /// <param name="userId">user identity.</param>
        /// <param name="userGroupIds">user group identities.</param>
        /// <param name="groupIds">group identities.</param>
        /// <returns>activity approval details count.</returns>
        public async Task<int> GetActivityApprovalDetailsCount(int userId, List<int> userGroupIds, List<int> groupIds)
        {
            try
            {
                // Incremented at most once per detail row, so the result counts rows, not matches.
                var count = 0;
                var myNotAuthorizedProperty = await _flowsterContext.ActivityApprovalDetail
                      .AsNoTracking()
                      .Where(o => o.Status == ApprovalDetailsStatusEnum.toBeApproved.ToString() && (o.ActivityType == ActivityType.Approval || o.ActivityType == ActivityType.ApprovalWithValues))
                      .ToListAsync();

                // Domain and Identifier are lower-cased once here because every later check
                // compares them with ordinal ==, so list entries match only when stored in lower
                // case.
                var user = await _userManagementService.GetUserById(userId);
                user.Domain = user.Domain.ToLower();
                user.Identifier = user.Identifier.ToLower();

                foreach (var activityApprovalDetail in myNotAuthorizedProperty)
                {
                    ActivityApprovalRole roleModel = null;

                    // The approval role is needed both for its escalation users and, when IdRole
                    // is null, for its plain user list.
                    if (activityApprovalDetail.IdActivityApprovalRole != null)
                    {
                        roleModel = await _flowsterContext.ActivityApprovalRole
                            .AsNoTracking()
                            .FirstOrDefaultAsync(o => o.Id == activityApprovalDetail.IdActivityApprovalRole);
                    }

                    // The vote is looked up by IdGroupChild equal to userId, and any existing vote
                    // removes the row from the count.
                    var activityApprovalVoteModel = await _flowsterContext.ActivityApprovalVote
                        .AsNoTracking()
                        .FirstOrDefaultAsync(
                            o =>
                            o.IdActivityApprovalDetail == activityApprovalDetail.Id &&
                            o.IdGroupChild == userId);

                    if (activityApprovalVoteModel == null)
                    {
                        // Validity window check: a row submitted 10 days ago with DaysValid 7 has
                        // expired, so only the escalation branch below can count it.
                        if (activityApprovalDetail.SubmittedAt.ToLocalTime().AddDays(activityApprovalDetail.DaysValid) < DateTime.Now)
                        {
                            // Escalation lasts EscalationDays more days, or 1 if unset; with
                            // DaysValid 7 and EscalationDays 2, a row qualifies from 7 to 9 days
                            // after submission.
                            if (activityApprovalDetail.SubmittedAt.ToLocalTime().AddDays(activityApprovalDetail.DaysValid + (activityApprovalDetail.EscalationDays ?? 1)) > DateTime.Now)
                            {
                                if (roleModel != null && roleModel.EscalationUsers != null)
                                {
                                    var users = roleModel.EscalationUsers.Split(';');
                                    // An entry matches as domain\identifier, domain/identifier or
                                    // the bare identifier.
                                    if (users.Any(o => o == user.Domain + "\\" + user.Identifier || o == user.Domain + "/" + user.Identifier) || users.Any(o => o == user.Identifier))
                                    {
                                        count++;
                                    }
                                }
                            }
                            // Expired rows never reach the role checks, whether or not they were
                            // counted.
                            continue;
                        }

                        // A linked Role takes precedence over the approval role's user list.
                        if (activityApprovalDetail.IdRole != null)
                        {
                            var roleExisting = await _flowsterContext.Role
                                .Include(x => x.RoleUser)
                                .Include(x => x.RoleGroup)
                                .AsNoTracking()
                                .FirstOrDefaultAsync(a => a.Id == activityApprovalDetail.IdRole.Value);

                            if (roleExisting != null)
                            {
                                // With ExcludeInitUser set, the submitter cannot count their own
                                // request.
                                if (activityApprovalDetail.ExcludeInitUser == true && userId == activityApprovalDetail.IdGroupChildSubmittedBy)
                                {
                                    continue;
                                }

                                // These queries stay deferred over the loaded collections, so the
                                // sequential filter below narrows them before Count() runs.
                                var roleUsers = roleExisting.RoleUser.Where(o => o.IdGroupChild == userId);
                                // Matches RoleUser rows whose IdGroupChild is one of the caller's
                                // user-group ids. This is separate from the RoleGroup match on the
                                // next line.
                                var roleUserGroups = roleExisting.RoleUser.Where(o => userGroupIds.Contains(o.IdGroupChild));
                                var roleGroups = roleExisting.RoleGroup.Where(o => groupIds.Contains(o.IdGroup));

                                if (roleExisting.SequentialApproval == true)
                                {
                                    // The step is whole days elapsed divided by Delay, plus one: 5
                                    // days with Delay 2 gives 5/2+1 = 3. A null Delay divides by
                                    // -1, so 0 days gives 1 and 2 days gives -1. A Delay of 0
                                    // throws DivideByZeroException, which the catch logs and
                                    // rethrows.
                                    var neededOrderIndex = (DateTime.Now - activityApprovalDetail.SubmittedAt.ToLocalTime()).Days / (roleExisting.Delay ?? -1) + 1;
                                    roleUsers = roleUsers.Where(o => o.OrderIndex == neededOrderIndex);
                                    roleUserGroups = roleUserGroups.Where(o => o.OrderIndex == neededOrderIndex);
                                    roleGroups = roleGroups.Where(o => o.OrderIndex == neededOrderIndex);
                                }

                                // A match through the user directly, through one of its user
                                // groups or through one of its groups is enough.
                                if (roleUsers.Count() > 0 || roleUserGroups.Count() > 0 || roleGroups.Count() > 0)
                                {
                                    count++;
                                }
                            }
                        }
                        else
                        {
                            // With neither IdRole nor an approval role, the row is not counted.
                            if (roleModel != null)
                            {
                                // Users is a ';'-separated list, and unlike the escalation check,
                                // the domain/identifier form is not accepted here.
                                var users = roleModel.Users.Split(';');

                                if (roleModel.SequentialApproval == true)
                                {
                                    // This step is zero-based, with no +1: 7 days with Delay 3
                                    // gives step 2, so the user must be the third entry.
                                    var neededOrderIndex = (DateTime.Now - activityApprovalDetail.SubmittedAt.ToLocalTime()).Days / (roleModel.Delay ?? -1);
                                    var index = 0;

                                    // index stops at the first matching entry, or reaches the list
                                    // length when none matches.
                                    foreach (var userInList in users)
                                    {
                                        if ($@"{user.Domain}\{user.Identifier}" == userInList || user.Identifier == userInList)
                                        {
                                            break;
                                        }
                                        ++index;
                                    }

                                    // The Any check stops an absent user from counting when
                                    // neededOrderIndex happens to equal the list length.
                                    if (users.Any(o => o == $@"{user.Domain}\{user.Identifier}" || o == user.Identifier) && index == neededOrderIndex)
                                    {
                                        count++;
                                    }
                                }
                                else
                                {
                                    if (users.Any(o => o == $@"{user.Domain}\{user.Identifier}" || o == user.Identifier))
                                    {
                                        count++;
                                    }
                                }
                            }
                        }
                    }
                }
                return count;
            }
            catch (Exception exc)
            {
                // throw; rethrows the original exception with its stack trace after logging.
                await _loggingService.LogException("Administration error: GetActivityApprovalDetailsCount: ", exc);
                throw;
            }
        }

        #endregion
    }
}
