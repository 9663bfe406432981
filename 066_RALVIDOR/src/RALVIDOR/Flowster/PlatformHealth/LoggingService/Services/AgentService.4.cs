/*
 * Part of AgentService that loads workflow timestamps for a display name with their related data,
 * returns a configured storage path, deletes a pending workflow by guid, and stores an agent's
 * last score. The database methods share _flowsterContext and log any exception through
 * _loggingService instead of throwing. On failure they return an empty list or false, so callers
 * cannot tell a failure from a missing row by the result alone.
 */
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using Microsoft.EntityFrameworkCore;
using PlatformHealth.LoggingService.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services
{
    public partial class AgentService : IAgentService
    {
        /// <summary>
        /// Returns every timestamp not typed "deleted" whose version belongs to the given display
        /// name. When isDefault is true, only default timestamps are kept; otherwise default and
        /// non-default are both returned. The two queries differ only in that IsDefault filter.
        /// </summary>
        public async Task<List<WfTimestamp>> GetWorkflowsTimestampsByDisplayNameID(int displayNameId, bool isDefault)
        {
            var workflows = new List<WfTimestamp>();

            try
            {
                var query_timestamp = new List<WfTimestamp>();

                if (isDefault == true)
                {
                    // AsNoTracking leaves the returned entities detached, so a later
                    // SaveChangesAsync on this context does not save edits made to them. The
                    // includes load checkout, user, group, role mapping with role users and
                    // groups, parameter group, schedule, active votes, and the version with its
                    // display name and category.
                    query_timestamp = await _flowsterContext.WfTimestamp.AsNoTracking().Include(x => x.WfCheckout)
                   .ThenInclude(x => x.GroupChild).Include(x => x.WfUser)
                    .ThenInclude(x => x.GroupChild)
                    .Include(x => x.WfGroup).ThenInclude(x => x.Group)
                    .Include(x => x.RoleMapping).ThenInclude(x => x.Role).ThenInclude(x => x.RoleUser)
                    .Include(x => x.RoleMapping).ThenInclude(x => x.Role).ThenInclude(x => x.RoleGroup)
                    .Include(x => x.WfParameterGroup)
                    .Include(x => x.WfSchedule)
                    .Include(x => x.WfTimestampActiveVotes)
                    .Include(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).ThenInclude(WfDisplayName => WfDisplayName.Category)
                    .Where(timestamp => timestamp.Type != "deleted" && timestamp.IsDefault == true && timestamp.WfVersion.WfDisplayName.Id == displayNameId).ToListAsync();
                }
                else
                {
                    query_timestamp = await _flowsterContext.WfTimestamp.AsNoTracking().Include(x => x.WfCheckout)
                    .ThenInclude(x => x.GroupChild).Include(x => x.WfUser)
                    .ThenInclude(x => x.GroupChild)
                    .Include(x => x.WfGroup).ThenInclude(x => x.Group)
                    .Include(x => x.RoleMapping).ThenInclude(x => x.Role).ThenInclude(x => x.RoleUser)
                    .Include(x => x.RoleMapping).ThenInclude(x => x.Role).ThenInclude(x => x.RoleGroup)
                    .Include(x => x.WfParameterGroup)
                    .Include(x => x.WfSchedule)
                    .Include(x => x.WfTimestampActiveVotes)
                    .Include(x => x.WfVersion).ThenInclude(x => x.WfDisplayName).ThenInclude(WfDisplayName => WfDisplayName.Category)
                    .Where(timestamp => timestamp.Type != "deleted" && timestamp.WfVersion.WfDisplayName.Id == displayNameId).ToListAsync();
                }

                // An empty result skips AddRange, so the method still returns an empty list rather
                // than null.
                if (query_timestamp.Any())
                {
                    workflows.AddRange(query_timestamp);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the Information type under the method name. The
                // list stays empty, which matches the result when nothing was found.
                var res = await _loggingService.LogLine(log, "PlatformLogs", RALVIDOR.Base.LogTypeEnum.Information, Environment.UserName, nameof(GetWorkflowsTimestampsByDisplayNameID), new SerializableException(ex));
            }

            return workflows;
        }

        public string GetStoragePath()
        {
            // The setting value is returned as read, without any check or normalising.
            var path = _settingManagement.GetSettingValue(SETTING.CentralShare, "")  ;
            return path;
        }
 
        public async Task<bool> DeletePendingWorkflow(string wfGuid)
        {
            try
            {
                // Only the first row with a matching WfGuid is removed; any other rows with the
                // same guid remain.
                var entry = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == wfGuid);
                if (entry != null)
                {
                    _flowsterContext.PendingWorkflows.Remove(entry);
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                // False here means no row matched; the catch block also returns false, for a
                // different reason.
                return false;
            }
            catch (Exception ex)
            {
                // The method name and the exception message are joined into a single argument.
                var res = await _loggingService.LogLine(log, "PlatformLogs", RALVIDOR.Base.LogTypeEnum.Information, Environment.UserName, nameof(DeletePendingWorkflow) + ex.Message, new SerializableException(ex));
                return false;
            }
        }

        public async Task<bool> WriteLastScore(int agentId, float score)
        {
            try
            {
                // agentId is matched against the RuntimeBinding Id, so the caller must pass the
                // binding's id.
                var binding = await _flowsterContext.RuntimeBinding.FirstOrDefaultAsync(x => x.Id == agentId);
                if (binding != null)
                {
                    binding.LastScore = score;
                    // LastCheck records the UTC time at which the score was stored.
                    binding.LastCheck = DateTime.UtcNow;
                    // The binding was loaded with tracking, so this call saves both the LastScore
                    // and LastCheck changes.
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                var res = await _loggingService.LogLine(log, "PlatformLogs", RALVIDOR.Base.LogTypeEnum.Information, Environment.UserName, nameof(WriteLastScore) + ex.Message, new SerializableException(ex));
                return false;
            }
        }
    }
}
