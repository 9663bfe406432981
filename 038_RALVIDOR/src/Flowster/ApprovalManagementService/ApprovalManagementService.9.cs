/*
 * Builds a user's inbox of workflows. It collects the workflow guids the user may see, loads their
 * log rows, and turns each row into an InboxWorkflowModel for its state: approval, wait-for-input,
 * persisted, running or waiting for an event. GetOrderedWfGuids joins approval details with
 * workflow logs and narrows them by role unless the user is a super admin. GetOrderedWfs then
 * loads the matching logs newest first, and the GetInboxWorkflowModel builders add a translated
 * display name and a StartedBy label. The membership helpers share state only through the four id
 * lists on the request model, so their caching helps only when the same model is passed to every
 * check.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        #region Private Methods

        /// <summary>
        /// Answers whether the inbox user belongs to the user group with this id, caching the
        /// answer on the request model so repeated checks while building one inbox skip the user
        /// service. Only User, Group and ExternalGroup children are checked. Any other
        /// type returns false without being cached, so it is looked up again on every call.
        /// </summary>
        private async Task<bool> InboxIsUserInUserGroup(InboxRequestModel model, int userGroupId)
        {
            try
            {
                // Cache hits return at once: the member list answers true and the not-member list
                // answers false, so neither case calls the user service.
                if (model.UserGroupIdsMember.Contains(userGroupId))
                {
                    return true;
                }
                if (model.UserGroupIdsNotMember.Contains(userGroupId))
                {
                    return false;
                }

                // The id names a group child, which may be a user or a group. Its ChildType
                // decides whether a membership check is done at all.
                var checkingWith = await _userManagementService.GetUserById(userGroupId);

                if(checkingWith.ChildType == GroupChildTypeEnum.User || checkingWith.ChildType == GroupChildTypeEnum.Group || checkingWith.ChildType == GroupChildTypeEnum.ExternalGroup)
                {
                    // The membership question always uses the inbox user's identifier and domain
                    // against the child's identifier and domain. The other arguments are fixed by
                    // this call.
                    bool result = await _userManagementService.IsUserInGroup(model.Identifier, checkingWith.Identifier, model.Domain, true, checkingWith.Domain, null, null);
                    if (result)
                        model.UserGroupIdsMember.Add(userGroupId);
                    else
                        model.UserGroupIdsNotMember.Add(userGroupId);

                    return result;
                }

                // Other child types fall through to false without being added to either cache
                // list.
                return false;
            }
            catch(Exception ex)
            {
                await _loggingService.LogException("InboxIsUserInUserGroup()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Answers whether the inbox user is in the role or user group with this id. A direct child
        /// whose id equals the user's id counts, and so does any child for which
        /// InboxIsUserInUserGroup answers true. Both outcomes are cached on the request model's
        /// GroupIds lists.
        /// </summary>
        private async Task<bool> InboxIsUserInGroup(InboxRequestModel model, int groupId)
        {
            try
            {
                if (model.GroupIdsMember.Contains(groupId))
                {
                    return true;
                }
                if (model.GroupIdsNotMember.Contains(groupId))
                {
                    return false;
                }

                // Each child's Id is compared with model.UserId, so a match means the user's own
                // group child record hangs directly under this group.
                var roleOrUserGroup = await _userManagementService.GetGroupByIdAsync(groupId, true);

                // Check roles direct users
                var userExistsInRoleDirect = roleOrUserGroup.Children.FirstOrDefault(o => o.Id == model.UserId) != null;
                if (userExistsInRoleDirect)
                {
                    model.GroupIdsMember.Add(groupId);
                    return true;
                }

                // Check for Roles further down the tree
                foreach (var item in roleOrUserGroup.Children)
                {
                    // Children are checked in order and the loop stops at the first match. Each
                    // check may add the child's id to the UserGroupIds caches as a side effect,
                    // even when the group as a whole is not a match.
                    var isInUserGroup = await InboxIsUserInUserGroup(model, item.Id);
                    if (isInUserGroup)
                    {
                        model.GroupIdsMember.Add(groupId);
                        return true;
                    }
                }

                // Reached only when no child matched, so the group is cached as not containing the
                // user.
                model.GroupIdsNotMember.Add(groupId);
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("InboxIsUserInGroup()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds an inbox entry for an approval step. A null notification subject becomes "" and the
        /// log's workflow status is reported. StartedBy is the request's Username when
        /// the requesting user submitted the approval. Otherwise it comes from the submitter's
        /// record and stays null if no user is found.
        /// </summary>
        private async Task<InboxWorkflowModel> GetInboxWorkflowModelApproval(ActivityApprovalDetail model, WfLog log, InboxRequestModel requestModel, InboxWorkflowApprovalType approvalType, bool userCanVote, bool userIsSubmitter)
        {
            try
            {
                var result = new InboxWorkflowModel()
                {
                    Guid = model.WfGuid,
                    ApprovalId = model.Id,
                    ApprovalType = approvalType,
                    ApprovalUserCanVote = userCanVote,
                    ApprovalNotificationSubject = model.NotificationSubject != null ? model.NotificationSubject : "",

                    UserIsSubmitter = userIsSubmitter,
                    TimestampId = log.IdWfTimestamp,
                    WorkflowStatusId = log.WorkflowStatusId,
                    SubmittedTime = log.StartTimestamp,
                    DisplayName = await GetTranslatedDisplayName(log.IdWfTimestamp, requestModel.UserLanguageId),
                };

                // The submitter is looked up only when it is someone other than the requesting
                // user. Otherwise the request's own Username is reused and no extra lookup is
                // made.
                if (model.IdGroupChildSubmittedBy != requestModel.UserId)
                {
                    var user = await _userManagementService.GetUserById(model.IdGroupChildSubmittedBy);
                    if (user != null)
                    {
                        var userIdentifierOrUsername = user.Identifier;
                        if(!userIdentifierOrUsername.Contains("@"))
                        {
                            userIdentifierOrUsername = user.Domain + "\\" + user.Identifier;
                        }
                        result.StartedBy = userIdentifierOrUsername;
                    }
                }
                else
                {
                    // Uses the name the caller sent in the request rather than the formatted
                    // identifier from the user record.
                    result.StartedBy = requestModel.Username;
                }

                return result;
            }
            catch(Exception ex)
            {
                await _loggingService.LogException("GetInboxWorkflowModelApproval", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same StartedBy rules as the approval entry, but the starter is the log's IdGroupChild
        /// rather than an approval submitter.
        /// </summary>
        private async Task<InboxWorkflowModel> GetInboxWorkflowModelWaitForInput(WfLog model, InboxRequestModel requestModel, bool userCanApprove, bool userIsOwner)
        {
            try
            {
                var result = new InboxWorkflowModel()
                {
                    Guid = model.WfGuid,
                    TimestampId = model.IdWfTimestamp,
                    WorkflowStatusId = model.WorkflowStatusId,
                    SubmittedTime = model.StartTimestamp,
                    DisplayName = await GetTranslatedDisplayName(model.IdWfTimestamp, requestModel.UserLanguageId),
                };

                // Compares the log's starting group child with the requesting user. The same "@"
                // and domain-prefix formatting as for approvals builds the label.
                if (model.IdGroupChild != requestModel.UserId)
                {
                    var user = await _userManagementService.GetUserById(model.IdGroupChild);
                    if (user != null)
                    {
                        var userIdentifierOrUsername = user.Identifier;
                        if (!userIdentifierOrUsername.Contains("@"))
                        {
                            userIdentifierOrUsername = user.Domain + "\\" + user.Identifier;
                        }
                        result.StartedBy = userIdentifierOrUsername;
                    }
                }
                else
                {
                    result.StartedBy = requestModel.Username;
                }

                // These two flags are passed in by the caller. This method copies them onto the
                // entry and does not compute them.
                result.UserIsSubmitter = userIsOwner;
                result.WaitForInputUserCanApprove = userCanApprove;

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetInboxWorkflowModelWaitForInput()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds an entry for a workflow persisted until a later point. StartedBy follows the same
        /// rules as the other builders. There is no try/catch, so errors reach the caller without
        /// being logged here.
        /// </summary>
        private async Task<InboxWorkflowModel> GetInboxWorkflowModelPersistedUntil(WfLog model, InboxRequestModel requestModel, SystemInstancesTable instance)
        {
            return new InboxWorkflowModel()
            {
                Guid = model.WfGuid,
                TimestampId = model.IdWfTimestamp,
                WorkflowStatusId = model.WorkflowStatusId,
                SubmittedTime = model.StartTimestamp,
                DisplayName = await GetTranslatedDisplayName(model.IdWfTimestamp, requestModel.UserLanguageId),
                StartedBy = (model.IdGroupChild != requestModel.UserId) ? new Func<Task<string>>(async delegate ()
                {
                    // This lookup runs inside an async delegate whose task is waited on with
                    // .Result. The builder therefore blocks until the user service answers, and
                    // any failure arrives wrapped in an AggregateException.
                    var user = await _userManagementService.GetUserById(model.IdGroupChild);
                    if (user != null)
                    {
                        var userIdentifierOrUsername = user.Identifier;
                        if (!userIdentifierOrUsername.Contains("@"))
                        {
                            userIdentifierOrUsername = user.Domain + "\\" + user.Identifier;
                        }
                        return userIdentifierOrUsername;
                    }
                    return null;
                }).Invoke().Result : requestModel.Username
            };
        }

        /// <summary>
        /// Builds an entry for a workflow waiting on an event. StartedBy is resolved the same
        /// blocking way as in GetInboxWorkflowModelPersistedUntil.
        /// </summary>
        private async Task<InboxWorkflowModel> GetInboxWorkflowModelWaitingForEvent(WfLog model, InboxRequestModel requestModel, SystemInstancesTable instance)
        {
            // SubmittedTime prefers the instance's StartedOn and falls back to the log's
            // StartTimestamp only when StartedOn is null.
            return new InboxWorkflowModel()
            {
                Guid = model.WfGuid,
                TimestampId = model.IdWfTimestamp,
                WorkflowStatusId = model.WorkflowStatusId,
                SubmittedTime = instance.StartedOn ?? model.StartTimestamp,
                DisplayName = await GetTranslatedDisplayName(model.IdWfTimestamp, requestModel.UserLanguageId),
                StartedBy = (model.IdGroupChild != requestModel.UserId) ? new Func<Task<string>>(async delegate ()
                {
                    var user = await _userManagementService.GetUserById(model.IdGroupChild);
                    if (user != null)
                    {
                        var userIdentifierOrUsername = user.Identifier;
                        if (!userIdentifierOrUsername.Contains("@"))
                        {
                            userIdentifierOrUsername = user.Domain + "\\" + user.Identifier;
                        }
                        return userIdentifierOrUsername;
                    }
                    return null;
                }).Invoke().Result : requestModel.Username
            };
        }

        private async Task<InboxWorkflowModel> GetInboxWorkflowModelPersisted(WfLog model, InboxRequestModel requestModel)
        {
            try
            {
                // WorkflowStatusId is forced to Completed whatever the log says, and StartedBy is
                // always the requesting user's Username, not the log's starter.
                var result = new InboxWorkflowModel()
                {
                    Guid = model.WfGuid,
                    TimestampId = model.IdWfTimestamp,
                    WorkflowStatusId = WorkflowStateEnum.Completed,
                    SubmittedTime = model.StartTimestamp,
                    DisplayName = await GetTranslatedDisplayName(model.IdWfTimestamp, requestModel.UserLanguageId),
                    StartedBy = requestModel.Username,
                };

                return result;
            }
            catch(Exception ex)
            {
                await _loggingService.LogException("GetInboxWorkflowModelPersisted()", ex);
                throw ex;
            }
        }

        private async Task<InboxWorkflowModel> GetInboxWorkflowModelRunning(WfLog model, InboxRequestModel requestModel)
        {
            try
            {
                // Unlike the persisted builder, this keeps the log's own status. StartedBy is
                // still the requesting user's Username without any user lookup.
                var result = new InboxWorkflowModel()
                {
                    Guid = model.WfGuid,
                    TimestampId = model.IdWfTimestamp,
                    WorkflowStatusId = model.WorkflowStatusId,
                    SubmittedTime = model.StartTimestamp,
                    DisplayName = await GetTranslatedDisplayName(model.IdWfTimestamp, requestModel.UserLanguageId),
                    StartedBy = requestModel.Username,
                };

                return result;
            }
            catch(Exception ex)
            {
                await _loggingService.LogException("GetInboxWorkflowModelRunning()", ex);
                throw ex;
            }
        }

        private async Task<List<WfLog>> GetOrderedWfs(bool includePersisted, InboxRequestModel model)
        {
            var wfs = new List<WfLog>();
            try
            {
                // The guid list may hold duplicates and instance ids. The Contains filter below
                // just matches WfLog rows by WfGuid, so a log appears once however often its guid
                // is listed, and a guid with no log row adds nothing.
                var guids = await GetOrderedWfGuids(includePersisted, model);
                var wfLogs = await _flowsterContext.WfLog
                                .AsNoTracking()
                                .Where(o => guids.Contains(o.WfGuid))
                                .ToListAsync();

                // The order built by GetOrderedWfGuids is discarded here. Entries come back by log
                // StartTimestamp, newest first.
                wfs = wfLogs.OrderByDescending(o => o.StartTimestamp).ToList();
            }
            catch(Exception ex)
            {
                await _loggingService.LogException("GetOrderedWfs()", ex);
                throw ex;
            }

            return wfs;
        }

        private async Task<List<string>> GetOrderedWfGuids(bool includePersisted, InboxRequestModel model)
        {
            try
            {
                var result = new List<string>();

                // Every approval detail and every workflow log is read into memory. All joins and
                // filters below run as LINQ to Objects over these lists.
                var approvals = await _flowsterContext.ActivityApprovalDetail
                                        .AsNoTracking()
                                        .ToListAsync();

                var logs = await _flowsterContext.WfLog
                                        .AsNoTracking()
                                        .ToListAsync();

                // Inner join on WfGuid: approvals without a log row, and logs without an approval,
                // drop out.
                var query = from activityApprovalDetail in approvals
                            join log in logs on activityApprovalDetail.WfGuid equals log.WfGuid
                            select new { activityApprovalDetail, log };

                // The two bookmark names are matched as substrings of an instance's
                // BlockingBookmarks when persisted items are included.
                var signatureBookmark = "RALVIDORActivityApprovalBookmark";
                var signatureBookmarkWithValues = "RALVIDORActivityApprovalWithValuesBookmark";

                // Super admins keep every approval and log pair. Only the vote join is applied,
                // which does not narrow the rows.
                if (await _userManagementService.IsUserSuperAdmin(model.Identifier, model.Domain, null))
                {
                    // The left join with the user's own votes keeps rows that have no vote, and
                    // adds one row for each vote the user cast on an approval. The selected values
                    // ignore the vote, so this can only repeat rows.
                    query = from line in query
                            join userHasVoted in await _flowsterContext.ActivityApprovalVote
                                .AsNoTracking()
                                .Where(o => o.IdGroupChild == model.UserId)
                                .ToListAsync() on line.activityApprovalDetail.Id equals userHasVoted.IdActivityApprovalDetail into uhvGroup
                            from usrHasVo in uhvGroup.DefaultIfEmpty()
                            select new { line.activityApprovalDetail, line.log };
                }
                else
                {
                    // Roles the user holds directly through RoleUser rows. These are the only
                    // roles whose approvals a non-admin sees.
                    var roles = await _flowsterContext.Role.AsNoTracking().Where(r => r.RoleUser.Any(u => u.IdGroupChild == model.UserId)).ToListAsync();

                    // The inner join on IdRole is what restricts non-admins. An approval whose
                    // IdRole is null, or names a role the user does not hold, is removed. The
                    // group join on approval roles keeps every row and filters nothing.
                    query = from line in query
                            join userHasVoted in await _flowsterContext.ActivityApprovalVote
                                .AsNoTracking()
                                .Where(o => o.IdGroupChild == model.UserId)
                                .ToListAsync() on line.activityApprovalDetail.Id equals userHasVoted.IdActivityApprovalDetail into uhvGroup
                            from usrHasVo in uhvGroup.DefaultIfEmpty()
                            join role in roles on line.activityApprovalDetail.IdRole equals (int?)role.Id
                            join approvalRole in await _flowsterContext.ActivityApprovalRole.AsNoTracking().ToListAsync() on line.activityApprovalDetail.IdActivityApprovalRole equals (int?)approvalRole.Id into grouppedRoles
                            select new
                            {
                                line.activityApprovalDetail,
                                line.log
                            };
                }

                // Newest submission first. This order carries into both status lists below.
                query = query.OrderByDescending(o => o.activityApprovalDetail.SubmittedAt);

                // The query is deferred and is enumerated once for this list and again for the
                // completed list.
                var q = from line in query
                        where line.log.WorkflowStatusId == WorkflowStateEnum.WaitingForApproval
                        select new { line.activityApprovalDetail, line.log };

                // Guids waiting for approval come first. For example, approval A waiting since
                // 10:00 and approval B completed at 11:00 give [A], and then [A, B] when persisted
                // items are included, even though B is newer.
                result = q.Select(o => o.activityApprovalDetail.WfGuid).ToList();

                // Without includePersisted, the result holds only workflows waiting for approval.
                if (includePersisted == true)
                {
                    var qs = from line in query
                                where line.log.WorkflowStatusId == WorkflowStateEnum.Completed
                                select new { line.activityApprovalDetail, line.log };

                    // Completed workflows are appended after the waiting ones. A workflow with
                    // several approval rows adds its guid once for each row.
                    result.AddRange(qs.Select(o => o.activityApprovalDetail.WfGuid).ToList());

                    // Query all Secondary Workflows started from this Guids
                    // The instance store has no owner/internal-id columns: every instance not
                    // completed is read.
                    var secondaryOrBookmarks = await _flowsterContext.InstancesTable
                                    .Where(o => o.IsCompleted != true)
                                    .ToListAsync();

                    // Only instances blocked on one of the two approval bookmarks are added. Their
                    // instance Guid is added, not the workflow guid.
                    var secondaryChildrenOrOwnBookmarks = secondaryOrBookmarks
                                    .Where(o => o.BlockingBookmarks != null && (o.BlockingBookmarks.Contains(signatureBookmark) || o.BlockingBookmarks.Contains(signatureBookmarkWithValues)))
                                    .Select(y => y.Id.ToString())
                                    .ToList();

                    // These are instance ids, not workflow guids from the join above.
                    // GetOrderedWfs keeps them only where a WfLog row has a matching WfGuid.
                    result.AddRange(secondaryChildrenOrOwnBookmarks);
                }

                // The list may repeat guids, since every joined row adds its own.
                return result;
            }
            catch(Exception ex)
            {
                await _loggingService.LogException("GetOrderedWfGuids()", ex);
                throw ex;
            }
        }

        #endregion Private Methods
    }
}
