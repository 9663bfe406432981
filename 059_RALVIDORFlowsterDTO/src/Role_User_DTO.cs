using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Role_User table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Role_User_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
        [DataMember]
        public int ID_Role { get; set; }
        [DataMember]
        public Nullable<int> OrderIndex { get; set; }
        [DataMember]
        public virtual Group_Child_DTO Group_Child { get; set; }
        [DataMember]
        public virtual Role_DTO Role { get; set; }
    }
}
