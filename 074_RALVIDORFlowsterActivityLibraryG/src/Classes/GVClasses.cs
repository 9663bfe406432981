using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Classes
{
    // The bodies the REST API's GlobalVariables routes take and return (133, the deprecated
    // GlobalVariables controller; shapes of 002's GVFolderDeprecated, GlobalVariableDeprecated
    // and GVAttributeDeprecated).
    public class GVFolder
    {
        public int ID { get; set; }
        public int? ParentID { get; set; }
        public string ParentName { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<int> AssignedAdminGroups { get; set; }
    }

    public class GlobalVariable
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

    public class GVAttribute
    {
        public int ID { get; set; }
        public int ID_GV_Variable { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }

    // The attribute types the activities tell apart (sent lower-cased).
    public enum GVAttributeType
    {
        String,
        Password,
        Binary
    }
}
