/*
 * One-time schedule request with a start time, fallback and visibility flags, and a schedule id.
 * The id is an int, so Required cannot reject it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ScheduleOnceVM
    {
        public DateTime StartTime { get; set; }
        public bool HasFallback { get; set; }
        public bool IsViewByAllUsers { get; set; }
        [Required]
        public int ScheduleId { get; set; }
    }
}
