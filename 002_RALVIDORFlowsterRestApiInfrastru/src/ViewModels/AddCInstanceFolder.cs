/*
 * Input shape for adding an instance folder, built on CInstanceFolder. Of the overridden members
 * only Name is Required, and ID, subfolders, tree flags, instances and items are marked
 * SwaggerIgnore.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AddCInstanceFolder : CInstanceFolder
    {   [SwaggerIgnore]
        public override int ID { get; set; }

        /// <summary>
        /// Description and ParentID are not overridden here, so they keep whatever the base type
        /// declares for them.
        /// </summary>
        [Required]
        public override string Name { get; set; }

        [SwaggerIgnore]
        public override List<CInstanceFolder> SubFolders { get; set; }
        
        [SwaggerIgnore]
        public override bool IsNodeExpanded { get; set; }

        [SwaggerIgnore]
        public override bool IsSelected { get; set; }
        
        [SwaggerIgnore]
        public override List<CInstance> Instances { get; set; }

        [SwaggerIgnore]
        public override IList<object> Items { get; set; }
    }
}
