/*
 * Builds a schedule settings view from a WfSchedule. It copies the base scheduling fields, and for
 * a recurring schedule it finds which recurrence record is present, records its ScheduleType and
 * wraps that record in ScheduledWfExtendedProperties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler
{
    public class ScheduleLogSettingsVM
    {
        public ScheduleLogSettingsVM()
        {
        }

        /// <summary>
        /// A null x throws on the first assignment.
        /// </summary>
        public ScheduleLogSettingsVM(WfSchedule x)
        {
            Fallback = x.Fallback;
            OnlyUser = x.OnlyUser;
            SchedulerId = x.SchedulerId;
            SchedulerType = x.SchedulerType;
            StartTime = x.StartTime;
            SubmitedAt = x.SubmitedAt;
            // The lookup runs only when SchedulerType has a value; when it is null, ScheduledType
            // and ScheduledWfExtendedProperties both stay null.
            if (x.SchedulerType.HasValue)
            {
                // The branches are checked in a fixed order (daily, hourly, minutely, monthly,
                // weekly, yearly) and the first non-null record wins, so a schedule with both
                // daily and weekly records yields Day. If no record is present, both outputs stay
                // null even though SchedulerType has a value.
                if (x.SchedulerDaily != null)
                {
                    ScheduledType = ScheduleType.Day;
                    ScheduledWfExtendedProperties = new ScheduledWfExtendedProperties(x.SchedulerDaily);
                }
                else if (x.SchedulerHourly != null)
                {
                    ScheduledType = ScheduleType.Hour;
                    ScheduledWfExtendedProperties = new ScheduledWfExtendedProperties(x.SchedulerHourly);
                }
                else if (x.SchedulerMinutely != null)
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

        public bool? Fallback { get; set; }
        public bool? OnlyUser { get; set; }
        public int? SchedulerId { get; set; }
        public int? SchedulerType { get; set; }
        [Required]public DateTime StartTime { get; set; }
        [Required]public DateTime SubmitedAt { get; set; }
        private ScheduleType? _scheduledType;
        /// <summary>
        /// ScheduledType uses an explicit backing field but behaves like an auto-property.
        /// </summary>
        public ScheduleType? ScheduledType { get => _scheduledType; set => _scheduledType = value; }
        public ScheduledWfExtendedProperties ScheduledWfExtendedProperties { get; set; }
    }
}
