/*
 * Builds the approval view of a workflow instance that is blocked on an approval bookmark, or
 * returns null when there is no such bookmark or no suitable log entry. It reads the approval
 * role, day count and continue flag out of the bookmark name. It then loads the matching WfLog row
 * with its timestamp, version, display name and group child, and translates the timestamp into the
 * current user's language when one is set. Notify settings and messages come from
 * ActivityApprovalDetail and run parameters from the parameters service, keyed by the instance id,
 * or by wfPrincipalGuid when that fallback log is used.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SettingService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// When startedByUser is given, the log must belong to that group child and must not be in
        /// a skipped state. Without it, the instance's own log is used, falling back to the log of
        /// wfPrincipalGuid.
        /// </summary>
        public async Task<Workflow> GetApprovalWorkflowDetails(SystemInstancesTable item, int? startedByUser, string wfPrincipalGuid)
        {
            // A null WorkflowStatusId is not in this list, so a log without a status still passes
            // the check below.
            List<WorkflowStateEnum?> skipStates = new List<WorkflowStateEnum?>() { WorkflowStateEnum.Pending, WorkflowStateEnum.Completed, WorkflowStateEnum.Aborted};
            // For example "[RALVIDORActivityApprovalBookmark_x{7}_{Mgr}_{3}_{true}:rest" splits on
            // '[' into "" and the bookmark segment, and cutting at the first ':' leaves
            // "RALVIDORActivityApprovalBookmark_x{7}_{Mgr}_{3}_{true}". Any ':' inside the
            // parameters would cut them short.
            var blockingBM = item.BlockingBookmarks.Split('[').FirstOrDefault(x => x.StartsWith("RALVIDORActivityApprovalBookmark"))?.Split(':')?.FirstOrDefault();
            if (blockingBM != null)
            {
                string approvalRole = null;
                string approvalDays = null;
                var bContinue = false;

                // The braces here are literal because no quantifier digits follow them. The
                // example bookmark gives RoleVal "Mgr", DaysVal "3" and ContinueVal "true", and
                // IdVal is captured but not read.
                Regex bmParamRegex = new Regex(@"RALVIDORActivityApprovalBookmark_(.*?){(?<IdVal>(.*?)*)}_{(?<RoleVal>(.*?)*)}_{(?<DaysVal>[0-9]*)}_{(?<ContinueVal>[\w]*)}");
                try
                {
                    // Only the first match is used. Role and days are assigned before bool.Parse,
                    // so a ContinueVal such as "yes" throws into the empty catch, leaving role and
                    // days set and bContinue false. With no match, all three keep their defaults.
                    foreach (Match g in bmParamRegex.Matches(blockingBM))
                    {
                        approvalRole = g.Groups["RoleVal"].Value;
                        approvalDays = g.Groups["DaysVal"].Value;
                        bContinue = bool.Parse(g.Groups["ContinueVal"].Value);
                        break;
                    }
                }
                catch(Exception) {}

                WfLog emlBSP;
                if (startedByUser != null)
                {
                    emlBSP = await _flowsterContext.WfLog
                                                   .Include(x => x.WfTimestamp)
                                                   .Include(x => x.GroupChild)
                                                   .Include(x => x.WfTimestamp.WfVersion)
                                                   .Include(x => x.WfTimestamp.WfVersion.WfDisplayName)
                                                   .FirstOrDefaultAsync(wl => wl.WfGuid == item.Id.ToString() && wl.IdGroupChild == startedByUser);
                    // A missing log, a designer-started run, or a log in a skipped state all yield
                    // null.
                    if (emlBSP != null && emlBSP.Type != "fromDesigner" && !skipStates.Contains(emlBSP.WorkflowStatusId))
                    {
                        // The loaded timestamp is replaced by its translated copy only when the
                        // current user has a language id; otherwise the untranslated entity stays.
                        var id = await _userManagementService.GetUserLanguageId();
                        if (id != null)
                        {
                            emlBSP.WfTimestamp = (await _userManagementService.TranslateTimestamps(new List<WfTimestamp>() { emlBSP.WfTimestamp }, id.Value, true, false))?.FirstOrDefault();
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Without a user filter, the first log for the instance is taken whatever its
                    // state.
                    emlBSP = await _flowsterContext.WfLog
                                                   .Include(x => x.WfTimestamp)
                                                   .ThenInclude(x => x.WfVersion)
                                                   .ThenInclude(x => x.WfDisplayName)
                                                   .Include(x => x.GroupChild)
                                                   .FirstOrDefaultAsync(wl => wl.WfGuid == item.Id.ToString());
                    if (emlBSP != null && emlBSP.Type != "fromDesigner")
                    {
                        var id = await _userManagementService.GetUserLanguageId();
                        if (id != null)
                        {
                            emlBSP.WfTimestamp = (await _userManagementService.TranslateTimestamps(new List<WfTimestamp>() { emlBSP.WfTimestamp }, id.Value, true, false))?.FirstOrDefault();
                        }
                    }
                    else if (emlBSP != null || wfPrincipalGuid == null)
                    {
                        // Reached when the log exists but came from the designer, or when there is
                        // no log and no principal guid to fall back on.
                        return null;
                    }
                    else
                    {
                        // The instance has no log of its own, so the principal workflow's log
                        // stands in for it.
                        emlBSP = await _flowsterContext.WfLog
                                                       .Include(x => x.WfTimestamp)
                                                       .ThenInclude(x => x.WfVersion)
                                                       .ThenInclude(x => x.WfDisplayName)
                                                       .Include(x => x.GroupChild)
                                                       .FirstOrDefaultAsync(wl => wl.WfGuid == wfPrincipalGuid);

                        if (emlBSP != null)
                        {
                            var id = await _userManagementService.GetUserLanguageId();
                            if (id != null)
                            {
                                emlBSP.WfTimestamp = (await _userManagementService.TranslateTimestamps(new List<WfTimestamp>() { emlBSP.WfTimestamp }, id.Value, true, false))?.FirstOrDefault();
                            }
                            // Notify settings, messages and run parameters are keyed by the
                            // principal guid here. Role, days, the continue flag and the bookmark
                            // name still come from the instance's own bookmark.
                            ActivityApprovalDetail principalDetail = await _flowsterContext.ActivityApprovalDetail.LastOrDefaultAsync(x => x.WfGuid == wfPrincipalGuid);
                            var principalRunParameters = await _parametersManagementService.GetRunParametersBinary(wfPrincipalGuid);
                            return new Workflow()
                            {
                                Guid = emlBSP.WfGuid,
                                SelectedRole = approvalRole,
                                ApprovalDays = approvalDays,
                                ContinueExecution = bContinue,
                                IdGroupChild = emlBSP.IdGroupChild,
                                IdWfTimestamp = emlBSP.IdWfTimestamp,
                                BlockingBookmarkName = blockingBM,
                                Type = Workflow.WorkflowType.Stopped,
                                WorkflowDisplayName = emlBSP.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                                Timestamp = emlBSP.StartTimestamp,
                                Domain = emlBSP.GroupChild.Domain,
                                User = emlBSP.GroupChild.Identifier,
                                NotifyUser = principalDetail?.NotifyUser,
                                ApprovedMsg = principalDetail?.ApprovedMessage,
                                DeniedMsg = principalDetail?.DeniedMessage,
                                RunParameters = principalRunParameters,
                                WorkflowStatusId = emlBSP.WorkflowStatusId
                            };
                        }

                        // The principal guid has no log either.
                        return null;
                    }
                }

                // The usual path keys approval details and run parameters by the instance id. If
                // eml is null, NotifyUser, ApprovedMsg and DeniedMsg stay null.
                ActivityApprovalDetail eml = await _flowsterContext.ActivityApprovalDetail.LastOrDefaultAsync(x => x.WfGuid == item.Id.ToString());
                var runParameters = await _parametersManagementService.GetRunParametersBinary(item.Id.ToString());
                return new Workflow()
                {
                    Guid = emlBSP.WfGuid,
                    SelectedRole = approvalRole,
                    ApprovalDays = approvalDays,
                    ContinueExecution = bContinue,
                    IdGroupChild = emlBSP.IdGroupChild,
                    IdWfTimestamp = emlBSP.IdWfTimestamp,
                    BlockingBookmarkName = blockingBM,
                    Type = Workflow.WorkflowType.Stopped,
                    WorkflowDisplayName = emlBSP.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                    Timestamp = emlBSP.StartTimestamp,
                    Domain = emlBSP.GroupChild.Domain,
                    User = emlBSP.GroupChild.Identifier,
                    NotifyUser = eml?.NotifyUser,
                    ApprovedMsg = eml?.ApprovedMessage,
                    DeniedMsg = eml?.DeniedMessage,
                    RunParameters = runParameters,
                    WorkflowStatusId = emlBSP.WorkflowStatusId
                };
            }

            // BlockingBookmarks holds no approval bookmark, so there are no approval details to
            // build.
            return null;
        }
    }
}
