using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Group_Child table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Group_Child_DTO
    {
        public Group_Child_DTO()
        {
            this.Group_Child_Mapping = new HashSet<Group_Child_Mapping_DTO>();
            this.Role_User = new HashSet<Role_User_DTO>();
            this.Service_Portal_User = new HashSet<Service_Portal_User_DTO>();
            this.Traffic_Log = new HashSet<Traffic_Log_DTO>();
            this.Vote = new HashSet<Vote_DTO>();
            this.Web_Service_User = new HashSet<Web_Service_User_DTO>();
            this.WF_Checkout = new HashSet<WF_Checkout_DTO>();
            this.WF_Log = new HashSet<WF_Log_DTO>();
            this.WF_Schedule = new HashSet<WF_Schedule_DTO>();
            this.WF_Tracking_Item = new HashSet<WF_Tracking_Item_DTO>();
            this.WF_User = new HashSet<WF_User_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Display_Name { get; set; }
        [DataMember]
        public string Domain { get; set; }
        [DataMember]
        public Nullable<int> ID_Group_Child_Type { get; set; }
        [DataMember]
        public string Identifier { get; set; }
        [DataMember]
        public virtual Group_Child_Type_DTO Group_Child_Type { get; set; }
        [DataMember]
        public virtual ICollection<Group_Child_Mapping_DTO> Group_Child_Mapping { get; set; }
        [DataMember]
        public virtual ICollection<Role_User_DTO> Role_User { get; set; }
        [DataMember]
        public virtual ICollection<Service_Portal_User_DTO> Service_Portal_User { get; set; }
        [DataMember]
        public virtual ICollection<Traffic_Log_DTO> Traffic_Log { get; set; }
        [DataMember]
        public virtual ICollection<Vote_DTO> Vote { get; set; }
        [DataMember]
        public virtual ICollection<Web_Service_User_DTO> Web_Service_User { get; set; }
        [DataMember]
        public virtual ICollection<WF_Checkout_DTO> WF_Checkout { get; set; }
        [DataMember]
        public virtual ICollection<WF_Log_DTO> WF_Log { get; set; }
        [DataMember]
        public virtual ICollection<WF_Schedule_DTO> WF_Schedule { get; set; }
        [DataMember]
        public virtual ICollection<WF_Tracking_Item_DTO> WF_Tracking_Item { get; set; }
        [DataMember]
        public virtual ICollection<WF_User_DTO> WF_User { get; set; }
    }
}
