/*
 * Finds workflow instances paused at the activity-approval bookmark and pairs each with its log
 * entries, approval details and role to build ApprovalRoleDto rows. It first skips instances whose
 * guid belongs to a pending designer workflow, then bulk-loads the matching logs, details and
 * roles so the final join runs in memory. A background computation must finish before the join
 * runs, or a TimeoutException is thrown. The database context, user service and logging service
 * are shared fields of the partial class. Success returns true; any exception is logged and
 * returns false.
 */
namespace RALVIDOR.Flowster.WFManagementService
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Net.Mime;
    using System.Threading.Tasks;
    using DAL.DtoLibrary.Contexts;
    using DAL.DtoLibrary.Database;
    using Flowster.CompatibilityManagementService.Interfaces;
    using Flowster.DAL.DtoLibrary.Database.Enums;
    using Flowster.LanguageManagementService.Interfaces;
    using Flowster.LicenseManagementService.Interfaces;
    using Flowster.LoggingService.Interfaces;
    using Flowster.PermissionsManagementService.Interfaces;
    using Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
    using Flowster.WFManagementService.Interfaces;
    using Microsoft.EntityFrameworkCore;
    using Newtonsoft.Json;
    using UserManagementService.Interfaces;
    using WebserviceManagementService.Interfaces;

    public partial class WFManagementService : IWFManagementService
    {
        public async Task<bool> PrepareActivityApprovalProcess(int tenantId)
        {
            try
            {
                // Guids of workflows still pending from the designer; instances are later matched
                // against these by comparing them with Id.ToString().
                var packageGuids = await _flowsterContext.PendingWorkflows.Where(p => p.FromDesigner == true).Select(x => x.WfGuid).ToListAsync();

                // An instance qualifies only if it has at least one log and at least one approval
                // detail that is either not yet mailed or whose role is sequential, so sequential
                // roles stay eligible after notification.
                var approvalInstances = await _flowsterContext.InstancesTable.AsNoTracking()
                     .Where(x => x.BlockingBookmarks.Contains("RALVIDORActivityApprovalBookmark") && !packageGuids.Contains(x.Id.ToString())
                                 && _flowsterContext.WfLog.Any(y => y.WfGuid == x.Id.ToString())
                                 && _flowsterContext.ActivityApprovalDetail.Any(y => y.WfGuid == x.Id.ToString()
                                     && (y.NotifiedByMail != true || _flowsterContext.Role.Any(z => z.Id == y.IdActivityApprovalRole && z.SequentialApproval == true))))
                     .GroupBy(x => x.Id)
                     .Select(x => x.LastOrDefault())
                     .ToListAsync();

                // Ids become strings because WfLog and ActivityApprovalDetail store WfGuid as
                // text.
                var instanceIds = approvalInstances.Select(x => x.Id.ToString()).ToList();

                // Loads the timestamp, version, display name and group child with each log, and
                // drops entries of type "fromDesigner".
                var logs = _flowsterContext.WfLog
                    .Include(x => x.WfTimestamp)
                    .ThenInclude(x => x.WfVersion)
                    .ThenInclude(x => x.WfDisplayName)
                    .Include(x => x.GroupChild)
                    .Where(o => instanceIds.Contains(o.WfGuid) && o != null && o.Type != "fromDesigner")
                    .ToListAsync().Result;

                // Details come back newest first by Id.
                var appDetails = _flowsterContext.ActivityApprovalDetail.AsNoTracking()
                    .Where(o => instanceIds.Contains(o.WfGuid))
                    .OrderByDescending(x => x.Id)
                    .ToListAsync().Result;

                // Roles are matched on Name, so SelectedRole holds a role name.
                var approvalActivitiesSelectedRole = approvalInstances.Select(s => s.SelectedRole).ToList();

                var roles = _flowsterContext.Role
                    .Include(x => x.RoleGroup)
                    .ThenInclude(x => x.Group)
                    .ThenInclude(x => x.GroupChildMapping)
                    .Include(x => x.RoleGroup)
                    .ThenInclude(x => x.Group)
                    .ThenInclude(x => x.WfGroup)
                    .Include(x => x.RoleMapping)
                    .Include(x => x.RoleUser)
                    .Where(o => approvalActivitiesSelectedRole.Contains(o.Name))
                    .ToListAsync().Result;

                int frequency = 25;
                int epsilon = -1;

                // if not responce within epsilon, then TimeoutException
                var task = Task.Run(AsyncComputeApprovalActivities);
                // WhenAny returns whichever task finishes first; if the delay wins, the
                // TimeoutException is caught below and the method returns false.
                if (task != await Task.WhenAny(task, Task.Delay(epsilon)))
                {
                    throw new TimeoutException();
                }

                var currentUserLanguageId = await _userManagementService.GetUserLanguageId();

                // Log and detail are inner joins, so an instance with 2 logs and 3 details yields
                // 6 rows, and an instance lacking either yields none. The role join uses
                // DefaultIfEmpty, so roleFromDb is null when no role matches the detail.
                var approvalActivityList = from approvalInstance in approvalInstances
                                           join log in logs
                                             on approvalInstance.Id.ToString() equals log.WfGuid
                                           join appDetail in appDetails
                                            on approvalInstance.Id.ToString() equals appDetail.WfGuid

                                           join role in roles
                                           on appDetail.IdActivityApprovalRole equals role.Id
                                           into rl from roleFromDb in rl.DefaultIfEmpty()

                                           group appDetail by new { approvalInstance, log, appDetail, roleFromDb } into a
                                           select new
                                           {
                                               a.Key.approvalInstance,
                                               a.Key.log,
                                               approvalRole = new ApprovalRoleDto
                                               {
                                                   ApprovalRoleId = a.Key.approvalInstance.SelectedRole,
                                                   ApprovalRoleName = roles.Where(x => x.Name == a.Key.approvalInstance.SelectedRole).Select(x => x.Name).FirstOrDefault(),

                                                   ApprovalStateId = (WorkflowStateEnum)a.Key.log.ActionType,
                                                   ApprovalStateName = Enum.GetName(typeof(WorkflowStateEnum), a.Key.log.ActionType),

                                                   ApprovalGroupName = a.Key.log.GroupChild?.Name,

                                                   ApprovalWorkflowGuid = a.Key.approvalInstance.Id
                                               }
                                           };

                // The query is deferred until here; ToList runs the joins and grouping.
                approvalActivityList.ToList();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(PrepareActivityApprovalProcess) + "()", ex);
                // Callers see failure only as false; the exception details exist only in the log.
                return false;
            }
        }
    }
}
