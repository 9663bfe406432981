/*
 * Lists local group members split into users and groups, with each member given by name and
 * domain.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class LocalGroupMembersVM
    {
        public List<LocalGroupMember> Users { get; set; }
        public List<LocalGroupMember> Groups { get; set; }
    }

    public class LocalGroupMember
    {
        public string Name { get; set; }
        public string Domain { get; set; }
    }
}
