/*
 * Loads one approval detail with its workflow context and turns it into a DTO for callers of the
 * approval service. The query eagerly loads the approval mapping, both the action and approval
 * timestamps, and each timestamp's role mapping (down to role group and role users) and workflow
 * version (down to display name and category), plus votes. The DTO is built only from that loaded
 * graph. Only the submitter may come from the user management service afterwards, when the graph
 * did not supply one.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using  Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// Returns null when no row has this id; any failure during loading or conversion is logged
        /// and passed on to the caller.
        /// </summary>
        public async Task<ApprovalDetailsDto> GetApprovalDetailById(int id)
        {
            try
            {
                // Each Include chain restarts from ApprovalMapping because ThenInclude only
                // reaches one path at a time. Repeated paths are merged by Entity Framework Core,
                // so one query still loads the whole graph. Navigations left out here would stay
                // unloaded when the DTO constructor reads them.
                ApprovalDetail approvalDetail = await _flowsterContext.ApprovalDetail.Include(x => x.ApprovalMapping)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampAction)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampApproval)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampAction).ThenInclude(x => x.RoleMapping)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampApproval).ThenInclude(x => x.RoleMapping)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampApproval).ThenInclude(x => x.RoleMapping).ThenInclude(x => x.Role)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampAction).ThenInclude(x => x.RoleMapping).ThenInclude(x => x.Role)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampApproval).ThenInclude(x => x.RoleMapping).ThenInclude(x => x.Role).ThenInclude(x => x.RoleGroup)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampAction).ThenInclude(x => x.RoleMapping).ThenInclude(x => x.Role).ThenInclude(x => x.RoleGroup)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampApproval).ThenInclude(x => x.RoleMapping).ThenInclude(x => x.Role).ThenInclude(x => x.RoleUser)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampAction).ThenInclude(x => x.RoleMapping).ThenInclude(x => x.Role).ThenInclude(x => x.RoleUser)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampAction).ThenInclude(x => x.WfVersion)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampAction).ThenInclude(x => x.WfVersion).ThenInclude(x => x.WfDisplayName)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampAction).ThenInclude(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).ThenInclude(x => x.Category)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampApproval).ThenInclude(x => x.WfVersion)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampApproval).ThenInclude(x => x.WfVersion).ThenInclude(x => x.WfDisplayName)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampApproval).ThenInclude(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).ThenInclude(x => x.Category)
                .Include(x => x.ApprovalMapping).ThenInclude(x => x.WfTimestampApproval)
                .Include(x => x.Vote)
                .FirstOrDefaultAsync(apd => apd.Id == id);

                // FirstOrDefaultAsync yields null for an unknown id, which skips to the final
                // return null instead of building a DTO.
                if (approvalDetail != null)
                {
                    
                    // The constructor maps the loaded entity graph, so it depends on the includes
                    // above.
                    ApprovalDetailsDto detail = new ApprovalDetailsDto(approvalDetail);
                    // The submitter is fetched separately only when the mapping left it null. The
                    // id is read through the ApprovalInfoParameters view of the DTO.
                    if (detail.SubmitedBy == null)
                        detail.SubmitedBy = await _userManagementService.GetUserById(((ApprovalInfoParameters)detail).SubmittedByIdChild);
                    return detail;
                }

            }
            catch (Exception ex)
            {
                // The exception is logged under the label "GetTimestampsApproval()" before being
                // rethrown.
                await _loggingService.LogException("GetTimestampsApproval()", ex);
                throw ex;
            }
            // Reached only when no approval detail matched the id.
            return null;
        }
    }
}
