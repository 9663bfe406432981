using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Role table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Role_DTO
    {
        public Role_DTO()
        {
            this.Role_Group = new HashSet<Role_Group_DTO>();
            this.Role_Mapping = new HashSet<Role_Mapping_DTO>();
            this.Role_User = new HashSet<Role_User_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public Nullable<bool> ApproveByAll { get; set; }
        [DataMember]
        public Nullable<int> Delay { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public Nullable<bool> SequentialApproval { get; set; }
        [DataMember]
        public virtual ICollection<Role_Group_DTO> Role_Group { get; set; }
        [DataMember]
        public virtual ICollection<Role_Mapping_DTO> Role_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Role_User_DTO> Role_User { get; set; }
    }
}
