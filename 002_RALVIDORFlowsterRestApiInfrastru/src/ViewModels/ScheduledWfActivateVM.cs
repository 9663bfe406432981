/*
 * Pairs a scheduled workflow id with a ScheduleWfState value, both marked Required.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ScheduledWfActivateVM
    {
        [Required]
        public int WfScheduleId { get; set; }
        [Required]
        public ScheduleWfState ScheduleWfState { get; set; }
    }
}
