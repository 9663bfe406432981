/*
 * A serializable workflow version record, linked to its display name by ID_WF_Display_Name and to
 * its timestamps through a collection.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// With IsReference the serializer writes an object reached twice once, then refers back to it.
    /// </summary>
    [DataContract(IsReference = true)]
    public class WF_Version_DTO
    {
        public WF_Version_DTO()
        {
            // Starts empty rather than null, so timestamps can be added without a null check.
            this.WF_Timestamp = new HashSet<WF_Timestamp_DTO>();
        }
    
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_WF_Display_Name { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public Nullable<bool> IsDeleted { get; set; }
    
        [DataMember]
        public virtual WF_Display_Name_DTO WF_Display_Name { get; set; }
        [DataMember]
        public virtual ICollection<WF_Timestamp_DTO> WF_Timestamp { get; set; }
    
    }
}
