using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Scheduler_Yearly table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Scheduler_Yearly_DTO
    {
        public Scheduler_Yearly_DTO()
        {
            this.WF_Schedule = new HashSet<WF_Schedule_DTO>();
        }

        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public Nullable<int> NumberOfExecutions { get; set; }
        [DataMember]
        public int Repeat_each { get; set; }
        [DataMember]
        public System.DateTime Start { get; set; }
        [DataMember]
        public Nullable<int> Stop_After { get; set; }
        [DataMember]
        public Nullable<bool> Stop_Never { get; set; }
        [DataMember]
        public Nullable<System.DateTime> Stop_on { get; set; }
        [DataMember]
        public virtual ICollection<WF_Schedule_DTO> WF_Schedule { get; set; }
    }
}
