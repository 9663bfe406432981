using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Role_Mapping table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Role_Mapping_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Role { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        [DataMember]
        public virtual Role_DTO Role { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
    }
}
