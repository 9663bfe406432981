using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the ScheduleParameters table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class ScheduleParameters_DTO
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string DisplayValue { get; set; }
        [DataMember]
        public int IdScheduled { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
