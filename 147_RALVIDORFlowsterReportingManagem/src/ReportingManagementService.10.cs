using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        public async Task<DashboardWfCounterVM> GetDashboardWfCounterInfoForUser(DashboardWfCounterInfoDto counterInfo)
        {
            try
            {
                var model = new DashboardWfCounterVM();

                GC.Collect();

                var existingWfs = await _flowsterContext.WfDisplayName.AsNoTracking()
                                                        .Where(o => o.IsDeleted != true)
                                                        .Include(o => o.WfVersion)
                                                        .ThenInclude(o => o.WfTimestamp)
                                                        .ToListAsync();

                // Runs in memory after the load. A workflow counts as existing only if some
                // timestamp under any of its versions, deleted versions included, is not a
                // snippet.
                existingWfs = existingWfs.Where(o => o.WfVersion
                                                      .SelectMany(oo => oo.WfTimestamp)
                                                      .Where(ooo => ooo.IsSnippet != true)
                                                      .Any())
                                         .ToList();

                // Active means a non-deleted version holds a default timestamp. This count is
                // taken from the already filtered existing list, so snippet-only workflows never
                // count as active.
                int activeWfs = existingWfs.Where(o => o.WfVersion
                                                        .Where(oo => oo.IsDeleted != true)
                                                        .SelectMany(oo => oo.WfTimestamp)
                                                        .Any(ooo => ooo.IsDefault))
                                           .Count();

                // Counts Running log rows rather than distinct workflows, so two concurrent runs
                // of one workflow add 2.
                var runningWfs = await _flowsterContext.WfLog.AsNoTracking()
                                                             .Where(o => o.WorkflowStatusId == WorkflowStateEnum.Started)
                                                             .CountAsync();

                var licenseInfo = await _licenseManagementService.GetLicenseInfo();

                model.ExistingWfs = existingWfs.Count();
                // Existing workflows are shown against the licence limit.
                model.TotalExistingWfs = licenseInfo.MaxWorkflows;
                model.ActiveWfs = activeWfs;
                // Active workflows are shown against the existing count, not against a licence
                // figure.
                model.TotalActiveWfs = model.ExistingWfs;
                model.RunningWfs = runningWfs;

                existingWfs = null;

                return model;
            }
            catch (System.Exception ex)
            {
                await _loggingService.LogException("Administration error: GetDashboardWfCounterInfoForUser: ", ex);

                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        public async Task<DashboardWfStatusVM> GetDashboardWfStatusInfoForUser(DashboardWfStatusInfoDto model)
        {
            try
            {
                var result = new DashboardWfStatusVM();

                GC.Collect();

                // Pending and Running runs are excluded from both figures. Aborted, Error and
                // Crashed all count as errors.
                var statuses = new List<WorkflowStateEnum?> { WorkflowStateEnum.Completed, WorkflowStateEnum.Aborted, WorkflowStateEnum.RuntimeError, WorkflowStateEnum.UnhandledException };
                var errorStatuses = new List<WorkflowStateEnum?> { WorkflowStateEnum.Aborted, WorkflowStateEnum.RuntimeError, WorkflowStateEnum.UnhandledException };

                var logsQuery = _flowsterContext.WfLog.AsNoTracking()
                                                      .Where(o => statuses.Contains(o.WorkflowStatusId));
                if (model.UserId != null) logsQuery = logsQuery.Where(o => o.IdGroupChild == model.UserId.Value);
                // Zero means no date bound. For example, IntervalDays 7 keeps runs ending within
                // the last 7 days of UTC now. A negative value puts the bound in the future.
                if (model.IntervalDays != 0)
                {
                    var dateFrom = DateTime.UtcNow;
                    dateFrom = dateFrom.AddDays(model.IntervalDays * -1);
                    logsQuery = logsQuery.Where(o => o.EndTimestamp >= dateFrom);
                }

                // Both counts share the user and date filters and run as separate queries.
                result.Completed = await logsQuery.Where(o => o.WorkflowStatusId == WorkflowStateEnum.Completed)
                                                  .CountAsync();

                result.Error = await logsQuery.Where(o => errorStatuses.Contains(o.WorkflowStatusId))
                                               .CountAsync();

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetDashboardWfStatusInfoForUser: ", ex);

                throw;
            }
        }

#if LEFT_OUT // called by nothing in the project; these read WfLog members (WorkflowName, StartTimestampEx, EndTimestampEx), a RjobLog set and types (DashboardWorkflowInfoVM, WfLogCleanParameter, RjobLog, RjobLogRequestParameter, WfLogVM, WfLogRequestParameter, ToMMap, LoadDateTime) that exist nowhere in it
        public async Task<List<KeyValuePair<DateTime, int>>> GetDashboardTransactionForUser(DateTime? start, DateTime? end)
        {
            try
            {
                var result = new List<KeyValuePair<DateTime, int>>();

                // Stays {null, null} unless both start and end are given. A single bound therefore
                // applies no date filter.
                var loadStartEndDate = new DateTime?[2];
                if (start != null && end != null)
                {
                    loadStartEndDate[0] = start.Value;
                    loadStartEndDate[1] = end.Value;
                }

                GC.Collect();

                // Only Pending, Completed and Error runs are counted, and their per-day counts are
                // summed into one entry per day.
                await LoadLogsWorker(result, WorkflowStateEnum.Pending, loadStartEndDate);
                await LoadLogsWorker(result, WorkflowStateEnum.Completed, loadStartEndDate);
                await LoadLogsWorker(result, WorkflowStateEnum.RuntimeError, loadStartEndDate);

                // Keeps the 10 latest days, then sorts them oldest first. With days 1 to 15
                // present, days 6 to 15 are returned.
                var _result = result
                    .OrderByDescending(o => o.Key.Year)
                    .ThenByDescending(o => o.Key.Month)
                    .ThenByDescending(o => o.Key.Day)
                    .Take(10)
                    .OrderBy(i => i.Key.Year)
                    .ThenBy(i => i.Key.Month)
                    .ThenBy(i => i.Key.Day)
                    .ToList();

                result.Clear();
                result = null;

                return _result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetDashboardTransactionForUser: ", ex);

                throw;
            }
        }

        /// <summary>
        /// Groups by name, so separate workflows sharing a WorkflowName are counted together. Only
        /// Completed runs count.
        /// </summary>
        public async Task<List<DashboardWorkflowInfoVM>> GetDashboardMostExecutedWfInfoForUser(int topWorkFlows)
        {
            try
            {
                var result = new List<DashboardWorkflowInfoVM>();

                GC.Collect();

                var wfs = await _flowsterContext.WfLog.AsNoTracking()
                                                      .Where(o => o.WorkflowStatusId == WorkflowStateEnum.Completed)
                                                      .GroupBy(o => o.WorkflowName)
                                                      .Select(o => new { 
                                                                           WorkflowName = o.Key,
                                                                           Transaction = o.Count()
                                                                       })
                                                      .OrderByDescending(o => o.Transaction)
                                                      .Take(topWorkFlows)
                                                      .ToListAsync();

                wfs.ForEach(transaction => result.Add(new DashboardWorkflowInfoVM(){ WorkflowName = transaction.WorkflowName, Transaction = transaction.Transaction }));

                GC.Collect();

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetDashboardMostExecutedWfInfoForUser: ", ex);

                throw;
            }
        }

        /// <summary>
        /// Running logs are never removed. With no filters set, every other log is deleted. Returns
        /// the row count from SaveChangesAsync.
        /// </summary>
        public async Task<int> CleanWfLog(WfLogCleanParameter parameter)
        {
            var wfLogs = _flowsterContext.WfLog.AsNoTracking()
                                               .Where(o => o.WorkflowStatusId != WorkflowStateEnum.Started);
            if (parameter.Status != null) wfLogs = wfLogs.Where(o => o.WorkflowStatusId == parameter.Status);
            // Each range applies only when both of its bounds are set. A log must lie wholly
            // inside the range: it must start at or after Start and end at or before End.
            if (parameter.Start != null && parameter.End != null) wfLogs = wfLogs.Where(o => o.StartTimestamp >= parameter.Start && o.EndTimestamp <= parameter.End);
            if (parameter.StartEX != null && parameter.EndEX != null) wfLogs = wfLogs.Where(o => o.StartTimestampEx >= parameter.StartEX && o.EndTimestampEx <= parameter.EndEX);

            var wfLogsResult = await wfLogs.ToListAsync();
            _flowsterContext.WfLog.RemoveRange(wfLogsResult);

            return await _flowsterContext.SaveChangesAsync();
        }

        public async Task<List<RjobLog>> GetRjobLog(RjobLogRequestParameter parameter)
        {
            var rjobs = _flowsterContext.RjobLog.AsNoTracking()
                                           .Where(a=>a.FromTimestamp<parameter.fromdate && a.ToTimestamp>parameter.todate);
            // A non-numeric Status throws FormatException.
            if (parameter.Status != null) rjobs = rjobs.Where(o => o.Status == int.Parse(parameter.Status));
            // Substring match on the id's text, so "12" matches 12, 112 and 1205.
            if (parameter.Rjob != null) rjobs = rjobs.Where(o=>o.IdRjob.ToString().Contains(parameter.Rjob));
            if (!string.IsNullOrEmpty(parameter.Keyword)) rjobs = rjobs.Where(o=>o.LogFile.Contains(parameter.Keyword));



            return await rjobs.ToListAsync();
        }

        public async Task<List<WfLogVM>> GetWfLog(WfLogRequestParameter parameter)
        {
            var wfLogs = _flowsterContext.WfLog.AsNoTracking()
                                               .Where(o => o.WorkflowStatusId != WorkflowStateEnum.Started);
            // These are the same filter rules as in CleanWfLog.
            if (parameter.Status != null) wfLogs = wfLogs.Where(o => o.WorkflowStatusId == parameter.Status);
            if (parameter.Start != null && parameter.End != null) wfLogs = wfLogs.Where(o => o.StartTimestamp >= parameter.Start && o.EndTimestamp <= parameter.End);
            if (parameter.StartEX != null && parameter.EndEX != null) wfLogs = wfLogs.Where(o => o.StartTimestampEx >= parameter.StartEX && o.EndTimestampEx <= parameter.EndEX);

            var wfLogsResult = await wfLogs.ToListAsync();
            return wfLogsResult.ToMMapList(o => o.ToMMap<WfLog, WfLogVM>());
        }

        #region Work
        /// <summary>
        /// Adds this state's per-day counts into the caller's list, merging into existing days.
        /// Only end timestamps are loaded, and they are grouped in memory.
        /// </summary>
        private async Task LoadLogsWorker(List<KeyValuePair<DateTime, int>> result, WorkflowStateEnum wfState, DateTime?[] loadStartEndDate)
        {
            var wfsQuery = _flowsterContext.WfLog.AsNoTracking()
                                                 .Where(o => o.WorkflowStatusId == wfState);

            // Both bounds are inclusive on EndTimestamp.
            if (loadStartEndDate != null && loadStartEndDate[0] != null && loadStartEndDate[1] != null) wfsQuery = wfsQuery.Where(o => o.EndTimestamp >= loadStartEndDate[0] && o.EndTimestamp <= loadStartEndDate[1]);

            var wfs = await wfsQuery.Select(o => o.EndTimestamp)
                                     .ToListAsync();

            // Grouping by year, month and day drops the time of day.
            var wfsDateGroup = wfs.GroupBy(o => new { Year = o.Year, Month = o.Month, Day = o.Day });
            foreach (var wf in wfsDateGroup)
            {
                var existingDate = result.FirstOrDefault(o => o.Key.Date == wf.Key.Year.LoadDateTime(wf.Key.Month, wf.Key.Day));
                // A miss returns the default pair, whose Key is default(DateTime), and a new day
                // is added.
                if (existingDate.Key == default(DateTime))
                    result.Add(new KeyValuePair<DateTime, int>(wf.Key.Year.LoadDateTime(wf.Key.Month, wf.Key.Day), wf.Count()));
                else
                    result[result.IndexOf(existingDate)] = new KeyValuePair<DateTime, int>(wf.Key.Year.LoadDateTime(wf.Key.Month, wf.Key.Day), (result[result.IndexOf(existingDate)].Value + wf.Count()));
            }

        }
        #endregion
#endif
    }
}
