/*
 * Describes a web service published for a workflow timestamp: name, description, path, on/off
 * status and optional port, IIS id and local IP, plus the groups and group-child users allowed to
 * call it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Web_Service_DTO
    {
        /// <summary>
        /// Both access collections start as empty sets for instances built in code; a deserialized
        /// instance gets them only from the payload.
        /// </summary>
        public Web_Service_DTO()
        {
            this.Web_Service_Group = new HashSet<Web_Service_Group_DTO>();
            this.Web_Service_User = new HashSet<Web_Service_User_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Service_Path { get; set; }
        [DataMember]
        public bool Status { get; set; }
        /// <summary>
        /// Port and IIS_ID are nullable, so a service can be described before either is assigned.
        /// </summary>
        [DataMember]
        public Nullable<int> Port { get; set; }
        [DataMember]
        public Nullable<int> IIS_ID { get; set; }
        [DataMember]
        public string Local_IP { get; set; }

        [DataMember]
        public virtual ICollection<Web_Service_Group_DTO> Web_Service_Group { get; set; }
        [DataMember]
        public virtual ICollection<Web_Service_User_DTO> Web_Service_User { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
    }
}
