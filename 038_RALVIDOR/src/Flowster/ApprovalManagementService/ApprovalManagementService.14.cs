/*
 * Counts inbox entries for workflow instances blocked on a waiting bookmark, one method for
 * waiting-for-event and one for waiting-for-more-input. Each method loads matching instances and
 * matching log rows from the shared context without tracking, joins them in memory on the instance
 * id as text, and returns the number of joined pairs. Failures are logged through the logging
 * service and then rethrown.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// Only logs in the WaitingForEvent state whose IdGroupChild equals the requesting user are
        /// counted, so the result is per user.
        /// </summary>
        public async Task<int> GetInboxWaitingForEventCount(InboxRequestModel model)
        {
            int count = 0;

            try
            {
                // The bookmark and excluded-id filters are applied by the database; the id is
                // compared as a string, so ExcludedWfGuids entries must use the same text format
                // as Id.ToString().
                var activeInstances = await _flowsterContext.InstancesTable.AsNoTracking()
                                                        .Where(o => o.BlockingBookmarks.Contains("RALVIDORWaitingForEvent") && !model.ExcludedWfGuids.Contains(o.Id.ToString()))
                                                        .ToListAsync();
         
                 var instanceLogs = await _flowsterContext.WfLog.AsNoTracking().Where(o => o.WorkflowStatusId == WorkflowStateEnum.WaitingForEvent && o.IdGroupChild == model.UserId).ToListAsync();

                // The join counts pairs rather than instances: one instance with two matching log
                // rows adds 2 to the count.
                var objAssigned = activeInstances.Join(instanceLogs,
                                                            instance => instance.Id.ToString(),
                                                            log => log.WfGuid,
                                                            (instance, log) => new { instance, log })
                                                            .ToList();
              
                count += objAssigned.Count();
            }
            catch (Exception ex)
            {
                // Rethrowing after logging passes the original exception to the caller, so no
                // partial count is returned.
                await _loggingService.LogException("GetInboxWaitingForEventCount()", ex);
                throw;
            }

            return count;
        }

        public async Task<int> GetInboxWaitingForMoreInputCount(InboxRequestModel model)
        {
            var count = 0;
            try
            {
                var participatingUserGroups = new List<string>();

                var activeInstances = await _flowsterContext.InstancesTable.AsNoTracking()
                                                         .Where(o => o.BlockingBookmarks.Contains("RALVIDORWaitingBookmark") && !model.ExcludedWfGuids.Contains(o.Id.ToString()))
                                                         .ToListAsync();

                // Unlike the event count, these logs are not narrowed by user in the query.
                var instanceLogs = await _flowsterContext.WfLog.AsNoTracking()
                                                        .Where(o => o.WorkflowStatusId == WorkflowStateEnum.WaitingForMoreInput)
                                                         .ToListAsync();
                var finishedInstances = activeInstances.Join(instanceLogs,
                                                            instance => instance.Id.ToString(),
                                                            log => log.WfGuid,
                                                            (instance, log) => new { instance, log })
                                                            .Where(o => participatingUserGroups.Contains(o.log.WfGuid)).ToList();

                count += finishedInstances.Count();
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's name before it is rethrown
                // unchanged.
                await _loggingService.LogException("GetInboxWaitingForMoreInputCount()", ex);
                throw;
            }

            return count;
        }

    }
}
