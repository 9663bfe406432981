/*
 * Request body that identifies a tenant by its Required Name and Id, both overridden from
 * TenantDto. The old name, the mapped database, agents and users, and the central storage path
 * carry SwaggerIgnore.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class InformationTenantDto : TenantDto
	{ 
		/// <summary>
		/// Required also rejects an empty Name by default.
		/// </summary>
		[Required]
		public override string Name{get;set;}
		[Required]
		public override int Id{get;set;}
		[SwaggerIgnore]
		public override string OldName{get;set;}
		[SwaggerIgnore]
		public override DatabaseDto MappedDatabase{get;set;}
		[SwaggerIgnore]
		public override List<AgentDto> MappedAgents{get;set;}
		[SwaggerIgnore]
		public override List<UserDto> MappedUsers{get;set;}
		[SwaggerIgnore]
		public override string CentralStoragePath{get;set;}
	}
}
