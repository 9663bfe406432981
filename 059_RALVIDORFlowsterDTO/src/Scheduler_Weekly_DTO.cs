using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Scheduler_Weekly table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Scheduler_Weekly_DTO
    {
        public Scheduler_Weekly_DTO()
        {
            this.WF_Schedule = new HashSet<WF_Schedule_DTO>();
        }

        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public Nullable<int> NumberOfExecutions { get; set; }
        [DataMember]
        public Nullable<bool> Repeat_day_Fr { get; set; }
        [DataMember]
        public Nullable<bool> Repeat_day_M { get; set; }
        [DataMember]
        public Nullable<bool> Repeat_day_Sa { get; set; }
        [DataMember]
        public Nullable<bool> Repeat_day_Su { get; set; }
        [DataMember]
        public Nullable<bool> Repeat_day_T { get; set; }
        [DataMember]
        public Nullable<bool> Repeat_day_Th { get; set; }
        [DataMember]
        public Nullable<bool> Repeat_day_W { get; set; }
        [DataMember]
        public int Repeat_each_week { get; set; }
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
