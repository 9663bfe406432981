/*
 * Reads workflow timestamps from the Flowster database context and returns them as
 * WorkflowTimestampDto lists. GetActiveWorkflowTimestamps builds one no-tracking query with many
 * includes, narrows it to non-deleted default timestamps by display name, category name or
 * category ids, and projects the rows through CleanTimestamp. GetWorkflowsForSnippet looks up the
 * timestamp ids linked to a snippet, then loads each timestamp with its version, display name and
 * category. Both methods use the partial class's shared context and logging service, log any
 * exception, and return the list they hold instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Helper;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Get's a list of all active flowster workflows
        /// </summary>
        /// <returns>List of workflow timestamps</returns>
        public async Task<List<WorkflowTimestampDto>> GetActiveWorkflowTimestamps(bool onlyApproval, List<int> categoryIds = null, string categoryName = "", string displayName = "")
        {
            // Stays empty until every query has succeeded, so an exception anywhere in the try
            // block returns an empty list rather than a partial one.
            List<WorkflowTimestampDto> workflows = new List<WorkflowTimestampDto>();
            try
            {
                List<WorkflowTimestampDto> wf = new List<WorkflowTimestampDto>();

                // Built once and reused by each branch below. AsNoTracking keeps the loaded graph
                // out of the change tracker, and nothing is sent to the database until ToListAsync
                // runs.
                var query = _flowsterContext.WfTimestamp
                    .AsNoTracking()
                    .Include(wt => wt.RoleMapping)
                    .Include(wt => wt.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .Include(wt => wt.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .ThenInclude(r => r.RoleUser)
                    .Include(wt => wt.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .ThenInclude(r => r.RoleGroup)
                    .Include(wt => wt.IsDefault)
                    .Include(wt => wt.WfGroup)
                    .Include(wt => wt.WfGroup)
                    .ThenInclude(g => g.Group)
                    .Include(wt => wt.WfUser)
                    .Include(wt => wt.WfUser)
                    .ThenInclude(u => u.GroupChild)
                    .Include(wt => wt.WfCheckout)
                    .Include(wt => wt.WfCheckout)
                    .ThenInclude(wc => wc.GroupChild)
                    .Include(wt => wt.WfParameterGroup)
                    .Include(wt => wt.WfSchedule)
                    .Include(wt => wt.WfTimestampActiveVotes)
                    .Include(wt => wt.WfVersion)
                    .Include(wt => wt.WfVersion)
                    .ThenInclude(wv => wv.WfDisplayName)
                    .Include(wt => wt.WfVersion)
                    .ThenInclude(wv => wv.WfDisplayName)
                    .ThenInclude(wdn => wdn.Category)
                    .Include(wt => wt.ApprovalMapping)
                    .Include(wt => wt.ApprovalMappings);

                // The name filters are exclusive. With neither name set, every non-deleted default
                // timestamp is read. When both are set, displayName wins because its branch is
                // tested first: displayName "A" with categoryName "B" matches only display name
                // "A".
                if (string.IsNullOrWhiteSpace(categoryName) && string.IsNullOrWhiteSpace(displayName))
                {
                    wf = await query
                        .Where(timestamp => timestamp.Type != "deleted" && timestamp.IsDefault == true)
                        .CleanTimestamp(true, true)
                        .ToListAsync();
                }
                else if (!string.IsNullOrWhiteSpace(displayName))
                {
                    wf = await query
                        .Where(timestamp => timestamp.Type != "deleted" && timestamp.WfVersion.WfDisplayName.DisplayName == displayName && timestamp.IsDefault == true)
                        .CleanTimestamp(true, true)
                        .ToListAsync();
                }
                else if (!string.IsNullOrWhiteSpace(categoryName))
                {
                    wf = await query
                        .Where(timestamp => timestamp.Type != "deleted" && timestamp.WfVersion.WfDisplayName.Category.Name == categoryName && timestamp.IsDefault == true)
                        .CleanTimestamp(true, true)
                        .ToListAsync();
                }
                else
                {
                    wf = await query
                        .Where(timestamp => timestamp.Type != "deleted" && timestamp.WfVersion.WfDisplayName.DisplayName == displayName
                        && timestamp.WfVersion.WfDisplayName.Category.Name == categoryName && timestamp.IsDefault == true)
                        .CleanTimestamp(true, true)
                        .ToListAsync();
                }

                // A non-empty categoryIds list runs a fresh query whose result replaces wf, so a
                // name filter applied above has no effect on the outcome. A null or empty list
                // leaves wf unchanged.
                if (categoryIds != null && categoryIds.Count > 0)
                {
                    wf = await query
                       .Where(timestamp => timestamp.Type != "deleted"
                       && categoryIds.Contains(timestamp.WfVersion.WfDisplayName.Category.Id) && timestamp.IsDefault == true)
                       .CleanTimestamp(true, true)
                       .ToListAsync();
                }

                // The onlyApproval filter runs in memory after the database read and keeps only
                // entries whose Type is exactly "approval".
                if (wf.Any())
                    if (onlyApproval)
                    {
                        workflows.AddRange(wf.Where(timestamp => timestamp.Type == "approval"));
                    }
                    else
                    {
                        workflows.AddRange(wf);
                    }

            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers cannot tell a failure from a
                // query with no matches.
                await this._loggingService.LogException("WFManagement.GetWorkflows()", ex);
            }
            return workflows;
        }

        public async Task<List<WorkflowTimestampDto>> GetWorkflowsForSnippet(int snippetID)
        {
            List<WorkflowTimestampDto> wfs = new List<WorkflowTimestampDto>();

            try
            {
                // Collects every timestamp id linked to the snippet. An unknown snippet yields no
                // ids and therefore an empty result.
                List<int> idTimestamps = await this._flowsterContext.WfSnippet
                    .Where(x => x.IdSnippet == snippetID)
                    .Select(x => x.IdTimestamp)
                    .ToListAsync();

                foreach (int id in idTimestamps)
                {
                    // Runs one query per linked id. A deleted or missing timestamp comes back as
                    // null and is skipped. An id linked twice is loaded twice and produces two
                    // DTOs.
                    WfTimestamp wf = await this._flowsterContext.WfTimestamp
                        .Where(t => t.Type != "deleted" && t.Id == id)
                        .Include(o => o.WfVersion)
                        .ThenInclude(o => o.WfDisplayName)
                        .ThenInclude(o => o.Category)
                       .FirstOrDefaultAsync();

                    if (wf != null)
                    {
                        wfs.Add(new WorkflowTimestampDto(wf));
                    }
                }
            }
            catch (Exception ex)
            {
                // Because wfs is filled as each id is processed, the list returned after a failure
                // holds the workflows loaded before it.
                await this._loggingService.LogException("WFManagement.GetWorkflowsForSnippet()", ex);
            }

            return wfs;
        }
    }
}
