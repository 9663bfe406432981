/*
 * Turns a system instance that is blocked on a bookmark into a Workflow result. It reads the
 * instance's WfLog row with its timestamp, version, display name and group child loaded. The
 * lookup first uses the instance Id, narrowed to the starting user and filtered by status when a
 * user is given. Only when no user is given does it fall back to a principal workflow guid. Every
 * returned Workflow carries the instance's bookmark text and the event keyword parsed from it, the
 * timestamp translated into the current user's language when one is known, and run parameters from
 * the parameters service.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    /// <summary>
    /// Service for handling approval processes within the Flowster system.
    /// </summary>
    public partial class ApprovalManagementService : IApprovalManagementService
    {


        /// <summary>
        /// Returns null when no log row matches. The event keyword is the text after the last '{'
        /// and before the next '}' in BlockingBookmarks, so "Wait{Approve}" gives "Approve", while
        /// a bookmark without braces is used whole.
        /// </summary>
        public async Task<Workflow> GetWorkflowByBookmark(SystemInstancesTable item, int? startedByUser, string wfPrincipalGuid)
        {
            // Statuses for which a workflow started by the user is not returned

            var validWorkflowStatuses = new List<WorkflowStateEnum?>
            {
                WorkflowStateEnum.Started,
                WorkflowStateEnum.UnhandledException,
                WorkflowStateEnum.Aborted
            };

            // Extract the event keyword from the bookmark with brackets
            string eventKeyword = item.BlockingBookmarks.Split('{').LastOrDefault()?.Split('}').FirstOrDefault() ?? "";

            #region workflow

            if (startedByUser.HasValue)
            {
                // Matches on both the instance guid and the starting user, so a run started by a
                // different user is not returned.
                var wfLog = await _flowsterContext.WfLog
                    .Include(x => x.WfTimestamp)
                    .Include(x => x.GroupChild)
                    .Include(x => x.WfTimestamp.WfVersion)
                    .Include(x => x.WfTimestamp.WfVersion.WfDisplayName)
                    .FirstOrDefaultAsync(wl => wl.WfGuid == item.Id.ToString()
                                                && wl.IdGroupChild == startedByUser);

                // A row whose status is Started, UnhandledException or Aborted is handled like a
                // missing row and ends in null.
                if (wfLog != null && !validWorkflowStatuses.Contains(wfLog.WorkflowStatusId))
                {
                    // With no user language the loaded timestamp is kept. With one, it is replaced
                    // by the translated copy, and the display name below is read from that copy.
                    var userLanguageId = await _userManagementService.GetUserLanguageId();

                    if (userLanguageId.HasValue)
                    {
                        wfLog.WfTimestamp = (await _userManagementService.TranslateTimestamps(
                            new List<WfTimestamp> { wfLog.WfTimestamp }, userLanguageId.Value, true, false)).FirstOrDefault();
                    }

                    // Run parameters are fetched by the instance Id, the same key used for the log
                    // lookup.
                    var parameters =
                        await _parametersManagementService.GetRunParametersBinary(item.Id.ToString());

                    return new Workflow
                    {
                        Guid = item.Id.ToString(),
                        IdGroupChild = wfLog.IdGroupChild,
                        IdWfTimestamp = wfLog.IdWfTimestamp,
                        BlockingBookmarkName = item.BlockingBookmarks,
                        Type = Workflow.WorkflowType.Flow,
                        WorkflowDisplayName = wfLog.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                        Timestamp = wfLog.StartTimestamp,
                        Domain = wfLog.GroupChild.Domain,
                        User = wfLog.GroupChild.Identifier,
                        RunParameters = parameters,
                        EventKeyword = eventKeyword,
                        WorkflowStatusId = wfLog.WorkflowStatusId
                    };
                }

                wfLog = null;
                // Returning here means the principal guid is never consulted once a user id was
                // given, even when no row was found.
                return null;
            }
            else
            {
                // Without a user, any status is accepted and only the instance guid has to match.
                var wfLog = await _flowsterContext.WfLog
                    .Include(x => x.WfTimestamp)
                    .Include(x => x.WfTimestamp.WfVersion)
                    .Include(x => x.WfTimestamp.WfVersion.WfDisplayName)
                    .Include(x => x.GroupChild)
                    .FirstOrDefaultAsync(wl => wl.WfGuid == item.Id.ToString());

                // If no row exists for the instance, control falls through to the trigger lookup
                // below.
                if (wfLog != null)
                {
                    var userLanguageId = await _userManagementService.GetUserLanguageId();

                    if (userLanguageId.HasValue)
                    {
                        wfLog.WfTimestamp = (await _userManagementService.TranslateTimestamps(
                            new List<WfTimestamp> { wfLog.WfTimestamp }, userLanguageId.Value, true, false)).FirstOrDefault();
                    }

                    var parameters =
                        await _parametersManagementService.GetRunParametersBinary(item.Id.ToString());

                    return new Workflow
                    {
                        Guid = item.Id.ToString(),
                        IdGroupChild = wfLog.IdGroupChild,
                        IdWfTimestamp = wfLog.IdWfTimestamp,
                        BlockingBookmarkName = item.BlockingBookmarks,
                        Type = Workflow.WorkflowType.Flow,
                        WorkflowDisplayName = wfLog.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                        Timestamp = wfLog.StartTimestamp,
                        Domain = wfLog.GroupChild.Domain,
                        User = wfLog.GroupChild.Identifier,
                        RunParameters = parameters,
                        EventKeyword = eventKeyword,
                        WorkflowStatusId = wfLog.WorkflowStatusId
                    };
                }
            }

            #endregion

            #region trigger

            // The principal guid names another workflow's log row. That row supplies the details,
            // while the bookmark name and event keyword still come from item.
            if (wfPrincipalGuid != null)
            {
                var wfLog = await _flowsterContext.WfLog
                    .Include(x => x.WfTimestamp)
                    .Include(x => x.WfTimestamp.WfVersion)
                    .Include(x => x.WfTimestamp.WfVersion.WfDisplayName)
                    .Include(x => x.GroupChild)
                    .FirstOrDefaultAsync(wl => wl.WfGuid == wfPrincipalGuid);

                if (wfLog != null)
                {
                    var userLanguageId = await _userManagementService.GetUserLanguageId();

                    if (userLanguageId.HasValue)
                    {
                        wfLog.WfTimestamp = (await _userManagementService.TranslateTimestamps(
                            new List<WfTimestamp> { wfLog.WfTimestamp }, userLanguageId.Value, true, false)).FirstOrDefault();
                    }
                    // Parameters are read for the principal guid, not for the instance Id.
                    var parameters =
                        await _parametersManagementService.GetRunParametersBinary(wfPrincipalGuid);

                    // Guid comes from the principal log row, so here it differs from item.Id.
                    return new Workflow
                    {
                        Guid = wfLog.WfGuid,
                        IdGroupChild = wfLog.IdGroupChild,
                        IdWfTimestamp = wfLog.IdWfTimestamp,
                        BlockingBookmarkName = item.BlockingBookmarks,
                        Type = Workflow.WorkflowType.Flow,
                        WorkflowDisplayName = wfLog.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                        Timestamp = wfLog.StartTimestamp,
                        //Populate for trigger
                        Domain = wfLog.GroupChild.Domain,
                        User = wfLog.GroupChild.Identifier,
                        RunParameters = parameters,
                        EventKeyword = eventKeyword,
                        WorkflowStatusId = wfLog.WorkflowStatusId
                    };
                }

                wfLog = null;
            }

            #endregion

            // Reached only when no user was given, the instance had no log row, and the principal
            // guid was null or had no row either.
            return null;
        }

    }
}
