using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    /// <summary>
    /// A global-variable folder as the old GlobalVariables routes return it.
    /// </summary>
    public class CFolderDeprecated
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ParentName { get; set; }
        public List<CFolderDeprecated> SubFolders { get; set; }
        public List<object> Items { get; set; }
        public List<CVariableDeprecated> Variables { get; set; }
        public List<int> AssignedAdminGroups { get; set; }
        public List<object> AssignedAdminGroupsObj { get; set; }
    }
}
