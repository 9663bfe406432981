/*
 * Gives a workflow a display name inside a category, with optional ordering and deletion flag, and
 * collects the workflow versions that share the name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class WF_Display_Name_DTO
    {
        /// <summary>
        /// WF_Version starts as an empty set for instances built in code; a deserialized instance
        /// gets it only from the payload.
        /// </summary>
        public WF_Display_Name_DTO()
        {
            this.WF_Version = new HashSet<WF_Version_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public Nullable<int> OrderIndex { get; set; }
        [DataMember]
        public int ID_Category { get; set; }
        /// <summary>
        /// IsDeleted is nullable, so besides true and false a record may carry no flag at all.
        /// </summary>
        [DataMember]
        public Nullable<bool> IsDeleted { get; set; }

        [DataMember]
        public virtual Category_DTO Category { get; set; }
        [DataMember]
        public virtual ICollection<WF_Version_DTO> WF_Version { get; set; }
    }
}
