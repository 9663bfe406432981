/*
 * Request body for editing an instance; it keeps CInstance as it is and only marks the overridden
 * ID as Required.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class EditCInstance : CInstance
	{ 
		[Required]
		public override int ID { get; set; }
	}
}
