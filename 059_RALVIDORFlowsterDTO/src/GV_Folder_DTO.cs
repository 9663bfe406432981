using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the GV_Folder table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class GV_Folder_DTO
    {
        public GV_Folder_DTO()
        {
            this.GV_Folder_Group_Mapping = new HashSet<GV_Folder_Group_Mapping_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string ParentName { get; set; }
        [DataMember]
        public virtual ICollection<GV_Folder_Group_Mapping_DTO> GV_Folder_Group_Mapping { get; set; }
    }
}
