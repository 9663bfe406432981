/*
 * Holds one tracked value string with the time it was recorded, for the tracking item it refers
 * back to.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Tracking_Item_Value_DTO
    {
        /// <summary>
        /// ID is a long while ID_WF_Tracking_Item is an int, so value rows have a wider id range
        /// than the items they belong to.
        /// </summary>
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public int ID_WF_Tracking_Item { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public System.DateTime Timestamp { get; set; }
    
        [DataMember]
        public virtual WF_Tracking_Item_DTO WF_Tracking_Item { get; set; }
    }
}
