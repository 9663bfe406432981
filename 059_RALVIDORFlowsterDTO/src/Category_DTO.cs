using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Category table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Category_DTO
    {
        public Category_DTO()
        {
            this.WF_Display_Name = new HashSet<WF_Display_Name_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public byte[] Icon { get; set; }
        [DataMember]
        public Nullable<bool> IsDeleted { get; set; }
        [DataMember]
        public Nullable<bool> IsReadOnly { get; set; }
        [DataMember]
        public Nullable<bool> IsSnippetCategory { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public Nullable<int> OrderIndex { get; set; }
        [DataMember]
        public Nullable<int> ParentID { get; set; }
        [DataMember]
        public virtual ICollection<WF_Display_Name_DTO> WF_Display_Name { get; set; }
    }
}
