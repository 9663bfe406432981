/*
 * Three read-only queries on the workflow database context. The first returns non-deleted workflow
 * versions matching a display name and category, optionally narrowed by a parent category. The
 * second returns the stored start parameters of workflows currently logged as started for a group
 * child. The third returns the test-mode flag for a timestamp. The two list methods log failures
 * and return an empty list, while the test-mode lookup logs and rethrows.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
		/// <summary>
		/// Obtains the non-deleted workflow versions for a display name and category
		/// </summary>
		/// <param name="displayName">The workflow display name.</param>
		/// <param name="categoryName">The workflow category.</param>
		/// <param name="parentCateg">The parent category.</param>
		/// <returns>A list of workflow versions</returns>
		public async Task<List<WorkflowVersionDto>> GetVersionsForDisp(string displayName, string categoryName, int parentCateg)
        {
            // Created up front so the caller gets an empty list, not null, when the query throws.
            var versionList = new List<WorkflowVersionDto>();

            try
            {
                // The Includes load the display name and its category so both names can be
                // compared. The query is materialized with ToList before any parent filter runs.
                var dbQuery = _flowsterContext.WfVersion
                    .Include(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category)
                    .AsNoTracking()
                    .Where(versionname => (versionname.IsDeleted != true 
                    && versionname.WfDisplayName.DisplayName == displayName && versionname.WfDisplayName.Category.Name == categoryName))
                        .Select(a => (new WorkflowVersionDto(a))).ToList();

                // A parentCateg of zero or less skips this filter. Otherwise it runs in memory on
                // the built DTOs. For example, 7 keeps only versions whose
                // Parent.Parent.IdCategory is 7.
                if(parentCateg > 0)
                {
                    dbQuery = dbQuery.Where(a => a.Parent.Parent.IdCategory == parentCateg).ToList();
                }

                versionList.AddRange(dbQuery);
            }
            catch (Exception ex)
            {
                // AddRange is the last step in the try block, so after an exception the returned
                // list is still empty.
                await _loggingService.LogException("WFManagement.GetVersionsForDisp()", ex);
            }

            return versionList;
        }
		
		/// <summary>
		/// Retrieves the actual workflows that are in "running" state.
		/// </summary>
		/// <returns></returns>
		public async Task<List<WorkflowStartParametersDto>> GetTimestampsRunning(int idGroupChild)
        {
            List<WorkflowStartParametersDto> wfStartPs = default;

            try
            {
                // These are the log rows for this group child that are in Started state. The list
                // is loaded into memory and used by the next query to match pending workflows by
                // WfGuid.
                var startedWorkflows = await _flowsterContext.WfLog
                    .Where(wl => wl.IdGroupChild == idGroupChild && wl.WorkflowStatusId == WorkflowStateEnum.Started)
                    .OrderByDescending(wl => wl.StartTimestamp)
                    .ToListAsync();

                // Only entries not raised from the designer and with status "handled" are kept,
                // and only when their WfGuid matches a started log row.
                var pendingWorkflows = await _flowsterContext.PendingWorkflows
                    .Where(x => x.FromDesigner == false && x.Status == "handled" && startedWorkflows.Any(s => s.WfGuid == x.WfGuid))
                    .ToListAsync();

                // Each stored start-parameter string is deserialized and null results are dropped.
                // The output is sorted by the DTO's Timestamp, newest first, so the ordering of
                // the log query above does not carry through.
                wfStartPs = pendingWorkflows.Select(x => Serialization.DeserializeObject<WorkflowStartParametersDto>(x.WorkflwoStartParameters, false, true, false))
                    .Where(x => x != null)
                    .OrderByDescending(wl => wl.Timestamp)
                    .ToList();
            }
            catch (Exception ex)
            {
                // This path logs through LogConnection instead of LogException and falls back to
                // an empty list.
                await _loggingService.LogConnection("GetTimestampsRunning", ex);
                wfStartPs = new List<WorkflowStartParametersDto>();
            }

            return wfStartPs;
        }
		
		/// <summary>
		/// Returns whether test mode is enabled for the given timestamp id, or false when no
		/// test-mode row exists.
		/// </summary>
		public async Task<bool> GetTooggleTestMode(int timestampID)
        {
            bool result = false;

            try
            {
                // Only the id and flag are projected, and the first matching row is taken.
                var wfTestMode = await _flowsterContext.WfTestMode.Select(a => new { a.IdWfTimestamp, a.TestModeEnabled }).Where(x => x.IdWfTimestamp == timestampID).FirstOrDefaultAsync();

                if (wfTestMode != null)
                {
                    result = wfTestMode.TestModeEnabled;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetToogleTestMode()", ex);
                // Unlike the two list methods, the error is rethrown after logging, so callers
                // never receive a false that actually stands for a failure.
                throw;
            }

            return result;
        }
    }
}
