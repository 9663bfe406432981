using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    /// <summary>
    /// Class that manages Reportings
    /// </summary>
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {        
        /// <summary>
        /// Sort ascending by workflow status
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortASCStatus(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
        {
            // Every run has a status (WfLog.WorkflowStatusId is never null). The key is the enum's
            // numeric value (EF Core 3.1 can't translate its text into SQL).
            return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.OrderBy(x => x.WorkflowStatusId), wlAndwt.Item2);
        }

        /// <summary>
        ///  Sort descending by workflow status
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortDESCStatus(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
        {
            return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(
                wlAndwt.Item1.OrderByDescending(x => x.WorkflowStatusId), wlAndwt.Item2);
        }

        /// <summary>
        ///  Sort ascending by name 
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortASCName(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
        {
            // The name sort is the only one that orders both queries. Every other sort leaves
            // Item2 in its incoming order.
            return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.OrderBy(x => x.WfTimestamp.WfVersion.WfDisplayName.DisplayName),
               wlAndwt.Item2.OrderBy(x => x.WfVersion.WfDisplayName.DisplayName));
        }

        /// <summary>
        /// Sort descending by name 
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortDESCName(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
        {
            return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.OrderByDescending(x => x.WfTimestamp.WfVersion.WfDisplayName.DisplayName),
                 wlAndwt.Item2.OrderByDescending(x => x.WfVersion.WfDisplayName.DisplayName));
        }

        /// <summary>
        /// Sort ascending by executed by person
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortASCExecBy(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
        {
            // Runs are ordered by the user's id, not by a readable name.
            return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.OrderBy(x => x.IdGroupChild), wlAndwt.Item2);
        }

        /// <summary>
        /// Sort descending by executed by person 
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortDESCExecBy(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
        {
            return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.OrderByDescending(x => x.IdGroupChild), wlAndwt.Item2);
        }

        /// <summary>
        /// Sort ascending by executed at
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortASCExecAt(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
        {
            return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.OrderBy(x => x.StartTimestamp), wlAndwt.Item2);
        }

        /// <summary>
        /// Sort descending by executed at
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortDESCExecAt(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
        {
            return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.OrderByDescending(x => x.StartTimestamp), wlAndwt.Item2);
        }

        /// <summary>
        /// Sort ascending by duration
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortASCDuration(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
        {
            // A run with no EndTimestamp counts as 0 seconds, so unfinished runs sort with the
            // shortest ones. For example, a start of 10:00:00 and an end of 10:02:30 give 150.
            return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(
                wlAndwt.Item1.OrderBy(x => x.EndTimestamp.HasValue ? (x.EndTimestamp.Value - x.StartTimestamp).TotalSeconds : 0), wlAndwt.Item2);
        }

        /// <summary>
        /// Sort descending by duration
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> SortDESCDuration(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt)
        {
            return new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(
                wlAndwt.Item1.OrderByDescending(x => x.EndTimestamp.HasValue ? (x.EndTimestamp.Value - x.StartTimestamp).TotalSeconds : 0), wlAndwt.Item2);
        }

        /// <summary>
        /// Filter by name
        /// </summary>
        /// <param name="wl">WfLog</param>
        /// <param name="wt">WfTimestamp</param>
        /// <param name="name">Name that we want to filter</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> FilterName(IQueryable<WfLog> wl, IQueryable<WfTimestamp> wt, string name)
        {
            // This is the unfiltered pair, returned as-is when there is no name.
            var result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wl, wt);
            // A null or empty name leaves both queries unfiltered.
            if ((!string.IsNullOrEmpty(name)))
            {
                // Only the timestamp query is narrowed here; the log query passes through
                // untouched. Both sides are lowered, so the match is a case-insensitive substring
                // against the display name or its translations.
                result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wl,
                    wt.Where(x => x.WfVersion.WfDisplayName.DisplayName.ToLower().Contains(name.ToLower()) || (x.WfVersion.WfDisplayName.WfDisplayNameTranslations != null
                    ? x.WfVersion.WfDisplayName.WfDisplayNameTranslations.Select(o => o.TranslationValue.ToLower()).Any(oo => oo.Contains(name.ToLower())) : true)));
            }
            return result;
        }

        /// <summary>
        /// Filter workflows by StartTime
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <param name="date">Start time value</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> FilterStartTime(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt, DateTime? date)
        {
            var result = wlAndwt;
            if (date.HasValue)
            {
                // The bound is inclusive, so a run starting exactly at the given date is kept.
                result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.Where(x => x.StartTimestamp >= date.Value), wlAndwt.Item2);
            }
            return result;
        }

        /// <summary>
        /// Filter workflows by RunningIntervalTime
        /// </summary>
        /// <param name="workflowLogsAndWorkflowTimestamps">(WfLog,WfTimestamp)</param>
        /// <param name="startDate">Start time value</param>
        /// <param name="endDate">End time value</param>
        /// <param name="isRunningWorkflows">Flag which shows if the report is for running workflows</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> FilterRunningIntervalTime(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> workflowLogsAndWorkflowTimestamps, DateTime? startDate, DateTime? endDate, bool isRunningWorkflows = false)
        {
            //just return on non RunningWorkflows reports or if no date is selected
            if (!isRunningWorkflows || !startDate.HasValue && !endDate.HasValue)
                return workflowLogsAndWorkflowTimestamps;

            var result = workflowLogsAndWorkflowTimestamps;
            if (startDate.HasValue && !endDate.HasValue)
            {
                result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(workflowLogsAndWorkflowTimestamps.Item1.Where(x => x.StartTimestamp >= startDate.Value), workflowLogsAndWorkflowTimestamps.Item2);
            }
            else if (!startDate.HasValue && endDate.HasValue)
            {
                result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(workflowLogsAndWorkflowTimestamps.Item1.Where(x => x.StartTimestamp <= endDate.Value), workflowLogsAndWorkflowTimestamps.Item2);
            }
            else
            {
                // Both bounds are inclusive. If startDate is later than endDate, no runs match.
                result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(workflowLogsAndWorkflowTimestamps.Item1.Where(x => x.StartTimestamp >= startDate.Value && x.StartTimestamp <= endDate.Value), workflowLogsAndWorkflowTimestamps.Item2);
            }
            return result;
        }

        /// <summary>
        /// Filter workflows by EndTime
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <param name="date">End time value</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> FilterEndTime(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt, DateTime? date)
        {
            var result = wlAndwt;
            if (date.HasValue)
            {
                // EndTimestamp is nullable, and comparing null to a date is never true. Runs that
                // have not ended are therefore dropped whenever an end date is given.
                result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.Where(x => x.EndTimestamp <= date.Value), wlAndwt.Item2);
            }
            return result;
        }

        /// <summary>
        /// Filter workflows by user
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <param name="user">User login name</param>
        /// <param name="domain">User login domain</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> FilterUser(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt, string user, string domain)
        {
            var result = wlAndwt;
            // The domain is only checked together with a user. A domain given without a user
            // applies no filter.
            if ((!string.IsNullOrEmpty(user)))
            {
                if (!string.IsNullOrEmpty(domain))
                {
                    // Both parts match as case-insensitive substrings, so a short user value can
                    // match several identifiers.
                    result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.Where(x => x.GroupChild.Identifier.ToLower().Contains(user.ToLower()) && x.GroupChild.Domain.ToLower().Contains(domain.ToLower())), wlAndwt.Item2);
                }
                else
                {
                    result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.Where(x => x.GroupChild.Identifier.ToLower().Contains(user.ToLower())), wlAndwt.Item2);
                }
            }
            return result;
        }

        /// <summary>
        /// Filter workflows by status 
        /// </summary>
        /// <param name="wlAndwt">(WfLog,WfTimestamp)</param>
        /// <param name="status">WorkflowStatus value</param>
        /// <param name="IsForRunningWfs">Flag witch shows for whom is report</param>
        /// <returns>(WfLog,WfTimestamp)</returns>
        private Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> FilterStatus(Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>> wlAndwt, WorkflowStateEnum? status, bool IsForRunningWfs = false)
        {
            var result = wlAndwt;
            //No status on a running workflows report means that we filter running workflows
            if (IsForRunningWfs && !status.HasValue)
            {
                // An explicit status takes precedence over this default, even on a running report.
                // The list is typed WorkflowStateEnum? so Contains matches the nullable
                // WorkflowStatusId column.
                var runningStatuses = new List<WorkflowStateEnum?>() { WorkflowStateEnum.Started, WorkflowStateEnum.Persisted, WorkflowStateEnum.WaitingForEvent, WorkflowStateEnum.Started, WorkflowStateEnum.PersistedUntil, WorkflowStateEnum.Started };
                result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.Where(x => runningStatuses.Contains(x.WorkflowStatusId)), wlAndwt.Item2);
            }
            else if (status.HasValue)
            {
                if (status == WorkflowStateEnum.Persisted)
                {
                    // Paused is widened to every persisted state in this list. It is the running
                    // set without Active, so a Paused filter also returns Waiting, Executing,
                    // Suspended and Started runs.
                    var persistedStatuses = new List<WorkflowStateEnum?>() { WorkflowStateEnum.Persisted, WorkflowStateEnum.WaitingForEvent, WorkflowStateEnum.Started, WorkflowStateEnum.PersistedUntil, WorkflowStateEnum.Started };
                    result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.Where(x => persistedStatuses.Contains(x.WorkflowStatusId)), wlAndwt.Item2);
                }
                else
                {
                    result = new Tuple<IQueryable<WfLog>, IQueryable<WfTimestamp>>(wlAndwt.Item1.Where(x => x.WorkflowStatusId == status), wlAndwt.Item2);
                }
            }
            return result;
        }

        /// <summary>
        /// Saves given configuration for data table to database
        /// </summary>
        /// <param name="groupChildId">User id</param>
        /// <param name="section">Which area of Flowster is dat table config for</param>
        /// <param name="type">Which part of datatable config you want to set: sort, filter, column visibility, etc.</param>
        /// <param name="value">Serialized configuration</param>
        /// <returns>true - if save was successful: false - if save was not successful</returns>
        public async Task<bool> SaveDataTableConfiguration(int groupChildId, DataTableSection section, DataTableType type, string value)
        {
            try
            {
                // The enum values go to the query as ints (the provider can't write the enums).
                int sectionId = (int)section, typeId = (int)type;
                var configuration = await _flowsterContext.UserDataTableConfiguration
                    .FirstOrDefaultAsync(a => a.GroupChildId == groupChildId && a.Section == sectionId && a.Type == typeId);
                // There is at most one row per user, section and type. A missing row is added even
                // when the value is blank, so blank rows can exist.
                if (configuration == null)
                {
                    await _flowsterContext.UserDataTableConfiguration.AddAsync(new UserDataTableConfiguration()
                    {
                        GroupChildId = groupChildId,
                        Section = (int)section,
                        Type = (int)type,
                        Value = value
                    });
                }
                else if (!string.IsNullOrWhiteSpace(value))
                {
                    configuration.Value = value;
                }
                else
                {
                    // A blank value on an existing row means the setting is cleared, so the row is
                    // deleted rather than stored empty.
                    _flowsterContext.UserDataTableConfiguration.Remove(configuration);
                }
                // This returns false when no row was written, for example when the new value
                // equals the stored one. A database error is not reported as false; it lands in
                // the catch block.
                return await _flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("Reporting  error: SaveDataTableConfiguration: ", e);
                // The exception is rethrown after logging, so callers see the failure instead of a
                // false result.
                throw e;
            }            
        }
    }
}
