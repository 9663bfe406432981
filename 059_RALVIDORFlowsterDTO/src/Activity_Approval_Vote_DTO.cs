using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Activity_Approval_Vote table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Activity_Approval_Vote_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Activity_Approval_Detail { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
        [DataMember]
        public System.DateTime Timestamp { get; set; }
        [DataMember]
        public string Voted { get; set; }
    }
}
