/*
 * Request for updating a recurring schedule. Its repeat, time, stop and range settings are all
 * held as strings, and DailyTimestampId is Required. The weekly form adds one string per weekday.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ScheduleUpdateVM
    {
        public string Repeat { get; set; }
        public string ScheduleTime { get; set; }
        public string StopNever { get; set; }
        public string After { get; set; }
        public string ScheduleTimeOn { get; set; }
        /// <summary>
        /// Because DailyTimestampId is a string, it fails Required when null or empty.
        /// </summary>
        [Required]
        public string DailyTimestampId { get; set; }
        public bool HasFallback { get; set; }
        public bool IsViewByAllUsers { get; set; }
        public string[] TimeRange { get; set; }
    }

    public class ScheduleUpdateWeeklyVM : ScheduleUpdateVM
    {
        public string RepeatMonday { get; set; }
        public string RepeatTuesday { get; set; }
        public string RepeatWednesday { get; set; }
        public string RepeatThursday { get; set; }
        public string RepeatFriday { get; set; }
        public string RepeatSaturday { get; set; }
        public string RepeatSunday { get; set; }
    }
}
