/*
 * Represents one scheduled run of a compiled workflow for a group child, with its start and submit
 * times and its run and abort status. It links to the owning timestamp, up to six recurrence
 * scheduler records and a set of processing queue entries that point back to it, which is why
 * reference tracking matters during serialization.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Schedule_DTO
    {
        public WF_Schedule_DTO()
        {
            // A new schedule starts with an empty, non-null queue set.
            this.WF_Schedule_Processing_Queue = new HashSet<WF_Schedule_Processing_Queue_DTO>();
        }
    
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        [DataMember]
        public System.DateTime StartTime { get; set; }
        /// <summary>
        /// SubmitedAt is spelled this way in the contract, and serialized data uses the same member
        /// name, so renaming it changes the wire format.
        /// </summary>
        [DataMember]
        public System.DateTime SubmitedAt { get; set; }
        /// <summary>
        /// HasRun and Aborted are plain bools, so a new instance sends false for both until they
        /// are set.
        /// </summary>
        [DataMember]
        public bool HasRun { get; set; }
        [DataMember]
        public bool Aborted { get; set; }
        /// <summary>
        /// The workflow and the approval info travel as opaque byte arrays, and this class does not
        /// read or check them.
        /// </summary>
        [DataMember]
        public byte[] CompiledWorkflow { get; set; }
        [DataMember]
        public byte[] CompiledApprovalInfo { get; set; }
        /// <summary>
        /// Scheduler_Type and Scheduler_ID are nullable. Nothing here ties them to which of the
        /// Scheduler_* references below is filled, or stops more than one from being set.
        /// </summary>
        [DataMember]
        public Nullable<int> Scheduler_Type { get; set; }
        [DataMember]
        public Nullable<int> Scheduler_ID { get; set; }
        [DataMember]
        public Nullable<bool> OnlyUser { get; set; }
        [DataMember]
        public Nullable<bool> Fallback { get; set; }
    
        [DataMember]
        public virtual Group_Child_DTO Group_Child { get; set; }
        [DataMember]
        public virtual Scheduler_Daily_DTO Scheduler_Daily { get; set; }
        [DataMember]
        public virtual Scheduler_Hourly_DTO Scheduler_Hourly { get; set; }
        [DataMember]
        public virtual Scheduler_Minutely_DTO Scheduler_Minutely { get; set; }
        [DataMember]
        public virtual Scheduler_Monthly_DTO Scheduler_Monthly { get; set; }
        [DataMember]
        public virtual Scheduler_Weekly_DTO Scheduler_Weekly { get; set; }
        [DataMember]
        public virtual Scheduler_Yearly_DTO Scheduler_Yearly { get; set; }
        [DataMember]
        public virtual ICollection<WF_Schedule_Processing_Queue_DTO> WF_Schedule_Processing_Queue { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
    }
}
