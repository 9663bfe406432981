/*
 * Reads workflow records through the Entity Framework Core context and turns them into DTOs for
 * callers. One query gets a batch of up to 100 timestamps that are neither deleted nor cleaned,
 * with their related roles, groups, users, checkouts, schedules, votes, versions and approvals.
 * The other gets the versions that match a category name and display name, with an optional
 * parent-category filter. Both methods log any exception and return an empty list instead of
 * throwing.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        internal async Task<List<WorkflowTimestampDto>> GetNotCleanedWfTimestamps()
        {
            try
            {
                // The entities are read without tracking, so changes to them are not saved by this
                // context. RoleMapping is included twice so that both the RoleUser and the
                // RoleGroup branches under Role are loaded. Take(100) caps each batch, and the
                // rows are turned into DTOs in memory after ToListAsync.
                return (await _flowsterContext.WfTimestamp.AsNoTracking()
                    .Include(wt => wt.RoleMapping)
                        .ThenInclude(rm => rm.Role)
                            .ThenInclude(r => r.RoleUser)
                        .Include(wt => wt.RoleMapping)
                            .ThenInclude(rm => rm.Role)
                                .ThenInclude(r => r.RoleGroup)
                    .Include(wt => wt.WfGroup)
                        .ThenInclude(g => g.Group)
                    .Include(wt => wt.WfUser)
                        .ThenInclude(u => u.GroupChild)
                    .Include(wt => wt.WfCheckout)
                        .ThenInclude(wc => wc.GroupChild)
                    .Include(wt => wt.WfParameterGroup)
                    .Include(wt => wt.WfSchedule)
                    .Include(wt => wt.WfTimestampActiveVotes)
                    .Include(wt => wt.WfVersion)
                        .ThenInclude(wv => wv.WfDisplayName)
                            .ThenInclude(wdn => wdn.Category)
                    .Include(wt => wt.ApprovalMapping)
                    .Include(wt => wt.ApprovalMappings)
                    .Where(t => !t.Type.Equals("deleted") && t.CleanedSource == null)
                    .Take(100).ToListAsync()).Select(a => { return new WorkflowTimestampDto(a); }).ToList();
            }
            catch (Exception ex)
            {
                // The logging call is awaited, and control then falls through to the empty list.
                await _loggingService.LogException("WFManagement.GetWorkflowsForCleaning()", ex);
            }
            // Reached only after an exception, so callers get an empty list, never null.
            return new List<WorkflowTimestampDto>();
        }

        /// <summary>
        /// Get version dtos for a displayName
        /// </summary>
        public async Task<List<WorkflowVersionDto>> GetVersionsForDisplayName(string categoryName, string displayName, int parentCateg = -1)
        {
            try
            {
                // If either name is null or empty, no query runs and the method returns an empty
                // list.
                if (!string.IsNullOrEmpty(categoryName) && !string.IsNullOrEmpty(displayName))
                {
                    // A parentCateg of -1 turns off the parent filter, while a value of 5 keeps
                    // only versions whose category has ParentId 5.
                    var version = (await _flowsterContext.WfVersion.AsNoTracking()
                        .Include(wv => wv.WfDisplayName)
                        .Where(wv => wv.WfDisplayName.DisplayName.Equals(displayName)
                        && wv.WfDisplayName.Category.Name.Equals(categoryName) && (parentCateg == -1 || wv.WfDisplayName.Category.ParentId == parentCateg))
                        .ToListAsync()).Select(a => new WorkflowVersionDto(a)).ToList();

                    return version;
                }
            }
            catch (Exception ex)
            {
                // The logging task is discarded without being awaited, so the method returns
                // without waiting for the log write.
                _ = _loggingService.LogException("WFManagemens.GetVersionsForDisplayNAme()", ex);
            }
            return new List<WorkflowVersionDto>();
        }

    }
}
