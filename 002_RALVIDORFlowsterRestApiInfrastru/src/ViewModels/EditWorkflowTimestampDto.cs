/*
 * Request body for editing a workflow timestamp. Every member it overrides from
 * WorkflowTimestampDto is marked Required, including the parent version, the icon and screenshot
 * bytes, the custom GUI string and the approval roles.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class EditWorkflowTimestampDto : WorkflowTimestampDto
	{ 
		[Required]
		public override int Id{get;set;}
		[Required]
		public override WorkflowVersionDto Parent{get;set;}
		[Required]
		public override string Comment{get;set;}
		[Required]
		public override string Description{get;set;}
		[Required]
		public override string Filename{get;set;}
		[Required]
		public override bool IsDefault{get;set;}
		[Required]
		public override string Type{get;set;}
		[Required]
		public override DateTime Timestamp{get;set;}
		[Required]
		public override int IdRuntimeGroup{get;set;}
		/// <summary>
		/// Reference-type members fail validation when null: Icon, Screenshot, Parent,
		/// RolesApproval and the strings, which also fail when empty by default. The int, bool and
		/// DateTime members can never be null, so Required never rejects them.
		/// </summary>
		[Required]
		public override byte[] Icon{get;set;}
		[Required]
		public override byte[] Screenshot{get;set;}
		[Required]
		public override bool IsAutostart{get;set;}
		[Required]
		public override bool IsEnabled{get;set;}
		[Required]
		public override string CustomGUI{get;set;}
		[Required]
		public override bool IsExclusiveMode{get;set;}
		[Required]
		public override int IdLinuxRuntimeGroup{get;set;}
		[Required]
		public override List<ApprovalRoleDto> RolesApproval{get;set;}
	}
}
