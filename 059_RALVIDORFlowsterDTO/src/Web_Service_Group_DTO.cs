/*
 * Grants one group access to one web service by pairing their integer keys, with optional
 * references to both objects.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Web_Service_Group_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Web_Service { get; set; }
        [DataMember]
        public int ID_Group { get; set; }
        [DataMember]
        public virtual Group_DTO Group { get; set; }
        [DataMember]
        public virtual Web_Service_DTO Web_Service { get; set; }
    }
}
