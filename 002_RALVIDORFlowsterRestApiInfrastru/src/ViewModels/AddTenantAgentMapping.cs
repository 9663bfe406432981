/*
 * Request built on AgentDto that identifies an agent by Id alone. Id is Required, while name,
 * endpoint and type are marked SwaggerIgnore.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AddTenantAgentMapping : AgentDto
    {
        /// <summary>
        /// Required on an int never fails, so a missing Id arrives as 0.
        /// </summary>
        [Required]
        public override int Id { get; set; }
        
        [SwaggerIgnore]
        public override string AgentName { get; set; }
        
        [SwaggerIgnore]
        public override string Endpoint { get; set; }
        
        [SwaggerIgnore]
        public override int? Type { get; set; }
        
        /// <summary>
        /// Added here rather than overridden; it holds MappingTenantAgent entities from the tenant
        /// database library.
        /// </summary>
        [SwaggerIgnore]
        public ICollection<MappingTenantAgent> MappingTenantAgent { get; set; }
    }
}
