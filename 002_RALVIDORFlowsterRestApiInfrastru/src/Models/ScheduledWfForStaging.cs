/*
 * Carries a scheduled workflow between the database row and the API shape. The constructor copies
 * a WfSchedule row. When the row names a scheduler type, it attaches the first scheduler record
 * present and a matching ScheduleType. The implicit conversion then turns the object into a
 * WorkflowScheduleDto and spreads the shared schedule fields into the per-kind fields chosen by
 * SchedulerType. ScheduledType and the extended properties stay null whenever no scheduler record
 * is attached.
 */
using System;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models
{
    public class ScheduledWfForStaging
    {
        public ScheduledWfForStaging() { }
        /// <summary>
        /// Copies the row's plain columns one to one; the schedule details are filled only in the
        /// branch below.
        /// </summary>
        public ScheduledWfForStaging(WfSchedule x)
        {
            Id = x.Id;
            Aborted = x.Aborted;
            CompiledApprovalInfo = x.CompiledApprovalInfo;
            CompiledWorkflow = x.CompiledWorkflow;
            Fallback = x.Fallback;
            HasRun = x.HasRun;
            IdGroupChild = x.IdGroupChild;
            IdWfTimestamp = x.IdWfTimestamp;
            OnlyUser = x.OnlyUser;
            SchedulerId = x.SchedulerId;
            SchedulerType = x.SchedulerType;
            StartTime = x.StartTime;
            SubmitedAt = x.SubmitedAt;
            // A null SchedulerType skips all scheduler records, so ScheduledType and
            // ScheduledWfExtendedProperties stay null even if a record is attached.
            if(x.SchedulerType != null)
            {
                // The checks run in the order daily, hourly, minutely, monthly, weekly, yearly,
                // and the first non-null record wins. ScheduledType is derived from which record
                // is present, not from the numeric SchedulerType. If all six records are null,
                // both properties stay null.
                if(x.SchedulerDaily != null)
                {
                    ScheduledType = ScheduleType.Day;
                    ScheduledWfExtendedProperties = new ScheduledWfExtendedProperties(x.SchedulerDaily);
                }
                else if(x.SchedulerHourly != null)
                {
                    ScheduledType = ScheduleType.Hour;
                    ScheduledWfExtendedProperties = new ScheduledWfExtendedProperties(x.SchedulerHourly);
                }
                else if(x.SchedulerMinutely != null)
                {
                    ScheduledType = ScheduleType.Minute;
                    ScheduledWfExtendedProperties = new ScheduledWfExtendedProperties(x.SchedulerMinutely);
                }
                else if (x.SchedulerMonthly != null)
                {
                    ScheduledType = ScheduleType.Month;
                    ScheduledWfExtendedProperties = new ScheduledWfExtendedProperties(x.SchedulerMonthly);
                }
                else if (x.SchedulerWeekly != null)
                {
                    ScheduledType = ScheduleType.Week;
                    ScheduledWfExtendedProperties = new ScheduledWfExtendedProperties(x.SchedulerWeekly);
                }
                else if (x.SchedulerYearly != null)
                {
                    ScheduledType = ScheduleType.Year;
                    ScheduledWfExtendedProperties = new ScheduledWfExtendedProperties(x.SchedulerYearly);
                }
            }
           
        }

        [SwaggerIgnore]
        public int Id { get; set; }
        [Required]
        public bool Aborted { get; set; }
        /// <summary>
        /// Both compiled payloads are byte arrays assigned by reference from the row.
        /// </summary>
        public byte[] CompiledApprovalInfo { get; set; }
        [Required]
        public byte[] CompiledWorkflow { get; set; }
        public bool? Fallback { get; set; }
        [Required]
        public bool HasRun { get; set; }
        [Required]
        public int IdGroupChild { get; set; }
        [Required]
        public int IdWfTimestamp { get; set; }
        public bool? OnlyUser { get; set; }
        public int? SchedulerId { get; set; }
        /// <summary>
        /// Numeric scheduler kind taken from the row; the conversion compares it with the
        /// ScheduleType values cast to int.
        /// </summary>
        public int? SchedulerType { get; set; }
        [Required]
        public DateTime StartTime { get; set; }
        [Required]
        public DateTime SubmitedAt { get; set; }


        /// <summary>
        /// Set only by the WfSchedule constructor; the implicit conversion branches on
        /// SchedulerType instead of this value.
        /// </summary>
        public ScheduleType? ScheduledType { get; set; }
        public ScheduledWfExtendedProperties ScheduledWfExtendedProperties { get; set; }


        /// <summary>
        /// Each tuple holds three strings. Both lists start empty rather than null, and the
        /// conversion to WorkflowScheduleDto does not copy them.
        /// </summary>
        public List<Tuple<string,string, string>> ScheduledParameters = new List<Tuple<string,string, string>>();
        public List<Tuple<string,string, string>> VirtualScheduledParameters = new List<Tuple<string, string, string>>();

        /// <summary>
        /// Copies the shared columns first. When SchedulerType equals the integer value of a
        /// ScheduleType member, it also copies the extended properties into that kind's fields.
        /// Each branch reads ScheduledWfExtendedProperties without a null check, so it must be set
        /// whenever SchedulerType matches. A null or unmatched SchedulerType leaves every per-kind
        /// field at its default.
        /// </summary>
        public static implicit operator WorkflowScheduleDto(ScheduledWfForStaging stagingScheduled)
        {
            WorkflowScheduleDto dto = new WorkflowScheduleDto();

            dto.Aborted = stagingScheduled.Aborted;
            // A null Fallback becomes false.
            dto.Fallback = stagingScheduled.Fallback.GetValueOrDefault();
            dto.HasRun = stagingScheduled.HasRun;
            dto.IdWF = stagingScheduled.IdWfTimestamp;
            // A null SchedulerId yields -1 here, while SchedulerID below keeps the null. For a
            // SchedulerId of 7, both receive 7.
            dto.IdWorkflowScheduled = stagingScheduled.SchedulerId.GetValueOrDefault((-1));
            dto.OnlyUserView = stagingScheduled.OnlyUser;
            dto.SchedulerID = stagingScheduled.SchedulerId;
            dto.StartTime = stagingScheduled.StartTime;
            dto.SubmitedAt = stagingScheduled.SubmitedAt;
            dto.SchedulerType = stagingScheduled.SchedulerType;

            // SchedulerType is an int? compared with enum values cast to int. A null never equals
            // any of them, so no branch runs.
            if (dto.SchedulerType == (int)ScheduleType.Day)
            {
                dto.StartTimeDaily = stagingScheduled.ScheduledWfExtendedProperties.Start;
                dto.StopAfterDaily = stagingScheduled.ScheduledWfExtendedProperties.StopAfter;
                dto.StopDaily = stagingScheduled.ScheduledWfExtendedProperties.StopOn;
                dto.StopNeverDaily = stagingScheduled.ScheduledWfExtendedProperties.StopNever;
                dto.RepeatEachDaily = stagingScheduled.ScheduledWfExtendedProperties.RepeatEach;
            }
            else if (dto.SchedulerType == (int)ScheduleType.Week)
            {
                // The weekly branch copies RepeatEachWeek instead of RepeatEach, and each null day
                // flag becomes false.
                dto.StartWeek = stagingScheduled.ScheduledWfExtendedProperties.Start;
                dto.Stop_AfterWeek = stagingScheduled.ScheduledWfExtendedProperties.StopAfter;
                dto.Stop_onWeek = stagingScheduled.ScheduledWfExtendedProperties.StopOn;
                dto.Stop_neverWeek = stagingScheduled.ScheduledWfExtendedProperties.StopNever;
                dto.RepeatEachWeek = stagingScheduled.ScheduledWfExtendedProperties.RepeatEachWeek;
                dto.RepeatDayFrWeek = stagingScheduled.ScheduledWfExtendedProperties.RepeatDayFr.GetValueOrDefault();
                dto.RepeatDayMWeek = stagingScheduled.ScheduledWfExtendedProperties.RepeatDayM.GetValueOrDefault();
                dto.RepeatDaySaWeek = stagingScheduled.ScheduledWfExtendedProperties.RepeatDaySa.GetValueOrDefault();
                dto.RepeatDaySuWeek = stagingScheduled.ScheduledWfExtendedProperties.RepeatDaySu.GetValueOrDefault();
                dto.RepeatDayTWeek = stagingScheduled.ScheduledWfExtendedProperties.RepeatDayT.GetValueOrDefault();
                dto.RepeatDayThWeek = stagingScheduled.ScheduledWfExtendedProperties.RepeatDayTh.GetValueOrDefault();
                dto.RepeatDayWWeek = stagingScheduled.ScheduledWfExtendedProperties.RepeatDayW.GetValueOrDefault();
            }
            else if (dto.SchedulerType == (int)ScheduleType.Month)
            {
                // The monthly RepeatAfter flag has no target here and is not carried into the DTO.
                dto.StartMonth = stagingScheduled.ScheduledWfExtendedProperties.Start;
                dto.StopAfterMonth = stagingScheduled.ScheduledWfExtendedProperties.StopAfter;
                dto.StopOnMonth = stagingScheduled.ScheduledWfExtendedProperties.StopOn;
                dto.StopNeverMonth = stagingScheduled.ScheduledWfExtendedProperties.StopNever;
                dto.RepeatEachMonth = stagingScheduled.ScheduledWfExtendedProperties.RepeatEach;
            }
            else if (dto.SchedulerType == (int)ScheduleType.Year)
            {
                dto.StartTimeYearly = stagingScheduled.ScheduledWfExtendedProperties.Start;
                dto.StopAfterYearly = stagingScheduled.ScheduledWfExtendedProperties.StopAfter;
                dto.StopOnYearly = stagingScheduled.ScheduledWfExtendedProperties.StopOn;
                dto.StopNeverYearly = stagingScheduled.ScheduledWfExtendedProperties.StopNever;
                dto.RepeatEachYearly = stagingScheduled.ScheduledWfExtendedProperties.RepeatEach;
            }
            else if (dto.SchedulerType == (int)ScheduleType.Minute)
            {
                dto.StartMinute = stagingScheduled.ScheduledWfExtendedProperties.Start;
                dto.StopAfterMinute = stagingScheduled.ScheduledWfExtendedProperties.StopAfter;
                dto.StopOnMinute = stagingScheduled.ScheduledWfExtendedProperties.StopOn;
                dto.StopNeverMinute = stagingScheduled.ScheduledWfExtendedProperties.StopNever;
                dto.RepeatEachMinute = stagingScheduled.ScheduledWfExtendedProperties.RepeatEach;
                // The minute and hour branches both write the single TimeRange field on the DTO.
                dto.TimeRange = stagingScheduled.ScheduledWfExtendedProperties.TimeRange;
            }
            else if (dto.SchedulerType == (int)ScheduleType.Hour)
            {
                dto.StartHour = stagingScheduled.ScheduledWfExtendedProperties.Start;
                dto.StopAfterHour = stagingScheduled.ScheduledWfExtendedProperties.StopAfter;
                dto.StopOnHour = stagingScheduled.ScheduledWfExtendedProperties.StopOn;
                dto.StopNeverHour = stagingScheduled.ScheduledWfExtendedProperties.StopNever;
                dto.RepeatEachHour = stagingScheduled.ScheduledWfExtendedProperties.RepeatEach;
                dto.TimeRange = stagingScheduled.ScheduledWfExtendedProperties.TimeRange;
            }
            
            // Returns a new DTO on every conversion; the source object is left unchanged.
            return dto;
        }
    }
}
