/*
 * Request body for editing a variable, overriding CVariableDto members. Id, Name, Type and Value
 * are Required. Description and AssignedAdminGroups are optional inputs. Folder name and id, group
 * objects and attributes carry SwaggerIgnore.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class EditCVariableDto : CVariableDto
	{ 
		/// <summary>
		/// Id is an int, so Required passes even when the value is omitted and binds as 0.
		/// </summary>
		[Required]
		public override int Id{get;set;}
		[Required]
		public override string Name{get;set;}
		public override string Description{get;set;}
		[Required]
		public override GlobalVariableType Type{get;set;}
		[Required]
		public override string Value{get;set;}
		/// <summary>
		/// Holds group ids as plain ints; the object form is the separate AssignedAdminGroupsObj
		/// below.
		/// </summary>
		public override List<int> AssignedAdminGroups{get;set;}
		[SwaggerIgnore]
		public override string FolderName{get;set;}
		[SwaggerIgnore]
		public override int FolderID{get;set;}
		[SwaggerIgnore]
		public override List<GroupContainerDto> AssignedAdminGroupsObj{get;set;}
		[SwaggerIgnore]
		public override List<VariableAttributeDto> Attributes{get;set;}
	}
}
