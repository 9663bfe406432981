using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// Script folder of the older administration export format (a folder, its scripts and their
    /// versions), read by the portal's script import.
    /// </summary>
    [DataContract(Name = "CScriptFolder")]
    public class CScriptFolder
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string ParentID { get; set; }
        [DataMember] public List<CScriptFolder> SubFolders { get; set; } = new List<CScriptFolder>();
        [DataMember] public List<CScriptVersion> ScriptVersions { get; set; } = new List<CScriptVersion>();
        [DataMember] public List<CScript> Scripts { get; set; } = new List<CScript>();
        [DataMember] public List<int> AssignedAdminGroups { get; set; }
    }

    /// <summary>A script of the older export format with its versions (Scripts).</summary>
    [DataContract(Name = "CScriptVersion")]
    public class CScriptVersion
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public int FolderID { get; set; }
        [DataMember] public List<CScript> Scripts { get; set; } = new List<CScript>();
    }

    /// <summary>One script version of the older export format; Value is AES-encrypted.</summary>
    [DataContract(Name = "CScript")]
    public class CScript
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string Value { get; set; }
        [DataMember] public string Type { get; set; }
        [DataMember] public bool IsActive { get; set; }
        [DataMember] public int FolderID { get; set; }
        [DataMember] public int VersionID { get; set; }
        [DataMember] public string VersionName { get; set; }
        [DataMember] public DateTime Timestamp { get; set; }
        [DataMember] public List<int> AssignedGroupAdmins { get; set; }
    }
}
