/*
 * Holds one name/value configuration entry as strings, optionally tied to a workflow parameter by
 * nullable key.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class WF_Parameter_Config_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public Nullable<int> ID_WF_Parameter { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public virtual WF_Parameter_DTO WF_Parameter { get; set; }
    }
}
