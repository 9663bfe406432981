using System.Collections.Generic;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances
{
    /// <summary>
    /// A tenant with its database, agents, users and groups as the tenants service reports them.
    /// </summary>
    public class TenantDto
    {
        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
        /// <summary>
        /// Name before an edit, so a rename can be checked against the other tenants.
        /// </summary>
        public virtual string OldName { get; set; }
        public virtual byte[] Logo { get; set; }
        public virtual string CentralStoragePath { get; set; }
        public virtual DatabaseDto MappedDatabase { get; set; }
        public virtual List<AgentDto> MappedAgents { get; set; }
        public virtual List<UserDto> MappedUsers { get; set; }
        public virtual List<Group> MappedGroups { get; set; }
    }
}
