using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Approval_Detail table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Approval_Detail_DTO
    {
        public Approval_Detail_DTO()
        {
            this.Vote = new HashSet<Vote_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Comments { get; set; }
        [DataMember]
        public Nullable<System.DateTime> ExecutedAt { get; set; }
        [DataMember]
        public int ID_Group_Child_SubmittedBy { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public System.DateTime SubmittedAt { get; set; }
        [DataMember]
        public string SubmitterEmail { get; set; }
        [DataMember]
        public virtual Approval_Mapping_DTO Approval_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Vote_DTO> Vote { get; set; }
    }
}
