/*
 * Narrows CFolderDto into the input shape for adding a folder. Name is required, Description must
 * be present but may be empty, and every other overridden member is marked SwaggerIgnore.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AddCFolderDto : CFolderDto
    {
        /// <summary>
        /// Required rejects null, and by default also empty or whitespace-only strings.
        /// </summary>
        [Required]
        public override string Name { get; set; }

        /// <summary>
        /// AllowEmptyStrings lets "" pass, while a null Description still fails validation.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public override string Description { get; set; }

        /// <summary>
        /// ID and the members after it are overridden only to carry SwaggerIgnore, and none of them
        /// has a validation attribute.
        /// </summary>
        [SwaggerIgnore]
        public override int ID { get; set;}

        [SwaggerIgnore]
        public override int ParentID { get; set;}

        [SwaggerIgnore]
        public override List<CFolderDto> SubFolders { get; set; }

        [SwaggerIgnore]
        public override bool IsNodeExpanded { get; set; }

        [SwaggerIgnore]
        public override bool IsSelected { get; set; }

        [SwaggerIgnore]
        public override List<CVariableDto> Variables { get; set; }

        [SwaggerIgnore]
        public override IList<object> Items { get; set; }

        [SwaggerIgnore]
        public override List<GroupContainerDto> AssignedAdminGroupsObj { get; set; }
    }
}
