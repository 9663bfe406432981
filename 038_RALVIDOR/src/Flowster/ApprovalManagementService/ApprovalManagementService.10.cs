/*
 * Builds an approval Workflow for a system instance that is blocked on an approval-with-values
 * bookmark. It first reads the selected parameter group or parameter list out of the bookmark
 * name. It then loads the workflow log, with its timestamp, version, display name and starting
 * user, and translates the timestamp when the current user has a language. Finally it attaches the
 * newest approval detail and the run parameters. The log is found by instance id plus starting
 * user, by instance id alone, or by a principal guid as a last resort, and null is returned
 * whenever a lookup fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using dto = RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using WorkflowStateEnum = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// Returns null when there is no matching bookmark, when no log is found, or when the
        /// user-filtered log is finished. A null startedByUser switches to the unfiltered lookup,
        /// which can fall back to wfPrincipalGuid.
        /// </summary>
        public async Task<Workflow> GetWorkflowByApprovalGuid(dto.SystemInstancesTable item, int? startedByUser, string wfPrincipalGuid)
        {
            // These statuses mark a finished run. Only the startedByUser branch checks them, and
            // there a log in one of them yields null. A log whose status is null is not in this
            // list, so it still passes.
            List<WorkflowStateEnum?> submitStatus = new List<WorkflowStateEnum?>(new WorkflowStateEnum?[] { WorkflowStateEnum.Completed, WorkflowStateEnum.Denied, WorkflowStateEnum.Expired });
            // BlockingBookmarks must be non-null. Segments are split on '[' and the name is the
            // text before the first ':'. For example,
            // "...[RALVIDORActivityApprovalWithValuesBookmark_P{a-b}:x" gives
            // "RALVIDORActivityApprovalWithValuesBookmark_P{a-b}".
            var bbName = item.BlockingBookmarks.Split('[').FirstOrDefault(x => x.StartsWith("RALVIDORActivityApprovalWithValuesBookmark"))?.Split(':')?.FirstOrDefault();
            // bbName is null when no segment starts with the approval prefix, and then the method
            // returns null at the end.
            if (bbName != null)
            {
                var parameters = default(ParametersObject);
                // The group marker is checked first, so a name holding both "_G{" and "_P{" keeps
                // only the group. With neither marker, Parameters stays null in the result.
                if (bbName.Contains("_G{"))
                {
                    parameters = new ParametersObject();
                    // Last() keeps the text after the final "_G{" marker. For "Bm_G{sales}" this
                    // is "sales}".
                    var pGroup = bbName.Split(new[] { "_G{" }, StringSplitOptions.None).Last();
                    // The text is cut at its last '}', so "sales}" becomes "sales". A closing
                    // brace is required, because LastIndexOf returns -1 without one and Remove(-1)
                    // throws ArgumentOutOfRangeException.
                    var pGroupValue = pGroup.Remove(pGroup.LastIndexOf('}'));
                    // Any braces left inside the value are stripped. If the result is empty or
                    // whitespace, the group becomes null rather than an empty string.
                    pGroupValue = pGroupValue.Replace("{", "").Replace("}", "");
                    parameters.SelectedParameterGroup = string.IsNullOrWhiteSpace(pGroupValue) ? null : pGroupValue;
                }
                else
                    if (bbName.Contains("_P{"))
                    {
                        parameters = new ParametersObject();
                        // The parameter marker follows the same path as the group. Text after the
                        // last "_P{" is cut at its final '}' and cleared of braces.
                        var p = bbName.Split(new[] { "_P{" }, StringSplitOptions.None).Last();
                        var pValue = p.Remove(p.LastIndexOf('}'));
                        pValue = pValue.Replace("{", "").Replace("}", "");
                        // Values are separated by '-'. "a-b" gives ["a", "b"], and an empty value
                        // gives a single empty string.
                        parameters.SelectedParameters = pValue.Split('-');
                    }
                if (startedByUser.HasValue)
                {
                    // The log must match both the instance guid and the starting group child. The
                    // includes load the navigation properties that the result reads for display
                    // name, domain and identifier.
                    var wl = await _flowsterContext.WfLog.Include(x => x.WfTimestamp).Include(x => x.GroupChild).Include(x => x.WfTimestamp.WfVersion).Include(x => x.WfTimestamp.WfVersion.WfDisplayName)
                            .FirstOrDefaultAsync(x => x.WfGuid == item.Id.ToString() && x.IdGroupChild == startedByUser);
                    // A missing log or a finished status both fall through to the null return
                    // below.
                    if (wl != null && !submitStatus.Contains(wl.WorkflowStatusId))
                    {
                        // When no language id is returned, the stored timestamp is kept
                        // untranslated.
                        var langId = await _userManagementService.GetUserLanguageId();
                        if (langId != null)
                        {
                            // A single timestamp is wrapped in a list for the batch translation
                            // call. The first translated entry then replaces the loaded navigation
                            // property.
                            var timestamps = await _userManagementService.TranslateTimestamps(new List<dto.WfTimestamp> { wl.WfTimestamp }, langId.Value, true, false);
                            wl.WfTimestamp = timestamps.FirstOrDefault();
                        }
                        // When several details match, the last one by Id is used (EF Core 3
                        // translates a last row only after an order). In this branch a missing
                        // detail yields null. The other branches tolerate it and leave the message
                        // fields null.
                        var td = await _flowsterContext.ActivityApprovalDetail.OrderBy(x => x.Id).LastOrDefaultAsync(x => x.WfGuid == item.Id.ToString());
                        // If no approval detail row exists, this branch returns null even though a
                        // log was found.
                        return td != null ? new Workflow
                        {
                            Guid = wl.WfGuid,
                            Parameters = parameters,
                            IdGroupChild = wl.IdGroupChild,
                            IdWfTimestamp = wl.IdWfTimestamp,
                            BlockingBookmarkName = bbName,
                            Type = Workflow.WorkflowType.Approval,
                            WorkflowDisplayName = wl.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                            Timestamp = wl.StartTimestamp,
                            Domain = wl.GroupChild.Domain,
                            User = wl.GroupChild.Identifier,
                            NotifyUser = td.NotifyUser,
                            ApprovedMsg = td.ApprovedMessage,
                            DeniedMsg = td.DeniedMessage,
                            RunParameters = await _parametersManagementService.GetRunParametersBinary(item.Id.ToString()),
                            WorkflowStatusId = wl.WorkflowStatusId
                        } : null;
                    }
                    return null;
                }
                else
                {
                    // Without a starting user, the first log for the instance guid is taken. The
                    // ThenInclude chain loads the same timestamp, version and display name path as
                    // the dotted includes above.
                    var wl = await _flowsterContext.WfLog
                                .Include(x => x.WfTimestamp)
                                .ThenInclude(x => x.WfVersion)
                                .ThenInclude(x => x.WfDisplayName)
                                .Include(x => x.GroupChild)
                                .FirstOrDefaultAsync(x => x.WfGuid == item.Id.ToString());
                    // In this branch the status is not checked, so finished workflows are returned
                    // too.
                    if(wl != null)
                    {
                        // Language handling matches the user-filtered branch: translation happens
                        // only when a language id exists.
                        var langId = await _userManagementService.GetUserLanguageId();
                        if (langId != null)
                        {
                            var timestamps = await _userManagementService.TranslateTimestamps(new List<dto.WfTimestamp> { wl.WfTimestamp }, langId.Value, true, false);
                            wl.WfTimestamp = timestamps.FirstOrDefault();
                        }
                        // Same detail lookup as above. Here a missing row only leaves NotifyUser,
                        // the messages and NotificationText null.
                        var td = await _flowsterContext.ActivityApprovalDetail.OrderBy(x => x.Id).LastOrDefaultAsync(x => x.WfGuid == item.Id.ToString());
                        return new Workflow
                        {
                            Guid = wl.WfGuid,
                            Parameters = parameters,
                            IdGroupChild = wl.IdGroupChild,
                            IdWfTimestamp = wl.IdWfTimestamp,
                            BlockingBookmarkName = bbName,
                            Type = Workflow.WorkflowType.Approval,
                            WorkflowDisplayName = wl.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                            Timestamp = wl.StartTimestamp,
                            Domain = wl.GroupChild.Domain,
                            User = wl.GroupChild.Identifier,
                            NotifyUser = td?.NotifyUser,
                            ApprovedMsg = td?.ApprovedMessage,
                            DeniedMsg = td?.DeniedMessage,
                            NotificationText = td?.NotificationText,
                            RunParameters = await _parametersManagementService.GetRunParametersBinary(item.Id.ToString()),
                            WorkflowStatusId = wl.WorkflowStatusId
                        };
                    }
                    else if (wfPrincipalGuid != null)
                    {
                        // The fallback applies when no log exists for the instance id. The log,
                        // the approval detail and the run parameters are then all looked up by
                        // wfPrincipalGuid, while Parameters and BlockingBookmarkName still come
                        // from the instance's own bookmark.
                        var wlPrincipal = await _flowsterContext.WfLog
                                    .Include(x => x.WfTimestamp)
                                    .ThenInclude(x => x.WfVersion)
                                    .ThenInclude(x => x.WfDisplayName)
                                    .Include(x => x.GroupChild)
                                    .FirstOrDefaultAsync(x => x.WfGuid == wfPrincipalGuid);
                        // If the principal guid has no log either, control reaches the null return
                        // below.
                        if(wlPrincipal != null)
                        {
                            // The principal's timestamp is translated the same way, and only when
                            // a language id exists.
                            var langId = await _userManagementService.GetUserLanguageId();
                            if (langId != null)
                            {
                                var timestamps = await _userManagementService.TranslateTimestamps(new List<dto.WfTimestamp> { wlPrincipal.WfTimestamp }, langId.Value, true, false);
                                wlPrincipal.WfTimestamp = timestamps.FirstOrDefault();
                            }
                            // The newest detail by Id is taken for the principal guid, not the
                            // instance guid. A missing row leaves the message fields null.
                            var td = await _flowsterContext.ActivityApprovalDetail.OrderBy(x => x.Id).LastOrDefaultAsync(x => x.WfGuid == wfPrincipalGuid);
                            return new Workflow
                            {
                                Guid = wlPrincipal.WfGuid,
                                Parameters = parameters,
                                IdGroupChild = wlPrincipal.IdGroupChild,
                                IdWfTimestamp = wlPrincipal.IdWfTimestamp,
                                BlockingBookmarkName = bbName,
                                Type = Workflow.WorkflowType.Approval,
                                WorkflowDisplayName = wlPrincipal.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                                Timestamp = wlPrincipal.StartTimestamp,
                                Domain = wlPrincipal.GroupChild.Domain,
                                User = wlPrincipal.GroupChild.Identifier,
                                NotifyUser = td?.NotifyUser,
                                ApprovedMsg = td?.ApprovedMessage,
                                DeniedMsg = td?.DeniedMessage,
                                NotificationText = td?.NotificationText,
                                RunParameters = await _parametersManagementService.GetRunParametersBinary(wfPrincipalGuid),
                                WorkflowStatusId = wlPrincipal.WorkflowStatusId
                            };
                        }
                    }
                    // Reached when the instance has no log and either no principal guid was given
                    // or the principal has no log.
                    return null;
                }
            }
            // Reached only when no blocking bookmark segment starts with the approval prefix.
            return null;
        }
    }
}
