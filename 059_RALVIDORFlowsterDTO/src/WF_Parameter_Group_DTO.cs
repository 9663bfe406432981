/*
 * Holds one named, ordered group of workflow parameters in a form DataContractSerializer can send.
 * It carries the group's icon bytes, the parameters it contains and the timestamp record that owns
 * it, which links back through its own WF_Parameter_Group set.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// IsReference makes the serializer write each object once and refer back to it after that, so
    /// the two-way link with WF_Timestamp_DTO does not recurse without end.
    /// </summary>
    [DataContract(IsReference=true)]
    public class WF_Parameter_Group_DTO
    {
        public WF_Parameter_Group_DTO()
        {
            // A new group starts with an empty set rather than null. No Equals override is shown,
            // so the HashSet removes duplicates only when the same instance is added twice.
            this.WF_Parameter = new HashSet<WF_Parameter_DTO>();
        }
    
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public byte[] Icon { get; set; }
        [DataMember]
        public int OrderIndex { get; set; }
    
        [DataMember]
        public virtual ICollection<WF_Parameter_DTO> WF_Parameter { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
    }
}
