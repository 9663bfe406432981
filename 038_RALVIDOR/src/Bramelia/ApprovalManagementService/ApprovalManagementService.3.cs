/*
 * Builds a user's inbox entries from workflow logs, with one collector per workflow state. Each
 * collector keeps the caller-ordered logs of one WorkflowStateEnum value. All but the Started
 * collector then query InstancesTable for an instance whose BlockingBookmarks contains a
 * state-specific marker and whose Id matches either the log's WfGuid or the SnippetGuid from its
 * deserialized start parameters. Matching logs go to a per-state model builder until model.Take
 * entries exist. GetAdditionalInboxUserInfo fills Username, Identifier, Domain, empty group lists
 * and language on the request model, and the waiting-for-input collector reads model.Username for
 * assignee matching. GetTranslatedDisplayName resolves a workflow's display name in the user's
 * language, and every method logs and rethrows exceptions.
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
using RALVIDOR.Flowster.ParametersManagementService;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers;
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
        /// Collects WaitingForMoreInput logs whose workflow instance, or the snippet instance named in
        /// its start parameters, still holds the "RALVIDORWaitingBookmark" bookmark. The list stops
        /// growing once it reaches model.Take, so a Take of zero or less yields an empty list.
        /// </summary>
        private async Task<List<InboxWorkflowModel>> GetInboxWaitingForMoreInputInfo(InboxRequestModel model, List<WfLog> orderedLogs)
        {
            try
            {
                var response = new List<InboxWorkflowModel>();

                // Where keeps the order of orderedLogs, so when Take cuts the loop short, the logs
                // that come first in the caller's ordering are the ones kept.
                var taskInformationLogs = orderedLogs.Where(o => o.WorkflowStatusId == WorkflowStateEnum.WaitingForMoreInput).ToList();

                var startingParameters = new WorkflowStartParametersDto();

                // Both branches below assign instance on every iteration, so a match found for one
                // log never carries over to the next.
                var instance = new SystemInstancesTable();

                foreach (var log in taskInformationLogs)
                {
                    if (response.Count >= model.Take)
                    {
                        break;
                    }

                    // A log with start parameters may belong to a snippet run, so the lookup also
                    // accepts the snippet's own instance.
                    if (log.WorkflwoStartParameters != null)
                    {
                        startingParameters = RALVIDOR.Helpers.Serialization.DeserializeObject<WorkflowStartParametersDto>(log.WorkflwoStartParameters);

                        // Because && binds tighter than ||, the predicate reads (bookmark and
                        // workflow id) or (snippet id and bookmark), so either instance must still
                        // hold the bookmark. FirstOrDefaultAsync yields null when neither exists.
                        // This runs one query per log.
                        instance = await _flowsterContext.InstancesTable.AsNoTracking()
                            .FirstOrDefaultAsync(o => o.BlockingBookmarks.Contains("RALVIDORWaitingBookmark") && log.WfGuid == o.Id.ToString() ||
                                                      startingParameters.SnippetGuid == o.Id.ToString() && o.BlockingBookmarks.Contains("RALVIDORWaitingBookmark"));
                    }
                    else
                    {
                        // Without start parameters there is no SnippetGuid, so only the log's own
                        // workflow instance is checked.
                        instance = await _flowsterContext.InstancesTable.AsNoTracking()
                            .FirstOrDefaultAsync(o => o.BlockingBookmarks.Contains("RALVIDORWaitingBookmark") && log.WfGuid == o.Id.ToString());
                    }


                    if (instance != null)
                    {
                        // The "_AssingedUser{" marker embeds a semicolon-separated assignee list
                        // in the bookmark text, and it decides which of the three branches below
                        // applies.
                        if (instance.BlockingBookmarks.Contains("_AssingedUser{"))
                        {
                            if (instance.BlockingBookmarks.Split(new[] { "_AssingedUser{" }, StringSplitOptions.None)
                                .Last().Split('}')
                                .First().Replace("{", "").Replace("}", "").Split(';')
                                .Where(x => !string.IsNullOrWhiteSpace(x)).Any(x => x.ToLower() == model.Username.ToLower()))
                            {
                                // For a listed assignee the third argument is true, and the fourth
                                // tells whether the log's IdGroupChild is the requesting user.
                                // Unlike the other two branches, this one adds without checking
                                // response for an existing Guid.
                                if (log.IdGroupChild == model.UserId)
                                {
                                    response.Add(await GetInboxWorkflowModelWaitForInput(log, model, true, true));
                                }
                                else
                                {
                                    response.Add(await GetInboxWorkflowModelWaitForInput(log, model, true, false));
                                }
                            }
                            else
                            {
                                // When the user is not in the assignee list, only the user's own
                                // log is added, only the first time its WfGuid appears, and the
                                // third argument is false.
                                if (log.IdGroupChild == model.UserId &&
                                    !response.Any(o => o.Guid == log.WfGuid))
                                {
                                    response.Add(await GetInboxWorkflowModelWaitForInput(log, model, false, true));
                                }
                            }
                        }
                        else
                        {
                            // With no assignee list, the same own-log and one-per-WfGuid rules
                            // apply, with both flags true.
                            if (log.IdGroupChild == model.UserId &&
                                !response.Any(o => o.Guid == log.WfGuid))
                            {
                                response.Add(await GetInboxWorkflowModelWaitForInput(log, model, true, true));
                            }
                        }
                    }
                }


                return response;
            }
            catch (Exception ex)
            {
                // The exception is logged under the method's name before being rethrown, so
                // callers still receive the failure. The same pattern closes every method here.
                await _loggingService.LogException("GetInboxWaitingForMoreInputInfo()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Collects PersistedUntil logs whose instance, or snippet instance, holds the
        /// "RALVIDORPersistUntil" bookmark. The matched instance is passed on, unlike in the
        /// persisted case.
        /// </summary>
        private async Task<List<InboxWorkflowModel>> GetInboxPersistUntilInfo(InboxRequestModel model, List<WfLog> orderedLogs)
        {
            try
            {
                var response = new List<InboxWorkflowModel>();

                // PersistedUntil is the state paired with the "RALVIDORPersistUntil" bookmark in
                // this method.
                var taskInformationLogs = orderedLogs.Where(o => o.WorkflowStatusId == WorkflowStateEnum.PersistedUntil).ToList();

                // The initial value is never read, because both branches below reassign instance
                // for each log.
                var instance = new SystemInstancesTable();


                foreach (var log in taskInformationLogs)
                {
                    if (response.Count >= model.Take)
                    {
                        break;
                    }

                    if (log.WorkflwoStartParameters != null)
                    {
                        var startingParameters =
                            RALVIDOR.Helpers.Serialization.DeserializeObject<WorkflowStartParametersDto>(log.WorkflwoStartParameters);

                        // This uses the same (bookmark and workflow id) or (snippet id and
                        // bookmark) grouping as the waiting-for-input lookup, with the
                        // "RALVIDORPersistUntil" marker.
                        instance = await _flowsterContext.InstancesTable.AsNoTracking()
                            .FirstOrDefaultAsync(o => o.BlockingBookmarks.Contains("RALVIDORPersistUntil") && log.WfGuid == o.Id.ToString() ||
                                                      startingParameters.SnippetGuid == o.Id.ToString() && o.BlockingBookmarks.Contains("RALVIDORPersistUntil"));
                    }
                    else
                    {
                        instance = await _flowsterContext.InstancesTable.AsNoTracking()
                            .FirstOrDefaultAsync(o => o.BlockingBookmarks.Contains("RALVIDORPersistUntil") && log.WfGuid == o.Id.ToString());
                    }

                    if (instance != null)
                    {
                        response.Add(await GetInboxWorkflowModelPersistedUntil(log, model, instance));
                    }
                }

                return response;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetInboxPersistUntilInfo()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Collects SuccessWaitingTrigger logs whose instance, or snippet instance, holds the
        /// "RALVIDORWaitingForEvent" bookmark, up to model.Take.
        /// </summary>
        private async Task<List<InboxWorkflowModel>> GetInboxWaitingForEventInfo(InboxRequestModel model, List<WfLog> orderedLogs)
        {
            try
            {
                var response = new List<InboxWorkflowModel>();

                // The filter uses WorkflowStateEnum.WaitingForEvent, and Take is again checked
                // before each log is processed.
                var taskInformationLogs = orderedLogs.Where(o => o.WorkflowStatusId == WorkflowStateEnum.WaitingForEvent).ToList();

                foreach (var log in taskInformationLogs)
                {
                    if (response.Count >= model.Take)
                    {
                        break;
                    }

                    if (log.WorkflwoStartParameters != null)
                    {
                        var startingParameters =
                            RALVIDOR.Helpers.Serialization.DeserializeObject<WorkflowStartParametersDto>(log.WorkflwoStartParameters);

                        // Here instance is scoped to each branch, so a null result simply skips
                        // the log.
                        var instance = await _flowsterContext.InstancesTable.AsNoTracking()
                            .FirstOrDefaultAsync(o => o.BlockingBookmarks.Contains("RALVIDORWaitingForEvent") && log.WfGuid == o.Id.ToString() ||
                                                      startingParameters.SnippetGuid == o.Id.ToString() && o.BlockingBookmarks.Contains("RALVIDORWaitingForEvent"));

                        if (instance != null)
                        {
                            response.Add(await GetInboxWorkflowModelWaitingForEvent(log, model, instance));
                        }
                    }
                    else
                    {
                        var instance = await _flowsterContext.InstancesTable.AsNoTracking()
                            .FirstOrDefaultAsync(o => o.BlockingBookmarks.Contains("RALVIDORWaitingForEvent") && log.WfGuid == o.Id.ToString());


                        if (instance != null)
                        {
                            response.Add(await GetInboxWorkflowModelWaitingForEvent(log, model, instance));
                        }
                    }
                }

                return response;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetInboxWaitingForEventInfo()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Collects persisted logs whose instance, or snippet instance, holds the
        /// "RALVIDORPersistBookmarkWithUnload" bookmark, up to model.Take.
        /// </summary>
        private async Task<List<InboxWorkflowModel>> GetInboxPersistedInfo(InboxRequestModel model, List<WfLog> orderedLogs)
        {
            try
            {
                var response = new List<InboxWorkflowModel>();

                // Only logs in WorkflowStateEnum.Persisted reach the
                // "RALVIDORPersistBookmarkWithUnload" lookup below.
                var taskInformationLogs = orderedLogs.Where(o => o.WorkflowStatusId == WorkflowStateEnum.Persisted).ToList();

                foreach (var log in taskInformationLogs)
                {
                    if (response.Count >= model.Take)
                    {
                        break;
                    }

                    if (log.WorkflwoStartParameters != null)
                    {
                        var startingParameters = RALVIDOR.Helpers.Serialization.DeserializeObject<WorkflowStartParametersDto>(log.WorkflwoStartParameters);

                        // Either the workflow instance or the snippet instance may carry the
                        // bookmark. Only whether a match exists matters, because the builder is
                        // given just the log and the model.
                        var instance = await _flowsterContext.InstancesTable.AsNoTracking()
                            .FirstOrDefaultAsync(o => o.BlockingBookmarks.Contains("RALVIDORPersistBookmarkWithUnload") && log.WfGuid == o.Id.ToString() ||
                                                      startingParameters.SnippetGuid == o.Id.ToString() && o.BlockingBookmarks.Contains("RALVIDORPersistBookmarkWithUnload"));

                        if (instance != null)
                        {
                            response.Add(await GetInboxWorkflowModelPersisted(log, model));
                        }
                    }
                    else
                    {
                        var instance = await _flowsterContext.InstancesTable.AsNoTracking()
                            .FirstOrDefaultAsync(o => o.BlockingBookmarks.Contains("RALVIDORPersistBookmarkWithUnload") && log.WfGuid == o.Id.ToString());


                        if (instance != null)
                        {
                            response.Add(await GetInboxWorkflowModelPersisted(log, model));
                        }
                    }
                }

                return response;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetInboxPersistedInfo()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Running logs are not checked against the instances table. Every Started log is
        /// added until model.Take is reached.
        /// </summary>
        private async Task<List<InboxWorkflowModel>> GetInboxRunningInfo(InboxRequestModel model, List<WfLog> orderedLogs)
        {
            try
            {
                var response = new List<InboxWorkflowModel>();

                // Each Started log adds exactly one entry, so the result size is the smaller of
                // model.Take and the number of Started logs (zero when Take is zero or less).
                var taskInformationLogs = orderedLogs.Where(o => o.WorkflowStatusId == WorkflowStateEnum.Started).ToList();

                foreach (var log in taskInformationLogs)
                {
                    if (response.Count >= model.Take)
                    {
                        break;
                    }

                    response.Add(await GetInboxWorkflowModelRunning(log, model));
                }

                return response;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetInboxRunningInfo()", ex);
                throw ex;
            }
        }
        private async Task<InboxRequestModel> GetAdditionalInboxUserInfo(InboxRequestModel model)
        {
            try
            {
                // The user is looked up by model.UserId. If no user is found, the method returns
                // null instead of the model.
                var groupChild = await _userManagementService.GetUserById(model.UserId);


                if (groupChild != null)
                {
                    // Example: Domain "CORP" with Identifier "JSmith" on a non-custom user gives
                    // "corp\jsmith". An Identifier containing "@" is kept as-is, only lowercased.
                    var username = groupChild.Identifier.ToLower();

                    if (!username.Contains("@"))
                    {
                        // A null IsCustomUser counts as a non-custom user, so the domain prefix is
                        // added.
                        if (groupChild.IsCustomUser == null || groupChild.IsCustomUser.GetValueOrDefault() == false)
                        {
                            username = groupChild.Domain.ToLower() + "\\" + groupChild.Identifier.ToLower();
                        }
                    }

                    // The request model passed in is changed in place and returned, so the
                    // caller's object and the result are the same instance.
                    model.Username = username;
                    model.Identifier = groupChild.Identifier;
                    model.Domain = groupChild.Domain;
                    // The four group id lists are replaced with new empty lists, which discards
                    // any ids the caller had set.
                    model.UserGroupIdsMember = new List<int>();
                    model.UserGroupIdsNotMember = new List<int>();
                    model.GroupIdsMember = new List<int>();
                    model.GroupIdsNotMember = new List<int>();
                    // The language id is requested without passing model.UserId.
                    model.UserLanguageId = await _userManagementService.GetUserLanguageId();

                    return model;
                }

                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAdditionalInboxUserInfo()", ex);
                throw ex;
            }
        }
        private async Task<string> GetTranslatedDisplayName(int timestampId, int? userLanguageId)
        {
            try
            {
                // An empty string is returned when no timestamp has the given id.
                string result = "";
                // The Include chain loads the version, its display name and the translations in
                // this same query, so the navigation properties read below are populated.
                var timestamp = await _flowsterContext.WfTimestamp.AsNoTracking()
                .Include(o => o.WfVersion).Include(o => o.WfVersion.WfDisplayName)
                .Include(o => o.WfVersion.WfDisplayName.WfDisplayNameTranslations)
                .FirstOrDefaultAsync(o => o.Id == timestampId);

                if (timestamp != null)
                {
                    if (userLanguageId != null)
                    {
                        // The ?. yields null when the translations collection is null. Otherwise
                        // the first DisplayName translation whose LanguageId equals userLanguageId
                        // is taken.
                        var translation = timestamp.WfVersion.WfDisplayName.WfDisplayNameTranslations?.FirstOrDefault(o => o.TranslationFieldType == TranslationFieldTypes.DisplayName && o.LanguageId == userLanguageId);

                        if (translation != null)
                        {
                            // The entity was loaded with AsNoTracking and nothing is saved here,
                            // so this overwrite only changes the in-memory copy used for the
                            // result.
                            timestamp.WfVersion.WfDisplayName.DisplayName = translation.TranslationValue;
                        }
                    }
                    // Without a language id or a matching translation, the untranslated
                    // DisplayName is returned.
                    result = timestamp.WfVersion.WfDisplayName.DisplayName;
                }

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetTranslatedDisplayName()", ex);
                throw ex;
            }

        }
    }
}
