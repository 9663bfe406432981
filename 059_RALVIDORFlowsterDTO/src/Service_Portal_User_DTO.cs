/*
 * Links one group child record to a service portal and keeps a per-user RestAPIToken string
 * alongside the link.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Service_Portal_User_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Service_Portal { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
        /// <summary>
        /// The token is an ordinary DataMember, so it is included whenever this object is
        /// serialized.
        /// </summary>
        [DataMember]
        public string RestAPIToken { get; set; }
        [DataMember]
        public virtual Group_Child_DTO Group_Child { get; set; }
        [DataMember]
        public virtual Service_Portal_DTO Service_Portal { get; set; }
    }
}
