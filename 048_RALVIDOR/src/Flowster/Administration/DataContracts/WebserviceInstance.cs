/*
 * Describes one web service instance: its ids, name, path, status, optional Port and IIS_ID, local
 * IP, and the user and group links attached to it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    [DataContract]
    public class WebserviceInstance
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Wf_Timestamp { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Service_Path { get; set; }
        [DataMember]
        public bool Status { get; set; }
        /// <summary>
        /// Null means no port is set, which is distinct from zero, and IIS_ID follows the same
        /// rule; the two link lists stay null until assigned.
        /// </summary>
        [DataMember]
        public int? Port { get; set; }
        [DataMember]
        public int? IIS_ID { get; set; }
        [DataMember]
        public string LocalIP { get; set; }
        [DataMember]
        public List<WebserviceUser> WebserviceUsers { get; set; }
        [DataMember]
        public List<WebserviceGroup> WebserviceGroups { get; set; }
    }
}
