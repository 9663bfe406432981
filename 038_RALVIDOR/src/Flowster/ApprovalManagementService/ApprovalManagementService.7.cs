/*
 * Builds the Workflow view model for a persisted run that is stopped on a waiting bookmark. It
 * pulls the waiting bookmark out of the run's BlockingBookmarks text and reads the run's WfLog row
 * with its timestamp, version, display name and user. It translates the timestamp when the current
 * user has a language id, and decodes a parameter group or a parameter list from the bookmark
 * name. Which log row counts, and whether the caller may see it, depends on whether a starting
 * user, an assigned user id or a user name is passed; a run that fails the chosen check gives
 * null. Run parameters come from the parameters service and the notification text from
 * ActivityApprovalDetail.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DAL = RALVIDOR.Flowster.DAL.DtoLibrary;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// Branch choice is fixed by the arguments. A non-null startedByUser wins. With neither
        /// assignedUserIdFilter nor a non-blank username, any log row of the run is used. Otherwise
        /// the row must belong to assignedUserIdFilter, or username must be one of the bookmark's
        /// assigned users. Each successful branch fills the same Workflow shape, and every other
        /// path ends in the final return null.
        /// </summary>
        private async Task<Workflow> GetWaitForMoreInputWorkflowDetails(DAL.DtoLibrary.Database.SystemInstancesTable item, string username, int? assignedUserIdFilter, int? startedByUser = null, string wfPrincipalGuid = null)
        {
            // Statuses that hide a run from its starting user. Only the startedByUser branch
            // checks them, so the other branches can return runs in any of these states.
            var wrongStatuses = new List<DAL.DtoLibrary.Database.Enums.WorkflowStateEnum?>
            {
                DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Pending,
                DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Aborted,
                DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Terminated
            };
            // Picks the first '['-separated segment that starts with "RALVIDORWaitingBookmark" and
            // keeps the text before its first ':'. For example,
            // "A[RALVIDORWaitingBookmark_G{grp1}:x" gives "RALVIDORWaitingBookmark_G{grp1}".
            // First() throws if no segment matches, so every caller needs a run that holds such a
            // bookmark.
            string selectedBookmark = item.BlockingBookmarks.Split('[').First(x => x.StartsWith("RALVIDORWaitingBookmark")).Split(':').First();
            // Starting-user branch: only the log row whose IdGroupChild equals startedByUser
            // counts, and username and assignedUserIdFilter are ignored.
            if (startedByUser != null)
            {
                // The nested Include paths load the timestamp, version and display name that the
                // result reads through log.WfTimestamp.WfVersion.WfDisplayName; GroupChild
                // supplies Domain and User.
                var log = await _flowsterContext.WfLog
                    .Include(x => x.WfTimestamp)
                        .Include(x => x.GroupChild)
                        .Include(x => x.WfTimestamp.WfVersion)
                        .Include(x => x.WfTimestamp.WfVersion.WfDisplayName)
                    .FirstOrDefaultAsync(wl => wl.WfGuid == item.Id.ToString() && wl.IdGroupChild == startedByUser);
                // A missing row or a Pending, Aborted or Terminated status falls through to return
                // null. A null WorkflowStatusId is not in the list, so such a row passes.
                if (log != null && !wrongStatuses.Contains(log.WorkflowStatusId))
                {
                    // When the current user has a language id, the timestamp is replaced by the
                    // first item TranslateTimestamps returns; with no language id the loaded row
                    // is used as is.
                    var languageId = await _userManagementService.GetUserLanguageId();
                    if (languageId != null)
                    {
                        log.WfTimestamp = (await _userManagementService.TranslateTimestamps(new List<DAL.DtoLibrary.Database.WfTimestamp> { log.WfTimestamp }, languageId.Value)).FirstOrDefault();
                    }
                    ParametersObject selectedParams = new ParametersObject();
                    // NotificationText comes from the last ActivityApprovalDetail row for the run
                    // and stays null when there is no row.
                    var appDetail = await _flowsterContext.ActivityApprovalDetail.LastOrDefaultAsync(x => x.WfGuid == item.Id.ToString());
                    // _G{ is tested before _P{, so a bookmark carrying both yields only
                    // SelectedParameterGroup. Example: "RALVIDORWaitingBookmark_G{grp1}" splits on
                    // "_G{" to "grp1}", the part before '}' is "grp1", and the brace removal
                    // leaves it unchanged.
                    if (selectedBookmark.Contains("_G{"))
                    {
                        var groupString = selectedBookmark.Split(new string[] { "_G{" }, StringSplitOptions.None).Last().Split('}').First();
                        groupString = groupString.Replace("{", "").Replace("}", "");
                        selectedParams.SelectedParameterGroup = groupString;
                    }
                    else if (selectedBookmark.Contains("_P{"))
                    {
                        // Parameter names are '-'-separated: "_P{a-b-c}" gives ["a","b","c"], and
                        // "_P{}" gives one empty string rather than an empty array. With neither
                        // marker, Parameters stays a fresh empty ParametersObject.
                        var groupString = selectedBookmark.Split(new string[] { "_P{" }, StringSplitOptions.None).Last().Split('}').First();
                        groupString = groupString.Replace("{", "").Replace("}", "");
                        selectedParams.SelectedParameters = groupString.Split('-');
                    }

                    // Run parameters are loaded by the run's id string, the same key used for the
                    // WfLog and ActivityApprovalDetail lookups.
                    var runParameters = await _parametersManagementService.GetRunParametersBinary(item.Id.ToString());

                    // Guid is the item id, which equals log.WfGuid because the query matched on
                    // it; Type is always IsPersisted.
                    return new Workflow()
                    {
                        Guid = item.Id.ToString(),
                        IdGroupChild = log.IdGroupChild,
                        IdWfTimestamp = log.IdWfTimestamp,
                        BlockingBookmarkName = selectedBookmark,
                        Parameters = selectedParams,
                        Type = Workflow.WorkflowType.IsPersisted,
                        WorkflowDisplayName = log.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                        Timestamp = log.StartTimestamp,
                        Domain = log.GroupChild.Domain,
                        User = log.GroupChild.Identifier,
                        RunParameters = runParameters,
                        NotificationText = appDetail?.NotificationText,
                        WorkflowStatusId = log.WorkflowStatusId
                    };
                }
            }
            else if (assignedUserIdFilter == null && string.IsNullOrWhiteSpace(username))
            {
                // Unfiltered branch: takes the first log row of the run from any user; the steps
                // that follow match the starting-user branch.
                var log = await _flowsterContext.WfLog
                    .Include(x => x.WfTimestamp)
                        .ThenInclude(x => x.WfVersion)
                            .ThenInclude(x => x.WfDisplayName)
                    .Include(x => x.GroupChild)
                    .FirstOrDefaultAsync(wl => wl.WfGuid == item.Id.ToString());
                if (log != null)
                {
                    var languageId = await _userManagementService.GetUserLanguageId();
                    if (languageId != null)
                    {
                        log.WfTimestamp = (await _userManagementService.TranslateTimestamps(new List<DAL.DtoLibrary.Database.WfTimestamp> { log.WfTimestamp }, languageId.Value)).FirstOrDefault();
                    }
                    ParametersObject selectedParams = new ParametersObject();
                    var appDetail = await _flowsterContext.ActivityApprovalDetail.LastOrDefaultAsync(x => x.WfGuid == item.Id.ToString());
                    if (selectedBookmark.Contains("_G{"))
                    {
                        var groupString = selectedBookmark.Split(new string[] { "_G{" }, StringSplitOptions.None).Last().Split('}').First();
                        groupString = groupString.Replace("{", "").Replace("}", "");
                        selectedParams.SelectedParameterGroup = groupString;
                    }
                    else if (selectedBookmark.Contains("_P{"))
                    {
                        var paramString = selectedBookmark.Split(new string[] { "_P{" }, StringSplitOptions.None).Last().Split('}').First();
                        paramString = paramString.Replace("{", "").Replace("}", "");
                        selectedParams.SelectedParameters = paramString.Split('-');
                    }
                    var runParameters = await _parametersManagementService.GetRunParametersBinary(item.Id.ToString());
                    return new Workflow()
                    {
                        Guid = item.Id.ToString(),
                        IdGroupChild = log.IdGroupChild,
                        IdWfTimestamp = log.IdWfTimestamp,
                        BlockingBookmarkName = selectedBookmark,
                        Parameters = selectedParams,
                        Type = Workflow.WorkflowType.IsPersisted,
                        WorkflowDisplayName = log.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                        Timestamp = log.StartTimestamp,
                        Domain = log.GroupChild.Domain,
                        User = log.GroupChild.Identifier,
                        NotificationText = appDetail?.NotificationText,
                        RunParameters = runParameters,
                        WorkflowStatusId = log.WorkflowStatusId
                    };
                }
            }
            else
            {
                // Assigned-user branch, reached when an id filter or a non-blank username is
                // given. assignedUsers stays empty unless the bookmark has an _AssingedUser{...}
                // part, and while it is empty only the id filter can grant access.
                List<string> assignedUsers = new List<string>();
                if (selectedBookmark.Contains("_AssingedUser{"))
                {
                    // Example: "..._AssingedUser{alice;;bob}" gives "alice;;bob", and splitting on
                    // ';' with blank entries dropped gives ["alice","bob"].
                    var assignedUsersString = selectedBookmark.Split(new string[] { "_AssingedUser{" }, StringSplitOptions.None).Last().Split('}').First();
                    assignedUsers = assignedUsersString.Replace("{", "").Replace("}", "").Split(';').Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
                    // When the list text has no '{' and occurs, ignoring case, inside username,
                    // the full username is added so the exact match below succeeds. Example: list
                    // text "bob" and username "DOMAIN\Bob" adds "DOMAIN\Bob". Because the whole
                    // list text is tested, "alice;bob" only matches a username containing that
                    // entire string.
                    if (!assignedUsersString.Contains("{") && username.ToLower().Contains(assignedUsersString.ToLower()))
                    {
                        assignedUsers.Add(username);
                    }
                }
                // Unlike the starting-user lookup, this one is not filtered by user, so the access
                // decision is made after loading the run's first row.
                var log = await _flowsterContext.WfLog
                    .Include(x => x.WfTimestamp)
                        .ThenInclude(x => x.WfVersion)
                            .ThenInclude(x => x.WfDisplayName)
                    .Include(x => x.GroupChild)
                    .FirstOrDefaultAsync(wl => wl.WfGuid == item.Id.ToString());
                if (log != null)
                {
                    var languageId = await _userManagementService.GetUserLanguageId();
                    if (languageId != null)
                    {
                        log.WfTimestamp = (await _userManagementService.TranslateTimestamps(new List<DAL.DtoLibrary.Database.WfTimestamp> { log.WfTimestamp }, languageId.Value)).FirstOrDefault();
                    }
                    // Access rule: the row's IdGroupChild equals assignedUserIdFilter, or username
                    // equals an assigned user ignoring case. When neither holds, null is returned
                    // even though the row exists, and the wfPrincipalGuid fallback below is not
                    // tried.
                    if (log.IdGroupChild == assignedUserIdFilter || assignedUsers.Any(x => x.ToLower() == username.ToLower()))
                    {
                        ParametersObject selectedParams = new ParametersObject();
                        var appDetail = await _flowsterContext.ActivityApprovalDetail.LastOrDefaultAsync(x => x.WfGuid == item.Id.ToString());
                        if (selectedBookmark.Contains("_G{"))
                        {
                            var groupString = selectedBookmark.Split(new string[] { "_G{" }, StringSplitOptions.None).Last().Split('}').First();
                            groupString = groupString.Replace("{", "").Replace("}", "");
                            selectedParams.SelectedParameterGroup = groupString;
                        }
                        else if (selectedBookmark.Contains("_P{"))
                        {
                            var paramString = selectedBookmark.Split(new string[] { "_P{" }, StringSplitOptions.None).Last().Split('}').First();
                            paramString = paramString.Replace("{", "").Replace("}", "");
                            selectedParams.SelectedParameters = paramString.Split('-');
                        }
                        var runParameters = await _parametersManagementService.GetRunParametersBinary(item.Id.ToString());

                        // Guid is read from the log row here; it equals the item id because the
                        // query matched on it.
                        return new Workflow()
                        {
                            Guid = log.WfGuid,
                            IdGroupChild = log.IdGroupChild,
                            IdWfTimestamp = log.IdWfTimestamp,
                            BlockingBookmarkName = selectedBookmark,
                            Parameters = selectedParams,
                            Type = Workflow.WorkflowType.IsPersisted,
                            WorkflowDisplayName = log.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                            Timestamp = log.StartTimestamp,
                            Domain = log.GroupChild.Domain,
                            User = log.GroupChild.Identifier,
                            NotificationText = appDetail?.NotificationText,
                            RunParameters = runParameters,
                            WorkflowStatusId = log.WorkflowStatusId
                        };
                    }
                }
                else if (wfPrincipalGuid != null)
                {
                    // Fallback used only when the run itself has no log row. The row, approval
                    // detail and run parameters come from wfPrincipalGuid, while the bookmark and
                    // the assigned users still come from item.
                    log = await _flowsterContext.WfLog
                    .Include(x => x.WfTimestamp)
                        .ThenInclude(x => x.WfVersion)
                            .ThenInclude(x => x.WfDisplayName)
                    .Include(x => x.GroupChild)
                    .FirstOrDefaultAsync(wl => wl.WfGuid == wfPrincipalGuid);
                    if (log != null)
                    {
                        var languageId = await _userManagementService.GetUserLanguageId();
                        if (languageId != null)
                        {
                            log.WfTimestamp = (await _userManagementService.TranslateTimestamps(new List<DAL.DtoLibrary.Database.WfTimestamp> { log.WfTimestamp }, languageId.Value)).FirstOrDefault();
                        }
                        // Same access rule as above, applied to the principal run's row.
                        if (log.IdGroupChild == assignedUserIdFilter || assignedUsers.Any(x => x.ToLower() == username.ToLower()))
                        {
                            ParametersObject selectedParams = new ParametersObject();
                            var appDetail = await _flowsterContext.ActivityApprovalDetail.LastOrDefaultAsync(x => x.WfGuid == wfPrincipalGuid);
                            if (selectedBookmark.Contains("_G{"))
                            {
                                var groupString = selectedBookmark.Split(new string[] { "_G{" }, StringSplitOptions.None).Last().Split('}').First();
                                groupString = groupString.Replace("{", "").Replace("}", "");
                                selectedParams.SelectedParameterGroup = groupString;
                            }
                            else if (selectedBookmark.Contains("_P{"))
                            {
                                var paramString = selectedBookmark.Split(new string[] { "_P{" }, StringSplitOptions.None).Last().Split('}').First();
                                paramString = paramString.Replace("{", "").Replace("}", "");
                                selectedParams.SelectedParameters = paramString.Split('-');
                            }
                            var runParameters = await _parametersManagementService.GetRunParametersBinary(wfPrincipalGuid);

                            // Guid here is wfPrincipalGuid, not item.Id, so the caller receives
                            // the principal run's id together with the item's bookmark.
                            return new Workflow()
                            {
                                Guid = log.WfGuid,
                                IdGroupChild = log.IdGroupChild,
                                IdWfTimestamp = log.IdWfTimestamp,
                                BlockingBookmarkName = selectedBookmark,
                                Parameters = selectedParams,
                                Type = Workflow.WorkflowType.IsPersisted,
                                WorkflowDisplayName = log.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                                Timestamp = log.StartTimestamp,
                                Domain = log.GroupChild.Domain,
                                User = log.GroupChild.Identifier,
                                NotificationText = appDetail?.NotificationText,
                                RunParameters = runParameters,
                                WorkflowStatusId = log.WorkflowStatusId
                            };
                        }
                    }
                }
            }
            // Reached when no row is found, when the starting user's row has a hidden status, when
            // the access rule fails, or when the run has no row and no wfPrincipalGuid is given.
            return null;
        }
    }
}
