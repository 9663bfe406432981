/*
 * Loads every WfTimestamp row, with its role, group, user, checkout, parameter, schedule, vote,
 * version and approval mapping data, as one read-only list for use inside the approval service. It
 * uses the database context and logging service held by the partial class. Change tracking is off,
 * so edits to the returned entities are not saved unless they are attached again. Any failure is
 * logged and then passed on to the caller.
 */
using RALVIDOR.Flowster.CompatibilityManagementService;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.UserManagementService;
using System.Dynamic;
using Newtonsoft.Json;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;
using RALVIDOR.Flowster.LoggingService.Interfaces;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// Executes the WfTimestamp query that is used within the Approval Service.
        /// This query is executed as an asynchronous data reader query.
        /// </summary>
        /// <returns>WfTimestamp Database Rows</returns>
        private async Task<IEnumerable<WfTimestamp>> GetWfTimestampNoTrackingQuery()
        {
            // The try covers the awaited ToListAsync, so errors raised while the query runs or its
            // rows are read are caught here too.
            try
            {
                // Repeating an Include on the same navigation does not load it twice, because EF
                // Core merges the paths. Each ThenInclude chain needs its own Include root, so one
                // navigation such as RoleMapping appears several times to reach Role, RoleUser and
                // RoleGroup.
                return await this._flowsterContext.WfTimestamp
                    .AsNoTracking()
                    .Include(wt => wt.RoleMapping)
                    .Include(wt => wt.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .Include(wt => wt.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .ThenInclude(r => r.RoleUser)
                    .Include(wt => wt.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .ThenInclude(r => r.RoleGroup)
                    .Include(wt => wt.WfGroup)
                    .Include(wt => wt.WfGroup)
                    .ThenInclude(wg => wg.Group)
                    .Include(wt => wt.WfUser)
                    .Include(wt => wt.WfUser)
                    .ThenInclude(wu => wu.GroupChild)
                    .Include(wt => wt.WfCheckout)
                    .Include(wt => wt.WfCheckout)
                    .ThenInclude(wc => wc.GroupChild)
                    .Include(wt => wt.WfParameterGroup)
                    .Include(wt => wt.WfSchedule)
                    .Include(wt => wt.WfTimestampActiveVotes)
                    .Include(wt => wt.WfVersion)
                    .Include(wt => wt.WfVersion)
                    .ThenInclude(wv => wv.WfDisplayName)
                    .Include(wt => wt.WfVersion)
                    .ThenInclude(wv => wv.WfDisplayName)
                    .ThenInclude(wdn => wdn.Category)
                    .Include(wt => wt.ApprovalMapping)
                    .Include(wt => wt.ApprovalMappings)
                    .ToListAsync();
            }
            catch (Exception ex)
            {
                // The log call is awaited, so the entry is written before the exception leaves the
                // method.
                await this._loggingService.LogException("GetWfTimestampNoTrackingQuery()", ex);
                // Throwing again means callers still see the failure instead of getting an empty
                // result.
                throw ex;
            }
        }
    }
}
