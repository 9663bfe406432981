using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Scripts_Timestamps_Mapping table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Scripts_Timestamps_Mapping_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ScriptID { get; set; }
        [DataMember]
        public int TimestampID { get; set; }
        [DataMember]
        public virtual Script_DTO Script { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
    }
}
