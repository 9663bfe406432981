using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Permission_Category_Mapping table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Permission_Category_Mapping_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Category { get; set; }
        [DataMember]
        public int ID_Permission { get; set; }
    }
}
