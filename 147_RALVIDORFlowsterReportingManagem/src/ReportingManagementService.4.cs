/*
 * Builds reporting views from the Flowster database context. It searches tracking values for a
 * user mention, builds filtered summaries of pending workflows and execution logs, and resolves a
 * workflow timestamp id to its filename or version name. The filtered summaries first get a sorted
 * page of rows and a filtered count from the filtering helpers, then add data to each row with
 * lookups against related tables. Every query here uses AsNoTracking. Summary errors are logged
 * and rethrown, while the mention search logs them and returns an empty list.
 */
using System.Linq;
using System.Threading.Tasks;
using System;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using Newtonsoft.Json;
using System.Globalization;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Helpers;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        /// <summary>
        /// Matches the username, ignoring case, as a substring of every tracking item value, so an
        /// empty username matches every value. For each match it runs one more query for the
        /// workflow log with the same WfGuid to get the display name and timestamp. If any match
        /// has no log, wr is null and the whole call falls into the catch.
        /// </summary>
        public async Task<List<WorkflowLog>> GetTrackingMentions(string username)
        {
            try
            {
                var trackings = new List<WorkflowLog>();
                var mentions = _flowsterContext.WfTrackingItemValue
                    .Include(x => x.WfTrackingItem)
                    .AsNoTracking()
                    .Where(x => x.Value.ToLower().Contains(username.ToLower()));
                foreach (var mention in mentions)
                {
                    var guid = mention.WfTrackingItem.WfGuid;
                    var wr = await _flowsterContext.WfLog
                        .Include(x => x.WfTimestamp)
                        .ThenInclude(x => x.WfVersion)
                        .ThenInclude(x => x.WfDisplayName)
                        .AsNoTracking()
                        .FirstOrDefaultAsync(x => x.WfGuid == guid);

                    trackings.Add(new WorkflowLog()
                    {
                        LogEntry = mention.Value,
                        WorkflowName = wr.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                        WorkflowTimestamp = wr.WfTimestamp.Timestamp.ToString()
                    });
                }

                return trackings;
            }
            catch (Exception ex)
            {
                // A failure gives the same empty list as finding no mentions, so callers cannot
                // tell the two apart.
                _loggingService.LogException(nameof(GetTrackingMentions) + "()", ex);
                return new List<WorkflowLog>();
            }
        }

        public async Task<WorkflowPendingVM> PendingReportingSummaryFiltered(WorkflowPendingFiltersVM filter)
        {
            // This call is outside the try, so its exceptions reach the caller without being
            // logged here.
            var filterdPendings = await GetFilteredPending(filter);

            WorkflowPendingVM response = new WorkflowPendingVM
            {
                TotalCount = 0,
                WorkflowPendings = new List<PendingReportingDto>()
            };

            try
            {
                foreach (var pws in filterdPendings.SortedWfPending)
                {
                    int? WfTSId = pws.WfId;
                    var WorkflowDisplayName = await GetWorkflowDisplayNameByTimestampId(WfTSId);
                    // Resolves the version name with two queries: timestamp to version id, then
                    // version id to name.
                    var WorkflowVersion = await GetWorkflowVersionByTimestampId(WfTSId);

                    // Name, RuntimeGroup and RuntimeBinding use synchronous lookups, and the
                    // null-conditional access leaves each one null when no row matches the id.
                    PendingReportingDto pendingReporting = new PendingReportingDto()
                    {
                        Id = pws.Id,
                        Name = _flowsterContext.WfTimestamp.FirstOrDefault(wt => wt.Id == pws.WfId)?.Filename,
                        Version = WorkflowVersion,
                        SubmittedAt = pws.SubmittedAt,
                        RuntimeGroup = _flowsterContext.RuntimeGroup.FirstOrDefault(rg => rg.Id == pws.RuntimeGroupId)?.GroupName,
                        RuntimeBinding = _flowsterContext.RuntimeBinding.FirstOrDefault(rb => rb.Id == pws.RuntimeBindingId)?.Endpoint,
                    };
                    response.WorkflowPendings.Add(pendingReporting);
                }
                // TotalCount takes the helper's FilteredCount, not the number of rows added to
                // WorkflowPendings.
                response.TotalCount = filterdPendings.FilteredCount;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: WorkflowReportingSummary: ", ex);
                throw ex;
            }

            return response;
        }

        public async Task<WorkflowReportingVM> WorkflowReportingSummaryFiltered(WorkflowReportingSummaryFiltersVM filter)
        {
            WorkflowReportingVM response = new WorkflowReportingVM();

            try
            {
                // Only ExecutionLogs and RunningWorkflows produce data. Any other report type
                // returns the WorkflowReportingVM created above with its default values.
                switch (filter.ReportType)
                {
                    case ReportType.ExecutionLogs:
                        response = await WorkflowReportingExecutionLogs(filter);
                        break;

                    case ReportType.RunningWorkflows:
                        response = await WorkflowReportingRunningWorkflows(filter);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: WorkflowReportingSummary: ", ex);
                throw ex;
            }


            return response;
        }

        /// <summary>
        /// Builds one DTO for each log in the filtered, sorted page. The lookup tables and the
        /// instance list are loaded once before the loop, but translation and parameter fetching
        /// still run once per log.
        /// </summary>
        private async Task<WorkflowReportingVM> WorkflowReportingExecutionLogs(WorkflowReportingSummaryFiltersVM filter)
        {
            var response = new WorkflowReportingVM
            {
                TotalCount = 0,
                WorkflowReports = new List<WorkflowReportingDto>()
            };

            try
            {
                var processedModel = await GetFilteredSortedGuids(filter, null);
                var workflowReports = new List<WorkflowReportingDto>();

                // A null language id skips version translation, so the untranslated names are
                // used.
                int? userLanguageId = await _userManagementService.GetUserLanguageId();

                // Maps instance id text to PendingTimer for instances blocked on a persist-until
                // bookmark. GroupBy on Id followed by LastOrDefault keeps one row per id, so Add
                // never hits a duplicate key. The list has no ordering, so which row counts as
                // last is not defined.
                Dictionary<string, DateTime?> persistUntilWfs = new Dictionary<string, DateTime?>();
                (await _flowsterContext.InstancesTable.AsNoTracking()
                    .Where(x => x.BlockingBookmarks.StartsWith("RALVIDORPersistUntil"))
                    .ToListAsync())
                    .GroupBy(x => x.Id)
                    .Select(x => x.LastOrDefault())
                    .ToList()
                    .ForEach(x => persistUntilWfs.Add(x.Id.ToString(), x.PendingTimer));

                // Works the same way for waiting-for-event bookmarks. The stored keyword is the
                // bookmark text from character index 22 onward.
                Dictionary<string, string> waitingForEvent = new Dictionary<string, string>();
                (await _flowsterContext.InstancesTable.AsNoTracking()
                    .Where(x => x.BlockingBookmarks.StartsWith("RALVIDORWaitingForEvent"))
                    .ToListAsync())
                    .GroupBy(x => x.Id)
                    .Select(x => x.LastOrDefault())
                    .ToList()
                    .ForEach(x => waitingForEvent.Add(x.Id.ToString(), x.BlockingBookmarks.Substring(22)));

                // Parameters are shown by default. They are hidden only when a saved configuration
                // has an ExecutionLogsColumns section whose DisplayValues resolves below zero. For
                // example, -1 hides them, 0 shows them, and a configuration without that section
                // shows them.
                var showParameters = true;
                // A null UserId is passed as -1 to look up the configuration.
                var parameterConfiguration = await GetDataTableConfiguration(filter.UserId ?? -1, DataTableSection.ExecutionLogs, DataTableType.Parameters);
                if (!String.IsNullOrWhiteSpace(parameterConfiguration))
                {
                    var config = JsonConvert.DeserializeObject<RALVIDOR.Flowster.Web.Models.Reporting.DataTableParametersConfiguration>(parameterConfiguration);

                    if ((config?.ExecutionLogsColumns?.DisplayValues ?? -1) < 0)
                    {                        
                        // Without this check, a configuration missing ExecutionLogsColumns would
                        // become -1 through the null fallbacks and hide the parameters.
                        if(config?.ExecutionLogsColumns != null)
                        {
                            showParameters = false;
                        }
                    }
                }

                // Loads every instance row once, so HasState below is an in-memory search rather
                // than one query per log.
                var hasState = _flowsterContext.InstancesTable.AsNoTracking().OrderBy(x => x.LastUpdated).ToList();

                foreach (var log in processedModel.SortedWfLog)
                {
                    WfVersion version = log.WfTimestamp.WfVersion;
                    if (userLanguageId != null)
                    {
                        // Translates one version per call. Name, Version and Category then come
                        // from the translated version, while ID_WF_DisplayName still comes from
                        // the untranslated one.
                        version = (await _userManagementService.TranslateVersions(new List<WfVersion> { version }, (int)userLanguageId, true, false)).FirstOrDefault();
                    }

                    // ExecDuration is a zero TimeSpan while EndTimestamp is unset. Timestamp is
                    // formatted with the invariant culture. User joins domain and identifier with
                    // a backslash, for example "CORP" and "jdoe" give "CORP\jdoe".
                    var wfReporting = new WorkflowReportingDto()
                    {
                        Name = version.WfDisplayName.DisplayName,
                        GUID = log.WfGuid,
                        IsApproval = log.Type == "approval",
                        HasTrackingData = log.GroupChild.WfTrackingItem != null,
                        ExecDuration = log.EndTimestamp.HasValue ? log.EndTimestamp.Value - log.StartTimestamp : new TimeSpan(0),
                        ExecStatus = log.Data,
                        ExecTime = log.StartTimestamp,
                        User = log.GroupChild.Domain + "\\" + log.GroupChild.Identifier,
                        Version = version.Name,
                        Timestamp = log.WfTimestamp.Timestamp.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture),
                        ExecEnd = log.EndTimestamp,
                        ID_WF_Timestamp = log.IdWfTimestamp,
                        Persisted = log.Persisted ?? false,
                        Category = version.WfDisplayName?.Category?.Name,
                        ID_WF_DisplayName = log.WfTimestamp.WfVersion.WfDisplayName.Id,
                        WorkflowStatusId = log.WorkflowStatusId,
                        PersistedUntil = persistUntilWfs.ContainsKey(log.WfGuid) ? persistUntilWfs[log.WfGuid] : null,
                        EventKeyword = waitingForEvent.ContainsKey(log.WfGuid) ? waitingForEvent[log.WfGuid] : null,
                        HasState = hasState.Exists(x => x.Id.ToString() == log.WfGuid)
                    };


                    if (showParameters)
                    {
                        // Fetches the parameters for each row's timestamp and keeps only those
                        // marked visible.
                        var ps = await GetReportingParametersForTimestamp(wfReporting.ID_WF_Timestamp);
                        wfReporting.ReportingParameters = ps.Where(a => a.IsVisible).ToList();
                    }

                    workflowReports.Add(wfReporting);
                }
                // As with pending workflows, TotalCount is the helper's filtered count, not
                // workflowReports.Count.
                response.TotalCount = processedModel.FilteredCount;
                response.WorkflowReports = workflowReports;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: WorkflowReportingExecutionLogs: ", ex);
                throw ex;
            }

            return response;
        }

        /// <summary>
        /// Returns the timestamp's Filename, or null when the id is null or no timestamp row has
        /// that id.
        /// </summary>
        public async Task<string> GetWorkflowDisplayNameByTimestampId(int? wfTSId)
        {
            if (wfTSId == null)
            {
                return null;
            }

            var workflowDisplayName = await _flowsterContext.WfTimestamp.AsNoTracking()
                .Where(x => x.Id == wfTSId.Value)
                .Select(x => x.Filename)
                .FirstOrDefaultAsync();            

            // This null check returns the same value the final return would give.
            if (workflowDisplayName == null)
            {   
                return null;
            }

            return workflowDisplayName;
        }

        /// <summary>
        /// Returns the version name for a timestamp id in two steps: timestamp to IdWfVersion, then
        /// version row to Name. It returns null for a null id.
        /// </summary>
        public async Task<string> GetWorkflowVersionByTimestampId(int? wfTSId)
        {
            if (wfTSId == null)
            {
                return null;
            }

            var wfIdVersion = await _flowsterContext.WfTimestamp.AsNoTracking()
                .Where(x => x.Id == wfTSId.Value)
                .Select(x => x.IdWfVersion)
                .FirstOrDefaultAsync();
            // When no timestamp row matches, FirstOrDefaultAsync gives 0 here, and the next lookup
            // then returns null unless a version with id 0 exists.
            int version = wfIdVersion;

            var workflowVersion = await _flowsterContext.WfVersion.AsNoTracking()
                .Where(wv => wv.Id == version)
                .Select(wv => wv.Name)
                .FirstOrDefaultAsync();

            return workflowVersion;
        }
    }
}
