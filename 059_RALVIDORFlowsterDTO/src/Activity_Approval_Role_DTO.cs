using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Activity_Approval_Role table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Activity_Approval_Role_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public Nullable<bool> ApproveByAll { get; set; }
        [DataMember]
        public bool ContinueExecution { get; set; }
        [DataMember]
        public Nullable<int> Delay { get; set; }
        [DataMember]
        public string EscalationUsers { get; set; }
        [DataMember]
        public Nullable<bool> SequentialApproval { get; set; }
        [DataMember]
        public string Users { get; set; }
    }
}
