/*
 * Pairs a schedule id with an OnlyUser flag, both marked Required.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ScheduledWFUserVM
    {
        [Required]
        public int ScheduleId{ get; set; }
        [Required]
        public bool OnlyUser { get; set; }
    }
}
