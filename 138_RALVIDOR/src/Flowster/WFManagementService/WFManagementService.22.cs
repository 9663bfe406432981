/*
 * Turns the snippets linked to a workflow timestamp into short snippet descriptions. It reads the
 * snippet link rows for the given timestamp id and treats each linked id as a workflow
 * display-name id. For each one it loads that display name's default, non-deleted snippet
 * timestamp with its related data and converts it through CreateWorkflowTimestampDto. From the
 * result it keeps the display-name id, name, source and ordered parameter names. All queries are
 * read-only without change tracking, and failures are caught and logged rather than passed to the
 * caller.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        #region Snippet

        /// <summary>
        /// wfID is matched against the IdTimestamp of the snippet link rows, so it names a workflow
        /// timestamp, not a display name.
        /// </summary>
        public async Task<List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfSnippetDto>> GetSnippetsForWorkflow(int wfID)
        {
            // The list is created outside the try block, so entries added before an exception are
            // still returned.
            List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfSnippetDto> wfs = new List<RestApi.Infrastructure.Models.Workflow.WfSnippetDto>();

            try
                {
                // FÜR ALLE SNIPPETS WO ID DANACH GUCKEN
                var listWfTimestampIds = await _flowsterContext.WfSnippet.AsNoTracking().Where(x => x.IdTimestamp == wfID).Select(x => x.IdSnippet).ToListAsync();

                // Each id is compared with WfVersion.IdWfDisplayName below, so a linked snippet is
                // found by its display name, not by a fixed timestamp. For example, if the links
                // for timestamp 7 give ids 3 and 5 and only display name 3 has a qualifying
                // snippet timestamp, the result holds a single entry for 3.
                foreach(var id in listWfTimestampIds)
                {
                    // A timestamp qualifies only if it is flagged as both snippet and default and
                    // its Type is not "deleted". If several rows match, FirstOrDefaultAsync takes
                    // the first one the database returns.
                    var model = await _flowsterContext.WfTimestamp
                        .AsNoTracking()
                        .Include(x => x.RoleMapping) // ROLE MAPPINGS
                        .Include(x => x.RoleMapping)
                            .ThenInclude(x => x.Role)
                        .Include(x => x.RoleMapping)
                            .ThenInclude(x => x.Role)
                            .ThenInclude(x => x.RoleUser)
                        .Include(x => x.RoleMapping) // ROLE AUCH MIT GROUPS
                            .ThenInclude(x => x.Role)
                            .ThenInclude(x => x.RoleGroup)
                        .Include(x => x.WfGroup)
                        .Include(x => x.WfGroup)
                            .ThenInclude(x => x.Group)
                        .Include(x => x.WfUser)
                        .Include(x => x.WfUser)
                            .ThenInclude(x => x.GroupChild)
                        .Include(x => x.WfCheckout)
                        .Include(x => x.WfCheckout)
                            .ThenInclude(x => x.GroupChild)
                        .Include(x => x.WfParameterGroup)
                        .Include(x => x.WfSchedule)
                        .Include(x => x.WfTimestampActiveVotes)
                        .Include(x => x.WfVersion)
                        .Include(x => x.WfVersion)
                            .ThenInclude(x => x.WfDisplayName)
                        .Include(x => x.WfVersion)
                            .ThenInclude(x => x.WfDisplayName)
                            .ThenInclude(x => x.Category)
                        .Include(x => x.ApprovalMapping)
                        .Include(x => x.ApprovalMappings)
                        .FirstOrDefaultAsync(t => t.Type != "deleted" && t.IsSnippet == true && t.IsDefault == true && t.WfVersion.IdWfDisplayName == id);

                    // Ids whose display name has no qualifying snippet timestamp are skipped
                    // without any log entry.
                    if (model != null)
                    {
                        // The returned DTO's Parent.Parent chain supplies the display-name id and
                        // name used for the snippet entry.
                        var wfTimestampDto = await CreateWorkflowTimestampDto(model, true);

                        // Parameters comes from a separate synchronous query on the timestamp's
                        // parameter rows, sorted by OrderIndex and reduced to their names, so the
                        // entry lists parameter names in their stored order.
                        wfs.Add(new RestApi.Infrastructure.Models.Workflow.WfSnippetDto
                        {
                            Id = wfTimestampDto.Parent.Parent.IdWorkflowDisplayName,
                            Name = wfTimestampDto.Parent.Parent.DisplayName,
                            Source = wfTimestampDto.Source,
                            Parameters = _flowsterContext.WfParameter
                            .AsNoTracking()
                            .Include(a => a.WfParameterAdDataSource)
                            .Include(a => a.WfParameterConfig)
                            .Include(a => a.WfParameterGroup)
                            .Include(a => a.WfParameterPowershell)
                            .Include(a => a.WfParameterSqlDataSource)
                            .Include(a => a.WfParameterSsh)
                            .Include(a => a.WfParameterTestValue)
                            .Include(a => a.WfParameterValue)
                            .Include(a => a.WfParameterVmpickerDataSource)
                            .Include(a => a.WfParameterVmwareHostPickerDataSource)
                            .Include(a => a.WfParameterWmiDataSource)
                            .Include(a => a.WfParameterPythonDataSource)
                            .Include(a => a.WfParameterJavaScriptDataSource)
                            .Where(p => p.IdWfTimestamp == wfTimestampDto.Id)
                            .OrderBy(a => a.OrderIndex)
                            .Select(p => p.Name).ToList(),
                        });
                    } 
                }
            }
            catch (Exception ex)
            {
                // Any failure in a lookup or conversion stops the loop at that point, and the
                // exception is logged under this method's name.
                await _loggingService.LogException("WFManagement.GetSnippetsForWorkflow()", ex);
            }

            // The list is empty when there are no links or the first query fails; otherwise it
            // holds the entries gathered so far.
            return wfs;
        }

        #endregion
    }
}
