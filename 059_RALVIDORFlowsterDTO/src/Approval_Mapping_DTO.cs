using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Approval_Mapping table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Approval_Mapping_DTO
    {
        public Approval_Mapping_DTO()
        {
            this.Approval_Detail = new HashSet<Approval_Detail_DTO>();
        }

        [DataMember]
        public int ID_WF_Timestamp_Action { get; set; }
        [DataMember]
        public int DaysValid { get; set; }
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_WF_Timestamp_Approval { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp1 { get; set; }
        [DataMember]
        public virtual ICollection<Approval_Detail_DTO> Approval_Detail { get; set; }
    }
}
