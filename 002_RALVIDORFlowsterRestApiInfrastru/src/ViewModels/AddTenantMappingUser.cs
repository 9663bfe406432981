/*
 * Request built on UserDto that describes a user by SamAccount and Domain, both required. Id is
 * marked SwaggerIgnore and IsMaster is optional.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AddTenantMappingUser : UserDto
    {
        [SwaggerIgnore]
        public override int Id { get; set; }

        [Required]
        public override string SamAccount { get; set; }

        [Required]
        public override string Domain { get; set; }

        /// <summary>
        /// IsMaster is nullable, so leaving it out is distinct from sending false.
        /// </summary>
        public override bool? IsMaster { get; set; }

        /// <summary>
        /// Added here rather than overridden from UserDto.
        /// </summary>
        [SwaggerIgnore]
        public ICollection<MappingTenantUser> MappingTenantUser { get; set; }
    }
}
