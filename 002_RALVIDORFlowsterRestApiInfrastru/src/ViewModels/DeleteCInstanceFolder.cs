/*
 * Request body for deleting an instance folder. It overrides CInstanceFolder members, so the base
 * must declare them virtual or abstract. Only ID is marked Required. Name, description, parent id,
 * the tree-state flags and the folder, instance and item lists carry SwaggerIgnore.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DeleteCInstanceFolder : CInstanceFolder
	{ 
		[Required]
		public override int ID { get; set; }
		[SwaggerIgnore]
		public override string Name{get;set;}
		[SwaggerIgnore]
		public override string Description{get;set;}
		[SwaggerIgnore]
		public override int? ParentID{get;set;}
		[SwaggerIgnore]
		public override List<CInstanceFolder> SubFolders { get; set;}
		[SwaggerIgnore]
		public override bool IsNodeExpanded { get; set; }
		[SwaggerIgnore]
		public override bool IsSelected { get; set; }
		[SwaggerIgnore]
		public override List<CInstance> Instances { get; set; }
		[SwaggerIgnore]
		public override IList<object> Items{ get; set; }
	}
}
