/*
 * Records a checkout of a workflow timestamp by a group child, with the time and the machine name,
 * plus optional references to both linked objects.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class WF_Checkout_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
        [DataMember]
        public System.DateTime Time { get; set; }
        [DataMember]
        public string MachineName { get; set; }
        [DataMember]
        public virtual Group_Child_DTO Group_Child { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
    }
}
