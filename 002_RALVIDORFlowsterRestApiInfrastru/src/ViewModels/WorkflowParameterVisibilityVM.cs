using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    /// <summary>
    /// Both members are marked Required, and nothing is optional.
    /// </summary>
    public class WorkflowParameterVisibilityVM
    {
        [Required]
        public int TimestampId { get; set; }

        [Required]
        public ParameterVisibilityType ParameterVisibility { get; set; }
    }
}
