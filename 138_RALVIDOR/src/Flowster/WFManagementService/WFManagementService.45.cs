/*
 * Reports whether a workflow timestamp id has any log row in the Started state, logging and then
 * rethrowing any database error.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;


namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        public async Task<bool> CheckIfRunning(int wfTimestampId)
        {
            try
            {
                // AnyAsync returns false when no row matches; the status and the enum value are
                // compared as nullable ints.
                return await _flowsterContext.WfLog
                    .AnyAsync(wl => (int?) wl.WorkflowStatusId == (int?)WorkflowStateEnum.Started
                                    && wl.IdWfTimestamp == wfTimestampId);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckIfRunning()", ex);
                // A bare throw keeps the original stack trace for callers after the failure is
                // logged.
                throw;
            }
        }
    }
}
