using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Group table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Group_DTO
    {
        public Group_DTO()
        {
            this.Group_Child_Mapping = new HashSet<Group_Child_Mapping_DTO>();
            this.Role_Group = new HashSet<Role_Group_DTO>();
            this.Runtime_Group_Security_Group_Mapping = new HashSet<Runtime_Group_Security_Group_Mapping_DTO>();
            this.Script_Folder_Group_Mapping = new HashSet<Script_Folder_Group_Mapping_DTO>();
            this.Script_Group_Mapping = new HashSet<Script_Group_Mapping_DTO>();
            this.Service_Portal_Group = new HashSet<Service_Portal_Group_DTO>();
            this.Web_Service_Group = new HashSet<Web_Service_Group_DTO>();
            this.WF_Group = new HashSet<WF_Group_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public Nullable<int> ParentID { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public virtual ICollection<Group_Child_Mapping_DTO> Group_Child_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Role_Group_DTO> Role_Group { get; set; }
        [DataMember]
        public virtual ICollection<Runtime_Group_Security_Group_Mapping_DTO> Runtime_Group_Security_Group_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Script_Folder_Group_Mapping_DTO> Script_Folder_Group_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Script_Group_Mapping_DTO> Script_Group_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Service_Portal_Group_DTO> Service_Portal_Group { get; set; }
        [DataMember]
        public virtual ICollection<Web_Service_Group_DTO> Web_Service_Group { get; set; }
        [DataMember]
        public virtual ICollection<WF_Group_DTO> WF_Group { get; set; }
    }
}
