/*
 * Grants one group access to one workflow timestamp by pairing their integer keys, with optional
 * references to both objects.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class WF_Group_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        [DataMember]
        public int ID_Group { get; set; }

        [DataMember]
        public virtual Group_DTO Group { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
    }
}
