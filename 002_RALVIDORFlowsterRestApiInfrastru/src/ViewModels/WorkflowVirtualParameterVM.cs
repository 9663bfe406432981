/*
 * Carries one workflow parameter's data: its names including a PreviousDisplayName, a Type string
 * and description, a TimestampId, optional and password flags, a CustomControlTypeEnum control
 * kind and a list of WfParameterTranslation entities.
 */
using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowVirtualParameterVM
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string PreviousDisplayName { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public int TimestampId { get; set; }
        public bool IsOptional { get; set; }
        public bool IsPassword { get; set; }
        public CustomControlTypeEnum ControlType { get; set; }
        public List<WfParameterTranslation> WfParameterTranslations { get; set; }
    }
}
