using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        #region Private Methods
        /// <summary>
        /// Collects the category ids granted by every permission that names at least one of the
        /// given groups. It returns an empty list when none match.
        /// </summary>
        private async Task<List<int>> GetCategoryIdsFromPermissions(List<int> groupIds)
        {
            List<int> categoryIdsFromPermissions = new List<int>();
            var permissions = await _flowsterContext.Permission.AsNoTracking().ToListAsync();

            foreach (var permission in permissions)
            {
                // IdGroup must be a comma-separated list of integers. An empty or non-numeric
                // entry makes int.Parse throw, which ends the whole lookup.
                var ids = permission.IdGroup.Split(',').Select(o => int.Parse(o)).ToList();
                if (ids.Any(o => groupIds.Any(oo => o == oo)))
                {
                    // One extra query runs for every permission that shares a group with the
                    // caller.
                    var pIds = await _flowsterContext.PermissionCategoryMapping.AsNoTracking().Where(o => o.IdPermission == permission.Id).Select(o => o.IdCategory).ToListAsync();
                    if (pIds.Count > 0)
                    {
                        categoryIdsFromPermissions.AddRange(pIds);
                    }
                }
            }
            // Several permissions can map to the same category, so duplicates are removed here.
            categoryIdsFromPermissions = categoryIdsFromPermissions.Distinct().ToList();
            return categoryIdsFromPermissions;
        }

        private async Task<List<DashboardTreeCategory>> GetTree(List<Category> categories)
        {
            // A null ParentId reads as 0 here, so only an explicit -1 marks a root category. A
            // category with a null parent is never a root, and it is never a child either.
            var response = new List<DashboardTreeCategory>(); var firstLevelCategories = categories.Where(o => o.ParentId.GetValueOrDefault() == -1).OrderBy(o => o.OrderIndex).ThenBy(o => o.Name);
            foreach (var category in firstLevelCategories)
            {
                response.Add(await GetTreeCategory(category, categories));
            }
            return response;
        }

        private async Task<DashboardTreeCategory> GetTreeCategory(Category category, List<Category> allCategories)
        {
            // The "c_", "d_" and "v_" prefixes keep ids taken from three tables distinct within
            // one tree.
            var response = new DashboardTreeCategory(); response.Id = "c_" + category.Id; response.ParentId = category.ParentId.GetValueOrDefault(-1); response.Text = category.Name; response.Icon = null;
            // The icon bytes are sent as a data URI labelled as GIF, whatever format they hold.
            if (category.Icon != null) { response.Icon = "data:image/gif;base64," + Convert.ToBase64String(category.Icon); }

            // Child categories are added before the category's own display names, so subfolders
            // list first.
            var children = allCategories.Where(o => o.ParentId == category.Id).OrderBy(o => o.OrderIndex).ThenBy(o => o.Name); response.Children = new List<DashboardTreeItem>();
            foreach (var child in children)
                response.Children.Add(await GetTreeCategory(child, allCategories));

            // WfDisplayName must be loaded on each category. A null IsDeleted counts as not
            // deleted.
            var displayNames = category.WfDisplayName.Where(o => !o.IsDeleted.GetValueOrDefault()).OrderBy(o => o.OrderIndex).ThenBy(o => o.DisplayName);
            foreach (var displayName in displayNames)
                response.Children.Add(await GetTreeDisplayName(displayName));

            return response;
        }

        private async Task<DashboardTreeDisplayName> GetTreeDisplayName(WfDisplayName displayName)
        {
            // Needs Category loaded on the display name, and it takes that category's ParentId.
            var response = new DashboardTreeDisplayName(); response.Id = "d_" + displayName.Id; response.ParentId = displayName.Category.ParentId.GetValueOrDefault(-1); response.Text = displayName.DisplayName; response.Icon = null;
            response.Children = new List<DashboardTreeItem>();

            var versions = displayName.WfVersion.Where(o => !o.IsDeleted.GetValueOrDefault()).OrderBy(o => o.Name);
            foreach (var version in versions)
                response.Children.Add(await GetTreeVersion(version));

            return response;
        }

        private async Task<DashboardTreeVersion> GetTreeVersion(WfVersion version)
        {
            // Needs WfDisplayName and its Category loaded on the version.
            var response = new DashboardTreeVersion(); response.Id = "v_" + version.Id; response.ParentId = version.WfDisplayName.Category.ParentId.GetValueOrDefault(-1); response.Text = version.Name; response.Icon = null;
            return response;
        }

        /// <summary>
        /// Returns the full paths of this workflow's execution files under the storage path's
        /// WorkflowExecutions folder. It returns an empty list when no storage path is set, when
        /// nothing matches, or when any step throws; the exception is logged and not rethrown.
        /// </summary>
        public async Task<List<string>> GetDownloadLinks(string workflowGuid)
        {
            try
            {
                string StoragePath = await _approvalManagementService.GetStoragePath();
                if (!string.IsNullOrEmpty(StoragePath))
                {
                    // A file matches when its path contains "Flowster_" followed by the workflow
                    // GUID anywhere. A missing folder throws, and the catch below turns that into
                    // an empty list.
                    var fileNames = Directory.EnumerateFiles(Path.Combine(StoragePath, "WorkflowExecutions")).Where(a => a.Contains($"Flowster_{workflowGuid}")).ToList();

                    bool fileFound = false;
                    foreach (string fileName in fileNames)
                    {
                        // Directory.EnumerateFiles yields full paths, and Path.Combine returns its
                        // last argument unchanged when that argument is rooted, so this checks
                        // each enumerated path as it stands.
                        if (File.Exists(Path.Combine(StoragePath, "WorkflowExecutions", fileName)))
                            fileFound = true;
                    }
                    if(fileFound)
                    {
                        return fileNames;
                    }
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("Administration error: GetDownloadLinks: ", e);
            }
            return new List<string> { };
        }
        #endregion

        public async Task<DashboardDataDto> GetReportingDashboardData()
        {
            try
            {

                DashboardDataDto dashboardData = new DashboardDataDto();
                // The ten display names with the most "action" log entries, highest first.
                dashboardData.TopWorkflows = await _flowsterContext.WfLog.AsNoTracking().Include(wl => wl.WfTimestamp).Where(wl => wl.Type == "action")
                                              .GroupBy(wl => wl.WfTimestamp.WfVersion.WfDisplayName.DisplayName)
                                              .Select(group => new KeyValuePair<string, int>(group.Key, group.Count())).OrderByDescending(x => x.Value).Take(10).ToListAsync();

                // Users are grouped by Identifier alone, so the same identifier in different
                // domains counts as one user. The domain-qualified element selector does not
                // affect Count. Unlike TopWorkflows, this list is not cut to ten.
                dashboardData.TopUsers = await _flowsterContext.WfLog.AsNoTracking().Where(wl => wl.Type == "action").GroupBy(wl => wl.GroupChild.Identifier, wl => wl.GroupChild.Domain + "\\" + wl.GroupChild.Identifier).Select(group => new KeyValuePair<string, int>(group.Key, group.Count())).OrderByDescending(x => x.Value).ToListAsync();

                var SuccessfulVsFailedCount = await GetSuccessfulVsFailedCount();
                int total = 0;
                SuccessfulVsFailedCount.ForEach(kvp => { total += kvp.Value; });
                // The list must contain a Completed entry, or First throws.
                var completedList = SuccessfulVsFailedCount.First(kvp => kvp.Key == WorkflowStateEnum.Completed.ToString());
                // Integer division truncates the percentage. For example, 2 completed out of 3
                // gives 66, and a total of 0 gives 0 instead of dividing by zero.
                int complPer = (total == 0 ? 0 : completedList.Value * 100 / total);
                dashboardData.CompletedWorkflows.Add(new KeyValuePair<string, int>(completedList.Key, complPer));

                int remainingWorkflows = 0;
                int consumedWorkflows = await GetDisplayNameCount();
                var licenseInfo = await _licenseManagementService.GetLicenseInfo();
                if (licenseInfo.IsRegistered)
                {
                    // Clamped at 0 when more workflows are consumed than the licence allows.
                    remainingWorkflows = licenseInfo.MaxWorkflows > consumedWorkflows ? licenseInfo.MaxWorkflows - consumedWorkflows : 0;
                }
                else
                {
                    // Without a registration the limit is 20 workflows. For example, 25 consumed
                    // gives 0 remaining, never a negative number.
                    remainingWorkflows = 20 > consumedWorkflows ? 20 - consumedWorkflows : 0;
                }
                dashboardData.RemainingWorkflows.Add(new KeyValuePair<string, int>("Remaining Workflows", remainingWorkflows));
                dashboardData.RemainingWorkflows.Add(new KeyValuePair<string, int>("Consumed Workflows", consumedWorkflows));

                return dashboardData;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetReportingDashboardData: ", ex);
                // Logged, then rethrown so the caller still sees the failure.
                throw ex;
            }
        }

#if LEFT_OUT // not joined: it reads a model that isn't this one (a Groups set, WfTimestamp GroupChild/WfResults/ApprovalId/TrackingKey/LogName/Status/UserId, WfVersion WfDisplayNameId/IsActive, WorkflowStateEnum.OnHold) and fills WorkflowReportingDto members that exist nowhere (ApprovalId, WorkflowTrackingId, LogName, GroupParent, ...); left out of IReportingManagementService with it
        public async Task<List<WorkflowReportingDto>> GetPersistanceWorkflowReportingSummary(int pageSize, int pageNumber, ReportingSortColumnEnum sortCol, bool showApproval, bool showApprovalActivity,
            bool refreshRequired, DateTime? workflowStartFilter, DateTime? workflowEndFilter, string userFilter, string domain, string workflowNameFilter, WorkflowStateEnum? status, string trackingValue, int idGroupChild, string paramValue)
        {
            // Only non-deleted display names and versions are read here. They are swapped into
            // each run's navigation properties below.
            var displayNames = _flowsterContext.WfDisplayName.AsNoTracking().Where(d => d.IsDeleted != true).ToList();
            var versions = _flowsterContext.WfVersion.AsNoTracking().Where(v => v.IsDeleted != true).ToList();
            // Null when no group has this id. The UserId condition below then compares UserId with
            // itself and filters nothing.
            var user = _flowsterContext.Groups.AsNoTracking().Where(g => g.Id == idGroupChild).FirstOrDefault();


            var workflowStartList = new List<WfTimestamp>();
            Dictionary<string, int> dctOrder = new Dictionary<string, int> { { "Pending", 1 }, { "OnHold", 2 }, { "Completed", 3 }, { "Faulted", 4 } };

            #region NO_PARAMS / NO_APPROVAL

            {
                #region QUERY

                List<WfTimestamp> lstPending = new List<WfTimestamp>();
                List<WfTimestamp> lstOnHold = new List<WfTimestamp>();
                List<WfTimestamp> lstCompleted = new List<WfTimestamp>();
                List<WfTimestamp> lstFaulted = new List<WfTimestamp>();

                // This completed-state query is shared by both branches below. It is never
                // narrowed by idGroupChild and does not include GroupChild, unlike the pending,
                // on-hold and faulted queries.
                var completedWf = await _flowsterContext.WfTimestamp.AsNoTracking().Include(i => i.WfResults)
                    .Where(o =>
                            (o.Status == WorkflowStateEnum.Completed.ToString())
                            && o.TaskId == null
                            && (o.ApprovalId == null)
                            && (o.Timestamp > (workflowStartFilter == null ? DateTime.MinValue : workflowStartFilter))
                            && (o.Timestamp < (workflowEndFilter == null ? DateTime.MaxValue : workflowEndFilter))
                            && (o.UserId == (user == null ? o.UserId : user.Identifier))
                            && (domain == "All" || domain == null || o.LogName == null || o.LogName != null && o.LogName.Contains(domain))
                            && (o.Type != "userMessage")
                            && (workflowNameFilter == null || workflowNameFilter == "All" || o.WfVersion.WfDisplayName.DisplayName == workflowNameFilter)
                            && (status == null || o.Status.ToLower() == status.ToString().ToLower())
                        )
                    .ToListAsync();

                Guid wfGuid;
                if (idGroupChild > 0)
                {
                    // Pending also takes Started runs. A status filter other than Pending matches
                    // nothing here, since both conditions must hold. Timestamps must lie strictly
                    // between the bounds. A null LogName passes any domain, and otherwise the
                    // domain only has to be a substring of LogName.
                    lstPending = await _flowsterContext.WfTimestamp.AsNoTracking()
                            .Include(i => i.GroupChild)
                            .ThenInclude(i => i.GroupParent)
                            .Where(o =>
                                    (o.Status == WorkflowStateEnum.Pending.ToString() || o.Status == WorkflowStateEnum.Started.ToString())
                                    && o.TaskId == null
                                    && (o.ApprovalId == null)
                                    && (o.Timestamp > (workflowStartFilter == null ? DateTime.MinValue : workflowStartFilter))
                                    && (o.Timestamp < (workflowEndFilter == null ? DateTime.MaxValue : workflowEndFilter))
                                    && (o.UserId == (user == null ? o.UserId : user.Identifier))
                                    && (domain == "All" || domain == null || o.LogName == null || o.LogName != null && o.LogName.Contains(domain))
                                    && (o.Type != "userMessage")
                                    && (workflowNameFilter == null || workflowNameFilter == "All" || o.WfVersion.WfDisplayName.DisplayName == workflowNameFilter)
                                    && (status == null || o.Status.ToLower() == status.ToString().ToLower())
                                    && (idGroupChild == 0 || (o.GroupChild != null && ((o.GroupChild.Id == idGroupChild && o.GroupChild.Type != "User")
                                        || (o.GroupChild.GroupParent != null && o.GroupChild.GroupParent.Id == idGroupChild && o.GroupChild.GroupParent.Type == "Group")))
                                    || ((Guid.TryParse(o.WindowsIdentity, out wfGuid) && o.WindowsIdentity == o.LogName) && o.GroupChild.Id == idGroupChild)))
                            .ToListAsync();
                    lstOnHold = await _flowsterContext.WfTimestamp.AsNoTracking()
                            .Include(i => i.GroupChild)
                            .ThenInclude(i => i.GroupParent)
                            .Where(o =>
                                    o.Status == WorkflowStateEnum.OnHold.ToString()
                                    && o.TaskId == null
                                    && (o.ApprovalId == null)
                                    && (o.Timestamp > (workflowStartFilter == null ? DateTime.MinValue : workflowStartFilter))
                                    && (o.Timestamp < (workflowEndFilter == null ? DateTime.MaxValue : workflowEndFilter))
                                    && (o.UserId == (user == null ? o.UserId : user.Identifier))
                                    && (domain == "All" || domain == null || o.LogName == null || o.LogName != null && o.LogName.Contains(domain))
                                    && (o.Type != "userMessage")
                                    && (workflowNameFilter == null || workflowNameFilter == "All" || o.WfVersion.WfDisplayName.DisplayName == workflowNameFilter)
                                    && (status == null || o.Status.ToLower() == status.ToString().ToLower())
                                    && (idGroupChild == 0 || (o.GroupChild != null && ((o.GroupChild.Id == idGroupChild && o.GroupChild.Type != "User")
                                        || (o.GroupChild.GroupParent != null && o.GroupChild.GroupParent.Id == idGroupChild && o.GroupChild.GroupParent.Type == "Group")))
                                    || ((Guid.TryParse(o.WindowsIdentity, out wfGuid) && o.WindowsIdentity == o.LogName) && o.GroupChild.Id == idGroupChild)))
                            .ToListAsync();
                    lstCompleted = completedWf;
                    lstFaulted = await _flowsterContext.WfTimestamp.AsNoTracking()
                            .Include(i => i.GroupChild)
                            .ThenInclude(i => i.GroupParent)
                            .Where(o =>
                                    o.Status == WorkflowStateEnum.UnhandledException.ToString()
                                    && o.TaskId == null
                                    && (o.ApprovalId == null)
                                    && (o.Timestamp > (workflowStartFilter == null ? DateTime.MinValue : workflowStartFilter))
                                    && (o.Timestamp < (workflowEndFilter == null ? DateTime.MaxValue : workflowEndFilter))
                                    && (o.UserId == (user == null ? o.UserId : user.Identifier))
                                    && (domain == "All" || domain == null || o.LogName == null || o.LogName != null && o.LogName.Contains(domain))
                                    && (o.Type != "userMessage")
                                    && (workflowNameFilter == null || workflowNameFilter == "All" || o.WfVersion.WfDisplayName.DisplayName == workflowNameFilter)
                                    && (status == null || o.Status.ToLower() == status.ToString().ToLower())
                                    && (idGroupChild == 0 || (o.GroupChild != null && ((o.GroupChild.Id == idGroupChild && o.GroupChild.Type != "User")
                                        || (o.GroupChild.GroupParent != null && o.GroupChild.GroupParent.Id == idGroupChild && o.GroupChild.GroupParent.Type == "Group"))) || ((Guid.TryParse(o.WindowsIdentity, out wfGuid) && o.WindowsIdentity == o.LogName) && o.GroupChild.Id == idGroupChild)))
                            .ToListAsync();
                    // Ties on WorkflowStarted keep this Pending, OnHold, Completed, Faulted order,
                    // because the final OrderByDescending is a stable sort.
                    workflowStartList = lstPending.Concat(lstOnHold).Concat(lstCompleted).Concat(lstFaulted).ToList();
                }
                else
                {
                    lstPending = await _flowsterContext.WfTimestamp.AsNoTracking()
                            .Include(i => i.GroupChild)
                            .ThenInclude(i => i.GroupParent)
                            .Where(o =>
                                    (o.Status == WorkflowStateEnum.Pending.ToString() || o.Status == WorkflowStateEnum.Started.ToString())
                                    && o.TaskId == null
                                    && (o.ApprovalId == null)
                                    && (o.Timestamp > (workflowStartFilter == null ? DateTime.MinValue : workflowStartFilter))
                                    && (o.Timestamp < (workflowEndFilter == null ? DateTime.MaxValue : workflowEndFilter))
                                    && (o.UserId == (user == null ? o.UserId : user.Identifier))
                                    && (domain == "All" || domain == null || o.LogName == null || o.LogName != null && o.LogName.Contains(domain))
                                    && (o.Type != "userMessage")
                                    && (workflowNameFilter == null || workflowNameFilter == "All" || o.WfVersion.WfDisplayName.DisplayName == workflowNameFilter)
                                    && (status == null || o.Status.ToLower() == status.ToString().ToLower()))
                            .ToListAsync();
                    lstOnHold = await _flowsterContext.WfTimestamp.AsNoTracking()
                            .Include(i => i.GroupChild)
                            .ThenInclude(i => i.GroupParent)
                            .Where(o =>
                                    o.Status == WorkflowStateEnum.OnHold.ToString()
                                    && o.TaskId == null
                                    && (o.ApprovalId == null)
                                    && (o.Timestamp > (workflowStartFilter == null ? DateTime.MinValue : workflowStartFilter))
                                    && (o.Timestamp < (workflowEndFilter == null ? DateTime.MaxValue : workflowEndFilter))
                                    && (o.UserId == (user == null ? o.UserId : user.Identifier))
                                    && (domain == "All" || domain == null || o.LogName == null || o.LogName != null && o.LogName.Contains(domain))
                                    && (o.Type != "userMessage")
                                    && (workflowNameFilter == null || workflowNameFilter == "All" || o.WfVersion.WfDisplayName.DisplayName == workflowNameFilter)
                                    && (status == null || o.Status.ToLower() == status.ToString().ToLower()))
                            .ToListAsync();
                    lstCompleted = completedWf;
                    lstFaulted = await _flowsterContext.WfTimestamp.AsNoTracking()
                            .Include(i => i.GroupChild)
                            .ThenInclude(i => i.GroupParent)
                            .Where(o =>
                                    o.Status == WorkflowStateEnum.UnhandledException.ToString()
                                    && o.TaskId == null
                                    && (o.ApprovalId == null)
                                    && (o.Timestamp > (workflowStartFilter == null ? DateTime.MinValue : workflowStartFilter))
                                    && (o.Timestamp < (workflowEndFilter == null ? DateTime.MaxValue : workflowEndFilter))
                                    && (o.UserId == (user == null ? o.UserId : user.Identifier))
                                    && (domain == "All" || domain == null || o.LogName == null || o.LogName != null && o.LogName.Contains(domain))
                                    && (o.Type != "userMessage")
                                    && (workflowNameFilter == null || workflowNameFilter == "All" || o.WfVersion.WfDisplayName.DisplayName == workflowNameFilter)
                                    && (status == null || o.Status.ToLower() == status.ToString().ToLower()))
                            .ToListAsync();
                    workflowStartList = lstPending.Concat(lstOnHold).Concat(lstCompleted).Concat(lstFaulted).ToList();
                }
                #endregion
            }

            #endregion

            // Each row must already carry a WfVersion. Both its version id and its display name id
            // must be in the non-deleted lists read above, otherwise First throws and the whole
            // report fails.
            workflowStartList.ForEach(o =>
            {
                o.WfVersion.WfDisplayName = displayNames.First(x => x.Id == o.WfVersion.WfDisplayNameId);
                o.WfVersion = versions.First(x => x.Id == o.WfVersion.Id);
            });

            var wfs = workflowStartList.Select(o => new WorkflowReportingDto()
            {
                ApprovalId = o.ApprovalId.GetValueOrDefault(),
                Id = o.Id,
                WorkflowTrackingId = o.TrackingKey,
                ActivityDisplayName = o.Type == "action" ? o.ActivityInstanceState : "Not Applicable",
                LogName = o.LogName,
                Status = o.Status,
                WorkflowName = o.WfVersion.WfDisplayName.DisplayName,
                WfVersionName = o.WfVersion.Name,
                WorkflowStarted = o.Timestamp,
                WorkflowCompleted = o.Type == "userMessage" ? (DateTime?)null : DateTime.MinValue,
                WorkflowOn = o.WfVersion.IsActive ? "Active" : "Archive",
                IsApprovalAvailable = o.ApprovalId != null ? true : false,
                User = o.UserId,
                GroupChild = o.GroupChild,
                GroupParent = o.GroupChild != null && o.GroupChild.GroupParent != null ? o.GroupChild.GroupParent : o.GroupChild,
                ErrorReportingData = o.ErrorReportingData
            }).ToList().OrderByDescending(o => o.WorkflowStarted);

            return wfs.ToList();
        }
#endif

        /// <summary>
        /// Upserts one parameter, matched by Name, into the JSON list stored on the LoggingView row
        /// for this timestamp. If no row exists, one is created.
        /// </summary>
        public async Task<bool> UpdateReportingParameter(int timestampId, ReportingParameter parameter)
        {
            try
            {
                var loggingView = await _flowsterContext.LoggingView.FirstOrDefaultAsync(a => a.TimestampId == timestampId);
                if (loggingView == null)
                {
                    LoggingView view = new LoggingView { TimestampId = timestampId, ParametersData = JsonConvert.SerializeObject(new List<ReportingParameter> { parameter }) };
                    await _flowsterContext.LoggingView.AddAsync(view);
                }
                else
                {
                    string paramteJsonData;

                    if (!string.IsNullOrWhiteSpace(loggingView.ParametersData))
                    {
                        var existingParams = JsonConvert.DeserializeObject<List<ReportingParameter>>(loggingView.ParametersData);
                        var existingParam = existingParams.FirstOrDefault(a => a.Name == parameter.Name);

                        if (existingParam != null)
                        {
                            // Only these four fields are copied, so the stored Id and any other
                            // fields of the existing entry are kept.
                            existingParam.ShowSentValue = parameter.ShowSentValue;
                            existingParam.ShowDisplayValue = parameter.ShowDisplayValue;
                            existingParam.IsVisible = parameter.IsVisible;
                            existingParam.DisplayName = parameter.DisplayName;
                        }
                        else
                        {
                            existingParams.Add(parameter);
                        }
                        paramteJsonData = JsonConvert.SerializeObject(existingParams);
                    }
                    else
                    {
                        paramteJsonData = JsonConvert.SerializeObject(new List<ReportingParameter> { parameter });
                    }

                    loggingView.ParametersData = paramteJsonData;
                }
                // EF Core writes nothing when ParametersData serializes to the same text, so false
                // here means nothing changed, not that the call failed.
                return await _flowsterContext.SaveChangesAsync() > 0 ? true : false;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("Administration error: UpdateReportingParameter: ", e);
                throw e;
            }
        }

        /// <summary>
        /// Renames the parameter with this Id. It returns false without writing when the timestamp
        /// has no LoggingView row, or when no parameter has this id, because the re-serialized text
        /// is then unchanged.
        /// </summary>
        public async Task<bool> UpdateReportingParameterDN(int timestampId, int paramId, string dispName)
        {
            try
            {
                var loggingView = await _flowsterContext.LoggingView.FirstOrDefaultAsync(a => a.TimestampId == timestampId);
                if (loggingView != null)
                {
                    string paramteJsonData = string.Empty;

                    if (!string.IsNullOrWhiteSpace(loggingView.ParametersData))
                    {
                        var existingParams = JsonConvert.DeserializeObject<List<ReportingParameter>>(loggingView.ParametersData);
                        var existingParam = existingParams.FirstOrDefault(a => a.Id == paramId);
                        if (existingParam != null)
                        {
                            existingParam.DisplayName = dispName;
                        }
                        paramteJsonData = JsonConvert.SerializeObject(existingParams);
                    }
                    // A blank ParametersData is stored back as an empty string.
                    loggingView.ParametersData = paramteJsonData;

                    return (await _flowsterContext.SaveChangesAsync()) > 0;
                }
                return false;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("Administration error: UpdateReportingParameterDN: ", e);
                throw e;
            }
        }
    }
}
