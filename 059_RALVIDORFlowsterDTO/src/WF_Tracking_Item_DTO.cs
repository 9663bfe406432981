/*
 * Tracks one workflow instance, identified by its WF_Guid string, for a group child, and collects
 * the values recorded for it over time. Each value points back to this item.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Tracking_Item_DTO
    {
        public WF_Tracking_Item_DTO()
        {
            // The value set starts empty and non-null. With no Equals override, the set removes
            // duplicates only when the same instance is added twice.
            this.WF_Tracking_Item_Value = new HashSet<WF_Tracking_Item_Value_DTO>();
        }
    
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
        [DataMember]
        public string WF_Guid { get; set; }
    
        [DataMember]
        public virtual Group_Child_DTO Group_Child { get; set; }
        [DataMember]
        public virtual ICollection<WF_Tracking_Item_Value_DTO> WF_Tracking_Item_Value { get; set; }
    }
}
