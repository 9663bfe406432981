/*
 * Records one processing event for a schedule: which schedule, when it was processed, which
 * timestamp was involved and which machine triggered it. It refers back to WF_Schedule_DTO.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Schedule_Processing_Queue_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public Nullable<int> ID_WF_Schedule { get; set; }
        /// <summary>
        /// Every id and the time are nullable, so an entry may come with any of them missing, and
        /// readers must check for null.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> ProcessingTimestamp { get; set; }
        [DataMember]
        public Nullable<int> ID_WF_Timestamp { get; set; }
        [DataMember]
        public string TriggerMachine { get; set; }
    
        [DataMember]
        public virtual WF_Schedule_DTO WF_Schedule { get; set; }
    }
}
