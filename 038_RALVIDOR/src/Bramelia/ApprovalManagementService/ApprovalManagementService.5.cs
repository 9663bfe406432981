using RALVIDOR.Bramelia.ApprovalManagementService.Interfaces;
using System;
using System.Threading.Tasks;
using System.Linq;
using RALVIDOR.Bramelia.DAL.DtoLibrary;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Bramelia.ApprovalRolesService.Interfaces;
using RALVIDOR.Bramelia.UserService.Interfaces;
using RALVIDOR.Bramelia.ApprovalRolesService.Exceptions;
using RALVIDOR.Bramelia.ApprovalRolesService.Models;
using RALVIDOR.Bramelia.EmailManagementService.Interfaces;
using RALVIDOR.Bramelia.SettingService.Interfaces;
using RALVIDOR.Bramelia.UserService.Exceptions;
using RALVIDOR.Bramelia.ParametersManagementService.EntityManagers.Interfaces;
using RALVIDOR.Bramelia.DAL.DtoLibrary.Database;
using RALVIDOR.Bramelia.DAL.DtoLibrary.Database.Enums;
using static RALVIDOR.Bramelia.LoggingService.Enums.Log;
using static RALVIDOR.Bramelia.LoggingService.Enums.Log.Groups;
using static RALVIDOR.Bramelia.LoggingService.Enums.Log.Levels;
using RALVIDOR.Bramelia.LanguageService.Interfaces;
using RALVIDOR.Bramelia.CompatibilityManagementService.Interfaces;
using Newtonsoft.Json;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.Inbox;

namespace RALVIDOR.Bramelia.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// Counts the user's saved workflows that are paused or unloaded. Any workflow whose id
        /// string is listed in ExcludedWfGuids is left out.
        /// </summary>
        public async Task<int> GetInboxPersistedCount(InboxRequestModel model)
        {
            try
            {
                // get all instances that might have persisted bookmarks
                var instances = await _brameliaContext.InstancesTable.AsNoTracking().Where(o => o.BlockingBookmarks.Contains("RALVIDORPersistBookmarkWithUnload") && !model.ExcludedWfGuids.Contains(o.Id.ToString())).ToListAsync();

                // get all persisted logs of the current user
                var logs = await _brameliaContext.WfLog.AsNoTracking().Where(o => o.Persisted == true && (o.WorkflowStatusId == WorkflowStateEnum.InPause || o.WorkflowStatusId == WorkflowStateEnum.Unloaded) && o.IdGroupChild == model.UserId).ToListAsync();

                // Inner join done in memory on exact string equality of the ids. Each matching log
                // adds one, so a workflow with two persisted logs for this user counts 2.
                // Instances with no log for this user add nothing.
                return instances.Join(logs,
                   instance => instance.Id.ToString(),
                   log => log.WfGuid,
                   (instance, log) => new { instance, log }).ToList().Count();
            }
            catch (Exception ex)
            {
                // Logged under the method name with "()" appended, then passed on to the caller.
                await _loggingService.LogException(nameof(GetInboxPersistedCount) + "()", ex);
                throw ex;
            }
        }

        public async Task<int> GetInboxRunningCount(InboxRequestModel model)
        {
            try
            {
                // get all logs related to current user running processes
                var logs = await _brameliaContext.WfLog.AsNoTracking().Where(o => (o.WorkflowStatusId == WorkflowStateEnum.Running) && o.IdGroupChild == model.UserId).ToListAsync();

                // Counts log rows, not distinct workflows. ExcludedWfGuids and the Persisted flag
                // play no part here.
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
