using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administrator.AdministrationService
{
    // The administration service's global-variable contracts as the Administrator's service
    // reference (010, AdministrationService/Reference.5.cs and .6.cs) names them, with the members
    // this service reads when it converts old global-variable exports. 010 doesn't compile yet, so
    // the service holds them itself; once 010 builds, these give way to its copies.

    [Serializable]
    [DataContract(Name = "CFolder", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference = true)]
    public class CFolder
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public int ParentID { get; set; }
        [DataMember] public string ParentName { get; set; }
        [DataMember] public List<CFolder> SubFolders { get; set; } = new List<CFolder>();
        [DataMember] public List<CVariable> Variables { get; set; } = new List<CVariable>();
        [DataMember] public List<int> AssignedAdminGroups { get; set; } = new List<int>();
    }

    [Serializable]
    [DataContract(Name = "CVariable", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference = true)]
    public class CVariable
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string Value { get; set; }
        [DataMember] public string Type { get; set; }
        [DataMember] public int FolderID { get; set; }
        [DataMember] public string FolderName { get; set; }
        [DataMember] public List<VariableAttribute> Attributes { get; set; } = new List<VariableAttribute>();
        [DataMember] public List<int> AssignedAdminGroups { get; set; } = new List<int>();
    }

    [Serializable]
    [DataContract(Name = "VariableAttribute", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public class VariableAttribute
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public int ID_GV_Variable { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Value { get; set; }
        [DataMember] public string Type { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public bool IsVisible { get; set; }
    }
}
