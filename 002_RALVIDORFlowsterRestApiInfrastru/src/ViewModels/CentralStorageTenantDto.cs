/*
 * Request built on TenantDto that sets a tenant's central storage path. Id and CentralStoragePath
 * are required, and name, old name, mapped database, agents, users and logo are marked
 * SwaggerIgnore.
 */
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class CentralStorageTenantDto : TenantDto
    {
        /// <summary>
        /// Required on the int Id never fails, so an omitted Id arrives as 0.
        /// </summary>
        [Required]
        public override int Id {get;set;}

        /// <summary>
        /// A null, empty or whitespace-only path fails validation.
        /// </summary>
        [Required]
        public override string CentralStoragePath { get; set; }

        [SwaggerIgnore]
        public override string Name { get; set; }

        [SwaggerIgnore]
        public override string OldName { get; set; }

        [SwaggerIgnore]
        public override DatabaseDto MappedDatabase { get; set; }

        [SwaggerIgnore]
        public override System.Collections.Generic.List<AgentDto> MappedAgents { get; set; }

        [SwaggerIgnore]
        public override System.Collections.Generic.List<UserDto> MappedUsers { get; set; }

        [SwaggerIgnore]
        public override byte[] Logo { get; set; }
    }
}
