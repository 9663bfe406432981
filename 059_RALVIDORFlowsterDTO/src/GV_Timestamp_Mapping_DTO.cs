using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the GV_Timestamp_Mapping table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class GV_Timestamp_Mapping_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_GlobalVariable { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        [DataMember]
        public virtual GV_Variable_DTO GV_Variable { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
    }
}
