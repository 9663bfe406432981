/*
 * Holds the settings of one schedule tab: schedule type, repeat interval, start time, how
 * repetition stops, seven day flags and a time range string.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AdministratorEditScheduleTabVM
    {
        public ScheduleType ScheduleType { get; set; }
        public int? RepeatEach { get; set; }
        public DateTime StartTime { get; set; }
        /// <summary>
        /// StopOnType chooses how repetition stops, and StopAfter, StopOnDate and StopNever are
        /// nullable, so any of them can be left unset.
        /// </summary>
        public StopOnType StopOnType { get; set; }
        public int? StopAfter { get; set; }
        public DateTime? StopOnDate { get; set; }
        public bool? StopNever { get; set; }
        /// <summary>
        /// Seven independent flags; any combination can be set, including none.
        /// </summary>
        public bool RepeatDayMWeek { get; set; }
        public bool RepeatDayTWeek { get; set; }
        public bool RepeatDayWWeek { get; set; }
        public bool RepeatDayThWeek { get; set; }
        public bool RepeatDayFrWeek { get; set; }
        public bool RepeatDaySaWeek { get; set; }
        public bool RepeatDaySuWeek { get; set; }
        public string TimeRange { get; set; }
    }
}
