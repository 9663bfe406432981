/*
 * Input shape for adding an instance. ID is marked SwaggerIgnore and Name is required, so a null,
 * empty or whitespace-only Name fails validation.
 */
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AddCInstance : CInstance
    {
        [SwaggerIgnore]
        public override int ID { get; set; }

        [Required]
        public override string Name { get; set; }
    }
}
