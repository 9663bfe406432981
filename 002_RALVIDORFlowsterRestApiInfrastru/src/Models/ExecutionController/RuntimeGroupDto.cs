using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController
{
    /// <summary>
    /// An execution group: the agents (runtime bindings) that may run a workflow (RuntimeGroup row).
    /// </summary>
    public class RuntimeGroupDto
    {
        public int Id { get; set; }
        public string GroupName { get; set; }
        public bool? Type { get; set; }

        public RuntimeGroupDto()
        {
        }

        public RuntimeGroupDto(RuntimeGroup runtimeGroup)
        {
            Id = runtimeGroup.Id;
            GroupName = runtimeGroup.GroupName;
            Type = runtimeGroup.Type;
        }
    }
}
