/*
 * Reads a schedule's history and the schedules attached to a timestamp through the Entity
 * Framework Core context. Both methods log any exception through the logging service under a text
 * label and then return a list, so callers receive no exception and an empty result can also mean
 * a logged failure. GetScheduleLogs works in two passes: it first loads and orders the log rows,
 * then looks up each entry's user in GroupChild one query at a time to add display names.
 */
namespace RALVIDOR.Flowster.SchedulerManagementService
{
    #region References
    using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
    using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
    using RALVIDOR.Flowster.UserManagementService.Interfaces;
    using Microsoft.EntityFrameworkCore;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    #endregion

    public partial class SchedulerManagementService : ISchedulerManagementService
    {
        public async Task<List<ScheduleLogDto>> GetScheduleLogs(int scheduleId)
        {
            List<ScheduleLogDto> scheduleLogsDto = new List<ScheduleLogDto>();

            try
            {
                // LINQ - Method Syntax
                scheduleLogsDto = await this._flowsterContext.ScheduleLog.Where(a => a.ScheduleId == scheduleId)
                    .OrderBy(a => a.Timestamp)
                    .Select(a => new ScheduleLogDto(a))
                    .ToListAsync();

                foreach (ScheduleLogDto scheduleLog in scheduleLogsDto)
                {
                    // Entries without a user id keep their name fields unset, and so does an id
                    // with no matching GroupChild row.
                    if (scheduleLog.UserId != null)
                    {
                        // This runs one query per entry that has a user, so 50 user-attributed log
                        // rows issue 50 extra lookups.
                        GroupChild user = await this._flowsterContext.GroupChild.FirstOrDefaultAsync(a => a.Id == scheduleLog.UserId);

                        if (user != null)
                        {
                            scheduleLog.UserDisplayName = user.DisplayName;
                            scheduleLog.FullUsername = user.Domain + "\\" + user.Identifier;
                        }
                    }
                }

                return scheduleLogsDto;
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("GetScheduleLogs()", ex);
            }

            // Reached only after an exception, in which case the list may already hold loaded
            // rows, partly named if the failure came during the user lookups.
            return scheduleLogsDto;
        }

        public async Task<List<ScheduleInfoVM>> GetSchedulesInfoForTimestamp(int timestampId)
        {
            try
            {
                return await _flowsterContext.WfSchedule
                    .Include(a => a.GroupChild)
                    .Where(a => a.IdWfTimestamp == timestampId)
                    .Select(schedule => new ScheduleInfoVM(schedule))
                    .ToListAsync();
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("GetSchedulesForTimestamp()", ex);
            }

            // Reached only when the query throws, so the caller gets an empty list in place of the
            // exception.
            return new List<ScheduleInfoVM>();
        }
    }
}
