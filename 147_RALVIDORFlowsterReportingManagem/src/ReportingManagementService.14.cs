using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {

        /// <summary>
        /// Returns two pairs in a fixed order, "Completed" then "Failed". Each count is taken from
        /// its own query over WfLog, so a row can be counted by both. Any failure is logged and
        /// rethrown to the caller.
        /// </summary>
        public async Task<List<KeyValuePair<string, int>>> GetSuccessfulVsFailedCount()
        {
            List<KeyValuePair<string, int>> countList = new List<KeyValuePair<string, int>>();
            try
            {
                // The list holds nullable enums so that Contains can be matched against the
                // nullable WorkflowStatusId in the query.
                List<WorkflowStateEnum?> statuses = new List<WorkflowStateEnum?>
                {
                    WorkflowStateEnum.Completed,
                    WorkflowStateEnum.RuntimeError,
                    WorkflowStateEnum.UnhandledException,
                    WorkflowStateEnum.Expired
                };

                var completedResults = await _flowsterContext.WfLog.AsNoTracking().Where(wl => (int?)wl.WorkflowStatusId == (int?)WorkflowStateEnum.Completed).ToListAsync();
                countList.Add(new KeyValuePair<string, int>("Completed", completedResults.Count));
                var failedResults = await _flowsterContext.WfLog.AsNoTracking().Where(wl => statuses.Contains(wl.WorkflowStatusId)).ToListAsync();
                countList.Add(new KeyValuePair<string, int>("Failed", failedResults.Count));

                return countList;
            }
            catch (Exception e)
            {

                await _loggingService.LogException($"{nameof(GetSuccessfulVsFailedCount)}()", e);
                throw;
            }
        }

#if LEFT_OUT // called by nothing in the project; reads a model that isn't this one (WfVersion StageId/StateId/IsActive/LockUser, WfLogTimestampView with WorkflowLogTimestampDto members, UsergroupUser, WfActivity, _groupChildRepository, AppliedFilterModel, ReportingSortColumnEnum.ApprovalAsc)
        /// <summary>
        /// Builds one page of report rows plus a description of the filters applied. Empty or null
        /// string filters are ignored. If anything in the try block throws, the error is logged and
        /// the result comes back with no rows and TotalCount 0. AppliedFilter and RecentWorkflow
        /// keep whatever was set before the failure.
        /// </summary>
        public async Task<WorkflowReportingVM> Get(string workflowNameFilter,
            string userFilter,
            string domain,
            WorkflowStateEnum? status,
            DateTime? workflowEndFilter,
            DateTime? workflowStartFilter,
            string trackingValue,
            string parameterValue,
            bool showApprovalActivity,
            string approvedByUser,
            bool showApproval,
            ReportingSortColumnEnum sortColumn,
            int pageSize,
            int pageNumber)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            _loggingService.LogMessage($"{DateTime.Now}: Execution Started: ReportingManagementService-Get.");

            var result = new WorkflowReportingVM() { AppliedFilter = new AppliedFilterModel() };

            try
            {
                #region Recent Workflow
                int? recentWorkflowActiveVersionId = null;
                int? recentWorkflowCheckedOutVersionId = null;

                // An active version uses the same StateId 4 and empty-stage rule that is applied
                // to row versions further down.
                var recentWorkflowActiveVersion = await _flowsterContext.WfVersion.FirstOrDefaultAsync(v => v.IsActive == true &&
                     v.StateId == 4 && (v.StageId == null || v.StageId == 0));

                if (recentWorkflowActiveVersion != null)
                    recentWorkflowActiveVersionId = recentWorkflowActiveVersion.Id;

                //find currently checked-out workflow for specific user
                if (!string.IsNullOrEmpty(approvedByUser))
                {
                    // A checked-out version is looked up only when approvedByUser is set, and only
                    // among versions locked by that user.
                    var recentWorkflowCheckedOutVersion = await _flowsterContext.WfVersion.FirstOrDefaultAsync(v => v.IsActive == true &&
                      v.StateId == 2 && v.LockUser == approvedByUser);

                    if (recentWorkflowCheckedOutVersion != null)
                        recentWorkflowCheckedOutVersionId = recentWorkflowCheckedOutVersion.Id;
                }

                int? recentWorkflowVersionId;
                // When both ids exist, the higher one is used. For example, active 12 and
                // checked-out 15 gives 15. When neither exists, no recent workflow is reported.
                if (recentWorkflowActiveVersionId == null && recentWorkflowCheckedOutVersionId == null)
                    recentWorkflowVersionId = null;
                else if (recentWorkflowActiveVersionId != null && recentWorkflowCheckedOutVersionId == null)
                    recentWorkflowVersionId = recentWorkflowActiveVersionId;
                else if (recentWorkflowActiveVersionId == null && recentWorkflowCheckedOutVersionId != null)
                    recentWorkflowVersionId = recentWorkflowCheckedOutVersionId;
                else
                    recentWorkflowVersionId = recentWorkflowActiveVersionId > recentWorkflowCheckedOutVersionId ?
                              recentWorkflowActiveVersionId : recentWorkflowCheckedOutVersionId;

                if (recentWorkflowVersionId != null)
                {
                    // The interpolated values in FromSql are sent as parameters, not spliced into
                    // the SQL text. Only top-level runs (ParentId null) in one of the listed
                    // in-progress states are matched.
                    await _flowsterContext.WfLogTimestampView.FromSql($@"Select * from dbo.vwWorkflowLogTimeStamp vlts where vlts.WfVersionId = {recentWorkflowVersionId}
                    and (vlts.WorkflowStatusId = {(int)WorkflowStateEnum.RetrievingFiles}
                    or vlts.WorkflowStatusId = {(int)WorkflowStateEnum.RetrievingFilesForApproval}
                    or vlts.WorkflowStatusId = {(int)WorkflowStateEnum.DeliveringFilesForApproval}
                    or vlts.WorkflowStatusId = {(int)WorkflowStateEnum.DeliveringFiles}
                    or vlts.WorkflowStatusId = {(int)WorkflowStateEnum.Persisted}
                    or vlts.WorkflowStatusId = {(int)WorkflowStateEnum.Scanning})
                    and (vlts.ParentId is null)").LoadAsync();

                    var recentWorkflow = _flowsterContext.WfLogTimestampView.FirstOrDefault();
                    if (recentWorkflow != null)
                    {
                        result.RecentWorkflow = new WorkflowLogTimestampDto()
                        {
                            Activity = recentWorkflow.Activity,
                            ActivityColour = recentWorkflow.ActivityColour,
                            ApprovalInfo = recentWorkflow.ApprovalInfo,
                            ApprovalUser = recentWorkflow.ApprovalUser,
                            Elapsed = recentWorkflow.Elapsed,
                            ElapsedText = recentWorkflow.ElapsedText,
                            ExitStatus = recentWorkflow.ExitStatus,
                            StatusDesc = recentWorkflow.StatusDesc,
                            TimestampId = recentWorkflow.TimestampId,
                            WfInstanceId = recentWorkflow.WfInstanceId,
                            WfVersionId = recentWorkflow.WfVersionId,
                            WorkflowHdid = recentWorkflow.WorkflowHdid,
                            WorkflowName = recentWorkflow.WorkflowName
                        };
                    }
                }
            
                _flowsterContext.WfLogTimestampView.Load();

                #endregion

                #region Filters

                if (!string.IsNullOrEmpty(workflowNameFilter))
                    result.AppliedFilter.WorkflowName = workflowNameFilter;

                if (!string.IsNullOrEmpty(userFilter))
                    result.AppliedFilter.User = userFilter;

                // The dictionary indexer throws if the status has no description. That lands in
                // the outer catch and returns an empty report.
                if (status != null)
                    result.AppliedFilter.Status = _parametersManagementService.GetWorkflowStateDescDictionary()[(int)status.Value];

                // The display text shows "..." for a missing bound. If only one bound is given,
                // the other is widened to DateTime.MinValue or DateTime.MaxValue, so the range
                // test in the view query still keeps an open end. For example, start 1 March with
                // no end gives "... " as the end text and matches every run from 1 March on.
                if (!(workflowEndFilter is null && workflowStartFilter is null))
                {
                    result.AppliedFilter.WorkflowStartTimeText = workflowStartFilter is null ? "..." : ((DateTime)workflowStartFilter).ToString(GlobalConstants.WorkflowReportingDateFilterFormat);
                    result.AppliedFilter.WorkflowEndTimeText = workflowEndFilter is null ? "..." : ((DateTime)workflowEndFilter).ToString(GlobalConstants.WorkflowReportingDateFilterFormat);

                    workflowStartFilter = workflowStartFilter is null ? DateTime.MinValue : workflowStartFilter;
                    workflowEndFilter = workflowEndFilter is null ? DateTime.MaxValue : workflowEndFilter;
                }

                //tracking value
                if (!String.IsNullOrEmpty(trackingValue))
                {
                    result.AppliedFilter.TrackingValue = trackingValue;
                }

                //parameter value
                if (!String.IsNullOrEmpty(parameterValue))
                {
                    result.AppliedFilter.ParameterValue = parameterValue;
                }

                //approval info
                if (showApproval)
                {
                    if (!String.IsNullOrEmpty(approvedByUser))
                    {
                        result.AppliedFilter.Approver = approvedByUser;
                    }

                    if (showApprovalActivity)
                    {
                        // The descriptions are joined with ", ". For example, "Approve A" and
                        // "Approve B" give "Approve A, Approve B". An empty list leaves
                        // ApprovalActivity unset.
                        var approvalActivities = _flowsterContext.WfActivity.ToList().Where(a => a.ApprovalTokenId > 0).ToList();
                        if (approvalActivities != null)
                        {
                            if (approvalActivities.Count == 1)
                            {
                                result.AppliedFilter.ApprovalActivity = approvalActivities.FirstOrDefault().Description;
                            }
                            else if (approvalActivities.Count > 1)
                            {
                                var approvalActivitiesStr = approvalActivities[0].Description;
                                for (int ii = 1; ii < approvalActivities.Count; ii++)
                                {
                                    approvalActivitiesStr += ", " + approvalActivities[ii].Description;
                                }
                                result.AppliedFilter.ApprovalActivity = approvalActivitiesStr;
                            }
                        }
                    }
                }

                #endregion Filters

                #region Sort

                // True only for the ascending workflow, date, status, elapsed and user columns.
                // ApprovalAsc leaves this false.
                result.AppliedFilter.SortAsc = sortColumn == ReportingSortColumnEnum.ASCName ||
                                         sortColumn == ReportingSortColumnEnum.ASCExecAt ||
                                         sortColumn == ReportingSortColumnEnum.ASCStatus ||
                                         sortColumn == ReportingSortColumnEnum.ASCDuration ||
                                         sortColumn == ReportingSortColumnEnum.ASCExecBy;

                // The label comes from the enum's description. Any value not listed gives an empty
                // label.
                switch (sortColumn)
                {
                    case ReportingSortColumnEnum.ASCName:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.ASCName.GetDescription();
                        break;
                    case ReportingSortColumnEnum.DESCName:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.DESCName.GetDescription();
                        break;
                    case ReportingSortColumnEnum.ASCExecAt:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.ASCExecAt.GetDescription();
                        break;
                    case ReportingSortColumnEnum.DESCExecAt:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.DESCExecAt.GetDescription();
                        break;
                    case ReportingSortColumnEnum.ASCStatus:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.ASCStatus.GetDescription();
                        break;
                    case ReportingSortColumnEnum.DESCStatus:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.DESCStatus.GetDescription();
                        break;
                    case ReportingSortColumnEnum.ASCDuration:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.ASCDuration.GetDescription();
                        break;
                    case ReportingSortColumnEnum.DESCDuration:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.DESCDuration.GetDescription();
                        break;
                    case ReportingSortColumnEnum.ASCExecBy:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.ASCExecBy.GetDescription();
                        break;
                    case ReportingSortColumnEnum.DESCExecBy:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.DESCExecBy.GetDescription();
                        break;
                    case ReportingSortColumnEnum.ApprovalAsc:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.ApprovalAsc.GetDescription();
                        break;
                    case ReportingSortColumnEnum.ApprovalDesc:
                        result.AppliedFilter.SortColumn = ReportingSortColumnEnum.ApprovalDesc.GetDescription();
                        break;
                    default:
                        result.AppliedFilter.SortColumn = "";
                        break;
                }

                #endregion Sort

                // This query is deferred, so the tracking filter below can still add conditions
                // before it runs. All conditions are combined with AND. The User text is matched
                // as a substring by both userFilter and domain. With showApprovalActivity set,
                // Activity must contain approvedByUser.
                var vwWorkflowLogTimestampView = _flowsterContext.WfLogTimestampView
                                                   .Where(a => (showApproval == false || (showApproval && a.ApprovalTokenId != null))
                                                               && (string.IsNullOrEmpty(approvedByUser) || a.ApprovalUser == approvedByUser)
                                                               && (string.IsNullOrEmpty(userFilter) || a.User.Contains(userFilter))
                                                               && (string.IsNullOrEmpty(domain) || a.User.Contains(domain))
                                                               && (string.IsNullOrEmpty(workflowNameFilter) || a.WorkflowName.Contains(workflowNameFilter))
                                                               && (status == null || a.WorkflowStatusId == (short)status)
                                                               && (string.IsNullOrEmpty(parameterValue) || (a.ParmData != null && a.ParmData.Contains(parameterValue)))
                                                               && (a.StartTime >= workflowStartFilter && a.StartTime <= workflowEndFilter)
                                                               && (showApprovalActivity == false || (showApprovalActivity == true && a.Activity.Contains(approvedByUser))));

                #region Tracking Filter

                //if it has tracking value filter
                if (!String.IsNullOrEmpty(trackingValue))
                {
                    // A malformed tracking value is logged and skipped here so the rest of the
                    // report still runs. Filters already added for earlier keys stay in place.
                    try
                    {
                        Dictionary<string, string> trackingValueDict = new Dictionary<string, string>();
                        // Expects a JSON object that maps a tracking name to comma-separated
                        // values. For example, {"Region":"North,South"} keeps runs whose instance
                        // has a Region item equal to North or South. Values are not trimmed, so
                        // "North, South" looks for " South". Each key adds another condition, so
                        // all keys must match. A null value makes Split throw, which ends up in
                        // the catch below.
                        trackingValueDict = JsonConvert.DeserializeObject<Dictionary<string, string>>(trackingValue);
                        foreach (var kv in trackingValueDict)
                        {
                            var valueList = kv.Value.Split(',');
                            {
                                var trackingItemIds = _flowsterContext.WfTrackingItem.AsNoTracking()
                                                                                  .Where(tracking => tracking.Name == kv.Key && valueList.Contains(tracking.Value))
                                                                                  .Select(tracking => tracking.WfInstanceId)
                                                                                  .ToList();

                                // Once any tracking key is applied, rows with no WfInstanceId are
                                // always excluded. The instance ids for each key are fetched by
                                // their own query.
                                vwWorkflowLogTimestampView = vwWorkflowLogTimestampView.Where(a => a.WfInstanceId != null && trackingItemIds.Contains((int)a.WfInstanceId));
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        await _loggingService.LogMessage($"{nameof(ReportingManagementService)}-{nameof(Get)}: The format of trackingValue isn't correct. It's not a JSON string.");
                        await _loggingService.LogException($"{nameof(Get)}()", exception);
                    }

                }

                #endregion Tracking Filter

                // query
                var vwWorkflowLogTimestampList = vwWorkflowLogTimestampView.ToList();

                // Sort
                #region Sort
                switch (sortColumn)
                {

                    // ApprovalAsc and ApprovalDesc have no case here, so they fall to the default
                    // of newest start first, like any other unlisted value.
                    case ReportingSortColumnEnum.ASCName:
                        vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.OrderBy(a => a.WorkflowName).ToList();
                        break;
                    case ReportingSortColumnEnum.DESCName:
                        vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.OrderByDescending(a => a.WorkflowName).ToList();
                        break;
                    case ReportingSortColumnEnum.ASCExecAt:
                        vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.OrderBy(a => a.StartTime).ToList();
                        break;
                    case ReportingSortColumnEnum.DESCExecAt:
                        vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.OrderByDescending(a => a.StartTime).ToList();
                        break;
                    case ReportingSortColumnEnum.ASCStatus:
                        vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.OrderBy(a => a.WorkflowStatusId).ToList();
                        break;
                    case ReportingSortColumnEnum.DESCStatus:
                        vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.OrderByDescending(a => a.WorkflowStatusId).ToList();
                        break;
                    case ReportingSortColumnEnum.ASCDuration:
                        vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.OrderBy(a => a.Elapsed).ToList();
                        break;
                    case ReportingSortColumnEnum.DESCDuration:
                        vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.OrderByDescending(a => a.Elapsed).ToList();
                        break;
                    case ReportingSortColumnEnum.ASCExecBy:
                        vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.OrderBy(a => a.User).ToList();
                        break;
                    case ReportingSortColumnEnum.DESCExecBy:
                        vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.OrderByDescending(a => a.User).ToList();
                        break;
                    default:
                        vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.OrderByDescending(a => a.StartTime).ToList();
                        break;
                }

                #endregion Sort

                // total Count
                result.TotalCount = vwWorkflowLogTimestampList.Count();

                // Pagination
                vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
                // The page was cut just above. For example, pageNumber 3 with pageSize 20 skips 40
                // rows and keeps 20. TotalCount was taken before the cut, so it counts every
                // matching row. Tracking headers are built from the names of all tracking items,
                // not just those on this page.
                result.TrackingHeaders = _flowsterContext.WfTrackingItem.Select(x => x.Name).Distinct().OrderBy(x => x).ToList();

                // Run users and approvers from this page only are gathered into one list. The same
                // name may appear twice, which does not change the Contains lookup.
                var userNames = vwWorkflowLogTimestampList.Where(a => a.User != null).Select(a => a.User).Distinct().ToList();
                userNames.AddRange(vwWorkflowLogTimestampList.Where(a => a.ApprovalUser != null).Select(a => a.ApprovalUser).Distinct());

                var approvalActivityDescriptions = await _flowsterContext.WfActivity.Where(wf => wf.ApprovalTokenId > 0).Select(a => a.Description).ToListAsync();
                // This replaces any ApprovalActivity set in the filter region, whatever the
                // showApproval and showApprovalActivity flags were. It joins with "," and no
                // space.
                result.AppliedFilter.ApprovalActivity = string.Join(",", approvalActivityDescriptions.ToArray());
                var users = await _flowsterContext.UsergroupUser.AsNoTracking().Where(ug => userNames.Contains(ug.Username)).ToListAsync();

                // Application and security group entries are loaded once and then matched in
                // memory for each row.
                var groupChilds = _flowsterContext.GroupChild.AsNoTracking().Where(gc => (gc.GroupChildTypeId == (short)GroupChildTypeEnum.ApplicationGroup ||
                                                                                          gc.GroupChildTypeId == (short)GroupChildTypeEnum.SecurityGroup)).ToList();

                var wfVersionIds = vwWorkflowLogTimestampList.Where(vw => vw.WfVersionId != null).Select(vw => (int)vw.WfVersionId).ToList();
                // Only versions with StateId 4, a positive WfInstanceId and no stage are kept.
                // Rows whose version fails this test get no tracking items and FromParameter "No".
                var wfVersions = await _flowsterContext.WfVersion.AsNoTracking().Where(v => v.StateId == 4 && v.WfInstanceId > 0
                                                                                            && (v.StageId == null || v.StageId == 0)
                                                                                            && wfVersionIds.Contains(v.Id)).ToListAsync();
                var wfInstanceIds = wfVersions.Select(v => v.WfInstanceId).ToList();
                
                // FromParameter is "Yes" when the row's instance has a version marked
                // IsDefaultInstance.
                var wfDefaultVersions = _flowsterContext.WfVersion.AsNoTracking().Where(v => v.IsDefaultInstance == true && wfInstanceIds.Contains(v.WfInstanceId)).ToList();

                var wfTrackingItemLookup = await _flowsterContext.WfTrackingItem.Where(wti => wfInstanceIds.Contains(wti.WfInstanceId)).ToListAsync();
                var wfTrackingByInstanceId = wfTrackingItemLookup
                    .GroupBy(item => item.WfInstanceId)
                    .ToDictionary(wfInstanceTracking => wfInstanceTracking.Key, wfInstanceTracking => wfInstanceTracking.ToList());

                // Grouping by Id before ToDictionary keeps duplicate ids from throwing; the first
                // version per id is used.
                var wfVersionLookup = wfVersions.GroupBy(v => v.Id).ToDictionary(g => g.Key, g => g.First());
                var dataList = new List<WorkflowReportingDto>();

                foreach (var workflowLogTimestampVW in vwWorkflowLogTimestampList)
                {
                    string approvalUserDesc = "";
                    // The approver is matched by username. If that user belongs to several groups,
                    // the first membership found supplies the group name. Approvers with no
                    // membership get an empty ApprovalInfo.
                    var approvalUserList = users.FirstOrDefault(x => x.Username == workflowLogTimestampVW.ApprovalUser);

                    if (approvalUserList != null)
                    {
                        var groupChild = groupChilds.FirstOrDefault(gc => gc.Id == approvalUserList.UsergroupId);

                        if (groupChild != null)
                            approvalUserDesc = groupChild.Name + " ";

                        approvalUserDesc += workflowLogTimestampVW.ApprovalUser;
                    }

                    // The cast throws when WfVersionId is null. That exception is caught by the
                    // outer handler, which empties the whole report.
                    wfVersionLookup.TryGetValue((int)workflowLogTimestampVW.WfVersionId, out var resultFromLookup);
                    List<WfTrackingItem> wfTracking = null;

                    if (resultFromLookup != null)
                        wfTrackingByInstanceId.TryGetValue(resultFromLookup.WfInstanceId, out wfTracking);

                    // When no version was found for the row, no default version matches and
                    // FromParameter is "No".
                    var wfDefaultVersion = wfDefaultVersions.FirstOrDefault(v => v.WfInstanceId == resultFromLookup?.WfInstanceId);

                    dataList.Add(
                        new WorkflowReportingDto()
                        {
                            TrackingItems = wfTracking,
                            WfInstanceId = workflowLogTimestampVW.WfInstanceId,
                            WfTimestampId = workflowLogTimestampVW.TimestampId,
                            WorkflowName = workflowLogTimestampVW.WorkflowName,
                            WorkflowStartTime = workflowLogTimestampVW.StartTime,
                            WorkflowEndTime = workflowLogTimestampVW.EndTime,
                            Elapsed = workflowLogTimestampVW.Elapsed,
                            Status = _parametersManagementService.GetWorkflowStateDescDictionary()[(int)workflowLogTimestampVW.WorkflowStatusId],
                            ExitStatus = workflowLogTimestampVW.ExitStatus,
                            User = workflowLogTimestampVW.User,
                            Activity = workflowLogTimestampVW.Activity,
                            ApprovalInfo = approvalUserDesc,
                            FromParameter = wfDefaultVersion is null ? "No" : "Yes"
                        });
                }
                result.ReportingDtos = dataList;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(Get)}()", ex);
                result.ReportingDtos = new List<WorkflowReportingDto>();
                result.TotalCount = 0;
            }

            // Timing is logged after the try block, so it is recorded on failure as well as on
            // success.
            sw.Stop();
            var diff = sw.Elapsed;
            _loggingService.LogMessage($"{DateTime.Now}: Execution time for ReportingManagementService-Get {diff.TotalMilliseconds} milliseconds.");
            _loggingService.LogMessage($"{DateTime.Now}: Execution Ended: ReportingManagementService-Get.");

            return result;
        }
#endif

#if LEFT_OUT // called by nothing in the project; reads members of another model (VersionTypeEnum, WfVersion.IsDefaultInstance, WorkflowReportingDto.WorkflowName/Status/...)
        /// <summary>
        /// Returns report rows whose WfVersionId equals the numeric value of VersionTypeEnum.Active
        /// or VersionTypeEnum.CheckedOut. It returns null, not an empty list, both when nothing
        /// matches and after a logged failure, so callers must check for null. Paging works as in
        /// Get: pageNumber 2 with pageSize 10 returns rows 11 to 20.
        /// </summary>
        public async Task<List<WorkflowReportingDto>> GetByVersionType(int pageSize, int pageNumber)
        {
            try
            {
                var vwWorkflowLogTimestampList = _flowsterContext.WfLogTimestampView
                                                   .Where(a => a.WfVersionId == (int)VersionTypeEnum.Active || a.WfVersionId == (int)VersionTypeEnum.CheckedOut)
                                                   .ToList();

                if (vwWorkflowLogTimestampList != null && vwWorkflowLogTimestampList.Any())
                {
                    var groups = vwWorkflowLogTimestampList.GroupBy(vw => vw.ParentId).ToList();
                    foreach (var group in groups)
                    {
                        if (group.Key != null)
                        {
                            var wfLogTimestampView = await _flowsterContext.WfLogTimestampView.FindAsync(group.Key);
                            if (wfLogTimestampView != null)
                            {
                                group.Prepend(wfLogTimestampView);
                            }
                        }
                    }

                    // Pagination
                    vwWorkflowLogTimestampList = vwWorkflowLogTimestampList.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();

                    var userNames = vwWorkflowLogTimestampList.Where(a => a.User != null).Select(a => a.User).Distinct().ToList();
                    userNames.AddRange(vwWorkflowLogTimestampList.Where(a => a.ApprovalUser != null).Select(a => a.ApprovalUser).Distinct());

                    // Memberships are fetched once for every user and approver on the page.
                    var users = _flowsterContext.UsergroupUser.AsNoTracking().Where(ug => userNames.Contains(ug.Username)).ToList();

                    var wfVersionIds = vwWorkflowLogTimestampList.Where(vw => vw.WfVersionId != null).Select(vw => (int)vw.WfVersionId).ToList();
                    // The same version filter as in Get applies here: StateId 4, a positive
                    // WfInstanceId and no stage.
                    var wfVersions = _flowsterContext.WfVersion.AsNoTracking().Where(v => v.StateId == 4 && v.WfInstanceId > 0
                                                                                    && (v.StageId == null || v.StageId == 0)
                                                                                    && wfVersionIds.Contains(v.Id)).ToList();
                    var wfInstanceIds = wfVersions.Select(v => v.WfInstanceId).ToList();
                    var wfDefaultVersions = _flowsterContext.WfVersion.AsNoTracking().Where(v => v.IsDefaultInstance == true && wfInstanceIds.Contains(v.WfInstanceId)).ToList();

                    var wfTrackingItemLookup = _flowsterContext.WfTrackingItem.Where(wti => wfInstanceIds.Contains(wti.WfInstanceId)).ToList();
                    var wfTrackingByInstanceId = wfTrackingItemLookup
                        .GroupBy(item => item.WfInstanceId)
                        .ToDictionary(wfInstanceTracking => wfInstanceTracking.Key, wfInstanceTracking => wfInstanceTracking.ToList());

                    // Grouping by Id before ToDictionary keeps duplicate ids from throwing here as
                    // well.
                    var wfVersionLookup = wfVersions.GroupBy(v => v.Id).ToDictionary(g => g.Key, g => g.First());

                    var dataList = new List<WorkflowReportingDto>();

                    foreach (var workflowLogTimestampVW in vwWorkflowLogTimestampList)
                    {
                        string approvalUserDesc = "";
                        var approvalUserList = users.FirstOrDefault(x => x.Username == workflowLogTimestampVW.ApprovalUser);

                        if (approvalUserList != null)
                        {
                            // The group is fetched through the repository once for each row that
                            // has a matched approver, instead of being loaded up front as in Get.
                            // The cast assumes UsergroupId is set.
                            var groupChild = await _groupChildRepository.GetAsync((int)approvalUserList.UsergroupId);

                            if (groupChild != null)
                                approvalUserDesc = groupChild.Name + " ";

                            approvalUserDesc += workflowLogTimestampVW.ApprovalUser;
                        }

                        // A null WfVersionId makes this cast throw, and the catch below then
                        // returns null.
                        wfVersionLookup.TryGetValue((int)workflowLogTimestampVW.WfVersionId, out var resultFromLookup);
                        List<WfTrackingItem> wfTracking = null;

                        if (resultFromLookup != null)
                            wfTrackingByInstanceId.TryGetValue(resultFromLookup.WfInstanceId, out wfTracking);

                        var wfDefaultVersion = wfDefaultVersions.FirstOrDefault(v => v.WfInstanceId == resultFromLookup?.WfInstanceId);

                        dataList.Add(
                            new WorkflowReportingDto()
                            {
                                TrackingItems = wfTracking,
                                WfInstanceId = workflowLogTimestampVW.WfInstanceId,
                                WfTimestampId = workflowLogTimestampVW.TimestampId,
                                WorkflowName = workflowLogTimestampVW.WorkflowName,
                                WorkflowStartTime = workflowLogTimestampVW.StartTime,
                                WorkflowEndTime = workflowLogTimestampVW.EndTime,
                                Elapsed = workflowLogTimestampVW.Elapsed,
                                Status = _parametersManagementService.GetWorkflowStateDescDictionary()[(int)workflowLogTimestampVW.WorkflowStatusId],
                                ExitStatus = workflowLogTimestampVW.ExitStatus,
                                User = workflowLogTimestampVW.User,
                                Activity = workflowLogTimestampVW.Activity,
                                ApprovalInfo = approvalUserDesc,
                                FromParameter = wfDefaultVersion is null ? "No" : "Yes"
                            });
                    }
                    return dataList;

                }
                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(GetByVersionType)}()", ex);
                return null;
            }
        }
#endif
    }

}
