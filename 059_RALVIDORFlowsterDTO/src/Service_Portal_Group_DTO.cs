/*
 * Pairs one service portal with one group by their integer keys, with optional references to both
 * linked objects.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Service_Portal_Group_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Service_Portal { get; set; }
        [DataMember]
        public int ID_Group { get; set; }
        [DataMember]
        public virtual Group_DTO Group { get; set; }
        [DataMember]
        public virtual Service_Portal_DTO Service_Portal { get; set; }
    }
}
