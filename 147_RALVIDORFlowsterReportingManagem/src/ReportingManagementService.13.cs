// <editor-fold>
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.UserManagementService;
// </editor-fold>
namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        #region Methods

        // Description: showApprovalActivity is a bool indicating whether a summary of Approval activitys 
        // should be retrieved.
        public async Task<List<WorkflowReportingDto>> WorkflowReportingSummary(int? workflowNameFilter, string userFilter,
            string status, ReportingSortColumnEnum sortCol, string workflowStartFilter, string workflowEndFilter, bool showApproval,
            bool? showOnlyRequiredInput, long? draw, int pageNumber, int pageSize, WorkflowTrackingValuesEnum? trackingValue, ParameterValuesFilterDto paramValue, string domain, int? idGroupChild, bool showApprovalActivity) {

            // Declared outside the try block; each entry pairs one log row with the timestamp row
            // found for it, and the list is filled only after filtering, sorting and paging.
            List<WorkflowLogTimestampDto> workflowsLogs = new List<WorkflowLogTimestampDto>();

            try {

                List<WorkflowReportingDto> workflowsReportingSummary = new List<WorkflowReportingDto>();

                // Starts from persisted log rows only, read without change tracking and with their
                // timestamp and group child loaded, so the filters and DTO constructors further
                // down can read those navigations.
                var wfLog = _flowsterContext.WfLog
                                  .AsNoTracking()
                                  .Include(x => x.WfTimestamp)
                                  .Include(x => x.GroupChild)
                                  .Where(wl => wl.Persisted == true);
                // Timestamp rows come with their version, the version's display name and their
                // logs loaded; the Select is an identity projection that keeps the query's type
                // the same as the other timestamp queries.
                var wfTimestamp = _flowsterContext.WfTimestamp
                                        .AsNoTracking()
                                        .Include(x => x.WfVersion)
                                        .Include(x => x.WfVersion.WfDisplayName)
                                        .Include(x => x.WfLog)
                                        .Select(wr => wr);
                // The inner join drops any log whose IdWfTimestamp matches no timestamp row; this
                // query keeps the log side of each matched pair.
                var joinedTable = wfLog.Join(wfTimestamp,
                                    wl => wl.IdWfTimestamp,
                                    wr => wr.Id,
                                    (wl, wr) => wl);

                // The same join projected to the timestamp side, giving one row per matched log,
                // so a timestamp shared by several logs appears several times.
                var joinedTableWithConfiguration = wfLog.Join(wfTimestamp,
                                    wl => wl.IdWfTimestamp,
                                    wr => wr.Id,
                                    (wl, wr) => wr);

                // Same join as above, limited to logs whose Type is exactly "action".
                var actionLogs = from wl in wfLog
                                 join wr in wfTimestamp on wl.IdWfTimestamp equals wr.Id
                                 where wl.Type == "action"
                                 select wl;

                var actionConfiguration = from wl in wfLog
                                          join wr in wfTimestamp on wl.IdWfTimestamp equals wr.Id
                                          where wl.Type == "action"
                                          select wr;

                // Action logs further limited to those whose timestamp has
                // ContainsApprovalActivity set to true.
                var approvalLogs = (from wl in wfLog
                                    join wr in wfTimestamp on wl.IdWfTimestamp equals wr.Id
                                    where wl.Type == "action"
                                    select wl)
                                   .Where(a => a.WfTimestamp.ContainsApprovalActivity == true);

                // Timestamp side of the approval join, with ContainsApprovalActivity tested on the
                // timestamp row itself.
                var approvalConfiguration = (from wl in wfLog
                                             join wr in wfTimestamp on wl.IdWfTimestamp equals wr.Id
                                             where wl.Type == "action"
                                             select wr)
                                            .Where(a => a.ContainsApprovalActivity == true);

                // Both log and timestamp queries start as the unrestricted joins, which is also
                // what the showApproval branch below assigns again.
                var workflowsReportingSummaryLogs = joinedTable;
                var WorkflowsReportingSummaryConfiguration = joinedTableWithConfiguration;

                // With showApproval true, logs of every type are kept; with false, only "action"
                // logs and their timestamps remain.
                if (showApproval == true) {
                    workflowsReportingSummaryLogs = joinedTable;

                    WorkflowsReportingSummaryConfiguration = joinedTableWithConfiguration;

                } else {

                    workflowsReportingSummaryLogs = actionLogs;

                    WorkflowsReportingSummaryConfiguration = actionConfiguration;
                }

                // Applied after the showApproval choice, so it overrides it: showApproval false
                // with showApprovalActivity true still yields only approval-bearing action logs,
                // never the plain action set.
                if (showApprovalActivity) {
                    workflowsReportingSummaryLogs = approvalLogs;

                    WorkflowsReportingSummaryConfiguration = approvalConfiguration;

                }

                // Holds the log query and the timestamp query that travel together through every
                // filter and sort step.
                Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> objectList2;
                bool orderByStart = false;

                // Every branch applies the same filter chain from the inside out: name, then user
                // with domain, status, end time, start time, tracking value, group child, then
                // parameter values; only the outermost sort call differs between branches.
                switch (sortCol) {
                    case ReportingSortColumnEnum.Name:
                        // Each filter takes the tuple produced by the one nested inside it, so
                        // FilterName, which receives the two separate queries, must stay
                        // innermost.
                        objectList2 = SortASCName(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(FilterEndTime(FilterStatus(FilterUser(
                        FilterName(workflowsReportingSummaryLogs, WorkflowsReportingSummaryConfiguration, workflowNameFilter),
                        userFilter, domain), status, false), workflowEndFilter), workflowStartFilter), trackingValue), idGroupChild),
                        paramValue));
                        break;

                    // Descending counterpart of the name branch; the filter chain and its
                    // arguments are identical.
                    case ReportingSortColumnEnum.NameDescending:
                        objectList2 = SortDESCName(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(FilterEndTime(FilterStatus(FilterUser(
                        FilterName(workflowsReportingSummaryLogs, WorkflowsReportingSummaryConfiguration, workflowNameFilter),
                        userFilter, domain), status, false), workflowEndFilter), workflowStartFilter), trackingValue), idGroupChild),
                        paramValue));
                        break;

                    // Sorts the filtered result ascending by executor.
                    case ReportingSortColumnEnum.ExecutedBy:
                        objectList2 = SortASCExecBy(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(FilterEndTime(FilterStatus(FilterUser(
                        FilterName(workflowsReportingSummaryLogs, WorkflowsReportingSummaryConfiguration, workflowNameFilter),
                        userFilter, domain), status, false), workflowEndFilter), workflowStartFilter), trackingValue), idGroupChild),
                        paramValue));
                        break;

                    case ReportingSortColumnEnum.ExecutedByDescending:
                        objectList2 = SortDESCExecBy(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(FilterEndTime(FilterStatus(FilterUser(
                        FilterName(workflowsReportingSummaryLogs, WorkflowsReportingSummaryConfiguration, workflowNameFilter),
                        userFilter, domain), status, false), workflowEndFilter), workflowStartFilter), trackingValue), idGroupChild),
                        paramValue));
                        break;

                    // Sorts the filtered result ascending by execution time.
                    case ReportingSortColumnEnum.ExecutedAt:
                        objectList2 = SortASCExecAt(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(FilterEndTime(FilterStatus(FilterUser(
                        FilterName(workflowsReportingSummaryLogs, WorkflowsReportingSummaryConfiguration, workflowNameFilter),
                        userFilter, domain), status, false), workflowEndFilter), workflowStartFilter), trackingValue), idGroupChild),
                        paramValue));
                        break;

                    case ReportingSortColumnEnum.ExecutedAtDescending:
                        objectList2 = SortDESCExecAt(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(FilterEndTime(FilterStatus(FilterUser(
                        FilterName(workflowsReportingSummaryLogs, WorkflowsReportingSummaryConfiguration, workflowNameFilter),
                        userFilter, domain), status, false), workflowEndFilter), workflowStartFilter), trackingValue), idGroupChild),
                        paramValue));
                        break;

                    // Sorts the filtered result ascending by duration.
                    case ReportingSortColumnEnum.Duration:
                        objectList2 = SortASCDuration(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(FilterEndTime(FilterStatus(FilterUser(
                        FilterName(workflowsReportingSummaryLogs, WorkflowsReportingSummaryConfiguration, workflowNameFilter),
                        userFilter, domain), status, false), workflowEndFilter), workflowStartFilter), trackingValue), idGroupChild),
                        paramValue));
                        break;

                    case ReportingSortColumnEnum.DurationDescending:
                        objectList2 = SortDESCDuration(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(FilterEndTime(FilterStatus(FilterUser(
                        FilterName(workflowsReportingSummaryLogs, WorkflowsReportingSummaryConfiguration, workflowNameFilter),
                        userFilter, domain), status, false), workflowEndFilter), workflowStartFilter), trackingValue), idGroupChild),
                        paramValue));
                        break;

                    // Any other sort value gets no sort call here; orderByStart makes the paging
                    // step below order by StartTimestamp instead.
                    default:
                        objectList2 = FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(FilterEndTime(FilterStatus(FilterUser(
                        FilterName(workflowsReportingSummaryLogs, WorkflowsReportingSummaryConfiguration, workflowNameFilter),
                        userFilter, domain), status, false), workflowEndFilter), workflowStartFilter), trackingValue), idGroupChild),
                        paramValue);
                        orderByStart = true;
                        break;
                }

                // Paging is zero-based: pageSize 10 and pageNumber 2 skip 20 rows and take rows 21
                // to 30. The Any keeps only logs whose timestamp is still present in the filtered
                // timestamp query, and row order here is whatever the sort method produced.
                if (!orderByStart) {
                    // ToList loads the page first; the DTO construction then runs in memory, with
                    // FirstOrDefault looking up each loaded log's timestamp in the filtered
                    // timestamp query.
                    workflowsLogs = objectList2.Item1
                        .Where(x => objectList2.Item2.Any(t => t.Id == x.IdWfTimestamp))
                        .Skip(pageSize * pageNumber)
                        .Take(pageSize)
                        .ToList()
                        .Select(x => new WorkflowLogTimestampDto(x, objectList2.Item2.FirstOrDefault(t => t.Id == x.IdWfTimestamp)))
                        .ToList();
                } else {
                    // Default ordering is ascending StartTimestamp, applied before Skip and Take
                    // so that pages are cut from a stable order.
                    workflowsLogs = objectList2.Item1
                        .Where(x => objectList2.Item2.Any(t => t.Id == x.IdWfTimestamp))
                        .OrderBy(a => a.StartTimestamp)
                        .Skip(pageSize * pageNumber)
                        .Take(pageSize)
                        .ToList()
                        .Select(x => new WorkflowLogTimestampDto(x, objectList2.Item2.FirstOrDefault(t => t.Id == x.IdWfTimestamp)))
                        .ToList();
                }

                // Each log and timestamp pair from the page becomes one reporting DTO, built from
                // the pair's Item2 and Item1 in that order, keeping page order.
                workflowsReportingSummary.AddRange(
                    from w in workflowsLogs
                    select new WorkflowReportingDto(w.Item2, w.Item1)
                    );

                // An empty list is returned when no log passes the filters or the page lies past
                // the end.
                return workflowsReportingSummary;
            } catch (Exception e) {
                // The exception is logged with the method name before it is rethrown, so callers
                // still see the failure after it has been recorded.
                await _loggingService.LogException("Administration error: WorkflowReportingSummary: ", e);
                throw e;
            }
        }
        #endregion
    }
}
