/*
 * Turns a stored workflow timestamp into API DTOs. GetApprovalRolesForWfTimestamp loads a
 * timestamp and its related data in one read-only query, then asks the approval-roles service for
 * the assigned users and groups of each mapped role. CreateWorkflowTimestampDto wraps a timestamp
 * the caller already holds, adding a test-mode flag and, on request, its source fields. Both
 * methods log any exception under their own name and then rethrow it.
 */
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Builds one ApprovalRoleDto per role mapping, in the order the mappings were loaded. An
        /// id with no matching timestamp yields an empty list, not null.
        /// </summary>
        public async Task<List<ApprovalRoleDto>> GetApprovalRolesForWfTimestamp(int wfTimestampId)
        {
            try
            {
                // The whole timestamp graph is fetched in one query without change tracking, so
                // nothing read here is saved by the context. FirstOrDefaultAsync gives null when
                // no row has this Id.
                var wfTimestamp = await _flowsterContext.WfTimestamp
                .AsNoTracking()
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
                .Include(wt => wt.WfParameterGroup).Include(wt => wt.WfSchedule).Include(wt => wt.WfTimestampActiveVotes).Include(wt => wt.WfVersion)
                .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName)
                .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category)
                .Include(wt => wt.ApprovalMapping)
                .Include(wt => wt.ApprovalMappings)
                .FirstOrDefaultAsync(x => x.Id == wfTimestampId);

                List<ApprovalRoleDto> approvalRoles = new List<ApprovalRoleDto>();

                if (wfTimestamp != null)
                {
                    foreach (var role in wfTimestamp.RoleMapping)
                    {
                        // Each role costs one awaited call, run in turn, so a timestamp with three
                        // mappings makes three calls after the query.
                        var usersandGroups = await _approvalRolesManagementService.GetAssignedUsersAndGroups(role.Role);
                        approvalRoles.Add(new ApprovalRoleDto(role.Role, usersandGroups));
                    }
                }

                return approvalRoles;
            }
            catch (System.Exception e)
            {
                // The caller still receives the exception after it has been logged.
                await _loggingService.LogException("GetApprovalRolesForWfTimestamp()", e);
                throw e;
            }            
        }

        /// <summary>
        /// The loadSource flag decides whether the source fields are filled; when it is false they
        /// keep whatever the DTO constructor set.
        /// </summary>
        public async Task<WorkflowTimestampDto> CreateWorkflowTimestampDto(WfTimestamp wfTimestamp, bool loadSource)
        {
            try
            {
                var wfTimestampDto = new WorkflowTimestampDto(wfTimestamp);
                // The test-mode flag is read by timestamp id whether or not loadSource is set.
                wfTimestampDto.IsTestModeEnabled = await GetToogleTestMode(wfTimestamp.Id);
                if (loadSource)
                {
                    wfTimestampDto.Source = wfTimestamp.Source;
                    wfTimestampDto.SourceTestMode = await GetSourceTestMode(wfTimestamp.Id);
                    // The cleaned source is passed through ConvertToXML rather than copied as it
                    // is.
                    wfTimestampDto.CleanedSource = wfTimestamp.CleanedSource.ConvertToXML();
                }

                return wfTimestampDto;
            }
            catch (System.Exception e)
            {
                await _loggingService.LogException("CreateWorkflowTimestampDto()", e);
                throw e;
            }           
        }
    }
}
