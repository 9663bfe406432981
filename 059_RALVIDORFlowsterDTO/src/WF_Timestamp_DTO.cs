/*
 * Acts as the hub of the model: one timestamped revision of a workflow under a version, carrying
 * its source, flags, images and GUI settings. Most other records here (parameter groups,
 * schedules, votes, users, logs, checkouts and mappings) hang off it through collections, and many
 * of them point back to it. Reference tracking on the contract keeps those cycles from recursing
 * during serialization.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Timestamp_DTO
    {
        public WF_Timestamp_DTO()
        {
            // All twelve collections start empty, so code can add to them without a null check.
            // This only holds after the constructor runs, since callers can assign null to the
            // public setters.
            this.Approval_Mapping1 = new HashSet<Approval_Mapping_DTO>();
            this.GV_Timestamp_Mapping = new HashSet<GV_Timestamp_Mapping_DTO>();
            this.Role_Mapping = new HashSet<Role_Mapping_DTO>();
            this.Scripts_Timestamps_Mapping = new HashSet<Scripts_Timestamps_Mapping_DTO>();
            this.Web_Service = new HashSet<Web_Service_DTO>();
            this.WF_Checkout = new HashSet<WF_Checkout_DTO>();
            this.WF_Group = new HashSet<WF_Group_DTO>();
            this.WF_Parameter_Group = new HashSet<WF_Parameter_Group_DTO>();
            this.WF_Schedule = new HashSet<WF_Schedule_DTO>();
            this.WF_Timestamp_Active_Votes = new HashSet<WF_Timestamp_Active_Votes_DTO>();
            this.WF_User = new HashSet<WF_User_DTO>();
            this.WF_Log = new HashSet<WF_Log_DTO>();
        }
    
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_WF_Version { get; set; }
        /// <summary>
        /// Timestamp is a plain DateTime, while nearly all the flags below are nullable bools,
        /// where null means "not set" and is distinct from false.
        /// </summary>
        [DataMember]
        public System.DateTime Timestamp { get; set; }
        [DataMember]
        public string Filename { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Description { get; set; }
        /// <summary>
        /// Source and CleanedSource are two separate strings. Nothing in this class derives one
        /// from the other or keeps them in step.
        /// </summary>
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public bool IsDefault { get; set; }
        [DataMember]
        public string Comment { get; set; }
        /// <summary>
        /// There are two separate nullable runtime group ids, this one and ID_LinuxRuntimeGroup.
        /// Either can be null independently.
        /// </summary>
        [DataMember]
        public Nullable<int> ID_RuntimeGroup { get; set; }
        [DataMember]
        public Nullable<bool> IsAutostart { get; set; }
        [DataMember]
        public byte[] Icon { get; set; }
        [DataMember]
        public Nullable<bool> IsEnabled { get; set; }
        [DataMember]
        public Nullable<bool> IsExclusiveMode { get; set; }
        [DataMember]
        public Nullable<bool> IsReadOnly { get; set; }
        [DataMember]
        public Nullable<int> ID_LinuxRuntimeGroup { get; set; }
        [DataMember]
        public Nullable<bool> IsScheduleDisabled { get; set; }
        [DataMember]
        public Nullable<bool> TriggerDependencyOnNext { get; set; }
        [DataMember]
        public Nullable<bool> TriggerDependencyOnNextPerGroup { get; set; }
        [DataMember]
        public byte[] Screenshot { get; set; }
        [DataMember]
        public Nullable<int> ScheduleMode { get; set; }
        [DataMember]
        public Nullable<bool> IsSnippet { get; set; }
        [DataMember]
        public string CustomGUI { get; set; }
        [DataMember]
        public Nullable<bool> TriggerDependencyOnEmpty { get; set; }
        [DataMember]
        public Nullable<int> GUIWidth { get; set; }
        [DataMember]
        public string CleanedSource { get; set; }
        [DataMember]
        public Nullable<bool> ContainsApprovalActivity { get; set; }
    
        /// <summary>
        /// Approval_Mapping is a single reference, while Approval_Mapping1 is a collection of the
        /// same type. They are two distinct links, and code must choose the right one by name.
        /// </summary>
        [DataMember]
        public virtual Approval_Mapping_DTO Approval_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Approval_Mapping_DTO> Approval_Mapping1 { get; set; }
        [DataMember]
        public virtual ICollection<GV_Timestamp_Mapping_DTO> GV_Timestamp_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Role_Mapping_DTO> Role_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Scripts_Timestamps_Mapping_DTO> Scripts_Timestamps_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Web_Service_DTO> Web_Service { get; set; }
        [DataMember]
        public virtual ICollection<WF_Checkout_DTO> WF_Checkout { get; set; }
        [DataMember]
        public virtual ICollection<WF_Group_DTO> WF_Group { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_Group_DTO> WF_Parameter_Group { get; set; }
        [DataMember]
        public virtual ICollection<WF_Schedule_DTO> WF_Schedule { get; set; }
        [DataMember]
        public virtual ICollection<WF_Timestamp_Active_Votes_DTO> WF_Timestamp_Active_Votes { get; set; }
        /// <summary>
        /// The parent version, matching ID_WF_Version. As in the other classes, the id and the
        /// reference are set independently.
        /// </summary>
        [DataMember]
        public virtual WF_Version_DTO WF_Version { get; set; }
        [DataMember]
        public virtual ICollection<WF_User_DTO> WF_User { get; set; }
        [DataMember]
        public virtual ICollection<WF_Log_DTO> WF_Log { get; set; }
    }
}
