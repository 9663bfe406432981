using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the GV_Folder_Group_Mapping table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class GV_Folder_Group_Mapping_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Folder { get; set; }
        [DataMember]
        public int ID_GRP { get; set; }
        [DataMember]
        public virtual GV_Folder_DTO GV_Folder { get; set; }
    }
}
