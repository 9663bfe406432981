/*
 * Builds one page of a workflow execution report. It joins workflow log rows to their timestamp
 * rows and narrows both sides by approval mode, then by a fixed chain of filters, and sorts by the
 * requested column. It then pages the log side while keeping only logs whose timestamp survived
 * filtering. Both sides stay as a pair of deferred queries that run only at the count and the
 * foreach. Each page row is then enriched with its version (translated when the user has a
 * language), a tracking lookup and the executing user, and mapped to a WorkflowReportingDto. Any
 * exception is logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Globalization;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        #region Functions
        /// <summary>
        ///     Gets all Workflow reportings.
        /// </summary>
        /// <returns>A list of Workflow reportings</returns>
        public async Task<WorkflowReportingVM> GetWorkflowReportingSummary(string approvedByUser, bool showApprovalActivity, bool showApproval,
                                                                            string domain, string userFilter, string workflowNameFilter,
                                                                            string workflowStartFilter, string workflowEndFilter,
                                                                            Guid? status, string trackingValue,
                                                                            int pageSize, int pageNumber,
                                                                            ReportingSortColumnEnum sortColumn,
                                                                            string parameterValue)
        {
            // Everything below, including the user lookup, the filter chain and the per-row
            // queries, runs inside this block, so any failure is logged once with the same prefix
            // and then rethrown to the caller.
            try
            {
                // Base log query without change tracking. It requests each log's timestamp, that
                // timestamp's version, display name and category, plus the log's group child;
                // nothing runs against the database yet.
                var _logsQuery = _flowsterContext.WfLog
                    .AsNoTracking()
                    .Include(w => w.WfTimestamp)
                        .ThenInclude(v => v.WfVersion)
                    .ThenInclude(d => d.WfDisplayName)
                    .ThenInclude(c => c.Category)
                    .Include(w => w.GroupChild);
                // Base timestamp query without change tracking. It requests version, display name,
                // category and display name translations, plus the related log and its group
                // child. It is only ever used as the inner side of the joins below.
                var _timestampsQuery = _flowsterContext.WfTimestamp
                    .AsNoTracking()
                    .Include(w => w.WfVersion)
                        .ThenInclude(w => w.WfDisplayName)
                        .ThenInclude(c => c.Category)
                    .Include(w => w.WfVersion)
                        .ThenInclude(w => w.WfDisplayName)
                        .ThenInclude(o => o.WfDisplayNameTranslations)
                    .Include(w => w.WfLog)
                    .Include(w => w.WfLog)
                    .ThenInclude(w => w.GroupChild);

                // Both stay null until one of the four approval branches assigns them, and every
                // branch assigns both before the filter chain reads them.
                IQueryable<WfLog> _approvalLogsList = null;
                IQueryable<WfTimestamp> _approvalTimestampsList = null;

                // Stays -1 when approvedByUser is null or empty, and that value is what
                // FilterApprovalUser receives in that case.
                var approvedByUserGroupChildId = -1;
                if (!string.IsNullOrEmpty(approvedByUser))
                {
                    var approvedByUserDomainAndUser = approvedByUser.Split('\\');
                    // The user name is passed first and the domain second. A value without a
                    // backslash yields a one-element array, so index 1 throws and the catch below
                    // logs and rethrows.
                    approvedByUserGroupChildId = await _userManagementService.GetGroupChildIdForUser(approvedByUserDomainAndUser[1], approvedByUserDomainAndUser[0]);
                }

                // The two flags give four combinations. Whenever showApproval is true, both inner
                // branches build the same unrestricted join, whatever showApprovalActivity says.
                if (showApprovalActivity == true)
                {
                    if (showApproval == true)
                    {
                        // Inner join on IdWfTimestamp = Id, projecting the log. A log with no
                        // matching timestamp row drops out, and each remaining log appears once.
                        _approvalLogsList = _logsQuery
                            .Join(_timestampsQuery,
                                wl => wl.IdWfTimestamp,
                                wr => wr.Id,
                                (wl, wr) => wl);
                        // The same join projecting the timestamp instead. A timestamp that several
                        // logs point to therefore appears once per such log.
                        _approvalTimestampsList = _logsQuery
                            .Join(_timestampsQuery,
                                wl => wl.IdWfTimestamp,
                                wr => wr.Id,
                                (wl, wr) => wr);
                    }
                    else
                    {
                        // Keeps only logs of Type "action" whose timestamp has
                        // ContainsApprovalActivity set to true. A null flag is treated like false
                        // and excluded.
                        _approvalLogsList = _logsQuery
                            .Join(_timestampsQuery,
                                wl => wl.IdWfTimestamp,
                                wr => wr.Id,
                                (wl, wr) => new { wl, wr })
                            .Where(h => h.wl.Type == "action")
                            .Select(h => h.wl)
                            .Where(a => a.WfTimestamp.ContainsApprovalActivity != null && a.WfTimestamp.ContainsApprovalActivity.Value);
                        // Applies the same join and predicates on the timestamp side, so both
                        // queries describe the same set of log/timestamp pairs before filtering.
                        _approvalTimestampsList = _logsQuery
                            .Join(_timestampsQuery,
                                wl => wl.IdWfTimestamp,
                                wr => wr.Id,
                                (wl, wr) => new { wl, wr })
                            .Where(h => h.wl.Type == "action")
                            .Select(h => h.wr)
                            .Where(a => a.ContainsApprovalActivity != null && a.ContainsApprovalActivity.Value);
                    }
                }
                else
                {
                    // With approval activity not required, showApproval true again takes every
                    // joined log regardless of Type.
                    if (showApproval == true)
                    {
                        _approvalLogsList = _logsQuery
                            .Join(_timestampsQuery,
                                wl => wl.IdWfTimestamp,
                                wr => wr.Id,
                                (wl, wr) => wl);
                        _approvalTimestampsList = _logsQuery
                            .Join(_timestampsQuery,
                                wl => wl.IdWfTimestamp,
                                wr => wr.Id,
                                (wl, wr) => wr);
                    }
                    else
                    {
                        // Keeps only logs of Type "action", with no check on
                        // ContainsApprovalActivity. Because of this, IsApproval below is false for
                        // every row in this mode.
                        _approvalLogsList = _logsQuery
                            .Join(_timestampsQuery,
                                wl => wl.IdWfTimestamp,
                                wr => wr.Id,
                                (wl, wr) => new { wl, wr })
                            .Where(h => h.wl.Type == "action")
                            .Select(h => h.wl);
                        _approvalTimestampsList = _logsQuery
                            .Join(_timestampsQuery,
                                wl => wl.IdWfTimestamp,
                                wr => wr.Id,
                                (wl, wr) => new { wl, wr })
                            .Where(h => h.wl.Type == "action")
                            .Select(h => h.wr);
                    }
                }

                // Item1 holds the log query and Item2 the timestamp query; each filter and sort
                // helper takes and returns the pair.
                Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> _logsList;
                // Set only in the default branch, which applies no sort helper, so paging must
                // supply its own ordering.
                var parameterByValue = false;

                // Every branch runs the identical filter chain and differs only in the outer sort
                // helper wrapped around it.
                switch (sortColumn)
                {
                    case ReportingSortColumnEnum.CategoryASC:
                        // Reading from the innermost call outward, the chain applies name, user
                        // plus domain, status, end time, start time, tracking value, approving
                        // user and parameter value filters, then the sort. Each step receives the
                        // pair produced by the previous one.
                        _logsList = SortASCCategory(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.CategoryDESC:
                        _logsList = SortDESCCategory(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.WorkflowNameASC:
                        _logsList = SortASCName(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.WorkflowNameDESC:
                        _logsList = SortDESCName(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.ExecutedByASC:
                        _logsList = SortASCExecBy(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.ExecutedByDESC:
                        _logsList = SortDESCExecBy(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.ExecutedAtASC:
                        _logsList = SortASCExecAt(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.ExecutedAtDESC:
                        _logsList = SortDESCExecAt(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.DurationASC:
                        _logsList = SortASCDuration(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.DurationDESC:
                        _logsList = SortDESCDuration(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.VersionASC:
                        _logsList = SortASCVersion(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.VersionDESC:
                        _logsList = SortDESCVersion(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.TimestampASC:
                        _logsList = SortASCTimestamp(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.TimestampDESC:
                        _logsList = SortDESCTimestamp(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.StatusASC:
                        _logsList = SortASCStatus(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    case ReportingSortColumnEnum.StatusDESC:
                        _logsList = SortDESCStatus(FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue));
                        break;
                    default:
                        // An unrecognised sort column still gets the full filter chain, just
                        // without a sort helper.
                        _logsList = FilterParameterValue(FilterApprovalUser(FilterTracking(FilterStartTime(
                            FilterEndTime(FilterStatus(
                                FilterUser(FilterName(_approvalLogsList, _approvalTimestampsList, workflowNameFilter),
                                    userFilter, domain), status), workflowEndFilter), workflowStartFilter), trackingValue), approvedByUserGroupChildId), parameterValue);
                        // Marks that the query has no ordering yet, which selects the
                        // StartTimestamp ordering in the paging step below.
                        parameterByValue = true;
                        break;
                }

                IQueryable<WorkflowLogTimestampDto> _seq;
                // Paging is zero-based: with pageSize 20 and pageNumber 2, Skip(40) and Take(20)
                // return rows 41 to 60. A pageSize of 0 returns no rows.
                if (!parameterByValue)
                {
                    // No OrderBy is added here, so rows come in whatever order the chosen sort
                    // helper left on Item1. Each kept log is paired with the first timestamp in
                    // Item2 that has its IdWfTimestamp.
                    _seq = _logsList.Item1
                    .Where(x => _logsList.Item2.FirstOrDefault(t => t.Id == x.IdWfTimestamp) != null)
                    .Skip(pageSize * (pageNumber))
                    .Take(pageSize)
                    .Select(x =>
                                new WorkflowLogTimestampDto
                                {
                                    Log = x,
                                    Timestamp = _logsList.Item2.First(t => t.Id == x.IdWfTimestamp)
                                }
                        )
                        .AsNoTracking();
                }
                else
                {
                    // Without a sort helper, the rows are ordered by StartTimestamp ascending
                    // before Skip/Take, giving a defined order across pages.
                    _seq = _logsList.Item1
                        .Where(x => _logsList.Item2.FirstOrDefault(t => t.Id == x.IdWfTimestamp) != null)
                        .OrderBy(a => a.StartTimestamp)
                        .Skip(pageSize * (pageNumber))
                        .Take(pageSize)
                        .Select(x =>
                                    new WorkflowLogTimestampDto
                                    {
                                        Log = x,
                                        Timestamp = _logsList.Item2.First(t => t.Id == x.IdWfTimestamp)
                                    }
                        )
                        .AsNoTracking();
                    parameterByValue = false;
                }

                // Counts with the same timestamp-exists predicate but before Skip/Take. The result
                // is the total across all pages, not the size of this page.
                var totalResults =
                    await _logsList.Item1.Where(x =>
                            _logsList.Item2.FirstOrDefault(t => t.Id == x.IdWfTimestamp) != null)
                        .CountAsync();
                var records = new List<WorkflowReportingDto>();

                // Fetched once before the loop. A null result means versions are used
                // untranslated.
                var languageId = await _userManagementService.GetUserLanguageId();

                // Enumerating the query executes it. Each row then awaits its own version,
                // tracking and user lookups, so one page costs several extra queries per record.
                foreach (var log in _seq)
                {
                    // FirstAsync throws when no version has this Id, which ends the whole call
                    // through the catch block.
                    var version = await _flowsterContext.WfVersion
                        .AsNoTracking()
                        .Include(wv => wv.WfDisplayName)
                        .ThenInclude(cat => cat.Category)
                        .FirstAsync(v => v.Id == log.Timestamp.IdWfVersion);
                    if (languageId != null)
                    {
                        // Replaces the loaded version with the first entry of the translated list
                        // for the user's language.
                        version = (await _userManagementService.TranslateVersions(new List<WfVersion> { version }, languageId.Value, true)).FirstOrDefault();
                    }
                    // Only whether a tracking item with the same WfGuid exists is used, for
                    // HasTrackingData.
                    var tracking = await _flowsterContext.WfTrackingItem.FirstOrDefaultAsync(wt => wt.WfGuid == log.Log.WfGuid);

                    // The result feeds the "Domain\Identifier" user string below.
                    var user = await GetChildById(log.Log.IdGroupChild);

                    // A missing EndTimestamp gives a zero duration. Otherwise end minus start is
                    // used: a start of 10:00:00 and an end of 10:02:30 give 00:02:30. The
                    // timestamp is formatted with the invariant culture, so its text does not
                    // depend on the server culture. A null Persisted becomes false, and Category
                    // becomes null if the display name or its category is missing.
                    var _workflowReport = new WorkflowReportingDto
                    {
                        Name = version.WfDisplayName.DisplayName,
                        GUID = log.Log.WfGuid,
                        IsApproval = log.Log.Type == "approval",
                        HasTrackingData = tracking != null,
                        ExecDuration = log.Log.EndTimestamp == null ? new TimeSpan() : (TimeSpan)(log.Log.EndTimestamp - log.Log.StartTimestamp),
                        ExecStatus = log.Log.Data,
                        ExecTime = log.Log.StartTimestamp,
                        User = user.Domain + "\\" + user.Identifier,
                        Version = version.Name,
                        Timestamp = log.Timestamp.Timestamp.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture),
                        ExecEnd = log.Log.EndTimestamp,
                        ID_WF_Timestamp = log.Log.IdWfTimestamp,
                        Persisted = log.Log.Persisted ?? false,
                        Category = version.WfDisplayName?.Category?.Name,
                        WorkflowStatusId = log.Log.WorkflowStatusId
                    };

                    records.Add(_workflowReport);
                }

                // Pairs this page's records with the count across all pages, so the caller can
                // work out the number of pages.
                return new WorkflowReportingVM(records, totalResults);

            }
            catch (Exception ex)
            {
                // Logs with a fixed prefix; the plain throw that follows rethrows the original
                // exception with its stack trace unchanged.
                await _loggingService.LogException("Administration error: WorkflowReportingSummary: ", ex);
                throw;
            }
        }
        #endregion
    }
}
