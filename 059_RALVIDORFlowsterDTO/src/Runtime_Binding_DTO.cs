using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Runtime_Binding table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Runtime_Binding_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Domain { get; set; }
        [DataMember]
        public string Endpoint { get; set; }
        [DataMember]
        public int ID_Runtime_Group { get; set; }
        [DataMember]
        public int ID_Runtime_Type { get; set; }
        [DataMember]
        public Nullable<System.DateTime> LastCheck { get; set; }
        [DataMember]
        public Nullable<double> LastScore { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public virtual Runtime_Group_DTO Runtime_Group { get; set; }
        [DataMember]
        public virtual Runtime_Type_DTO Runtime_Type { get; set; }
    }
}
