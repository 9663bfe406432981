/*
 * Holds a named history permission: an id, name and description, the workflow and category ids it
 * covers, and two GroupChildDto lists for owners and assigned users.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions
{
    public class HistoryPermission
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<int> Workflows { get; set; }
        public List<int> Categories { get; set; }
        public List<GroupChildDto> Owners { get; set; }
        public List<GroupChildDto> AssignedUsers { get; set; }
    }
}
