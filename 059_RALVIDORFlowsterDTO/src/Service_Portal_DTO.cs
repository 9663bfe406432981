/*
 * Describes a service portal and fans out to its agents, groups, settings, users and feature flags
 * through five collections. Each child contract in this namespace points back to Service_Portal,
 * so a populated graph is cyclic; IsReference on these contracts lets DataContractSerializer write
 * each object once and refer to it afterwards instead of recursing without end.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Service_Portal_DTO
    {
        /// <summary>
        /// All five collections start as empty sets, so a portal built in code never has a null
        /// child collection; this constructor is skipped when the serializer rebuilds an instance.
        /// </summary>
        public Service_Portal_DTO()
        {
            this.Agent = new HashSet<Agent_DTO>();
            this.Service_Portal_Group = new HashSet<Service_Portal_Group_DTO>();
            this.Service_Portal_Setting = new HashSet<Service_Portal_Setting_DTO>();
            this.Service_Portal_User = new HashSet<Service_Portal_User_DTO>();
            this.Service_Portal_Feature = new HashSet<Service_Portal_Feature_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Hash { get; set; }
        /// <summary>
        /// Image is sent as a raw byte array, so its whole size travels with every serialized
        /// portal.
        /// </summary>
        [DataMember]
        public byte[] Image { get; set; }
        [DataMember]
        public string Url { get; set; }
        /// <summary>
        /// IsShown has three states: true, false, or null when no value was stored.
        /// </summary>
        [DataMember]
        public Nullable<bool> IsShown { get; set; }
        [DataMember]
        public virtual ICollection<Agent_DTO> Agent { get; set; }
        [DataMember]
        public virtual ICollection<Service_Portal_Group_DTO> Service_Portal_Group { get; set; }
        [DataMember]
        public virtual ICollection<Service_Portal_Setting_DTO> Service_Portal_Setting { get; set; }
        [DataMember]
        public virtual ICollection<Service_Portal_User_DTO> Service_Portal_User { get; set; }
        [DataMember]
        public virtual ICollection<Service_Portal_Feature_DTO> Service_Portal_Feature { get; set; }
    }
}
