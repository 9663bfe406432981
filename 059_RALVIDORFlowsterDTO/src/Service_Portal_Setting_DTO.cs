/*
 * Stores one name/value setting for a service portal, both as strings, so any typed value must be
 * parsed by whoever reads it.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Service_Portal_Setting_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Service_Portal { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public virtual Service_Portal_DTO Service_Portal { get; set; }
    }
}
