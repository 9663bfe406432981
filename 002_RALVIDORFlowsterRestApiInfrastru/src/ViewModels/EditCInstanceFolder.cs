/*
 * Request body for editing an instance folder. ID and Name are Required. Subfolders, the
 * tree-state flags and the instance and item lists carry SwaggerIgnore. Description and ParentID
 * are not overridden here, so they keep whatever attributes CInstanceFolder gives them.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class EditCInstanceFolder : CInstanceFolder
	{ 
		[Required]
		public override int ID { get; set; }
		[Required]
		public override string Name{get;set;}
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
