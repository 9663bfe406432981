/*
 * Reuses CInstanceFolder as a request that identifies an existing folder by ID alone. ID is
 * Required and every other overridden member, including Name, Description and ParentID, is marked
 * SwaggerIgnore.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AddInstanceCInstanceFolder : CInstanceFolder
    {   
        /// <summary>
        /// ID is an int, so Required never fails on it; an omitted ID stays 0 and still passes.
        /// </summary>
        [Required]
        public override int ID { get; set; }

        [SwaggerIgnore]
        public override string Name { get; set; }

        [SwaggerIgnore]
        public override string Description { get; set; }

        /// <summary>
        /// ParentID is nullable on this type, so a folder with no parent is represented by null.
        /// </summary>
        [SwaggerIgnore]
        public override int? ParentID { get; set; }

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
