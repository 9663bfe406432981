using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the GV_Variable table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class GV_Variable_DTO
    {
        public GV_Variable_DTO()
        {
            this.GV_Attribute = new HashSet<GV_Attribute_DTO>();
            this.GV_Group_Mapping = new HashSet<GV_Group_Mapping_DTO>();
            this.GV_Timestamp_Mapping = new HashSet<GV_Timestamp_Mapping_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string FolderName { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public virtual ICollection<GV_Attribute_DTO> GV_Attribute { get; set; }
        [DataMember]
        public virtual ICollection<GV_Group_Mapping_DTO> GV_Group_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<GV_Timestamp_Mapping_DTO> GV_Timestamp_Mapping { get; set; }
    }
}
