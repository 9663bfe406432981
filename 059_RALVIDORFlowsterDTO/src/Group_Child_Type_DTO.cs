using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Group_Child_Type table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Group_Child_Type_DTO
    {
        public Group_Child_Type_DTO()
        {
            this.Group_Child = new HashSet<Group_Child_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public virtual ICollection<Group_Child_DTO> Group_Child { get; set; }
    }
}
