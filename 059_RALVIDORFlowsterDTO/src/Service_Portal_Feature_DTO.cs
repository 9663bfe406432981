/*
 * Holds one portal's feature switches as four independent booleans, tied to the portal by
 * ID_Service_Portal and optionally by the portal object itself.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Service_Portal_Feature_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Service_Portal { get; set; }
        /// <summary>
        /// The four flags are plain bools, so each defaults to false on a new instance.
        /// </summary>
        [DataMember]
        public bool Setting { get; set; }
        [DataMember]
        public bool Security { get; set; }
        [DataMember]
        public bool Agent { get; set; }
        [DataMember]
        public bool Configuration { get; set; }

        [DataMember]
        public virtual Service_Portal_DTO Service_Portal { get; set; }
    }
}
