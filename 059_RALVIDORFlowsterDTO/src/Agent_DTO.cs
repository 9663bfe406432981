using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Agent table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Agent_DTO
    {
        public Agent_DTO()
        {
            this.Agent_Setting = new HashSet<Agent_Setting_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Hash { get; set; }
        [DataMember]
        public Nullable<int> ID_Service_Portal { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public virtual Service_Portal_DTO Service_Portal { get; set; }
        [DataMember]
        public virtual ICollection<Agent_Setting_DTO> Agent_Setting { get; set; }
    }
}
