using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Runtime_Group_Security_Group_Mapping table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Runtime_Group_Security_Group_Mapping_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_RuntimeGroup { get; set; }
        [DataMember]
        public int ID_SecurityGroup { get; set; }
        [DataMember]
        public virtual Runtime_Group_DTO Runtime_Group { get; set; }
        [DataMember]
        public virtual Group_DTO Group { get; set; }
    }
}
