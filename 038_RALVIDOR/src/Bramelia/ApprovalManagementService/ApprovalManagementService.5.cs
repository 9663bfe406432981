/*
 * Counts a user's inbox items from the workflow database. The persisted count loads matching
 * workflow instances and the user's persisted log entries in two queries, then pairs them in
 * memory. The running count counts the user's log entries in the Started state. Both log any
 * exception through the logging service and then rethrow it.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using System;
using System.Threading.Tasks;
using System.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using Newtonsoft.Json;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        public async Task<int> GetInboxPersistedCount(InboxRequestModel model)
        {
            try
            {
                // get all instances that might have persisted bookmarks
                var instances = await _flowsterContext.InstancesTable.AsNoTracking().Where(o => o.BlockingBookmarks.Contains("RALVIDORPersistBookmarkWithUnload") && !model.ExcludedWfGuids.Contains(o.Id.ToString())).ToListAsync();

                // get all persisted logs of the current user
                var logs = await _flowsterContext.WfLog.AsNoTracking().Where(o => o.Persisted == true && (o.WorkflowStatusId == WorkflowStateEnum.Persisted || o.WorkflowStatusId == WorkflowStateEnum.PersistedUntil) && o.IdGroupChild == model.UserId).ToListAsync();

                // Instance ids are matched to log WfGuid values by their string form. Every
                // matching pair counts, so one instance with two matching persisted logs for this
                // user adds 2.
                return instances.Join(logs,
                   instance => instance.Id.ToString(),
                   log => log.WfGuid,
                   (instance, log) => new { instance, log }).ToList().Count();
            }
            catch (Exception ex)
            {
                // The exception is logged under the method name before it reaches the caller.
                await _loggingService.LogException(nameof(GetInboxPersistedCount) + "()", ex);
                throw ex;
            }
        }

        public async Task<int> GetInboxRunningCount(InboxRequestModel model)
        {
            try
            {
                // get all logs related to current user running processes
                var logs = await _flowsterContext.WfLog.AsNoTracking().Where(o => (o.WorkflowStatusId == WorkflowStateEnum.Started) && o.IdGroupChild == model.UserId).ToListAsync();

                // Only Started logs count; Persisted and PersistedUntil entries are left to the
                // persisted count.
                return logs.Count();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetInboxRunningCount) + "()", ex);
                throw ex;
            }
        }
    }
}
