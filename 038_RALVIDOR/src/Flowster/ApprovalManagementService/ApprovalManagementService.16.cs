/*
 * Builds a restored Workflow for a persisted system instance by finding a matching WfLog row,
 * localizing its timestamp and attaching its binary run parameters. The instance id is matched
 * against WfLog.WfGuid. When a starting user is given, the row must also belong to that user and
 * must not be Started, Completed or Terminated. Without a user, the row is taken whatever its
 * status, and a principal workflow guid is tried if the instance has no row. Each successful path
 * reads the caller's language, translates the one timestamp, fetches the run parameters and copies
 * the log, group child and bookmark data into the result.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System.Linq;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using System;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
       
        /// <summary>
        /// startedByUser picks the lookup path; wfPrincipalGuid is consulted only when
        /// startedByUser is null and the instance has no log row of its own.
        /// </summary>
        public async Task<Workflow> GetOldestNotDisabled(SystemInstancesTable item, int? startedByUser, string wfPrincipalGuid)
        {
            // Statuses that disqualify a row on the user-scoped path; the other two lookups ignore
            // status.
            var notApporovedWorkflowStatusIds = new List<WorkflowStateEnum?>
            {
                WorkflowStateEnum.Started,
                WorkflowStateEnum.Completed,
                WorkflowStateEnum.Terminated
            };

            // Takes the text inside the last brace pair: "a{x}b{y}" splits on '{' into "a", "x}b",
            // "y}", the last is "y}", and splitting that on '}' gives "y". A value without braces,
            // such as "abc", passes through unchanged.
            var lastBookmark = item.BlockingBookmarks.Split('{').LastOrDefault()?.Split('}').FirstOrDefault() ?? "";
            // This PersistedUntil value is set on every result, including the principal fallback.
            var persitedUnitl = RALVIDOR.Utils.Date.formatedStringToDate(lastBookmark);

            if (startedByUser.HasValue)
            {
                // The eager loads of timestamp, version, display name and group child are what let
                // the initializer below read those navigation properties.
                var currentState = await _flowsterContext.WfLog.Include(x => x.WfTimestamp).Include(x => x.GroupChild).Include(x => x.WfTimestamp.WfVersion).Include(x => x.WfTimestamp.WfVersion.WfDisplayName)
                                                                    .FirstOrDefaultAsync(wl => wl.WfGuid == item.Id.ToString() && wl.IdGroupChild == startedByUser);

                // A missing row or one in an excluded status ends this path with null; the
                // principal guid is not tried on the user path.
                if (currentState != null && !notApporovedWorkflowStatusIds.Contains(currentState.WorkflowStatusId))
                {
                    // Translation runs only when the caller has a language id; the single-element
                    // list is unwrapped with FirstOrDefault and replaces the loaded timestamp.
                    int? userLangauge = await _userManagementService.GetUserLanguageId();
                    if (userLangauge != null)
                        currentState.WfTimestamp = (await _userManagementService.TranslateTimestamps(
                            new List<WfTimestamp>() { currentState.WfTimestamp },
                            userLangauge.Value, true, false))
                            .FirstOrDefault();

                    // Run parameters are keyed by the same instance id string that was matched
                    // against WfGuid.
                    var binaryData = await _parametersManagementService.GetRunParametersBinary(item.Id.ToString());
                    // The display name is read through WfVersion.WfDisplayName of whichever
                    // timestamp is now assigned, translated or not.
                    Workflow w = new Workflow
                    {
                        Guid = item.Id.ToString(),
                        IdGroupChild = currentState.IdGroupChild,
                        IdWfTimestamp = currentState.IdWfTimestamp,
                        BlockingBookmarkName = item.BlockingBookmarks,
                        Type = Workflow.WorkflowType.Restored,
                        WorkflowDisplayName = currentState.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                        Timestamp = currentState.StartTimestamp,
                        Domain = currentState.GroupChild.Domain,
                        User = currentState.GroupChild.Identifier,
                        RunParameters = binaryData,
                        PersistedUntil = persitedUnitl,
                        WorkflowStatusId = currentState.WorkflowStatusId
                    };

                    return w;
                }
            }
            else
            {
                // Without a user filter, the first log row for the instance is used, with no
                // status check.
                var currentState = await _flowsterContext.WfLog.Include(x => x.WfTimestamp).ThenInclude(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).Include(x => x.GroupChild)
                                                                    .FirstOrDefaultAsync(wl => wl.WfGuid == item.Id.ToString());

                if (currentState != null)
                {
                    // Same language lookup and timestamp replacement as on the user path.
                    int? userLangauge = await _userManagementService.GetUserLanguageId();
                    if (userLangauge != null)
                        currentState.WfTimestamp = (await _userManagementService.TranslateTimestamps(
                            new List<WfTimestamp>() { currentState.WfTimestamp },
                            userLangauge.Value, true, false))
                            .FirstOrDefault();

                    var binaryData = await _parametersManagementService.GetRunParametersBinary(item.Id.ToString());
                    Workflow w = new Workflow
                    {
                        Guid = item.Id.ToString(),
                        IdGroupChild = currentState.IdGroupChild,
                        IdWfTimestamp = currentState.IdWfTimestamp,
                        BlockingBookmarkName = item.BlockingBookmarks,
                        Type = Workflow.WorkflowType.Restored,
                        WorkflowDisplayName = currentState.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                        Timestamp = currentState.StartTimestamp,
                        Domain = currentState.GroupChild.Domain,
                        User = currentState.GroupChild.Identifier,
                        RunParameters = binaryData,
                        PersistedUntil = persitedUnitl,
                        WorkflowStatusId = currentState.WorkflowStatusId
                    };
                    return w;
                }

                // Fallback for an instance that has no log row, using the principal workflow's log
                // instead.
                if (wfPrincipalGuid != null)
                {
                    // Loads the same navigation chain as the other queries, since the result reads
                    // display name, domain and identifier from it.
                    var approvableState = await _flowsterContext.WfLog.Include(x => x.WfTimestamp).ThenInclude(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).Include(x => x.GroupChild)
                                                                    .FirstOrDefaultAsync(wl => wl.WfGuid == wfPrincipalGuid);
                    if (approvableState != null)
                    {
                        int? userLangauge = await _userManagementService.GetUserLanguageId();
                        if (userLangauge != null)
                            approvableState.WfTimestamp = (await _userManagementService.TranslateTimestamps(
                                new List<WfTimestamp>() { approvableState.WfTimestamp },
                                userLangauge.Value, true, false))
                                .FirstOrDefault();

                        // In this result, Guid and run parameters come from the principal
                        // workflow, while BlockingBookmarkName and PersistedUntil still come from
                        // item.
                        var binaryData = await _parametersManagementService.GetRunParametersBinary(wfPrincipalGuid);
                        return new Workflow
                        {
                            Guid = approvableState.WfGuid,
                            IdGroupChild = approvableState.IdGroupChild,
                            IdWfTimestamp = approvableState.IdWfTimestamp,
                            BlockingBookmarkName = item.BlockingBookmarks,
                            Type = Workflow.WorkflowType.Restored,
                            WorkflowDisplayName = approvableState.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                            Timestamp = approvableState.StartTimestamp,
                            Domain = approvableState.GroupChild.Domain,
                            User = approvableState.GroupChild.Identifier,
                            RunParameters = binaryData,
                            PersistedUntil = persitedUnitl,
                            WorkflowStatusId = approvableState.WorkflowStatusId
                        };
                    }
                }
            }
            // Reached when the user-scoped row is absent or excluded, or when neither the instance
            // nor the principal guid has a log row.
            return null;
        }
    }
}
