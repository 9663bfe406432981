/*
 * Reads the approval records tied to one workflow timestamp id and turns them into DTOs, along
 * with their related workflow, role and vote data. A single Entity Framework Core query eagerly
 * loads the navigations, so the DTO conversion works on data already in memory. The DTOs are
 * sorted by id from highest to lowest and cut to five. Failures are logged through the shared
 * logging service and raised again to the caller.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using Microsoft.EntityFrameworkCore;
#pragma warning restore

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {

        /// <summary>
        /// Returns at most five DTOs. When no rows match the id, it returns an empty list rather
        /// than null.
        /// </summary>
        public List<ApprovalDetailsDto> GetApprovalDetailsByWfid(int wfId,int tenantId)
        {
            List<ApprovalDetailsDto> approvalDetailsDtos = new List<ApprovalDetailsDto>();
            try
            {
                // In EF Core each ThenInclude extends only the path begun by the Include before
                // it, so the ApprovalMapping Include is repeated to reach each sibling branch. One
                // branch is the action timestamp, the other the approval timestamp; each loads its
                // version, display name and category, plus its role mapping with role, role group
                // and role users. The Where filter is translated into the SQL, and ToList runs the
                // query once.
                var openApprovals = _flowsterContext.ApprovalDetail
                    .Include(ad => ad.ApprovalMapping)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampAction)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampAction)
                    .ThenInclude(wta => wta.WfVersion)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampAction)
                    .ThenInclude(wta => wta.WfVersion)
                    .ThenInclude(wv => wv.WfDisplayName)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampAction)
                    .ThenInclude(wta => wta.WfVersion)
                    .ThenInclude(wv => wv.WfDisplayName)
                    .ThenInclude(wdn => wdn.Category)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampAction)
                    .ThenInclude(wta => wta.RoleMapping)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampAction)
                    .ThenInclude(wta => wta.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampAction)
                    .ThenInclude(wta => wta.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .ThenInclude(r => r.RoleGroup)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampAction)
                    .ThenInclude(wta => wta.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .ThenInclude(r => r.RoleUser)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampApproval)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampApproval)
                    .ThenInclude(wta => wta.RoleMapping)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampApproval)
                    .ThenInclude(wta => wta.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampApproval)
                    .ThenInclude(wta => wta.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .ThenInclude(r => r.RoleGroup)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampApproval)
                    .ThenInclude(wta => wta.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .ThenInclude(r => r.RoleUser)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampApproval)
                    .ThenInclude(wta => wta.WfVersion)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampApproval)
                    .ThenInclude(wta => wta.WfVersion)
                    .ThenInclude(wv => wv.WfDisplayName)
                    .Include(ad => ad.ApprovalMapping)
                    .ThenInclude(am => am.WfTimestampApproval)
                    .ThenInclude(wta => wta.WfVersion)
                    .ThenInclude(wv => wv.WfDisplayName)
                    .ThenInclude(wdn => wdn.Category)
                    .Include(ad => ad.Vote)
                    .Where((ApprovalDetail a) => a.IdWfTimestamp == wfId)
                    .ToList();

                // One DTO is built from each loaded ApprovalDetail row by the DTO's constructor,
                // which reads the navigations loaded above.
                foreach (var approval in openApprovals)
                {
                    approvalDetailsDtos.Add(new ApprovalDetailsDto(approval));
                }

                // The ordering and Take run in memory, after every matching row has been loaded
                // and converted. For example, ids 3, 9, 7, 12, 5 and 1 give a result of 12, 9, 7,
                // 5 and 3.
                return approvalDetailsDtos.OrderByDescending(a => a.Id).Take(5).ToList();

            }
            catch (Exception ex)
            {
               
                // The method name string tags the log entry. The exception is then rethrown, so
                // callers still see the failure.
                _loggingService.LogException("GetApprovalDetailsByWfid()", ex);
                throw ex;
            }
        }
    }
}
