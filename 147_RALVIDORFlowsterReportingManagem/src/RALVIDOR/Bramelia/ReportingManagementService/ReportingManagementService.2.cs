/*
 * Builds reporting data from the workflow log through `_flowsterContext`. Two methods count
 * started executions per calendar day, either across all rows or only for rows whose
 * `IdGroupChild` matches `userId`. Both group in the database and then apply the optional date
 * range in memory. A third method gets one page of filtered rows from a stored procedure, runs the
 * same procedure again for the total count, and wraps both with the paging and sort settings.
 * Errors in the chart methods are logged through `_loggingService` and then rethrown.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Threading.Tasks;
using System.Linq;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        //REPORTING
        public async Task<List<KeyValuePair<DateTime, int>>> GetExecutedWfChart(DateTime? start, DateTime? end)
        {
            var ret = new List<KeyValuePair<DateTime, int>>();

            try
            {
                // Rows are grouped on the date part of `StartTimestamp`, and the date range is not
                // part of the query, so every day with rows comes back and is filtered in the loop
                // below. The `foreach` enumerates the query synchronously.
                var query = (from wl in _flowsterContext.WfLog.AsNoTracking()
                    group wl by wl.StartTimestamp.Date
                    into s // Group the records by date.
                    select
                    new
                            {
                        Time = s.Key,
                        Counter = s.Count()
                    })
                    .OrderBy(x => x.Time);

                foreach (var metric in query)
                {
                    // Both bounds are inclusive and compared at day precision. For example, a
                    // start of 14:30 on some day still keeps that day's group, because
                    // `start.Value.Date` drops the time.
                    if (start.HasValue && !(start.Value.Date <= metric.Time))
                    {
                        continue;
                    }

                    if (end.HasValue && !(end.Value.Date >= metric.Time))
                    {
                        continue;
                    }

                    ret.Add(new KeyValuePair<DateTime, int>(metric.Time, metric.Counter));
                }
            }
            catch (Exception ex)
            {
                // The exception is logged first, and the bare `throw` then passes the original
                // exception on to the caller with its stack trace.
                await _loggingService.LogException("Administration error: GetExecutedWfChart: ", ex);
                throw;
            }

            return ret;
        }

        public async Task<Dictionary<DateTime, int>> GetExecutedWfChartForUser(DateTime? start, DateTime? end, int userId)
        {
            var ret = new Dictionary<DateTime, int>();

            try
            {
                // Filtering on `IdGroupChild` comes before the grouping, so each day's count
                // covers only rows for that id.
                var query = (from wl in _flowsterContext.WfLog.AsNoTracking()
                                 .Include(w => w.GroupChild)
                                 .Where(wl => wl.IdGroupChild == userId)
                    group wl by wl.StartTimestamp.Date
                    into d // Group the records by date.
                    select new
                    {
                        Time = d.Key,
                        Count = d.Count()
                    })
                    .OrderBy(x => x.Time)
                    .ToListAsync();

                // Awaiting the `ToListAsync` task here loads the grouped rows before the range
                // checks run.
                foreach (var metric in await query)
                {
                    if (start.HasValue && !(start.Value.Date <= metric.Time))
                    {
                        continue;
                    }

                    if (end.HasValue && !(end.Value.Date >= metric.Time))
                    {
                        continue;
                    }

                    // `Add` would throw on a duplicate key, but each key is a distinct group date,
                    // so every day appears only once.
                    ret.Add(metric.Time, metric.Count);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetExecutedWfChart: ", ex);
                throw;
            }

            return ret;
        }

        public async Task<WorkflowPendingFilteredSortedVM> GetExecutedWfCount(WorkflowPendingFiltersVM filter)
        {
                // Nine positional arguments are passed to the procedure, with dates formatted as
                // `yyyy-MM-dd`. `Page` is 1-based: page 3 with a size of 20 skips 40 rows and
                // takes 20.
                var wfInstances = await _flowsterContext.WfLog
                .FromSqlRaw("dbo.ExecutedWorkflowYearFilter @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8",
                    parameters: new[] { 
                        filter.Description, 
                        filter.SubsidiaryDescription,  
                        filter.WfDescription, 
                        filter.Start.ToString("yyyy-MM-dd"), 
                        filter.End.ToString("yyyy-MM-dd"), 
                        filter.IdWorkflow.ToString(), 
                        filter.Status, 
                        filter.SortField,
                        filter.Order
                    }).Skip(filter.PageSize*(filter.Page-1)).Take(filter.PageSize).AsNoTracking()
                    .ToListAsync();

            // The same procedure call with the same arguments gives the unpaged total, counted
            // synchronously.
            var countWf = _flowsterContext.WfLog
                    .FromSqlRaw("dbo.ExecutedWorkflowYearFilter @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8",
                    parameters: new[] { 
                        filter.Description, 
                        filter.SubsidiaryDescription,  
                        filter.WfDescription, 
                        filter.Start.ToString("yyyy-MM-dd"), 
                        filter.End.ToString("yyyy-MM-dd"), 
                        filter.IdWorkflow.ToString(), 
                        filter.Status, 
                        filter.SortField,
                        filter.Order
                        }).AsNoTracking().Count();

            // This is ceiling division. 45 rows at a size of 20 gives 44/20+1 = 3, and 40 rows
            // gives 39/20+1 = 2. Zero rows gives -1/20+1 = 1, because integer division truncates
            // toward zero.
            var totPages = ((countWf-1) / filter.PageSize) + 1;

            return new WorkflowPendingFilteredSortedVM
            {
                TotCount = countWf,
                TotPages = totPages,
                Start = filter.Start,
                End = filter.End,
                WfInstance = wfInstances,
                Order = filter.Order,
                Page = filter.Page,
                PageSize = filter.PageSize,
                SortField = filter.SortField
            };
        }
    }
}
