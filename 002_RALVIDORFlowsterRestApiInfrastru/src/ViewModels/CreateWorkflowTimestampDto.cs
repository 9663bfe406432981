/*
 * Input shape for creating a workflow timestamp. Every overridden member except Comment is
 * Required, and none of them is marked SwaggerIgnore.
 */
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class CreateWorkflowTimestampDto :WorkflowTimestampDto
    {
        /// <summary>
        /// Required on value types such as Timestamp, the bool flags, ScheduleMode and the runtime
        /// group ids never fails, because they cannot be null; omitted ones take their defaults,
        /// such as DateTime.MinValue, false or 0.
        /// </summary>
        [Required]
        public override System.DateTime Timestamp { get; set; }
        
        /// <summary>
        /// Parent fails validation only when it is null.
        /// </summary>
        [Required]
        public override WorkflowVersionDto Parent{get;set;}
        
        public override string Comment{get;set;}
        
        [Required]
        public override string Description{get;set;}
        
        [Required]
        public override string Filename{get;set;}
        
        [Required]
        public override bool IsDefault { get; set; }
        
        [Required]
        public override string Type { get; set; }
        
        [Required]
        public override bool IsAutostart { get; set; }
        
        [Required]
        public override bool IsEnabled { get; set; }
        
        [Required]
        public override bool IsExclusiveMode { get; set; }
        
        [Required]
        public override bool IsScheduleDisabled { get; set; }
        
        [Required]
        public override int ScheduleMode { get; set; }
        
        /// <summary>
        /// For arrays and lists, Required checks only for null, so an empty Icon array or an empty
        /// RolesApproval list still passes.
        /// </summary>
        [Required]
        public override byte[] Icon { get; set; }
        
        [Required]
        public override bool IsSnippet { get; set; }
        
        /// <summary>
        /// Source, like the other required strings, fails on null, empty or whitespace-only text.
        /// </summary>
        [Required]
        public override string Source { get; set; }
        
        [Required]
        public override int IdRuntimeGroup { get; set; }
        
        [Required]
        public override int IdLinuxRuntimeGroup { get; set; }

        [Required]
        public override System.Collections.Generic.List<ApprovalRoleDto> RolesApproval { get; set; }
    }
}
