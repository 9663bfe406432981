using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Group_Child_Mapping table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Group_Child_Mapping_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Group { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
        [DataMember]
        public virtual Group_DTO Group { get; set; }
        [DataMember]
        public virtual Group_Child_DTO Group_Child { get; set; }
    }
}
