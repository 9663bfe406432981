using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the GV_Group_Mapping table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class GV_Group_Mapping_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_GRP { get; set; }
        [DataMember]
        public int ID_GV { get; set; }
        [DataMember]
        public virtual GV_Variable_DTO GV_Variable { get; set; }
    }
}
