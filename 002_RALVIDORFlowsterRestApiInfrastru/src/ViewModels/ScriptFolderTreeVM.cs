/*
 * Has the same five fields as ScriptFolderInfoVM, including the string ParentId against an int Id.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ScriptFolderTreeVM
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public List<int> AssignedAdminGroups { get; set; }

        public string ParentId { get; set; }
    }
}
