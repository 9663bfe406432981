/*
 * Finds workflow instances blocked on the approval-with-values bookmark and passes each matching
 * log, approval detail and role combination to the workflow activities to run its approval.
 * Instances whose pending workflow came from the designer are skipped. An instance only qualifies
 * if it has a log entry and an approval detail that is either not yet mailed or tied to a
 * sequential role. Logs, details and roles are loaded in separate queries keyed by instance id,
 * then joined in memory.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// The tenantId is only passed through to the approval creator for each joined row.
        /// </summary>
        public async Task<bool> PrepareApprovalWithValuesProcess(string tenantId)
        {
            try
            {
                int frequency = 25;
                int timeout = System.Threading.Timeout.Infinite;
                // Workflow guids are stored as strings, so instance Ids are compared through
                // ToString here and in the queries below.
                List<string> excludeWfGuids = await _flowsterContext.PendingWorkflows.Where(p => p.FromDesigner == true).Select(x => x.WfGuid).ToListAsync();
                // Grouping by Id collapses rows that share an instance Id into a single row per
                // instance.
                List<SystemInstancesTable> approvalWithValuesInstances = await _flowsterContext.InstancesTable.AsNoTracking()
                                .Where(x => x.BlockingBookmarks.Contains("RALVIDORActivityApprovalWithValuesBookmark")
                                    && !excludeWfGuids.Contains(x.Id.ToString())
                                    && _flowsterContext.WfLog.Any(y => y.WfGuid == x.Id.ToString())
                                    && _flowsterContext.ActivityApprovalDetail.Any(y => y.WfGuid == x.Id.ToString()
                                        && (y.NotifiedByMail != true
                                            || _flowsterContext.ActivityApprovalRole.Any(z => z.Id == y.IdActivityApprovalRole && z.SequentialApproval == true))))
                                .GroupBy(x => x.Id)
                                .Select(x => x.LastOrDefault())
                                .ToListAsync();

                List<string> approvalWithValuesInstancesIds = approvalWithValuesInstances.Select(x => x.Id.ToString()).ToList();

                List<WfLog> logs = null;
                List<ActivityApprovalDetail> appDetails = null;

                // Calling .Result blocks until the query completes, so logs is assigned before the
                // next query starts.
                logs = _flowsterContext.WfLog.AsNoTracking()
                    .Include(x => x.WfTimestamp)
                    .ThenInclude(x => x.WfVersion)
                    .ThenInclude(x => x.WfDisplayName)
                    .Include(x => x.GroupChild)
                    .Where(o => approvalWithValuesInstancesIds.Contains(o.WfGuid) && o != null)
                    .ToListAsync().Result;

                // Descending Id order carries into the join, so for each instance and log,
                // higher-Id details are invoked first.
                appDetails = _flowsterContext.ActivityApprovalDetail.AsNoTracking()
                    .Where(o => approvalWithValuesInstancesIds.Contains(o.WfGuid))
                    .OrderByDescending(x => x.Id)
                    .ToListAsync().Result;

                // Polls every 25 ms until both lists are assigned; since both were set
                // synchronously above, the loop ends on its first check.
                var t = Task.Run(async () =>
                {
                    while (logs == null || appDetails == null)
                        await Task.Delay(frequency);
                });

                // With an Infinite timeout the delay task never completes, so WhenAny only returns
                // once the polling task finishes.
                if (t != await Task.WhenAny(t, Task.Delay(timeout)))
                    throw new TimeoutException();

                int? userLanguageId = await _userManagementService.GetUserLanguageId();

                // Details without a role contribute null ids, which match no role row.
                List<int?> activityApprovalRoleIds = appDetails.Select(x => x.IdActivityApprovalRole).ToList();
                List<ActivityApprovalRole> activityApprovalRoles = await _flowsterContext.ActivityApprovalRole.Where(x => activityApprovalRoleIds.Contains(x.Id))
                    .ToListAsync();

                // Logs and details are inner-joined per instance, so an instance with 2 logs and 3
                // details yields 6 rows. The where clause invokes an approval for each of those
                // rows, and ToList forces those calls to run. The role is left-joined, so details
                // without a role still produce rows.
                var approvals = (from approvalWithValuesInstance in approvalWithValuesInstances
                                 join log in logs on approvalWithValuesInstance.Id.ToString() equals log.WfGuid
                                 join appDetail in appDetails on approvalWithValuesInstance.Id.ToString() equals appDetail.WfGuid
                                 join activityApprovalRole1 in activityApprovalRoles on appDetail.IdActivityApprovalRole equals (int?)activityApprovalRole1.Id into rl
                                 from activityApprovalRole in rl.DefaultIfEmpty()
                                 group appDetail by new { approvalWithValuesInstance, log, appDetail, activityApprovalRole } into approvalGroup
                                 select new
                                 {
                                     // When no role matched, activityApprovalRole is null and
                                     // isSequential is false.
                                     wfGuid = approvalGroup.Key.approvalWithValuesInstance.Id.ToString(),
                                     log = approvalGroup.Key.log,
                                     appDetailDto = approvalGroup.Key.appDetail.ToDto(),
                                     activityApprovalRole = approvalGroup.Key.activityApprovalRole,
                                     isSequential = approvalGroup.Key.activityApprovalRole != null && approvalGroup.Key.activityApprovalRole.SequentialApproval == true
                                 } into approval
                                 where workflowActivities.InvokeApproval(workflowActivities.InvokeParallelApprovalCreator(tenantId, approval.wfGuid, approval.log, approval.appDetailDto, approval.activityApprovalRole, approval.isSequential))
                                 select approval).ToList();

                // The resulting list is not read; reaching this line means every invocation ran
                // without throwing.
                return true;

            }
            catch (Exception ex)
            {
                // The exception is logged under the method name and reported as false rather than
                // rethrown.
                await _loggingService.LogException("PrepareApprovalWithValuesProcess()", ex);
                return false;
            }
        }
    }
}
