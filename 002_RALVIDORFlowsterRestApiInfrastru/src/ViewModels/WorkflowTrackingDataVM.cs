/*
 * Names a timestamp and a TrackingDataType; [Required] cannot flag either value-type field as
 * missing.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowTrackingDataVM
    {
        [Required]
        public int TimestampId { get; set; }

        [Required]
        public TrackingDataType TrackingData { get; set; }
    }
}
