using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Runtime_Group table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Runtime_Group_DTO
    {
        public Runtime_Group_DTO()
        {
            this.Runtime_Binding = new HashSet<Runtime_Binding_DTO>();
            this.Runtime_Group_Security_Group_Mapping = new HashSet<Runtime_Group_Security_Group_Mapping_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string GroupName { get; set; }
        [DataMember]
        public Nullable<bool> Type { get; set; }
        [DataMember]
        public virtual ICollection<Runtime_Binding_DTO> Runtime_Binding { get; set; }
        [DataMember]
        public virtual ICollection<Runtime_Group_Security_Group_Mapping_DTO> Runtime_Group_Security_Group_Mapping { get; set; }
    }
}
