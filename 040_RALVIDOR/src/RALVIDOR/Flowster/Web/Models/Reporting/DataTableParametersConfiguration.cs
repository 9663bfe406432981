/*
 * Describes how the reporting data tables are laid out. DataTableColumn holds one column's
 * visibility, searchability and position; SchedulingDataTable and ExecutionLogsDataTable give one
 * such entry per column, while the OrderIndex classes store bare positions under the same column
 * names. DataTableParametersConfiguration bundles the scheduling and execution-log order indices
 * with reporting parameters grouped by an int key.
 */
using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;

namespace RALVIDOR.Flowster.Web.Models.Reporting
{
    /// <summary>
    /// Visibility and searchability default to off, so a column created without settings is hidden
    /// and not searchable; OrderIndex defaults to 0 rather than the -1 used by the order-index
    /// classes.
    /// </summary>
    public class DataTableColumn
    {
        public bool IsVisible { get; set; } = false;
        public bool IsSearchable { get; set; } = false;
        public int OrderIndex { get; set; }
    }


    public class DataTableParametersConfiguration
    {
        /// <summary>
        /// Each int key maps to its own parameter list; nothing here creates the dictionary, so it
        /// is null until assigned.
        /// </summary>
        public Dictionary<int, List<ReportingParameter>> Parameters { get; set; }

        public ScheduleDataTableOrderIndex SchedulingColumns { get; set; }
        public ExecutionLogsDataTableOrderIndex ExecutionLogsColumns { get; set; }

    }

    /// <summary>
    /// Has the same 19 column names as ScheduleDataTableOrderIndex, so a column added here needs a
    /// counterpart there for the two to stay in step.
    /// </summary>
    public class SchedulingDataTable 
    {
        public DataTableColumn Category { get; set; }
        public DataTableColumn Version { get; set; }
        public DataTableColumn DisplayValues { get; set; }
        public DataTableColumn WorkflowDisplayName { get; set; }
        public DataTableColumn WfTimestamp { get; set; }
        public DataTableColumn Timestamp { get; set; }
        public DataTableColumn GroupChildDisplayName { get; set; }
        public DataTableColumn StartTime { get; set; }
        public DataTableColumn NextRunTime { get; set; }
        public DataTableColumn OnlyUserView { get; set; }
        public DataTableColumn Fallback { get; set; }
        public DataTableColumn Comments { get; set; }
        public DataTableColumn ScheduledRepetitiveType { get; set; } 
        public DataTableColumn Actions { get; set; }
        public DataTableColumn WfSchedulerId { get; set; }
        public DataTableColumn HasRun { get; set; }
        public DataTableColumn TimestampId { get; set; }
        public DataTableColumn ScheduleWfState { get; set; }
        public DataTableColumn TimeRange { get; set; }
    }

    /// <summary>
    /// Mirrors the 13 column names of ExecutionLogsDataTableOrderIndex, but each property holds
    /// full column settings instead of a bare position.
    /// </summary>
    public class ExecutionLogsDataTable {
        public DataTableColumn Category { get; set; }
        public DataTableColumn Version { get; set; }
        public DataTableColumn DisplayValues { get; set; }
        public DataTableColumn Name { get; set; }
        public DataTableColumn Timestamp { get; set; }
        public DataTableColumn User { get; set; }
        public DataTableColumn ExecTime { get; set; }
        public DataTableColumn ExecDuration { get; set; }
        public DataTableColumn Details { get; set; }
        public DataTableColumn Status { get; set; }
        public DataTableColumn SavedState { get; set; }
        public DataTableColumn PersistanceDetails { get; set; }
        public DataTableColumn CentralStoragePath { get; set; }
    }

    /// <summary>
    /// Every position starts at -1, so a position that was never set can be told apart from an
    /// explicit 0.
    /// </summary>
    public class PendingDataTableOrderIndex {
        public int Id { get; set; } = -1;
        public int Name { get; set; } = -1;
        public int Version { get; set; } = -1;
        public int SubmittedAt { get; set; } = -1; 
        public int RuntimeGroup { get; set; } = -1;
        public int RuntimeBinding { get; set; } = -1;
        
    }

    /// <summary>
    /// Uses the same -1 defaults; the property order differs from SchedulingDataTable, so a
    /// column's position comes from its assigned value and not from the order of declaration.
    /// </summary>
    public class ScheduleDataTableOrderIndex
    {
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

    /// <summary>
    /// Uses the same -1 defaults for the 13 execution-log columns; DataTableParametersConfiguration
    /// holds one instance as ExecutionLogsColumns.
    /// </summary>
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


}
