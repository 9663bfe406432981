/*
 * Builds, runs and pages a filtered, sorted query over workflow run log rows (WfLog) for
 * reporting. Each filter value that is set narrows one IQueryable. That query starts from WfLog
 * with its timestamp, version, display name, category chain and GroupChild loaded, without change
 * tracking. Some filters first run their own lookups (tracking items, approval log, virtual
 * parameters, pending workflows) and match the resulting in-memory lists with Contains. A counter
 * records whether the query exists yet, so the first filter that applies creates it and later ones
 * add Where clauses joined by AND. The total match count is taken before sorting and paging; any
 * exception is logged and thrown again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.ParametersManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.LicenseManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        /// <summary>
        /// Returns the number of matching runs together with one sorted page of them. Filters from
        /// the view model and the extra specificStatuses list all apply together, so a row must
        /// pass every filter that is set. With no filter set, every run that has a workflow
        /// timestamp is returned.
        /// </summary>
        public async Task<WorkflowReportingFilteredSortedVM> GetFilteredSortedGuids(WorkflowReportingSummaryFiltersVM filter, List<WorkflowStateEnum?> specificStatuses)
        {

            // Default result of zero rows and an empty list; it is only returned after the try
            // block completes, because a failure is rethrown.
            var results = new WorkflowReportingFilteredSortedVM()
            {
                FilteredCount = 0,
                SortedWfLog = new List<WfLog>()
            };

            // Stays null until the first filter that applies builds the base query, so no block
            // may append to it while conditionsCounter is zero.
            IQueryable<WfLog> workflowQuery = null;
            // Counts the filters applied so far; only "greater than zero" matters, because it
            // chooses between appending a Where and creating the base query.
            Int32 conditionsCounter = 0;

            // Every lookup, the count and the page load run inside this block, so any database or
            // parsing failure reaches the logging catch.
            try
            {
                // A null or empty list skips this filter entirely, rather than matching nothing.
                if (filter.WorkflowIds != null && filter.WorkflowIds.Count > 0)
                {
                    // Collects the database Ids of every timestamp of every version of each
                    // requested workflow; runs are matched on IdWfTimestamp.
                    var tsIds = new List<int>();

                    foreach (var wfId in filter.WorkflowIds)
                    {
                        // One awaited lookup per requested workflow Id, so ten Ids make ten
                        // sequential calls before the main query is built.
                        var wfVersions = (await GetWorkflowDisplayName(wfId)).WorkflowVersions;

                        foreach (var wfVersion in wfVersions)
                        {
                            // If a workflow has versions but no timestamps, it adds nothing here.
                            // If no timestamps are found at all, the Contains below matches no
                            // rows.
                            tsIds.AddRange(wfVersion.WorkflowTimestamps.Select(x => x.Id).ToList());
                        }
                    }

                    // First possible filter, so it always creates the base query: WfLog with the
                    // category chain and GroupChild included, AsNoTracking because rows are only
                    // read.
                    workflowQuery = _flowsterContext.WfLog
                        .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                        .Include(o => o.GroupChild)
                        .AsNoTracking()
                        .Where(o => tsIds.Contains(o.IdWfTimestamp));

                    // Marks the query as started so the later filter blocks append to it.
                    conditionsCounter++;
                }

                // The date filters are inclusive: a run starting exactly at WorkflowStartFilter is
                // kept.
                if (filter.WorkflowStartFilter != null)
                {
                    if (conditionsCounter > 0)
                    {
                        // Appending Where to the existing query ANDs this condition with the
                        // earlier ones inside the same SQL statement.
                        workflowQuery = workflowQuery.Where(o => o.StartTimestamp >= filter.WorkflowStartFilter.Value);
                    }
                    else
                    {
                        // Same base query as the WorkflowIds branch; every "else" below repeats it
                        // so the includes are present whichever filter comes first.
                        workflowQuery = _flowsterContext.WfLog
                            .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                            .Include(o => o.GroupChild)
                            .AsNoTracking()
                            .Where(o => o.StartTimestamp >= filter.WorkflowStartFilter.Value);
                    }

                    conditionsCounter++;
                }

                // Keeps runs whose EndTimestamp is at or before the limit. Runs with no
                // EndTimestamp compare as unknown in SQL and drop out when this filter is set.
                if (filter.WorkflowEndFilter != null)
                {
                    if (conditionsCounter > 0)
                    {
                        // Combined with WorkflowStartFilter, this keeps runs that both started and
                        // ended within the window.
                        workflowQuery = workflowQuery.Where(o => o.EndTimestamp <= filter.WorkflowEndFilter.Value);
                    }
                    else
                    {
                        workflowQuery = _flowsterContext.WfLog
                                                        .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                        .Include(o => o.GroupChild)
                                                        .AsNoTracking()
                                                        .Where(o => o.EndTimestamp <= filter.WorkflowEndFilter.Value);
                    }

                    conditionsCounter++;
                }

                // A boolean filter, so it applies only when true; false means approval and
                // non-approval workflows are both shown.
                if (filter.ShowOnlyApprovalWfs)
                {
                    if (conditionsCounter > 0)
                    {
                        // A null ContainsApprovalActivity counts as "no approval", so only
                        // timestamps explicitly marked true pass.
                        workflowQuery = workflowQuery.Where(o => o.WfTimestamp.ContainsApprovalActivity.HasValue && o.WfTimestamp.ContainsApprovalActivity.Value);
                    }
                    else
                    {
                        workflowQuery = _flowsterContext.WfLog
                                                        .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                        .Include(o => o.GroupChild)
                                                        .AsNoTracking()
                                                        .Where(o => o.WfTimestamp.ContainsApprovalActivity.HasValue && o.WfTimestamp.ContainsApprovalActivity.Value);
                    }

                    conditionsCounter++;
                }

                // The user filter has two forms: with a Domain, both the identifier and the domain
                // must match; without one, only the identifier is checked.
                if (!string.IsNullOrEmpty(filter.UserFilter))
                {
                    // Domain is only looked at when UserFilter is also set; a Domain on its own
                    // filters nothing.
                    if (!string.IsNullOrEmpty(filter.Domain))
                    {
                        if (conditionsCounter > 0)
                        {
                            // Both sides are lowered, so matching is case-insensitive substring
                            // matching; "ann" matches identifier "JoAnna".
                            workflowQuery = workflowQuery.Where(o => o.GroupChild.Identifier.ToLower().Contains(filter.UserFilter.ToLower()) && o.GroupChild.Domain.ToLower().Contains(filter.Domain.ToLower()));
                        }
                        else
                        {
                            workflowQuery = _flowsterContext.WfLog
                                                            .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                            .Include(o => o.GroupChild)
                                                            .AsNoTracking()
                                                            .Where(o => o.GroupChild.Identifier.ToLower().Contains(filter.UserFilter.ToLower()) && o.GroupChild.Domain.ToLower().Contains(filter.Domain.ToLower()));
                        }

                        conditionsCounter++;
                    }
                    else
                    {
                        if (conditionsCounter > 0)
                        {
                            // Same case-insensitive substring match on the executing user's
                            // identifier, ignoring the domain.
                            workflowQuery = workflowQuery.Where(o => o.GroupChild.Identifier.ToLower().Contains(filter.UserFilter.ToLower()));
                        }
                        else
                        {
                            workflowQuery = _flowsterContext.WfLog
                                                            .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                            .Include(o => o.GroupChild)
                                                            .AsNoTracking()
                                                            .Where(o => o.GroupChild.Identifier.ToLower().Contains(filter.UserFilter.ToLower()));
                        }

                        conditionsCounter++;
                    }
                }

                // Workflow name matching uses the display name through the timestamp, version and
                // display name chain, lowered on both sides.
                if (!string.IsNullOrEmpty(filter.WorkflowNameFilter))
                {
                    if (conditionsCounter > 0)
                    {
                        // Substring, not prefix: "inv" matches both "Invoice" and "Reinvoice".
                        workflowQuery = workflowQuery.Where(o => o.WfTimestamp.WfVersion.WfDisplayName.DisplayName.ToLower().Contains(filter.WorkflowNameFilter.ToLower()));
                    }
                    else
                    {
                        workflowQuery = _flowsterContext.WfLog
                                                        .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                        .Include(o => o.GroupChild)
                                                        .AsNoTracking()
                                                        .Where(o => o.WfTimestamp.WfVersion.WfDisplayName.DisplayName.ToLower().Contains(filter.WorkflowNameFilter.ToLower()));
                    }

                    conditionsCounter++;
                }

                // The status arrives as text and is converted with GetWorkflowStatusEnum; if that
                // yields no value, the filter is skipped and the counter stays unchanged.
                if (!string.IsNullOrEmpty(filter.Status))
                {
                    // A null result here means the text was not mapped to a status, so no status
                    // restriction is added.
                    var workflowStatus = filter.Status.GetWorkflowStatusEnum();
                    if (workflowStatus.HasValue)
                    {
                        // Asking for Started is widened to every in-progress state, so runs that
                        // are pending, persisted or stopping are also counted as started.
                        if (workflowStatus == WorkflowStateEnum.Started)
                        {
                            // This list is translated into a SQL IN over WorkflowStatusId.
                            var persistedStatuses = new List<WorkflowStateEnum?>() { WorkflowStateEnum.Started, WorkflowStateEnum.Pending, WorkflowStateEnum.Persisted, WorkflowStateEnum.Stopping, WorkflowStateEnum.Stopping };
                            if (conditionsCounter > 0)
                            {
                                workflowQuery = workflowQuery.Where(o => persistedStatuses.Contains(o.WorkflowStatusId));
                            }
                            else
                            {
                                workflowQuery = _flowsterContext.WfLog
                                                                .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                                .Include(o => o.GroupChild)
                                                                .AsNoTracking()
                                                                .Where(o => persistedStatuses.Contains(o.WorkflowStatusId));
                            }

                            conditionsCounter++;
                        }
                        else
                        {
                            if (conditionsCounter > 0)
                            {
                                // Any other recognised status matches exactly one WorkflowStatusId
                                // value.
                                workflowQuery = workflowQuery.Where(o => o.WorkflowStatusId == workflowStatus);
                            }
                            else
                            {
                                workflowQuery = _flowsterContext.WfLog
                                                                .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                                .Include(o => o.GroupChild)
                                                                .AsNoTracking()
                                                                .Where(o => o.WorkflowStatusId == workflowStatus);
                            }

                            conditionsCounter++;
                        }
                    }
                }

                // Tracking values live in WfTrackingItem and its value rows, not in WfLog, so
                // matching run Guids are fetched first and then used in the main query.
                if (!string.IsNullOrEmpty(filter.TrackingValue))
                {
                    // Keeps an item if any of its values contains the text, case-insensitively.
                    // Distinct removes repeated Guids before the list is embedded in the main
                    // query.
                    List<string> trackingWfGuids = await _flowsterContext.WfTrackingItem
                                                                         .AsNoTracking()
                                                                         .Where(o => o.WfTrackingItemValue.Any(oo => oo.Value.ToLower().Contains(filter.TrackingValue.ToLower())))
                                                                         .Select(o => o.WfGuid)
                                                                         .Distinct()
                                                                         .ToListAsync();

                    if (conditionsCounter > 0)
                    {
                        // An empty Guid list makes this condition match no run.
                        workflowQuery = workflowQuery.Where(o => trackingWfGuids.Contains(o.WfGuid));
                    }
                    else
                    {
                        workflowQuery = _flowsterContext.WfLog
                                                        .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                        .Include(o => o.GroupChild)
                                                        .AsNoTracking()
                                                        .Where(o => trackingWfGuids.Contains(o.WfGuid));
                    }

                    conditionsCounter++;
                }

                // The approver is given as one string holding a domain and a user name separated
                // by a backslash.
                if (!string.IsNullOrEmpty(filter.ApprovedByUser))
                {
                    // For "CORP\jdoe", element 0 is "CORP" and element 1 is "jdoe". A value
                    // without a backslash has no element 1, and the resulting exception goes to
                    // the catch below.
                    var username = filter.ApprovedByUser.Split('\\');
                    // The user name is passed first and the domain second.
                    var approvedByUserId = await _userManagementService.GetGroupChildIdForUser(username[1], username[0]);

                    // A result of -1 or lower means the user was not resolved; the approver filter
                    // is then skipped, so all runs remain rather than none.
                    if (approvedByUserId > -1)
                    {
                        // Loads every approval this user gave with status "approved", keeping the
                        // execution Guid as text so it can be compared with WfLog.WfGuid.
                        var approvalWfGuidsAndApprovalIds = await _flowsterContext.ApprovalLog
                                                                                  .AsNoTracking()
                                                                                  .Where(o => o.GroupChildId == approvedByUserId && o.Status == "approved")
                                                                                  .Select(o => new
                                                                                  {
                                                                                      WfGuid = o.WfexecutionGuid.ToString(),
                                                                                      ApprovalId = o.ApprovalDetailId
                                                                                  })
                                                                                  .ToListAsync();
                        if (conditionsCounter > 0)
                        {
                            // A run is kept if its own Guid appears among the approved executions,
                            // or if its approval detail Id matches one of the approvals. Runs with
                            // no approval detail use -1, so they can only match by Guid.
                            workflowQuery = workflowQuery.Where(o => approvalWfGuidsAndApprovalIds.Select(oo => oo.WfGuid).ToList().Contains(o.WfGuid) || approvalWfGuidsAndApprovalIds.Select(oo => oo.ApprovalId).ToList().Contains(o.IdApprovalDetail.GetValueOrDefault(-1)));
                        }
                        else
                        {
                            workflowQuery = _flowsterContext.WfLog
                                                            .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                            .Include(o => o.GroupChild)
                                                            .AsNoTracking()
                                                            .Where(o => approvalWfGuidsAndApprovalIds.Select(oo => oo.WfGuid).ToList().Contains(o.WfGuid) || approvalWfGuidsAndApprovalIds.Select(oo => oo.ApprovalId).ToList().Contains(o.IdApprovalDetail.GetValueOrDefault(-1)));
                        }

                        conditionsCounter++;
                    }
                }

                // Parameter values are looked up in VirtualParametersLog; only rows whose Type is
                // true are searched.
                if (!string.IsNullOrEmpty(filter.ParameterValue))
                {
                    // Case-insensitive substring match on the parameter value, reduced to distinct
                    // run Guids.
                    var virtualParametersGuids = await _flowsterContext.VirtualParametersLog.AsNoTracking()
                                                                                    .Where(o => o.Value.ToLower().Contains(filter.ParameterValue.ToLower()) && o.Type == true)
                                                                                    .Select(o => o.WfGuid)
                                                                                    .Distinct()
                                                                                    .ToListAsync();

                    if (conditionsCounter > 0)
                    {
                        workflowQuery = workflowQuery.Where(o => virtualParametersGuids.Contains(o.WfGuid));
                    }
                    else
                    {
                        workflowQuery = _flowsterContext.WfLog
                                                        .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                        .Include(o => o.GroupChild)
                                                        .AsNoTracking()
                                                        .Where(o => virtualParametersGuids.Contains(o.WfGuid));
                    }

                    conditionsCounter++;
                }

                // For the running-workflows report, runs that have a pending entry marked
                // "stoprequired" are left out.
                if (filter.ReportType == ReportType.RunningWorkflows)
                {
                    // Distinct Guids of pending workflows with a stop request; the text comparison
                    // is exact, so other spellings are not excluded.
                    var stoppingWfs = await _flowsterContext.PendingWorkflows.AsNoTracking()
                                                                    .Where(x => x.Status == "stoprequired")
                                                                    .Select(x => x.WfGuid)
                                                                    .Distinct()
                                                                    .ToListAsync();
                    if (conditionsCounter > 0)
                    {
                        // Negated Contains: if no stop requests exist, the list is empty and every
                        // run passes.
                        workflowQuery = workflowQuery.Where(o => !stoppingWfs.Contains(o.WfGuid));
                    }
                    else
                    {
                        workflowQuery = _flowsterContext.WfLog
                                                        .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                        .Include(o => o.GroupChild)
                                                        .AsNoTracking()
                                                        .Where(o => !stoppingWfs.Contains(o.WfGuid));
                    }

                    conditionsCounter++;
                }

                // Lower bound of the running-workflow interval, compared with the run's
                // StartTimestamp and inclusive.
                if (filter.RunningWorkflowStartInterval != null)
                {
                    if (conditionsCounter > 0)
                    {
                        workflowQuery = workflowQuery.Where(o => o.StartTimestamp >= filter.RunningWorkflowStartInterval.Value);
                    }
                    else
                    {
                        workflowQuery = _flowsterContext.WfLog
                            .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                            .Include(o => o.GroupChild)
                            .AsNoTracking()
                            .Where(o => o.StartTimestamp >= filter.RunningWorkflowStartInterval.Value);
                    }

                    conditionsCounter++;
                }

                // Upper bound of the running-workflow interval; it is also compared with
                // StartTimestamp.
                if (filter.RunningWorkflowEndInterval != null)
                {
                    if (conditionsCounter > 0)
                    {
                        // Together with the previous block, this keeps runs with start in
                        // [RunningWorkflowStartInterval, RunningWorkflowEndInterval], both ends
                        // inclusive.
                        workflowQuery = workflowQuery.Where(o => o.StartTimestamp <= filter.RunningWorkflowEndInterval.Value);
                    }
                    else
                    {
                        workflowQuery = _flowsterContext.WfLog
                                                        .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                        .Include(o => o.GroupChild)
                                                        .AsNoTracking()
                                                        .Where(o => o.StartTimestamp <= filter.RunningWorkflowEndInterval.Value);
                    }

                    conditionsCounter++;
                }

                // Caller-supplied statuses are ANDed with the filter's Status, so both must admit
                // a run for it to be returned.
                if (specificStatuses != null && specificStatuses.Count > 0)
                {
                    if (conditionsCounter > 0)
                    {
                        // Matches any listed status through an SQL IN on WorkflowStatusId.
                        workflowQuery = workflowQuery.Where(o => specificStatuses.Contains(o.WorkflowStatusId));
                    }
                    else
                    {
                        workflowQuery = _flowsterContext.WfLog
                                                        .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                        .Include(o => o.GroupChild)
                                                        .AsNoTracking()
                                                        .Where(o => specificStatuses.Contains(o.WorkflowStatusId));
                    }

                    conditionsCounter++;
                }

                // No filter applied, so workflowQuery is still null; the base query is created
                // here so the count and sort below have a query to work on.
                if (conditionsCounter == 0)
                {
                    // Only this fallback requires a workflow timestamp; when filters are applied,
                    // that condition is not added.
                    workflowQuery = _flowsterContext.WfLog
                                                    .Include(o => o.WfTimestamp.WfVersion.WfDisplayName.Category)
                                                    .Include(o => o.GroupChild)
                                                    .AsNoTracking()
                                                    .Where(o => o.WfTimestamp != null);
                }

                // Counted before sorting and paging, so FilteredCount is the total number of
                // matches across all pages; for example, 57 matches with PageSize 20 gives a count
                // of 57, while the last page holds 17 rows.
                results.FilteredCount = workflowQuery.Count();

                // Each column has an ascending and a descending case; an unrecognised value falls
                // back to ascending start time.
                switch (filter.SortColumn)
                {
                    case ReportingSortColumnEnum.ASCCategory:
                        workflowQuery = workflowQuery.OrderBy(o => o.WfTimestamp.WfVersion.WfDisplayName.Category.Name);
                        break;
                    case ReportingSortColumnEnum.DESCCategory:
                        workflowQuery = workflowQuery.OrderByDescending(o => o.WfTimestamp.WfVersion.WfDisplayName.Category.Name);
                        break;
                    case ReportingSortColumnEnum.ASCName:
                        workflowQuery = workflowQuery.OrderBy(o => o.WfTimestamp.WfVersion.WfDisplayName.DisplayName);
                        break;
                    case ReportingSortColumnEnum.DESCName:
                        workflowQuery = workflowQuery.OrderByDescending(o => o.WfTimestamp.WfVersion.WfDisplayName.DisplayName);
                        break;
                    case ReportingSortColumnEnum.ASCVersion:
                        workflowQuery = workflowQuery.OrderBy(o => o.WfTimestamp.WfVersion.Name);
                        break;
                    case ReportingSortColumnEnum.DESCVersion:
                        workflowQuery = workflowQuery.OrderByDescending(o => o.WfTimestamp.WfVersion.Name);
                        break;
                    case ReportingSortColumnEnum.ASCTimestamp:
                        workflowQuery = workflowQuery.OrderBy(o => o.WfTimestamp.Timestamp);
                        break;
                    case ReportingSortColumnEnum.DESCTimestamp:
                        workflowQuery = workflowQuery.OrderByDescending(o => o.WfTimestamp.Timestamp);
                        break;
                    // Sorts by the executing user's numeric Id, not by the user's name.
                    case ReportingSortColumnEnum.ASCExecBy:
                        workflowQuery = workflowQuery.OrderBy(o => o.IdGroupChild);
                        break;
                    case ReportingSortColumnEnum.DESCExecBy:
                        workflowQuery = workflowQuery.OrderByDescending(o => o.IdGroupChild);
                        break;
                    case ReportingSortColumnEnum.ASCExecAt:
                        workflowQuery = workflowQuery.OrderBy(o => o.StartTimestamp);
                        break;
                    case ReportingSortColumnEnum.DESCExecAt:
                        workflowQuery = workflowQuery.OrderByDescending(o => o.StartTimestamp);
                        break;
                    case ReportingSortColumnEnum.ASCDuration:
                        // Duration in seconds from start to end. A run that started at 10:00:00
                        // and ended at 10:02:30 sorts as 150. Runs with no end time sort as 0, so
                        // they come first in ascending order.
                        workflowQuery = workflowQuery.OrderBy(o => o.EndTimestamp.HasValue ? (o.EndTimestamp.Value - o.StartTimestamp).TotalSeconds : 0);
                        break;
                    case ReportingSortColumnEnum.DESCDuration:
                        workflowQuery = workflowQuery.OrderByDescending(o => o.EndTimestamp.HasValue ? (o.EndTimestamp.Value - o.StartTimestamp).TotalSeconds : 0);
                        break;
                    case ReportingSortColumnEnum.ASCStatus:
                        // Sorts by the status's numeric value (EF Core 3.1 can't translate the
                        // enum's text into SQL). Every run has a status.
                        workflowQuery = workflowQuery.OrderBy(o => o.WorkflowStatusId);
                        break;
                    case ReportingSortColumnEnum.DESCStatus:
                        workflowQuery = workflowQuery.OrderByDescending(o => o.WorkflowStatusId);
                        break;
                    default:
                        // Default ordering is oldest start first.
                        workflowQuery = workflowQuery.OrderBy(a => a.StartTimestamp);
                        break;
                }

                var sortedWfLog = new List<WfLog>();

                // A PageSize of zero or less turns paging off and returns every match.
                if (filter.PageSize > 0)
                {
                    // PageNumber is zero-based: with PageSize 20 and PageNumber 2 it skips 40 rows
                    // and returns rows 41 to 60. A page past the end yields an empty list.
                    sortedWfLog = workflowQuery.Skip(filter.PageSize * (filter.PageNumber))
                                               .Take(filter.PageSize)
                                                    .ToList();
                }
                else
                {
                    // Loads all sorted matches at once when paging is off.
                    sortedWfLog = workflowQuery.ToList();
                }


                // The rows keep their included navigation properties, because they were loaded
                // with the Include calls on the base query.
                results.SortedWfLog = sortedWfLog;

            }
            catch (Exception ex)
            {
                // Logs the failure with the method name as prefix, then throws the exception again
                // so callers still see it.
                await _loggingService.LogException("Administration error: GetFilteredSortedGuids: ", ex);
                throw ex;
            }

            // Reached only when every step succeeded; it carries the total count and the requested
            // page.
            return results;
        }
    }
}
