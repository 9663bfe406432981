/*
 * Returns one sorted page of pending workflow rows with no workflow GUID, along with the total
 * number of matching rows. The rows can be narrowed by a fragment of the workflow file name and by
 * a submission date range. A single query is built up step by step, counted, then paged and
 * loaded, and any exception is logged before it is rethrown.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        public async Task<WorkflowPendingFilteredSortedVM> GetFilteredPending(WorkflowPendingFiltersVM filter)
        {
            var result = new WorkflowPendingFilteredSortedVM
            {
                FilteredCount = 0,
                SortedWfPending = new List<PendingWorkflows>()
            };
            try
            {
                var query = _flowsterContext.PendingWorkflows.AsNoTracking().Where(pw => pw.WfGuid == null);

                if (!string.IsNullOrWhiteSpace(filter.WorkflowName))
                {
                    // A name filter replaces the earlier query instead of extending it. This is
                    // why the WfGuid null condition is repeated here. The join matches each row's
                    // WfId to a WfTimestamp Id so the name fragment can be tested against
                    // Filename.
                    query = _flowsterContext.PendingWorkflows
                        .Join(_flowsterContext.WfTimestamp, pw => pw.WfId, wt => wt.Id, (pw, wt) => new { pw, wt })
                        .Where(h => h.wt.Filename.Contains(filter.WorkflowName) && h.pw.WfGuid == null)
                        .Select(h => h.pw);
                }

                // Both dates must be set for the range to apply; a single date on its own is
                // ignored.
                if (filter.FromDate != null && filter.ToDate != null)
                {
                    // Moves the upper bound to the last tick of ToDate's day so the whole day is
                    // included. For example, a ToDate of 14:30 becomes 23:59:59.9999999 of that
                    // same day.
                    DateTime toDateEndOfDay = filter.ToDate.Value.Date.AddDays(1).AddTicks(-1);
                    query = query.Where(pw => pw.SubmittedAt >= filter.FromDate.Value && pw.SubmittedAt <= toDateEndOfDay).Where(pw => pw.WfGuid == null);
                }

                switch (filter.SortColumn)
                {
                    case ReportingPendingSortColumnEnum.ASCId: query = query.OrderBy(o => o.Id); break;
                    case ReportingPendingSortColumnEnum.DESCId: query = query.OrderByDescending(o => o.Id); break;
                    case ReportingPendingSortColumnEnum.ASCSubmittedAt: query = query.OrderBy(o => o.SubmittedAt); break;
                    case ReportingPendingSortColumnEnum.DESCSubmittedAt: query = query.OrderByDescending(o => o.SubmittedAt); break;
                    case ReportingPendingSortColumnEnum.ASCRuntimeGroup: query = query.OrderBy(o => o.RuntimeGroupId); break;
                    case ReportingPendingSortColumnEnum.DESCRuntimeGroup: query = query.OrderByDescending(o => o.RuntimeGroupId); break;
                    case ReportingPendingSortColumnEnum.ASCRuntimeBinding: query = query.OrderBy(o => o.RuntimeBindingId); break;
                    case ReportingPendingSortColumnEnum.DESCRuntimeBinding: query = query.OrderByDescending(o => o.RuntimeBindingId); break;
                    // Any unlisted sort value falls back to ascending Id, so Skip and Take always
                    // work on an ordered query.
                    default: query = query.OrderBy(a => a.Id); break;
                }

                // The count is taken after filtering but before paging, so it covers every match
                // and not just the returned page.
                result.FilteredCount = query.Count();

                var sorted = new List<PendingWorkflows>();
                // PageNumber is zero-based: a PageSize of 20 with PageNumber 2 skips 40 rows and
                // returns rows 41 to 60. A PageSize of zero or less returns all rows.
                if (filter.PageSize > 0)
                {
                    sorted = query.Skip(filter.PageSize * filter.PageNumber).Take(filter.PageSize).ToList();
                }
                else
                {
                    sorted = query.ToList();
                }

                result.SortedWfPending = sorted;
                return result;
            }

            catch (Exception ex)
            {
                await _loggingService.LogException("GetFilteredPending()", ex);
                // The bare throw keeps the original stack trace after logging.
                throw;
            }
        }
    }

}
