/*
 * Reads workflow timestamp rows from the Flowster database context with their related role, group,
 * user, checkout, schedule, vote, version and approval data, and turns each row into a
 * WorkflowTimestampDto. The onlyApproval flag picks the row filter. Any failure is logged through
 * the logging service, and the caller gets an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{

    public partial class WFManagementService : IWFManagementService
    {

        /// <summary>
        /// Returns one DTO per matching timestamp row. With onlyApproval true, only rows whose Type
        /// is "approval" come back. With false, every row except those typed "deleted" comes back,
        /// so approval rows are included then too.
        /// </summary>
        public async Task<List<WorkflowTimestampDto>> GetWorkflowTimestamps(bool onlyApproval)
        {
            // Created before the try so the method can still return it after a caught exception.
            // In that case it is empty, because rows are added only after the whole query and the
            // DTO mapping have succeeded.
            var workflows = new List<WorkflowTimestampDto>();

            // Any exception, whether from the query or from a DTO constructor, is caught below
            // rather than passed to the caller.
            try
            {
                // Both branches load the same related data and differ only in the Where filter.
                if (onlyApproval)
                {
                    // AsNoTracking means the context does not track the loaded entities, so
                    // changes to them are not saved. ToListAsync runs the query first, and the
                    // Select then builds each DTO in memory from the fully loaded entity graph.
                    // That graph includes role users and groups, user and checkout group children,
                    // and the version's display name with its category.
                    var workflowsTimestamp = (await _flowsterContext.WfTimestamp.AsNoTracking()
                                                .Include(wt => wt.RoleMapping)
                                                .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role)
                                                .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleUser)
                                                .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleGroup)
                                                .Include(wt => wt.WfGroup)
                                                .Include(wt => wt.WfGroup).ThenInclude(g => g.Group)
                                                .Include(wt => wt.WfUser)
                                                .Include(wt => wt.WfUser).ThenInclude(u => u.GroupChild)
                                                .Include(wt => wt.WfCheckout)
                                                .Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild)
                                                .Include(wt => wt.WfParameterGroup)
                                                .Include(wt => wt.WfSchedule)
                                                .Include(wt => wt.WfTimestampActiveVotes)
                                                .Include(wt => wt.WfVersion)
                                                .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName)
                                                .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category)
                                                .Include(wt => wt.ApprovalMapping)
                                                .Include(wt => wt.ApprovalMappings)
                                                .Where(wt => wt.Type.Equals("approval")).ToListAsync()).Select(wt => new WorkflowTimestampDto(wt)).ToList();
                    // Rows are appended only when the query found some; otherwise the list stays
                    // empty.
                    if (workflowsTimestamp.Any()) workflows.AddRange(workflowsTimestamp);
                }
                else
                {
                    // Here the filter keeps every row whose Type is not "deleted", rather than
                    // only "approval" rows.
                    var workflowsTimestamp = (await _flowsterContext.WfTimestamp.AsNoTracking()
                                                .Include(wt => wt.RoleMapping)
                                                .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role)
                                                .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleUser)
                                                .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleGroup)
                                                .Include(wt => wt.WfGroup)
                                                .Include(wt => wt.WfGroup).ThenInclude(g => g.Group)
                                                .Include(wt => wt.WfUser)
                                                .Include(wt => wt.WfUser).ThenInclude(u => u.GroupChild)
                                                .Include(wt => wt.WfCheckout)
                                                .Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild)
                                                .Include(wt => wt.WfParameterGroup)
                                                .Include(wt => wt.WfSchedule)
                                                .Include(wt => wt.WfTimestampActiveVotes)
                                                .Include(wt => wt.WfVersion)
                                                .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName)
                                                .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category)
                                                .Include(wt => wt.ApprovalMapping)
                                                .Include(wt => wt.ApprovalMappings)
                                                .Where(wt => wt.Type != "deleted").ToListAsync()).Select(wt => new WorkflowTimestampDto(wt)).ToList();
                    // Same append as in the approval branch.
                    if (workflowsTimestamp.Any()) workflows.AddRange(workflowsTimestamp);
                }
            }
            catch (Exception ex)
            {
                // The logged label is the fixed string shown. An empty result after a failure
                // looks the same to the caller as a query that found no rows.
                await _loggingService.LogException("WFManagement.GetWorkflows()", ex);
            }

            // Never null. It is empty when nothing matched or an exception was caught.
            return workflows;
        }

    }
}
