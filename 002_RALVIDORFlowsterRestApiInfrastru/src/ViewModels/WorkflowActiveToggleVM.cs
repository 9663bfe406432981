using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    /// <summary>
    /// Makes TimestampId the active (default) timestamp of its display name, or deactivates it.
    /// </summary>
    public class WorkflowActiveToggleVM
    {
        [Required]
        public int DisplayNameId { get; set; }
        [Required]
        public int TimestampId { get; set; }
        [Required]
        public bool IsActive { get; set; }
    }
}
