using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the ApprovalLog table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class ApprovalLog
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int ApprovalDetailId { get; set; }
        [DataMember]
        public int ApprovalType { get; set; }
        [DataMember]
        public Nullable<bool> DenyAction { get; set; }
        [DataMember]
        public string DenyComment { get; set; }
        [DataMember]
        public int GroupChildId { get; set; }
        [DataMember]
        public bool IsSequential { get; set; }
        [DataMember]
        public Nullable<int> NumberOfDays { get; set; }
        [DataMember]
        public int RoleId { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public System.DateTime Timestamp { get; set; }
        [DataMember]
        public int VotesForNo { get; set; }
        [DataMember]
        public int VotesForYes { get; set; }
        [DataMember]
        public System.Guid WFExecutionGUID { get; set; }
    }
}
