/*
 * Describes one script folder and its admin group ids; ParentId is a string while Id is an int, so
 * linking to a parent needs a conversion.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ScriptFolderInfoVM
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public List<int> AssignedAdminGroups { get; set; }

        public string ParentId { get; set; }
    }
}
