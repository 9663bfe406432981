/*
 * Request body for deleting an instance. It overrides CInstance members so that only ID is marked
 * Required, and every other overridden member carries SwaggerIgnore.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DeleteCInstance : CInstance
	{ 
		/// <summary>
		/// ID is an int, so Required passes even when the value is omitted, because it then binds
		/// as 0.
		/// </summary>
		[Required]
		public override int ID { get; set; }
		[SwaggerIgnore]
		public override string Name{get;set;}
		[SwaggerIgnore]
		public override string Description{get;set;}
		[SwaggerIgnore]
		public override string URL{get;set;}
		[SwaggerIgnore]
		public override string APIUser{get;set;}
		[SwaggerIgnore]
		public override string Password{get;set;}
		[SwaggerIgnore]
		public override string GUID{get;set;}
	}
}
