/*
 * Flat shape of a global-variable folder. ParentID is nullable, and AssignedAdminGroups has no
 * initializer, so it stays null until set.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    public class GVFolderDeprecated
    {
        public int ID { get; set; }
        public int? ParentID { get; set; }
        public string ParentName { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<int> AssignedAdminGroups { get; set; }
    }
}
