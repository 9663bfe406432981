/*
 * Input shape for adding a global variable. Name, Type and FolderName are required, Description,
 * Value and FileName are optional, and Id, the admin-group lists, FolderID and Attributes are
 * marked SwaggerIgnore.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AddCVariableDto : CVariableDto
    {
        [Required]
        public override string Name { get; set; }

        public override string Description { get; set; }

        /// <summary>
        /// Required on a non-nullable enum never fails, because the value cannot be null; an
        /// omitted Type keeps the enum's default.
        /// </summary>
        [Required]
        public override GlobalVariableType Type { get; set; }
        
        public override string Value { get; set; }

        public override string FileName { get; set; }

        /// <summary>
        /// The folder is required by FolderName, while FolderID below is only SwaggerIgnore-marked
        /// and has no validation.
        /// </summary>
        [Required]
        public override string FolderName { get; set; }

        [SwaggerIgnore]
        public override int Id { get; set; }

        [SwaggerIgnore]
        public override List<int> AssignedAdminGroups { get; set; }

        [SwaggerIgnore]
        public override List<GroupContainerDto> AssignedAdminGroupsObj { get; set; }

        [SwaggerIgnore]
        public override int FolderID { get; set; }

        [SwaggerIgnore]
        public override List<VariableAttributeDto> Attributes { get; set; }
    }
}
