using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Script_Folder table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Script_Folder_DTO
    {
        public Script_Folder_DTO()
        {
            this.Script = new HashSet<Script_DTO>();
            this.Script_Folder_Group_Mapping = new HashSet<Script_Folder_Group_Mapping_DTO>();
            this.Script_Version = new HashSet<Script_Version_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string ParentID { get; set; }
        [DataMember]
        public virtual ICollection<Script_DTO> Script { get; set; }
        [DataMember]
        public virtual ICollection<Script_Folder_Group_Mapping_DTO> Script_Folder_Group_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Script_Version_DTO> Script_Version { get; set; }
    }
}
