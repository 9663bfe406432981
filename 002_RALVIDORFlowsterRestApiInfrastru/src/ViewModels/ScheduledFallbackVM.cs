/*
 * Pairs a schedule id with a fallback flag, both marked Required.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ScheduledFallbackVM
    {
        [Required]
        public int ScheduleId{ get; set; }
        [Required]
        public bool Fallback { get; set; }
    }
}
