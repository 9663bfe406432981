using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Action_Parameter table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Action_Parameter_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Guid { get; set; }
        [DataMember]
        public Nullable<int> ID_ApprovalDetail { get; set; }
        [DataMember]
        public byte[] NameValueBinary { get; set; }
    }
}
