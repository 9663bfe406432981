/*
 * Logs one traffic event for a group child, holding a required timestamp, an integer type code and
 * free-text description, link and extra data.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Traffic_Log_DTO
    {

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public System.DateTime Timestamp { get; set; }
        /// <summary>
        /// Type is a bare int; no mapping of its values is defined here.
        /// </summary>
        [DataMember]
        public int Type { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Link { get; set; }
        [DataMember]
        public string Additional_Data { get; set; }
        [DataMember]
        public virtual Group_Child_DTO Group_Child { get; set; }
    }
}
