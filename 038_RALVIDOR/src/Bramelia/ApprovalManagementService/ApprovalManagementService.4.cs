using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// Counts instance-log pairs, not distinct instances: an instance with several committed
        /// log entries for this user adds one per entry. Both lists are loaded first and joined in
        /// memory.
        /// </summary>
        private async Task<int> GetInboxPersistUntilCount(InboxRequestModel model)
        {
            // Ids match WfGuid by case-sensitive string equality, so WfGuid needs
            // Guid.ToString()'s lowercase hyphenated form.
            try
            {
                // get all application instances blocked by the persist until bookmark, except the excluded workflows
                var applicationInstances = await _flowsterContext.InstancesTable.AsNoTracking().Where(o => o.BlockingBookmarks.Contains("RALVIDORPersistUntil") && !model.ExcludedWfGuids.Contains(o.Id.ToString())).ToListAsync();

                // get all workflows with applicationinstance when user sent to workflow from during workflow execution
                var wfLogs = await _flowsterContext.WfLog.AsNoTracking().Where(o => o.WorkflowStatusId == WorkflowStateEnum.PersistedUntil && o.IdGroupChild == model.UserId).ToListAsync();

                // join between applicationinstance and wflogs where applicationinstance in persistuntildateusers
                var result = applicationInstances.Join(wfLogs, instance => instance.Id.ToString(), log => log.WfGuid, (instance, log) => new { instance, log }).ToList();

                // get number of applicationinstances found
                return result.Count();
            }
            catch (Exception ex)
            {
                // log exception 
                await _loggingService.LogException("GetInboxPersistUntilCount()", ex);

                // Rethrows with the original stack trace after logging.
                throw;
            }
        }
    }
}
