using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController
{
    /// <summary>
    /// Which security group may use an execution group (RuntimeGroupSecurityGroupMapping row).
    /// </summary>
    public class RuntimeGroupSecurityGroupMappingDto
    {
        public int Id { get; set; }
        public int IdRuntimeGroup { get; set; }
        public int IdSecurityGroup { get; set; }

        public RuntimeGroupSecurityGroupMappingDto()
        {
        }

        public RuntimeGroupSecurityGroupMappingDto(RuntimeGroupSecurityGroupMapping mapping)
        {
            Id = mapping.Id;
            IdRuntimeGroup = mapping.IdRuntimeGroup;
            IdSecurityGroup = mapping.IdSecurityGroup;
        }
    }
}
