/*
 * Works out which users currently have to approve a given approval detail. It loads the detail's
 * approval role mappings together with their roles, users and groups, then has the approval
 * management service build an approval role for each mapping and collects that role's approvers.
 * For sequential roles, only the approvers whose order index matches the time since submission are
 * taken. Every other role contributes all of its approvers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using ApprovalRoles = RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : Interfaces.IWFManagementService
    {
        public async Task<List<GroupChildDto>> GetUsersApproval(int approvalDetailsId)
        {
            try
            {
                // The query loads each role's users and groups through the approval and action
                // timestamps, so the role objects passed on below come already populated.
                var approvalDetails = _flowsterContext.ApprovalDetail
                    .Include(ad => ad.ApprovalMapping).ThenInclude(am => am.WfTimestampApproval)
                     .ThenInclude(wta => wta.RoleMapping)
                     .ThenInclude(rm => rm.Role)
                     .ThenInclude(r => r.RoleUser)
                     .Include(ad => ad.ApprovalMapping).ThenInclude(am => am.WfTimestampApproval)
                     .ThenInclude(wta => wta.RoleMapping)
                     .ThenInclude(rm => rm.Role)
                     .ThenInclude(r => r.RoleGroup)
                     .Include(ad => ad.ApprovalMapping).ThenInclude(am => am.WfTimestampAction)
                     .ThenInclude(wta => wta.RoleMapping)
                     .ThenInclude(rm => rm.Role)
                     .ThenInclude(r => r.RoleUser)
                     .Include(ad => ad.ApprovalMapping).ThenInclude(am => am.WfTimestampAction)
                     .ThenInclude(wta => wta.RoleMapping)
                     .ThenInclude(rm => rm.Role)
                     .ThenInclude(r => r.RoleGroup);
                approvalDetails.Where(ad => ad.Id.Equals(approvalDetailsId)).ToList();
                // FirstOrDefault yields the approval role mappings of the matching detail, or null
                // when no detail has this id. The foreach then throws, and the outer catch logs
                // that exception.
                var roleMappings = approvalDetails.Where(ad => ad.Id.Equals(approvalDetailsId)).Select(ad => ad.ApprovalMapping.WfTimestampApproval.RoleMapping).FirstOrDefault();
                var users = new List<GroupChildDto>();
                foreach (var roleMapping in roleMappings)
                {
                    if (roleMapping.Role.SequentialApproval == true)
                    {
                        try
                        {
                            ApprovalRoles.ApprovalRoleDto ard = await _approvalManagementService.CreateApprovalRole(roleMapping.Role);
                            ApprovalRoles.ApprovalDetailsDto ApprovalDetails = await GetApprovalDetails(approvalDetailsId);
                            // Days counts whole days only, so 2.9 days counts as 2.
                            var daysElapsed = (DateTime.Now - ApprovalDetails.SubmitedAt.ToLocalTime()).Days;
                            var delay = ard.Delay;
                            // Each Delay-long period moves approval one step further along the
                            // order; for example, 7 days elapsed with Delay 3 gives 7 / 3 + 1 = 3.
                            int neededOrderIndex = daysElapsed / delay + 1;
                            users.AddRange(ard.UsersApproval.Where(x => x.OrderIndex == neededOrderIndex));
                        }
                        catch
                        {
                            // Any failure for this role, including a Delay of zero, drops that
                            // role's users and moves on to the next mapping.
                            continue;
                        }
                    }
                    else
                    {
                        ApprovalRoles.ApprovalRoleDto ard = await _approvalManagementService.CreateApprovalRole(roleMapping.Role);
                        users.AddRange(ard.UsersApproval);
                    }
                }
                return users;
            }
            catch (Exception ex)
            {
                // Failures outside the per-role catch are logged and then rethrown to the caller.
                await _loggingService.LogException("GetUsersApproval()", ex);
                throw ex;
            }
        }
    }
}
