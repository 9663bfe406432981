/*
 * Builds the list of workflow snippets. It first loads every non-deleted timestamp that is flagged
 * both as a snippet and as the default, together with its related entities. It turns each one into
 * a timestamp DTO through CreateWorkflowTimestampDto. It then reduces each DTO to a snippet with
 * the display-name id, the display name, an empty source and the names of its parameters in order.
 * Any exception is logged, and the method then returns an empty list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.ApprovalManagementService;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Returns one snippet per default snippet timestamp. Callers get an empty list both when
        /// no such timestamps exist and when loading fails.
        /// </summary>
        public async Task<List<WfSnippetDto>> GetWorkflowSnippets()
        {
            // Created before the try block so the final return always has a list. The list is
            // replaced only after the whole projection finishes, so a failure at any step leaves
            // it empty.
            List<WfSnippetDto> snippets = new List<WfSnippetDto>();
            try
            {
                // Only timestamps with Type other than "deleted" and with both IsSnippet and
                // IsDefault true are read. AsNoTracking loads them without change tracking, so
                // they are read-only here. EF Core merges Include chains that repeat the same
                // navigation, so the repeated paths do not load any row twice.
                var workflowsDatabase = await _flowsterContext.WfTimestamp
                                                              .Where(timestamp => timestamp.Type != "deleted" && timestamp.IsSnippet == true && timestamp.IsDefault == true)
                                                              .Include(wt => wt.ApprovalMapping)
                                                              .Include(wt => wt.ApprovalMappings)
                                                              .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category)
                                                              .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName)
                                                              .Include(wt => wt.WfVersion)
                                                              .Include(wt => wt.WfTimestampActiveVotes)
                                                              .Include(wt => wt.WfSchedule)
                                                              .Include(wt => wt.WfParameterGroup)
                                                              .Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild)
                                                              .Include(wt => wt.WfCheckout)
                                                              .Include(wt => wt.WfUser).ThenInclude(u => u.GroupChild)
                                                              .Include(wt => wt.WfUser)
                                                              .Include(wt => wt.WfGroup).ThenInclude(g => g.Group)
                                                              .Include(wt => wt.WfGroup)
                                                              .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleGroup)
                                                              .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleUser)
                                                              .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role)
                                                              .Include(wt => wt.RoleMapping)
                                                              .AsNoTracking()
                                                              .ToListAsync();

                // Holds the converted DTOs, in the same order the query returned the timestamps.
                List<WorkflowTimestampDto> workflows = new List<WorkflowTimestampDto>();
                foreach (var workflow in workflowsDatabase)
                {
                    // Each conversion is awaited before the next one starts, so the timestamps are
                    // processed one after another. The false argument is passed unchanged to the
                    // converter.
                    workflows.Add(await this.CreateWorkflowTimestampDto(workflow, false));
                }


                // The id and name come from the parent of the DTO's parent. If either parent is
                // null this throws, and the catch below turns the whole result into an empty list.
                snippets = workflows.Select(x => {
                    WfSnippetDto snippet = new WfSnippetDto();
                    snippet.Id = x.Parent.Parent.IdWorkflowDisplayName;
                    snippet.Name = x.Parent.Parent.DisplayName;
                    // Snippets are returned with an empty source; only the name and the parameter
                    // names are filled from data.
                    snippet.Source = "";
                    // Runs one synchronous database query per snippet, filtered by the timestamp
                    // id. Because the query ends in a projection to Name, EF Core ignores the
                    // Include calls above it. For example, parameters named C, A and B with
                    // OrderIndex 2, 0 and 1 give [A, B, C].
                    snippet.Parameters = _flowsterContext.WfParameter
                                                        .AsNoTracking()
                                                        .Include(wp => wp.WfParameterAdDataSource)
                                                        .Include(wp => wp.WfParameterConfig)
                                                        .Include(wp => wp.WfParameterGroup)
                                                        .Include(wp => wp.WfParameterPowershell)
                                                        .Include(wp => wp.WfParameterSqlDataSource)
                                                        .Include(wp => wp.WfParameterSsh)
                                                        .Include(wp => wp.WfParameterTestValue)
                                                        .Include(wp => wp.WfParameterValue)
                                                        .Include(wp => wp.WfParameterVmpickerDataSource)
                                                        .Include(wp => wp.WfParameterVmwareHostPickerDataSource)
                                                        .Include(wp => wp.WfParameterWmiDataSource)
                                                        .Include(wp => wp.WfParameterPythonDataSource)
                                                        .Include(wp => wp.WfParameterJavaScriptDataSource)
                                                        .Where(p => p.IdWfTimestamp == x.Id)
                                                        .OrderBy(a => a.OrderIndex)
                                                        .Select(p => p.Name).ToList();

                    return snippet;
                }).ToList();

                
                 
            }
            catch (Exception e)
            {
                // The exception is logged under the method's label and not rethrown, so callers
                // cannot tell a failure from a lack of snippets.
                await _loggingService.LogException("WFManagement.GetWorkflowSnippets()", e);
            }
            
            // Returns either the full snippet list or the empty list set at the start.
            return snippets;
            
        }
    }
}
