/*
 * Request body for removing a user's tenant mapping. The user is identified by the Required
 * SamAccount and Domain pair. Id and IsMaster, overridden from UserDto, carry SwaggerIgnore.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DeleteTenantMappingUser : UserDto
	{ 
		[SwaggerIgnore]
		public override int Id{get;set;}
		[Required]
		public override string SamAccount{get;set;}
		[Required]
		public override string Domain{get;set;}
		[SwaggerIgnore]
		public override bool? IsMaster{get;set;}
		/// <summary>
		/// This property is declared here rather than overridden, so it is new to this type.
		/// </summary>
		[SwaggerIgnore]
		public ICollection<MappingTenantUser> MappingTenantUser{get;set;}
	}
}
