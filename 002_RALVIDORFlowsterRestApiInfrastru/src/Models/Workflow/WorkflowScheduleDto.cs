/*
 * Transports one scheduled workflow run: its identifiers and display names, the workflow version
 * and timestamp, run state such as next run, last execution and whether it has run or was aborted,
 * and a recurrence description. The recurrence is split into daily, weekly, monthly, yearly,
 * minute and hour blocks. Each block has a repeat interval, a start and three stop options: never,
 * after a count and on a date. No member sets an Order, so DataContractSerializer writes them
 * alphabetically by name, not in declaration order.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    [DataContract]
    public class WorkflowScheduleDto
    {
        [DataMember] public int IdWorkflowScheduled { get; set; }
        [DataMember] public DateTime? StopOnYearly { get; set; }
        [DataMember] public string Identifier { get; set; }
        [DataMember] public string DisplayNameUser { get; set; }
        [DataMember] public int IdWfVersion { get; set; }
        [DataMember] public DateTime TimestampWf { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string Type { get; set; }
        [DataMember] public bool Fallback { get; set; }
        [DataMember] public string FileName { get; set; }
        [DataMember] public DateTime? SubmitedAt { get; set; }
        [DataMember] public string DisplayName { get; set; }
        [DataMember] public int RepeatEachDaily { get; set; }
        /// <summary>
        /// Non-nullable DateTime members such as this one hold DateTime.MinValue when never set, so
        /// an unset start can only be recognised by that value, not by null.
        /// </summary>
        [DataMember] public DateTime StartTimeDaily { get; set; }
        [DataMember] public bool? StopNeverDaily { get; set; }
        [DataMember] public int? StopAfterDaily { get; set; }
        [DataMember] public DateTime? StopDaily { get; set; }
        [DataMember] public int RepeatEachWeek { get; set; }
        /// <summary>
        /// RepeatDayMWeek through RepeatDaySuWeek are independent booleans, so any set of days can
        /// be expressed, including none.
        /// </summary>
        [DataMember] public bool RepeatDayMWeek { get; set; }
        [DataMember] public bool RepeatDayTWeek { get; set; }
        [DataMember] public bool RepeatDayWWeek { get; set; }
        [DataMember] public bool RepeatDayThWeek { get; set; }
        [DataMember] public bool RepeatDayFrWeek { get; set; }
        [DataMember] public bool RepeatDaySaWeek { get; set; }
        [DataMember] public bool RepeatDaySuWeek { get; set; }
        [DataMember] public DateTime StartWeek { get; set; }
        [DataMember] public bool? Stop_neverWeek { get; set; }
        [DataMember] public int? Stop_AfterWeek { get; set; }
        [DataMember] public DateTime? Stop_onWeek { get; set; }
        /// <summary>
        /// The monthly, minute and hour blocks each carry both a nullable RepeatEach and a
        /// non-nullable RepeatAfter value.
        /// </summary>
        [DataMember] public int? RepeatEachMonth { get; set; }
        [DataMember] public int RepeatAfterMonth { get; set; }
        [DataMember] public DateTime StartMonth { get; set; }
        [DataMember] public bool? StopNeverMonth { get; set; }
        [DataMember] public int? StopAfterMonth { get; set; }
        [DataMember] public DateTime? StopOnMonth { get; set; }
        [DataMember] public int RepeatEachYearly { get; set; }
        [DataMember] public DateTime StartTimeYearly { get; set; }
        [DataMember] public bool? StopNeverYearly { get; set; }
        [DataMember] public int? StopAfterYearly { get; set; }
        /// <summary>
        /// Unlike the nullable StopOnYearly, StopYearly is a plain DateTime and defaults to
        /// DateTime.MinValue.
        /// </summary>
        [DataMember] public DateTime StopYearly { get; set; }
        [DataMember] public int? RepeatEachMinute { get; set; }
        [DataMember] public int RepeatAfterMinute { get; set; }
        [DataMember] public DateTime StartMinute { get; set; }
        [DataMember] public bool? StopNeverMinute { get; set; }
        [DataMember] public int? StopAfterMinute { get; set; }
        [DataMember] public DateTime? StopOnMinute { get; set; }
        [DataMember] public int? RepeatEachHour { get; set; }
        [DataMember] public int RepeatAfterHour { get; set; }
        /// <summary>
        /// StartHour is the only nullable block start, so it may be null where the other starts
        /// carry DateTime.MinValue.
        /// </summary>
        [DataMember] public DateTime? StartHour { get; set; }
        [DataMember] public bool? StopNeverHour { get; set; }
        [DataMember] public int? StopAfterHour { get; set; }
        [DataMember] public DateTime? StopOnHour { get; set; }
        [DataMember] public int? SchedulerID { get; set; }
        [DataMember] public int? SchedulerType { get; set; }
        [DataMember] public int IdWF { get; set; }
        [DataMember] public DateTime WFTimestamp { get; set; }
        [DataMember] public string Domain { get; set; }
        [DataMember] public bool? OnlyUserView { get; set; }
        [DataMember] public int GroupChild { get; set; }
        [DataMember] public DateTime? NextRunTime { get; set; }
        [DataMember] public bool HasRun { get; set; }
        [DataMember] public bool Aborted { get; set; }
        [DataMember] public DateTime? StartTime { get; set; }
        [DataMember] public bool IsViewAllUsersVisible { get; set; }
        [DataMember] public bool ViewAllUsersDefaultConfig { get; set; }
        /// <summary>
        /// Nullable, so a schedule can carry no state at all.
        /// </summary>
        [DataMember] public ScheduleWfState? ScheduleWfState { get; set; }
        [DataMember] public DateTime? LastExecutionTime { get; set; }
        [DataMember] public string TimeRange { get; set; }
    }
}
