/*
 * Describes a folder with its id, an optional parent id, the parent's name, its own name and
 * description, and the ids of its assigned admin groups.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class GVFolderVM
    {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public string ParentName { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<int> AssignedAdminGroups{ get; set; }
    }
}
