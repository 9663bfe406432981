using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    /// <summary>
    /// A global variable as the old GlobalVariables routes take it: the type by name, the folder
    /// by id (or name when editing).
    /// </summary>
    public class GlobalVariableDeprecated
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int FolderID { get; set; }
        public string FolderName { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public List<int> AssignedAdminGroups { get; set; }
    }
}
