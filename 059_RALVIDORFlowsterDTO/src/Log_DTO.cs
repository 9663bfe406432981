using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Log table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Log_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string ApplicationHash { get; set; }
        [DataMember]
        public string Exception { get; set; }
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public Nullable<System.DateTime> Timestamp { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Username { get; set; }
    }
}
