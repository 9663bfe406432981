/*
 * Holds column positions for two reporting tables, plus reporting parameters grouped in lists
 * under integer keys. Every int property in the two order-index classes starts at -1, so a
 * position that was never assigned stays distinguishable from position 0.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models.Reporting
{
    public class DataTableParametersConfiguration
    {
        public Dictionary<int, List<ReportingParameter>> Parameters { get; set; }
        /// <summary>
        /// Has no initializer, unlike the positions inside the class, so it stays null until the
        /// caller assigns it; the same holds for the other two properties here.
        /// </summary>
        public ScheduleDataTableOrderIndex SchedulingColumns { get; set; }
        public ExecutionLogsDataTableOrderIndex ExecutionLogsColumns { get; set; }
    }

    public class ExecutionLogsDataTableOrderIndex
    {
        public int Category { get; set; } = -1;
        public int Name { get; set; } = -1;
        public int Version { get; set; } = -1;
        public int DisplayValues { get; set; } = -1;
        public int Timestamp { get; set; } = -1;
        public int User { get; set; } = -1;
        public int ExecTime { get; set; } = -1;
        public int ExecDuration { get; set; } = -1;
        public int Details { get; set; } = -1;
        public int Status { get; set; } = -1;
        public int SavedState { get; set; } = -1;
        public int PersistanceDetails { get; set; } = -1;
        public int CentralStoragePath { get; set; } = -1;
    }

    public class ScheduleDataTableOrderIndex
    {
        /// <summary>
        /// Several column names here, such as Category, Version and Timestamp, also appear in the
        /// execution-log class. They are separate positions, so setting one here leaves the other
        /// table's value at -1.
        /// </summary>
        public int Category { get; set; } = -1;
        public int Version { get; set; } = -1;
        public int DisplayValues { get; set; } = -1;
        public int WorkflowDisplayName { get; set; } = -1;
        public int Timestamp { get; set; } = -1;
        public int WfTimestamp { get; set; } = -1;
        public int GroupChildDisplayName { get; set; } = -1;
        public int OnlyUserView { get; set; } = -1;
        public int Fallback { get; set; } = -1;
        public int Comments { get; set; } = -1;
        public int ScheduledRepetitiveType { get; set; } = -1;
        public int Actions { get; set; } = -1;
        public int StartTime { get; set; } = -1;
        public int NextRunTime { get; set; } = -1;
        public int WfSchedulerId { get; set; } = -1;
        public int HasRun { get; set; } = -1;
        public int TimestampId { get; set; } = -1;
        public int ScheduleWfState { get; set; } = -1;
        public int TimeRange { get; set; } = -1;
    }
}
