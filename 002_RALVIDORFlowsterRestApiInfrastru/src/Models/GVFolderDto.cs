/*
 * Describes a folder of global variables. A null ParentId allows a folder without a parent, and
 * admin groups are listed by id.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models
{
    public class GVFolderDto
    {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public string ParentName { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<int> AssignedAdminGroups { get; set; }
    }
}
