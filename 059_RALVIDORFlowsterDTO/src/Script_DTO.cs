using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Script table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Script_DTO
    {
        public Script_DTO()
        {
            this.Script_Group_Mapping = new HashSet<Script_Group_Mapping_DTO>();
            this.Scripts_Timestamps_Mapping = new HashSet<Scripts_Timestamps_Mapping_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int FolderID { get; set; }
        [DataMember]
        public Nullable<bool> IsActive { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public Nullable<System.DateTime> Timestamp { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public Nullable<int> VersionID { get; set; }
        [DataMember]
        public virtual Script_Folder_DTO Script_Folder { get; set; }
        [DataMember]
        public virtual Script_Version_DTO Script_Version { get; set; }
        [DataMember]
        public virtual ICollection<Script_Group_Mapping_DTO> Script_Group_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Scripts_Timestamps_Mapping_DTO> Scripts_Timestamps_Mapping { get; set; }
    }
}
