/*
 * Loads workflow timestamps that are not marked deleted, together with their role, group, user,
 * checkout, parameter, schedule, vote, version and approval relations. It filters them by display
 * name, category name, both, or a list of category ids, and can narrow the result to approval-type
 * entries. A single eager-loading query is built once and reused by every filter branch. Each
 * branch excludes the "deleted" type and applies CleanTimestamp before materializing. Any
 * exception is logged and swallowed, so callers receive an empty list instead of an error.
 */
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.ReportingManagementService;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Helper;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        #region Workflows
        /// <summary>
        /// Get workflow timestamps by display name and category
        /// </summary>
        /// <param name="categoryName">Category name</param>
        /// <param name="displayName">Display name</param>
        /// <param name="onlyApproval">Return only approval workflows?</param>
        /// <param name="loadSource">Load source in the response?</param>
        /// <returns></returns>
        public async Task<List<WorkflowTimestampDto>> GetWorkflowTimestamps(string categoryName, string displayName, bool onlyApproval,
            bool loadSource, List<int> categoryIds = null)
        {
            // This is the list returned to the caller, and it stays empty when nothing matches or
            // a query throws.
            var workflows = new List<WorkflowTimestampDto>();
            try
            {
                // Holds the materialized query result before the optional approval filter is
                // applied in memory.
                List<WorkflowTimestampDto> workflowTimestamps = new List<WorkflowTimestampDto>();
                // AsNoTracking loads read-only entities the context does not track. RoleMapping is
                // included twice with different ThenInclude paths so that both RoleUser and
                // RoleGroup are loaded. No filter is applied yet, so each branch below can add its
                // own Where.
                var baseQuery = _flowsterContext.WfTimestamp.AsNoTracking()
                    .Include(a => a.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleUser)
                    .Include(a => a.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleGroup)
                    .Include(a => a.WfGroup).ThenInclude(g => g.Group)
                    .Include(a => a.WfUser).ThenInclude(u => u.GroupChild)
                    .Include(a => a.WfCheckout).ThenInclude(wc => wc.GroupChild)
                    .Include(a => a.WfParameterGroup)
                    .Include(a => a.WfSchedule)
                    .Include(a => a.WfTimestampActiveVotes)
                    .Include(a => a.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category)
                    .Include(a => a.ApprovalMapping)
                    .Include(a => a.ApprovalMappings);

                // Whitespace-only names count as absent. For example, categoryName "  " with
                // displayName "Invoice" falls to the next branch and matches on display name
                // alone.
                if (string.IsNullOrWhiteSpace(categoryName) && string.IsNullOrWhiteSpace(displayName))
                {
                    workflowTimestamps = await
                           baseQuery.Where(timestamp => timestamp.Type != "deleted").CleanTimestamp().ToListAsync();
                }
                else if (!string.IsNullOrWhiteSpace(displayName) && string.IsNullOrWhiteSpace(categoryName))
                {
                    workflowTimestamps = await
                           baseQuery
                           .Where(timestamp => timestamp.Type != "deleted" && timestamp.WfVersion.WfDisplayName.DisplayName == displayName).CleanTimestamp().ToListAsync();
                }
                else if (!string.IsNullOrWhiteSpace(categoryName) && string.IsNullOrWhiteSpace(displayName))
                {
                    workflowTimestamps = await
                          baseQuery
                          .Where(timestamp => timestamp.Type != "deleted" && timestamp.WfVersion.WfDisplayName.Category.Name == categoryName).CleanTimestamp().ToListAsync();
                    
                }
                else
                {
                    // With both names given, a timestamp must match the display name and the
                    // category name of its version's display name.
                    workflowTimestamps = await
                          baseQuery
                          .Where(timestamp => timestamp.Type != "deleted" && timestamp.WfVersion.WfDisplayName.DisplayName == displayName 
                          && timestamp.WfVersion.WfDisplayName.Category.Name == categoryName).CleanTimestamp().ToListAsync();
                }

                // A non-empty categoryIds list reruns the query and replaces the name-filtered
                // result rather than narrowing it, so any names passed are ignored. For example,
                // displayName "A" with categoryIds [3] returns every non-deleted timestamp in
                // category 3, whatever its display name.
                if (categoryIds != null && categoryIds.Count > 0)
                {
                    workflowTimestamps = await
                          baseQuery
                          .Where(timestamp => timestamp.Type != "deleted" && categoryIds.Contains(timestamp.WfVersion.WfDisplayName.Category.Id)).CleanTimestamp().ToListAsync();
                }


                if (workflowTimestamps.Any())
                {
                    // The approval filter runs on the loaded list and keeps only entries whose
                    // Type equals "approval" exactly; other types are dropped.
                    if (onlyApproval)
                    {
                        workflows.AddRange(workflowTimestamps.Where(wf => wf.Type == "approval"));
                    }
                    else
                    {
                        workflows.AddRange(workflowTimestamps);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged under this label and then execution falls through to the
                // return. Since workflows is filled only after all queries succeed, a failure
                // yields an empty list.
                await _loggingService.LogException("WFManagement.GetWorkflows()", e);
            }

            return workflows;
        }
        #endregion
    }
}
