using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the PersistanceLogs table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class PersistanceLogs
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public Nullable<System.DateTime> EndExecution { get; set; }
        [DataMember]
        public Nullable<System.DateTime> StartExecution { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public int UserId { get; set; }
        [DataMember]
        public string WorkflowGUID { get; set; }
    }
}
