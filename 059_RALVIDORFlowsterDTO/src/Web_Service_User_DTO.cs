/*
 * Grants one group child access to one web service by pairing their integer keys, with optional
 * references to both objects.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Web_Service_User_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Web_Service { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
        [DataMember]
        public virtual Group_Child_DTO Group_Child { get; set; }
        [DataMember]
        public virtual Web_Service_DTO Web_Service { get; set; }
    }
}
