/*
 * Covers part of the workflow service: deleting and resolving pending workflows, building
 * approval-tracking rows for a workflow run, and storing or listing custom library DLLs in the
 * tenant's centralized repository. Database work goes through the shared _flowsterContext, and
 * file work goes under the "Activity Library" folder of the path returned by the tenants service.
 * The tracking method first tries live approval state for running workflows and only reads the
 * stored approval logs when that produced no rows. Most public methods log any exception under
 * their own method name through _loggingService and then rethrow it, so callers still see the
 * failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : Interfaces.IWFManagementService
    {
        /// <summary>
        /// Returns true only when a row with this id existed and was removed and saved. Returns
        /// false when nothing matched, without touching the context.
        /// </summary>
        public async Task<bool> DeletePendingWorkflow(int id)
        {
            try
            {
                var itemToDelete = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.Id == id);

                if (itemToDelete != null)
                {
                    _flowsterContext.PendingWorkflows.Remove(itemToDelete);
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeletePendingWorkflow()", ex);
                throw ex;
            }
            
        }

        /// <summary>
        /// Resolves a pending-workflow id to its workflow guid, first from PendingWorkflows and
        /// then from WfLog by PendingWfId. The result can be a guid, an error text or null when
        /// neither table has the id, so callers cannot tell a guid from an error by type alone.
        /// </summary>
        public async Task<string> GetPendingWorkflowGuid(int pendingWorkflowId)
        {
            try
            {
                var wfGuid = null as string;

                // AsNoTracking keeps this read-only lookup out of the change tracker, so a later
                // SaveChangesAsync on the shared context does not see it.
                wfGuid = await _flowsterContext.PendingWorkflows.AsNoTracking().Where(x => x.Id == pendingWorkflowId).Select(x => x.WfGuid).FirstOrDefaultAsync();

                if (wfGuid == null)
                {
                    // Only reached when the pending row no longer exists, for example after
                    // DeletePendingWorkflow removed it; the log table still links the old pending
                    // id to its guid.
                    wfGuid = await _flowsterContext.WfLog.AsNoTracking().Where(x => x.PendingWfId == pendingWorkflowId).Select(x => x.WfGuid).FirstOrDefaultAsync();

                    if (wfGuid != null)
                    {
                        //Check If an error happened
                        var errorMessage = await _flowsterContext.WfLog.AsNoTracking().Where(x => x.WfGuid == wfGuid).FirstOrDefaultAsync();
                        // The first log row for the guid decides this. A non-blank ErrorMessage
                        // there is returned instead of the guid.
                        if (!String.IsNullOrWhiteSpace(errorMessage.ErrorMessage))
                        {
                            return errorMessage.ErrorMessage;
                        }
                    }
                }

                return wfGuid;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetPendingWorkflowGuid()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Eager-loads Category, WfVersion and WfVersion's WfTimestamp so the DTO constructor can
        /// read them without further queries. Returns null when no display name has this id.
        /// </summary>
        public async Task<WorkflowDisplayNameDto> GetWorkflowDisplayName(int id)
        {
            var res = await _flowsterContext.WfDisplayName.Include(x => x.Category).Include(x => x.WfVersion).ThenInclude(x => x.WfTimestamp).FirstOrDefaultAsync(x => x.Id == id);

            if (res != null)
            {
                return new WorkflowDisplayNameDto(res, true);
            }

            return null;
        }

        /// <summary>
        /// Builds one anonymous-object row per approver for the workflow, with text fields such as
        /// approval type, deny action, sequential flag, day count, Yes/No status and timestamp.
        /// Live approval state is used while the workflow is Started or Persisted; otherwise, or if
        /// that yields nothing, rows come from stored non-pending approval logs.
        /// </summary>
        public async Task<List<object>> GetWorkflowTrackingDataApprovals(string wfGuid, int userId)
        {
            try
            {
                var showLogs = new List<object>();
                var wfStatus = await GetWorkflowStatus(wfGuid);

                // For an expired run the guid is cut at its first underscore, e.g. "abc_2" becomes
                // "abc", and that shorter guid is used for every later lookup, including the
                // fallback log query.
                if (wfStatus == "Expired" && wfGuid.Contains("_"))
                {
                    wfGuid = wfGuid.Substring(0, wfGuid.IndexOf('_'));
                }

                if (wfStatus == "Started" || wfStatus == "Persisted")
                {
                #region Workflows Instances
                var approvalWithValues = await GetTimestampsApprovalWithValues(userId, wfGuid);
                var approvalWithActivity = await GetTimestampsApprovalFromActivity(userId);
                #endregion

                #region ApprovalWithActivity

                if (approvalWithActivity != null)
                {
                    // Both groups of the result, indexed by true and false, are merged and the
                    // first entry for this guid is taken, so at most one activity approval is
                    // reported per call.
                    var approvalWithActivityFound = approvalWithActivity[true].Union(approvalWithActivity[false]).FirstOrDefault(a => a.WfGuid == wfGuid);

                    if (approvalWithActivityFound != null)
                    {
                        var activityDisplayName = approvalWithActivityFound.ActivityDisplayName ?? "";
                        var activityApprovalDetail = await GetActivityApprovalDetails(approvalWithActivityFound.Id);
                        var activityUsers = await GetUsersApprovalFromActivity(activityApprovalDetail);
                        var approvalLogsByAppId =
                            await _approvalManagementService.GetApprovalLogsByApId(approvalWithActivityFound.Id);
                        // The submitter's latest log, by Timestamp, supplies default deny action,
                        // sequential flag and day count for approvers who have not acted yet.
                        var submittedApproval = approvalLogsByAppId.Where(x =>
                            x.GroupChildId == approvalWithActivityFound.IdGroupChildSubmittedBy).OrderByDescending(a =>
                            a.Timestamp).FirstOrDefault();

                        string isSequential = "", nbOfDays = "", denyAction = "";

                        if (submittedApproval != null)
                        {
                            denyAction = (submittedApproval.DenyAction.HasValue && submittedApproval.DenyAction.Value
                                ? "Continue execution"
                                : "Stop Execution");
                            isSequential = (submittedApproval.IsSequential ? "Yes" : "No");
                            nbOfDays = submittedApproval.NumberOfDays.ToString() ?? "";
                        }


                        foreach (var userActivity in activityUsers)
                        {
                            // Each approver's state comes from their most recent log. With no log
                            // the status is "pending", which also blanks the timestamp and maps
                            // status to "".
                            var userApproval = approvalLogsByAppId.Where(x => x.GroupChildId == userActivity.Id).OrderByDescending(a => a.Timestamp).FirstOrDefault();
                            var status = userApproval != null ? userApproval.Status : "pending";
                            // IdRole.Value throws InvalidOperationException when the approval has
                            // no role id, so this branch requires IdRole to be set. The role is
                            // fetched again on every loop pass.
                            var role = await _approvalRolesManagementService.GetRoleById(approvalWithActivityFound.IdRole.Value);

                            var log = new
                            {
                                approval = "Approve with activity",
                                denyaction = userApproval == null ? denyAction : (userApproval.DenyAction.HasValue ? (userApproval.DenyAction.Value ? "Continue execution" : "Stop Execution") : "Stop Execution"),
                                denycomment = userApproval != null ? userApproval.DenyComment : "",
                                issequential = userApproval != null ? (userApproval.IsSequential ? "Yes" : "No") : isSequential,
                                numberofdays = userApproval != null ? (userApproval.NumberOfDays.ToString() ?? "") : nbOfDays,
                                status = status == "approved" ? "Yes" : (status == "denied" ? "No" : ""),
                                action1 = status,
                                guid = userActivity != null ? userActivity.Identifier : "",
                                timestamp = status == "pending" ? "" : (userApproval != null ? userApproval.Timestamp.ToString() : ""),
                                role = role.Name,
                                activity = activityDisplayName
                            };
                            showLogs.Add(log);
                        }
                    }
                }

                #endregion

                #region ApprovalWithValues

                if (approvalWithValues != null)
                {
                    // Same merge as the activity branch, but entries are tuples and the workflow
                    // data sits in Item1.
                    var approvalWithValuesFound = approvalWithValues[true].Union(approvalWithValues[false]).FirstOrDefault(a => a.Item1.WfGuid == wfGuid);

                    if (approvalWithValuesFound != null)
                    {
                        // In this branch denyAction holds the activity display name and ends up in
                        // the row's activity field.
                        var denyAction = approvalWithValuesFound.Item1.ActivityDisplayName ?? "";
                        var approvalWithValuesDetails = await GetActivityApprovalDetails(approvalWithValuesFound.Item1.Id);
                        var activityUserDetails = await GetUsersForApprovalWithValues(approvalWithValuesDetails);
                        var approvalLogsByAppId = await _approvalManagementService.GetApprovalLogsByApId(approvalWithValuesFound.Item1.Id);
                        var submittedApproval = approvalLogsByAppId.Where(x => x.GroupChildId == approvalWithValuesFound.Item1.IdGroupChildSubmittedBy).OrderByDescending(a => a.Timestamp).FirstOrDefault();
                        string isSequential = "", nbOfDays = "";
                        var activityDisplayName = "";
                        // The names here are crossed: activityDisplayName receives the deny-action
                        // text, nbOfDays the Yes/No sequential flag and isSequential the day
                        // count. The row below puts each back into the field that matches its
                        // content.
                        if (submittedApproval != null)
                        {
                            activityDisplayName = (submittedApproval.DenyAction.HasValue && submittedApproval.DenyAction.Value) ? "Continue execution" : "Stop Execution";
                            nbOfDays = submittedApproval.IsSequential ? "Yes" : "No";
                            isSequential = submittedApproval.NumberOfDays.ToString() ?? "";
                        }

                        // Only the first tuple element of the user details is used. Each entry is
                        // turned into a group-child id by the user service, and that id is matched
                        // against GroupChildId in the approval logs.
                        foreach (var userDetail in activityUserDetails.Item1)
                        {
                            var userId1 = await _userManagementService.CreateOrGetUser(userDetail);
                            var user = await _reportingManagementService.GetChildById(userId1);

                            var userApproval = approvalLogsByAppId.Where(x => x.GroupChildId == userId1).OrderByDescending(a => a.Timestamp).FirstOrDefault();

                            var status = userApproval != null ? userApproval.Status : "pending";

                            // Unlike the activity branch, rows here carry no role field.
                            var log = new
                            {
                                approval = "Approve with Values",
                                denyaction = userApproval == null ? activityDisplayName : (userApproval.DenyAction.HasValue ? (userApproval.DenyAction.Value ? "Continue execution" : "Stop Execution") : "Stop Execution"),
                                denycomment = userApproval != null ? userApproval.DenyComment : "",
                                issequential = userApproval != null ? (userApproval.IsSequential ? "Yes" : "No") : nbOfDays,
                                numberofdays = userApproval != null ? (userApproval.NumberOfDays.ToString() ?? "") : isSequential,
                                status = status == "approved" ? "Yes" : (status == "denied" ? "No" : ""),
                                action1 = status,
                                guid = user != null ? user.Identifier : "",
                                timestamp = status == "pending" ? "" : (userApproval != null ? userApproval.Timestamp.ToString() : ""),
                                activity = denyAction
                            };
                            showLogs.Add(log);
                        }
                    }
                }

                #endregion
                }

                // Reached when the workflow is not live, when no live approval matched the guid,
                // or when the matches had no users. Pending logs are skipped, so every fallback
                // row has a decision and a timestamp.
                if (!showLogs.Any())
                {
                    var wfGuidLogs = await _approvalManagementService.GetApprovalLogsByWfGuid(wfGuid);
                    // These variables are reassigned on every pass. As in the values branch,
                    // nbOfDays carries the deny-action text, activityDisplayName the sequential
                    // flag and isSequential the day count.
                    string denyAction = "", isSequential = "", nbOfDays = "", activityDisplayName = "";
                    foreach (var log in wfGuidLogs.Where(x => x.Status != "pending"))
                    {
                        denyAction = "";
                        // Only approval-with-values and activity-vote logs have an approval detail
                        // to read an activity name from. Any other log type gets an empty activity
                        // and is labelled "Classic Approval" below.
                        if (log.ApprovalType == (int)RestApi.Infrastructure.Enums.ApprovalLogType.ApprovalWithValues || log.ApprovalType == (int)RestApi.Infrastructure.Enums.ApprovalLogType.ActivityApprovalVote)
                        {
                            var activityApprovalDetail = await GetActivityApprovalDetails(log.ApprovalDetailId);
                            denyAction = activityApprovalDetail != null ? activityApprovalDetail.ActivityDisplayName : "";
                        }
                        nbOfDays = (log.DenyAction.HasValue && log.DenyAction.Value) ? "Continue execution" : "Stop Execution";
                        activityDisplayName = log.IsSequential ? "Yes" : "No";
                        isSequential = log.NumberOfDays.ToString() ?? "";

                        // A missing child record leaves the row's guid empty instead of failing
                        // the whole list.
                        var user = await _reportingManagementService.GetChildById(log.GroupChildId);
                        
                        var log2 = new
                        {
                            approval = (log.ApprovalType == (int)RestApi.Infrastructure.Enums.ApprovalLogType.ApprovalWithValues) ? "Approve with Values" : (log.ApprovalType == (int)RestApi.Infrastructure.Enums.ApprovalLogType.ActivityApprovalVote ? "Approve with activity" : "Classic Approval"),
                            denyaction = nbOfDays,
                            denycomment = log.DenyComment ?? "",
                            issequential = activityDisplayName,
                            numberofdays = isSequential,
                            status = log.Status == "approved" ? "Yes" : (log.Status == "denied" ? "No" : ""),
                            action1 = log.Status,
                            guid = user != null ? user.Identifier : "",
                            timestamp = log.Timestamp.ToString(),
                            activity = denyAction
                        };
                        showLogs.Add(log2);
                    }
                }
                

                return showLogs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWorkflowTrackingDataApprovals()", ex);
                throw ex;
            }
            
        }

        /// <summary>
        /// Writes the bytes as a file in "Activity Library/Custom" under the tenant repository and
        /// overwrites any file of the same name.
        /// </summary>
        public async Task SaveActivityLibrary(string fileName, byte[] data)
        {
            try
            {
                var repositoryPath = new DirectoryInfo(await _tenantsManagementService.GetCentralizedRepositoryPath());
                // The name is checked before the folder is created, so a name that points outside
                // the folder throws ArgumentException. That exception is logged and rethrown like
                // any other, and nothing is written.
                var customFilePath = GetPathInsideFolder(Path.Combine(repositoryPath.FullName, "Activity Library", "Custom"), fileName);

                if (!Directory.Exists(Path.Combine(repositoryPath.FullName, "Activity Library", "Custom")))
                {
                    Directory.CreateDirectory(Path.Combine(repositoryPath.FullName, "Activity Library", "Custom"));
                }

                File.WriteAllBytes(customFilePath, data);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SaveActivityLibrary()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same as SaveActivityLibrary, but the target is the "References" subfolder of "Custom".
        /// </summary>
        public async Task SaveReferenceLibrary(string fileName, byte[] data)
        {
            try
            {
                var repositoryPath = new DirectoryInfo(await _tenantsManagementService.GetCentralizedRepositoryPath());
                var customFilePath = GetPathInsideFolder(Path.Combine(repositoryPath.FullName, "Activity Library", "Custom", "References"), fileName);

                if (!Directory.Exists(Path.Combine(repositoryPath.FullName, "Activity Library", "Custom", "References")))
                {
                    Directory.CreateDirectory(Path.Combine(repositoryPath.FullName, "Activity Library", "Custom", "References"));
                }

                File.WriteAllBytes(customFilePath, data);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SaveReferenceLibrary()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Joins fileName to folder and returns the normalized full path only when it stays inside
        /// folder. Trailing separators are trimmed and exactly one is added back, so a sibling such
        /// as "CustomX" cannot pass a prefix test against "Custom".
        /// </summary>
        private static string GetPathInsideFolder(string folder, string fileName)
        {
            var baseFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments. For example, folder "/r/Activity Library/Custom"
            // with "../x.dll" gives "/r/Activity Library/x.dll", which fails the check below. If
            // fileName is rooted, Path.Combine returns it unchanged, so it is checked as given.
            var fullPath = Path.GetFullPath(Path.Combine(baseFolder, fileName));
            // The ordinal comparison is case-sensitive, so a path that differs from the folder
            // only in letter case is rejected.
            if (!fullPath.StartsWith(baseFolder, StringComparison.Ordinal))
            {
                throw new ArgumentException("The file name must refer to a file inside the library folder.", nameof(fileName));
            }
            return fullPath;
        }

        public async Task<string> GetCentralizedRepositoryPath()
        {
            return await _tenantsManagementService.GetCentralizedRepositoryPath();
        }

        /// <summary>
        /// Returns the bytes of a DLL only when fullName exactly equals one of the paths found by a
        /// recursive search under "Activity Library", which takes the same form as the paths
        /// returned by GetCentralizedRepositoryFiles. Returns null when the folder is missing or
        /// nothing matches.
        /// </summary>
        public async Task<byte[]> GetCentralizedRepositoryFile(string fullName)
        {
            var repositoryPath = new DirectoryInfo(Path.Combine(await _tenantsManagementService.GetCentralizedRepositoryPath(), "Activity Library"));
            if (repositoryPath.Exists)
            {
                var file = Directory.GetFiles(repositoryPath.FullName, "*.dll", SearchOption.AllDirectories).FirstOrDefault(x => x == fullName);

                if (file != null)
                {
                    return File.ReadAllBytes(file);
                }
            }

            return null;
        }

        /// <summary>
        /// Lists every DLL under "Activity Library" and its subfolders, including Custom and
        /// References, as full path plus UTC last-write time. Returns an empty list when the folder
        /// does not exist.
        /// </summary>
        public async Task<List<(string fileName, DateTime lastWrite)>> GetCentralizedRepositoryFiles()
        {
            var repositoryPath = new DirectoryInfo(Path.Combine(await _tenantsManagementService.GetCentralizedRepositoryPath(), "Activity Library"));
            if (repositoryPath.Exists)
            {
                return Directory.GetFiles(repositoryPath.FullName, "*.dll", SearchOption.AllDirectories).Select(x => (x, File.GetLastWriteTimeUtc(x))).ToList();
            }
            else
            {
                return new List<(string fileName, DateTime lastWrite)>();
            }
        }
    }
}
