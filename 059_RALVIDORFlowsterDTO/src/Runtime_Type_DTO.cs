using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Runtime_Type table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Runtime_Type_DTO
    {
        public Runtime_Type_DTO()
        {
            this.Runtime_Binding = new HashSet<Runtime_Binding_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public virtual ICollection<Runtime_Binding_DTO> Runtime_Binding { get; set; }
    }
}
